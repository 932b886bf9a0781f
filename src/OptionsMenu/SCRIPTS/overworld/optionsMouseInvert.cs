/*
 * Applies the stored globalInvert preference to the main camera's MouseLook "inverted" property on
 * Start. A click, or Jump in state 2 with item 3 selected, flips the property and saves the new
 * value. OnGUI draws a tick box from the live property, so the box and the preference stay in
 * step.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class optionsMouseInvert : MonoBehaviour
{
	public Texture2D[] tickOptions;
	
	public optionsMouseInvert ()
	{
	}

	public virtual void Start()
	{
		// An absent key reads as 0, so the default is not inverted; the property is set explicitly
		// either way.
		if (PlayerPrefs.GetInt("globalInvert") == 1)
		{
			RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "inverted", true);
		}
		else
		{
			RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "inverted", false);
		}
	}

	public virtual void Update()
	{
		if (guiText.enabled)
		{
			if (PlayerPrefs.GetInt("globalOptionState", 1) == 2 && PlayerPrefs.GetInt("globalOptionItem", 1) == 3)
			{
				guiText.material.color = new Color(0.6f, 0.6f, 0.3f);
				if (Input.GetButtonDown("Jump"))
				{
					OnMouseDown();
				}
			}
			else
			{
				guiText.material.color = new Color(1, 1, 1);
			}
		}
	}

	public virtual void OnMouseDown()
	{
		// The current value is read back from the component rather than from the preference,
		// negated, written back, and then persisted.
		bool inverted = RuntimeServices.UnboxBoolean(UnityRuntimeServices.GetProperty(Camera.main.GetComponent("MouseLook"), "inverted"));
		inverted = !inverted;
		RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "inverted", inverted);
		if (inverted)
		{
			PlayerPrefs.SetInt("globalInvert", 1);
		}
		else
		{
			PlayerPrefs.SetInt("globalInvert", 0);
		}
	}

	public virtual void OnMouseOver()
	{
		PlayerPrefs.SetInt("globalOptionItem", 3);
	}

	public virtual void OnMouseExit()
	{
	}

	public virtual void OnGUI()
	{
		if (guiText.enabled)
		{
			if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(Camera.main.GetComponent("MouseLook"), "inverted")))
			{
				// This uses the same column as the grain tick, 35 px lower (+25 against -10), and
				// likewise uses index 1 for on and 0 for off.
				GUI.DrawTexture(new Rect(Screen.width / 2 + 160, Screen.height / 2 + 25, 16, 16), tickOptions[1]);
			}
			else
			{
				GUI.DrawTexture(new Rect(Screen.width / 2 + 160, Screen.height / 2 + 25, 16, 16), tickOptions[0]);
			}
		}
	}

	public virtual void Main()
	{
	}
}
