/*
 * Back entry shared by pages 2, 3 and 4, where it is item 7, 1 and 2 respectively. A click, or
 * Jump while highlighted, sends optionsParent back to state 1.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsOptionsBack : MonoBehaviour
{
	public GameObject optionsParent;
	
	public optionsOptionsBack ()
	{
	}

	public virtual void Update()
	{
		if (guiText.enabled)
		{
			// && binds tighter than ||, so the condition is three state/item pairs, and matching
			// any one of them highlights the entry.
			if (PlayerPrefs.GetInt("globalOptionState", 1) == 2 && PlayerPrefs.GetInt("globalOptionItem", 1) == 7 || (PlayerPrefs.GetInt("globalOptionState", 1) == 3 && PlayerPrefs.GetInt("globalOptionItem", 1) == 1 || PlayerPrefs.GetInt("globalOptionState", 1) == 4 && PlayerPrefs.GetInt("globalOptionItem", 1) == 2))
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
		// Hovering sets the item number that belongs to the current page, so the highlight test in
		// Update matches.
		if (PlayerPrefs.GetInt("globalOptionState", 1) == 2)
		{
			PlayerPrefs.SetInt("globalOptionItem", 7);
		}
		if (PlayerPrefs.GetInt("globalOptionState", 1) == 3)
		{
			PlayerPrefs.SetInt("globalOptionItem", 1);
		}
		if (PlayerPrefs.GetInt("globalOptionState", 1) == 4)
		{
			PlayerPrefs.SetInt("globalOptionItem", 2);
		}
	}

	public virtual void OnMouseExit()
	{
	}

	public virtual void OnMouseDown()
	{
		optionsParent.SendMessage("ChangeState", 1);
	}

	public virtual void Main()
	{
	}
}
