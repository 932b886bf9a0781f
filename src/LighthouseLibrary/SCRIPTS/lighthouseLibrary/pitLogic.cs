/*
 * Restores persistent world state when the scene starts, places the player at an entry point that
 * depends on the previous level, and reacts to trigger volumes the player walks through. Start
 * fades in from white and lights the beam when globalDiamondState is 1. It also removes the glyph
 * if it was already collected, then records this level as globalLastLevel. Exit triggers ask the
 * "Faders" object to fade to black toward a named level. The grain volume switches the camera's
 * NoiseEffect on when entered and off when left.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class pitLogic : MonoBehaviour
{
	/// <summary>
	/// Index 0 is the spawn for arrivals from HubRoom and index 1 for arrivals from FourLampsV2, so
	/// this array and startingRotation need at least two paired entries.
	/// </summary>
	public Vector3[] startingPosition;
	public Vector3[] startingRotation;
	
	public pitLogic ()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		string triggerName = other.name;
		if (triggerName == "triggerExitHubRoom")
		{
			GameObject.Find("Faders").SendMessage("fadeoutBlack", "HubRoom");
		}
		else if (triggerName == "triggerExitFourLamps")
		{
			GameObject.Find("Faders").SendMessage("fadeoutBlack", "FourLampsV2");
		}
		else if (triggerName == "triggerSecretGlyph")
		{
			// RuneQuest gets ShowLights only the first time, because the flag is persisted just
			// after this and the trigger is destroyed.
			if (PlayerPrefs.GetInt("globalLighthouseSecret6", 0) == 0)
			{
				GameObject.Find("RuneQuest").SendMessage("ShowLights", 5);
			}
			PlayerPrefs.SetInt("globalLighthouseSecret6", 1);
			GameObject.Find("HiddenGlyph").audio.Play();
			GameObject.Find("HiddenGlyph").renderer.enabled = false;
			UnityEngine.Object.Destroy(GameObject.Find("triggerSecretGlyph"));
		}
		else if (triggerName == "triggerGrain")
		{
			RuntimeServices.SetProperty(Camera.main.GetComponent("NoiseEffect"), "enabled", true);
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		string triggerName = other.name;
		if (triggerName == "triggerGrain")
		{
			// globalGrain is written by the options grain toggle, so leaving the volume keeps the
			// effect on when the player enabled grain globally.
			if (PlayerPrefs.GetInt("globalGrain", 0) == 0)
			{
				RuntimeServices.SetProperty(Camera.main.GetComponent("NoiseEffect"), "enabled", false);
			}
		}
	}

	public virtual void Start()
	{
		GameObject.Find("Faders").SendMessage("fadeinWhite");
		if (PlayerPrefs.GetInt("globalDiamondState", 0) == 1)
		{
			GameObject.Find("LightSpike1").renderer.enabled = true;
			GameObject.Find("LightSpike2").renderer.enabled = true;
			GameObject.Find("LightSystem").particleEmitter.emit = true;
			GameObject.Find("soundBeam").audio.Play();
		}
		// This must be read before it is overwritten at the end of Start; any other value, such as
		// the empty string left by a new game, keeps the scene's own placement.
		string lastLevel = PlayerPrefs.GetString("globalLastLevel");
		if (lastLevel == "HubRoom")
		{
			transform.position = startingPosition[0];
			transform.localEulerAngles = startingRotation[0];
		}
		else if (lastLevel == "FourLampsV2")
		{
			transform.position = startingPosition[1];
			transform.localEulerAngles = startingRotation[1];
		}
		if (PlayerPrefs.GetInt("globalLighthouseSecret6") == 1)
		{
			GameObject.Find("HiddenGlyph").renderer.enabled = false;
			UnityEngine.Object.Destroy(GameObject.Find("triggerSecretGlyph"));
		}
		PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
