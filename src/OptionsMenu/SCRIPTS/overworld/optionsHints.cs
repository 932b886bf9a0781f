/*
 * Entry on the main menu page (state 1, item 3) that, when clicked or activated with Jump while
 * highlighted, tells optionsParent to switch to state 4, the page where optionsHintsReveal
 * responds.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsHints : MonoBehaviour
{
	public GameObject optionsParent;
	
	public optionsHints ()
	{
	}

	public virtual void Update()
	{
		if (guiText.enabled)
		{
			if (PlayerPrefs.GetInt("globalOptionState", 1) == 1 && PlayerPrefs.GetInt("globalOptionItem", 1) == 3)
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
		PlayerPrefs.SetInt("globalOptionItem", 3);
	}

	public virtual void OnMouseExit()
	{
	}

	public virtual void OnMouseDown()
	{
		optionsParent.SendMessage("ChangeState", 4);
	}

	public virtual void Main()
	{
	}
}
