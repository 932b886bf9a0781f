/*
 * Runs a fog-based death sequence and a persistent ring puzzle. Entering the shadow trigger
 * without an active ring thickens the fog until density reaches 0.8, then reloads the level.
 * Leaving the trigger lets the fog thin back toward 0.02. Touching the symbol starts the ring,
 * light and sound and saves globalRingActive in PlayerPrefs, and Start restores that state on
 * later loads.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class darkeningLogic : MonoBehaviour
{
	public bool dying;

	public int globalRingActive;

	public GameObject radio;

	public virtual void Start()
	{
		PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
		if (PlayerPrefs.GetInt("globalRingActive", 0) == 1)
		{
			globalRingActive = 1;
			GameObject.Find("Ring").animation.Play("RingSpin");
			GameObject.Find("WinLight").light.enabled = true;
			GameObject.Find("soundSpinning").audio.Play();
		}
	}

	public virtual void Update()
	{
		// Radio volume follows fog density, so it grows louder as the fog closes in.
		radio.audio.volume = RenderSettings.fogDensity;
		if (dying)
		{
			if (RenderSettings.fogDensity < 0.8f)
			{
				// At 0.5 per second, fog climbing from 0.02 to 0.8 takes about 1.56 seconds.
				RenderSettings.fogDensity += 0.5f * Time.deltaTime;
			}
			else
			{
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		else if (RenderSettings.fogDensity > 0.020f)
		{
			RenderSettings.fogDensity -= 0.5f * Time.deltaTime;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		string triggerName = other.name;
		if (triggerName == "triggerExitBlockyPath")
		{
			Application.LoadLevel("BlockyPath");
		}
		else if (triggerName == "triggerShadow")
		{
			// An active ring keeps the shadow from starting the death sequence.
			if (globalRingActive == 0)
			{
				dying = true;
			}
		}
		else if (triggerName == "triggerGrow")
		{
			GameObject.Find("ShadowGrow").animation.Play("Shadow2");
		}
		else if (triggerName == "triggerSymbol")
		{
			if (globalRingActive == 0)
			{
				globalRingActive = 1;
				GameObject.Find("Ring").animation.Play("RingSpin");
				GameObject.Find("WinLight").light.enabled = true;
				PlayerPrefs.SetInt("globalRingActive", 1);
				GameObject.Find("soundSpinning").audio.Play();
			}
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.name == "triggerShadow")
		{
			dying = false;
		}
	}
}
