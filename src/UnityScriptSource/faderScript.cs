/*
 * Drives screen fades with two full-screen GUITextures, one white and one black, using boolean
 * flags that Update advances each frame. Other scripts call the public methods by SendMessage on
 * an object named Faders. Fade-outs store a destination, raise alpha at 1.5 per second and load
 * that level once alpha reaches 0.5. Fade-ins start at alpha 1, lower it at 1 per second, then
 * disable the texture. fadeoutWhiteHard stops at 0.5 without loading, and several flags can run at
 * once.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class faderScript : MonoBehaviour
{
	public GUITexture whiteFade;

	public GUITexture blackFade;

	public GameObject player;

	public bool whiteFadeOut;

	public bool whiteFadeIn;

	public bool blackFadeOut;

	public bool blackFadeIn;

	public bool whiteFadeHard;

	public string destLevel;

	public virtual void Update()
	{
		if (whiteFadeOut)
		{
			Color color = whiteFade.color;
			color.a += 1.5f * Time.deltaTime;
			whiteFade.color = color;
			// Rising from 0 at 1.5 per second, alpha reaches 0.5 after about a third of a second.
			if (!(whiteFade.color.a < 0.5f))
			{
				Application.LoadLevel(destLevel);
			}
		}
		if (whiteFadeHard)
		{
			Color color = whiteFade.color;
			color.a += 1.5f * Time.deltaTime;
			whiteFade.color = color;
			if (!(whiteFade.color.a < 0.5f))
			{
				color = whiteFade.color;
				// Alpha is clamped back to exactly 0.5 and the flag cleared, leaving a half-opaque
				// white overlay on screen.
				color.a = 0.5f;
				whiteFade.color = color;
				whiteFadeHard = false;
			}
		}
		if (blackFadeOut)
		{
			Color color = blackFade.color;
			color.a += 1.5f * Time.deltaTime;
			blackFade.color = color;
			if (!(blackFade.color.a < 0.5f))
			{
				Application.LoadLevel(destLevel);
			}
		}
		if (blackFadeIn)
		{
			Color color = blackFade.color;
			color.a -= 1 * Time.deltaTime;
			blackFade.color = color;
			// From 1 at 1 per second, the overlay clears in about one second and is then disabled
			// so it no longer draws.
			if (!(blackFade.color.a > 0))
			{
				blackFade.enabled = false;
				blackFadeIn = false;
			}
		}
		if (whiteFadeIn)
		{
			Color color = whiteFade.color;
			color.a -= 1 * Time.deltaTime;
			whiteFade.color = color;
			if (!(whiteFade.color.a > 0))
			{
				whiteFade.enabled = false;
				whiteFadeIn = false;
			}
		}
	}

	/// <summary>
	/// Same white fade-out as fadeoutWhite, but it leaves the player's components alone and so
	/// needs no player reference.
	/// </summary>
	public virtual void fadeoutWhiteIntro(string newLevel)
	{
		destLevel = newLevel;
		// The inset is the screen size plus 10 pixels, so the texture covers the whole screen.
		whiteFade.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
		Color color = whiteFade.color;
		color.a = 0;
		whiteFade.color = color;
		whiteFade.enabled = true;
		whiteFadeOut = true;
	}

	public virtual void fadeoutWhite(string newLevel)
	{
		// Look and movement are turned off first, so the player cannot move during the transition.
		RuntimeServices.SetProperty(player.GetComponent("MouseLook"), "enabled", false);
		RuntimeServices.SetProperty(player.GetComponent("FPSInputController"), "enabled", false);
		RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", false);
		destLevel = newLevel;
		whiteFade.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
		Color color = whiteFade.color;
		color.a = 0;
		whiteFade.color = color;
		whiteFade.enabled = true;
		whiteFadeOut = true;
	}

	public virtual void fadeoutBlack(string newLevel)
	{
		RuntimeServices.SetProperty(player.GetComponent("MouseLook"), "enabled", false);
		RuntimeServices.SetProperty(player.GetComponent("FPSInputController"), "enabled", false);
		RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", false);
		destLevel = newLevel;
		blackFade.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
		Color color = blackFade.color;
		color.a = 0;
		blackFade.color = color;
		blackFade.enabled = true;
		blackFadeOut = true;
	}

	/// <summary>
	/// Called from doorLogic and darkeningV2Logic as a scene starts, to reveal the new level.
	/// </summary>
	public virtual void fadeinBlack()
	{
		blackFade.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
		Color color = blackFade.color;
		color.a = 1;
		blackFade.color = color;
		blackFade.enabled = true;
		blackFadeIn = true;
	}

	public virtual void fadeinWhite()
	{
		whiteFade.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
		Color color = whiteFade.color;
		color.a = 1;
		whiteFade.color = color;
		whiteFade.enabled = true;
		whiteFadeIn = true;
	}

	/// <summary>
	/// Brings the white overlay to half opacity and leaves it there, with no level change.
	/// </summary>
	public virtual void fadeoutWhiteHard()
	{
		whiteFade.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
		Color color = whiteFade.color;
		color.a = 0;
		whiteFade.color = color;
		whiteFade.enabled = true;
		whiteFadeHard = true;
	}
}
