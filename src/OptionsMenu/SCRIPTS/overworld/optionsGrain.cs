/*
 * Options-page entry that toggles the main camera's NoiseEffect component and mirrors the result
 * into the globalGrain preference, which level scripts read when the player leaves a grain volume.
 * It is highlighted, and can be activated with Jump, when the menu is in state 2 with item 2
 * selected. OnGUI draws a tick box whose texture follows the component's current state.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class optionsGrain : MonoBehaviour
{
	public Texture2D[] tickOptions;
	
	public optionsGrain ()
	{
	}

	public virtual void OnMouseDown()
	{
		object grainEnabled = UnityRuntimeServices.GetProperty(Camera.main.GetComponent("NoiseEffect"), "enabled");
		// The component is found and its property set by name at runtime; the preference is
		// written from the new value, so it always matches the component.
		grainEnabled = !RuntimeServices.ToBool(grainEnabled);
		RuntimeServices.SetProperty(Camera.main.GetComponent("NoiseEffect"), "enabled", grainEnabled);
		if (RuntimeServices.ToBool(grainEnabled))
		{
			PlayerPrefs.SetInt("globalGrain", 1);
		}
		else
		{
			PlayerPrefs.SetInt("globalGrain", 0);
		}
	}

	public virtual void Update()
	{
		if (guiText.enabled)
		{
			if (PlayerPrefs.GetInt("globalOptionState", 1) == 2 && PlayerPrefs.GetInt("globalOptionItem", 1) == 2)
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

	public virtual void OnMouseOver()
	{
		PlayerPrefs.SetInt("globalOptionItem", 2);
	}

	public virtual void OnMouseExit()
	{
	}

	public virtual void OnGUI()
	{
		if (guiText.enabled)
		{
			if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(Camera.main.GetComponent("NoiseEffect"), "enabled")))
			{
				// tickOptions[1] marks enabled and [0] disabled; the box sits 160 px right of
				// screen centre and 10 px above it.
				GUI.DrawTexture(new Rect(Screen.width / 2 + 160, Screen.height / 2 - 10, 16, 16), tickOptions[1]);
			}
			else
			{
				GUI.DrawTexture(new Rect(Screen.width / 2 + 160, Screen.height / 2 - 10, 16, 16), tickOptions[0]);
			}
		}
	}

	public virtual void Main()
	{
	}
}
