/*
 * Cycles the mouse sensitivity through 4, 6, 8 and 12, stored in the optionsMouseLook preference.
 * UpdateSensitivity writes the matching label and pushes the value to the player's MouseLook as
 * sensitivityX and to the camera's MouseLook as sensitivityY. The entry responds in state 2 with
 * item 4 selected.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class optionsMouseLook : MonoBehaviour
{
	/// <summary>
	/// The horizontal sensitivity goes to this object's MouseLook, while the vertical one goes to
	/// the main camera's.
	/// </summary>
	public GameObject playerObject;
	
	public optionsMouseLook ()
	{
	}

	public virtual void Start()
	{
		// An absent key reads as 0, so the first run seeds 6, which is labelled normal.
		if (PlayerPrefs.GetInt("optionsMouseLook") == 0)
		{
			PlayerPrefs.SetInt("optionsMouseLook", 6);
		}
		UpdateSensitivity();
	}

	public virtual void Update()
	{
		if (guiText.enabled)
		{
			if (PlayerPrefs.GetInt("globalOptionState", 1) == 2 && PlayerPrefs.GetInt("globalOptionItem", 1) == 4)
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
		// The cycle runs 4 → 6 → 8 → 12 and wraps back to 4. A stored value outside these four
		// stays unchanged, keeps the old label, and is still applied.
		int sensitivity = PlayerPrefs.GetInt("optionsMouseLook");
		if (sensitivity == 4)
		{
			PlayerPrefs.SetInt("optionsMouseLook", 6);
		}
		else if (sensitivity == 6)
		{
			PlayerPrefs.SetInt("optionsMouseLook", 8);
		}
		else if (sensitivity == 8)
		{
			PlayerPrefs.SetInt("optionsMouseLook", 12);
		}
		else if (sensitivity == 12)
		{
			PlayerPrefs.SetInt("optionsMouseLook", 4);
		}
		UpdateSensitivity();
	}

	public virtual void UpdateSensitivity()
	{
		int sensitivity = PlayerPrefs.GetInt("optionsMouseLook");
		if (sensitivity == 4)
		{
			guiText.text = "Mouse Sensitivity [low]";
		}
		else if (sensitivity == 6)
		{
			guiText.text = "Mouse Sensitivity [normal]";
		}
		else if (sensitivity == 8)
		{
			guiText.text = "Mouse Sensitivity [high]";
		}
		else if (sensitivity == 12)
		{
			guiText.text = "Mouse Sensitivity [highest]";
		}
		// The int value is boxed and assigned by property name at runtime on both components.
		RuntimeServices.SetProperty(playerObject.GetComponent("MouseLook"), "sensitivityX", PlayerPrefs.GetInt("optionsMouseLook"));
		RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "sensitivityY", PlayerPrefs.GetInt("optionsMouseLook"));
	}

	public virtual void OnMouseOver()
	{
		PlayerPrefs.SetInt("globalOptionItem", 4);
	}

	public virtual void OnMouseExit()
	{
	}

	public virtual void OnGUI()
	{
	}

	public virtual void Main()
	{
	}
}
