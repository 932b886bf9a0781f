/*
 * Main-menu entry (state 1, item 2) that tells optionsParent to switch to state 2, the settings
 * page where the grain, invert, sensitivity and smoothing entries respond.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsOptions : MonoBehaviour
{
	public GameObject optionsParent;
	
	public optionsOptions ()
	{
	}

	public virtual void Update()
	{
		if (guiText.enabled)
		{
			if (PlayerPrefs.GetInt("globalOptionState", 1) == 1 && PlayerPrefs.GetInt("globalOptionItem", 1) == 2)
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

	public virtual void OnMouseDown()
	{
		optionsParent.SendMessage("ChangeState", 2);
	}

	public virtual void Main()
	{
	}
}
