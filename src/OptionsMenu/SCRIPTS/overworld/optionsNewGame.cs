/*
 * Main-menu entry (state 1, item 5) that clears globalLastLevel so the next level starts as a
 * fresh arrival, then loads PreSplash, or AttractIntro when globalDemoMode is nonzero.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsNewGame : MonoBehaviour
{
	public optionsNewGame ()
	{
	}

	public virtual void OnMouseDown()
	{
		// With an empty last level, overworldLogic falls through to its title and help-card
		// branch.
		PlayerPrefs.SetString("globalLastLevel", string.Empty);
		if (PlayerPrefs.GetInt("globalDemoMode", 0) == 0)
		{
			Application.LoadLevel("PreSplash");
		}
		else
		{
			Application.LoadLevel("AttractIntro");
		}
	}

	public virtual void Update()
	{
		if (guiText.enabled)
		{
			if (PlayerPrefs.GetInt("globalOptionState", 1) == 1 && PlayerPrefs.GetInt("globalOptionItem", 1) == 5)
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
		PlayerPrefs.SetInt("globalOptionItem", 5);
	}

	public virtual void OnMouseExit()
	{
	}

	public virtual void Main()
	{
	}
}
