/*
 * Main-menu entry (state 1, item 6) that stores the current level as globalLastLevel before
 * quitting, so the next session can place the player by it.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsQuit : MonoBehaviour
{
	public optionsQuit ()
	{
	}

	public virtual void OnMouseDown()
	{
		PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
		Application.Quit();
	}

	public virtual void Update()
	{
		if (guiText.enabled)
		{
			if (PlayerPrefs.GetInt("globalOptionState", 1) == 1 && PlayerPrefs.GetInt("globalOptionItem", 1) == 6)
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
		PlayerPrefs.SetInt("globalOptionItem", 6);
	}

	public virtual void OnMouseExit()
	{
	}

	public virtual void Main()
	{
	}
}
