/*
 * On start, fades in from black, records this level as globalLastLevel and restores a spun ring
 * from PlayerPrefs. Touching the symbol starts the ring, brightens MainLight to 4, saves the flag
 * and destroys the seven shadow objects. Touching a shadow before that disables the player's look
 * and walk components and thickens the fog until 0.8, then reloads. The exit trigger asks the
 * Faders object to fade to white and load BlockyPath.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class darkeningV2Logic : MonoBehaviour
{
	/// <summary>
	/// True once the ring is started, here or from the saved flag; it blocks repeat ring setup,
	/// shadow deaths and the grow animation.
	/// </summary>
	public bool ringSpinning;

	public bool dying;

	public GameObject radio;

	public bool growActive;

	public virtual void Start()
	{
		// Faders is found by name and must exist in the scene; fadeinBlack starts the black
		// overlay at full opacity and fades it away.
		GameObject.Find("Faders").SendMessage("fadeinBlack");
		PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
		if (PlayerPrefs.GetInt("globalRingActive", 0) == 1)
		{
			ringSpinning = true;
			GameObject.Find("Ring").animation.Play("RingSpin");
			GameObject.Find("soundSpinning").audio.Play();
			GameObject.Find("MainLight").light.intensity = 4;
			// The same seven shadows are destroyed when the symbol is touched, so a restored level
			// matches one where the ring was just started.
			UnityEngine.Object.Destroy(GameObject.Find("shadow1"));
			UnityEngine.Object.Destroy(GameObject.Find("shadow2"));
			UnityEngine.Object.Destroy(GameObject.Find("shadow3"));
			UnityEngine.Object.Destroy(GameObject.Find("shadow4"));
			UnityEngine.Object.Destroy(GameObject.Find("shadow5"));
			UnityEngine.Object.Destroy(GameObject.Find("shadow6"));
			UnityEngine.Object.Destroy(GameObject.Find("shadow7"));
		}
	}

	public virtual void Update()
	{
		// Fog only thickens in this level, and nothing here clears dying, so once set it leads to
		// the reload.
		radio.audio.volume = RenderSettings.fogDensity;
		if (dying)
		{
			if (RenderSettings.fogDensity < 0.8f)
			{
				RenderSettings.fogDensity += 0.5f * Time.deltaTime;
			}
			else
			{
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		string triggerName = other.name;
		if (triggerName == "triggerExitBlockyPath")
		{
			// faderScript's fadeoutWhite disables player input and loads the named level once the
			// white overlay reaches half opacity.
			GameObject.Find("Faders").SendMessage("fadeoutWhite", "BlockyPath");
		}
		else if (triggerName == "triggerSymbol")
		{
			if (ringSpinning)
			{
				return;
			}
			ringSpinning = true;
			GameObject.Find("Ring").animation.Play("RingSpin");
			PlayerPrefs.SetInt("globalRingActive", 1);
			GameObject.Find("soundSpinning").audio.Play();
			GameObject.Find("MainLight").light.intensity = 4;
			UnityEngine.Object.Destroy(GameObject.Find("shadow1"));
			UnityEngine.Object.Destroy(GameObject.Find("shadow2"));
			UnityEngine.Object.Destroy(GameObject.Find("shadow3"));
			UnityEngine.Object.Destroy(GameObject.Find("shadow4"));
			UnityEngine.Object.Destroy(GameObject.Find("shadow5"));
			UnityEngine.Object.Destroy(GameObject.Find("shadow6"));
			UnityEngine.Object.Destroy(GameObject.Find("shadow7"));
		}
		else if (triggerName == "triggerShadow")
		{
			if (ringSpinning)
			{
				return;
			}
			dying = true;
			// The components are found by string name, so enabled is set through the Boo runtime;
			// this freezes the player while the fog closes in.
			RuntimeServices.SetProperty(GetComponent("MouseLook"), "enabled", false);
			RuntimeServices.SetProperty(GetComponent("FPSWalker"), "enabled", false);
			RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", false);
		}
		else
		{
			if (!(triggerName == "triggerGrow"))
			{
				return;
			}
			// growActive keeps the shadow animation from restarting on later entries.
			if (!growActive && !ringSpinning)
			{
				growActive = true;
				GameObject.Find("shadow3").animation.Play("NewShadow1");
			}
		}
	}
}
