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
			float a = whiteFade.color.a + 1.5f * Time.deltaTime;
			Color color = whiteFade.color;
			color.a = a;
			whiteFade.color = color;
			if (!(whiteFade.color.a < 0.5f))
			{
				Application.LoadLevel(destLevel);
			}
		}
		if (whiteFadeHard)
		{
			float a2 = whiteFade.color.a + 1.5f * Time.deltaTime;
			Color color3 = whiteFade.color;
			color3.a = a2;
			whiteFade.color = color3;
			if (!(whiteFade.color.a < 0.5f))
			{
				float a3 = 0.5f;
				Color color5 = whiteFade.color;
				color5.a = a3;
				whiteFade.color = color5;
				whiteFadeHard = false;
			}
		}
		if (blackFadeOut)
		{
			float a4 = blackFade.color.a + 1.5f * Time.deltaTime;
			Color color7 = blackFade.color;
			color7.a = a4;
			blackFade.color = color7;
			if (!(blackFade.color.a < 0.5f))
			{
				Application.LoadLevel(destLevel);
			}
		}
		if (blackFadeIn)
		{
			float a5 = blackFade.color.a - 1 * Time.deltaTime;
			Color color9 = blackFade.color;
			color9.a = a5;
			blackFade.color = color9;
			if (!(blackFade.color.a > 0))
			{
				blackFade.enabled = false;
				blackFadeIn = false;
			}
		}
		if (whiteFadeIn)
		{
			float a6 = whiteFade.color.a - 1 * Time.deltaTime;
			Color color11 = whiteFade.color;
			color11.a = a6;
			whiteFade.color = color11;
			if (!(whiteFade.color.a > 0))
			{
				whiteFade.enabled = false;
				whiteFadeIn = false;
			}
		}
	}

	public virtual void fadeoutWhiteIntro(string newLevel)
	{
		destLevel = newLevel;
		whiteFade.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
		int a = 0;
		Color color = whiteFade.color;
		color.a = a;
		whiteFade.color = color;
		whiteFade.enabled = true;
		whiteFadeOut = true;
	}

	public virtual void fadeoutWhite(string newLevel)
	{
		RuntimeServices.SetProperty(player.GetComponent("MouseLook"), "enabled", false);
		RuntimeServices.SetProperty(player.GetComponent("FPSInputController"), "enabled", false);
		RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", false);
		destLevel = newLevel;
		whiteFade.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
		int a = 0;
		Color color = whiteFade.color;
		color.a = a;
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
		int a = 0;
		Color color = blackFade.color;
		color.a = a;
		blackFade.color = color;
		blackFade.enabled = true;
		blackFadeOut = true;
	}

	public virtual void fadeinBlack()
	{
		blackFade.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
		int a = 1;
		Color color = blackFade.color;
		color.a = a;
		blackFade.color = color;
		blackFade.enabled = true;
		blackFadeIn = true;
	}

	public virtual void fadeinWhite()
	{
		whiteFade.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
		int a = 1;
		Color color = whiteFade.color;
		color.a = a;
		whiteFade.color = color;
		whiteFade.enabled = true;
		whiteFadeIn = true;
	}

	public virtual void fadeoutWhiteHard()
	{
		whiteFade.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
		int a = 0;
		Color color = whiteFade.color;
		color.a = a;
		whiteFade.color = color;
		whiteFade.enabled = true;
		whiteFadeHard = true;
	}
}
