/*
 * Shows the current room's hints one at a time. SetHints supplies them, each click in state 4 with
 * item 1 selected reveals the next, and DisableHints replaces the text with a no-hints message.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class optionsHintsReveal : MonoBehaviour
{
	/// <summary>
	/// SetHints must supply at least three strings, because UpdateText indexes 0 to 2 as
	/// hintsRevealed grows. SetHints does not reset the count.
	/// </summary>
	private string[] hints;
	private bool hintsRunning;
	private int hintsRevealed;
	
	public optionsHintsReveal ()
	{
	}

	public virtual void OnMouseOver()
	{
		PlayerPrefs.SetInt("globalOptionItem", 1);
	}

	public virtual void OnMouseExit()
	{
	}

	public virtual void Update()
	{
		if (guiText.enabled)
		{
			if (PlayerPrefs.GetInt("globalOptionState", 1) == 4 && PlayerPrefs.GetInt("globalOptionItem", 1) == 1)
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
		// Clicks do nothing before SetHints or after DisableHints, and the count stops at 3.
		if (hintsRunning && hintsRevealed < 3)
		{
			hintsRevealed++;
			UpdateText();
		}
	}

	public virtual void SetHints(string[] newHints)
	{
		hints = newHints;
		hintsRunning = true;
		UpdateText();
	}

	public virtual void UpdateText()
	{
		if (hintsRunning)
		{
			// Concatenating onto null treats it as empty. With hintsRevealed 1 the text is
			// hints[0], a blank line, then "Click to reveal hint 2"; at 3 the prompt is dropped.
			string hintText = null;
			int nextHint = hintsRevealed + 1;
			if (hintsRevealed > 0)
			{
				hintText = hintText + hints[0] + "\n\n";
			}
			if (hintsRevealed > 1)
			{
				hintText = hintText + hints[1] + "\n\n";
			}
			if (hintsRevealed > 2)
			{
				hintText = hintText + hints[2] + "\n\n";
			}
			if (hintsRevealed < 3)
			{
				hintText = hintText + "Click to reveal hint " + nextHint;
			}
			guiText.text = hintText;
		}
		else
		{
			guiText.text = "No hints available for this room";
		}
	}

	public virtual void DisableHints()
	{
		hintsRunning = false;
		UpdateText();
	}

	public virtual void Main()
	{
	}
}
