/*
 * Toggles the optionsMouseSmooth preference and its label, where 1 means on and is also the value
 * used when the key is absent. After each change it sends UpdateSmoothing to the main camera and
 * to its parent, and neither needs a receiver. The entry responds in state 2 with item 6 selected.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsMouseSmooth : MonoBehaviour
{
	public optionsMouseSmooth ()
	{
	}

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("optionsMouseSmooth", 1) == 1)
		{
			guiText.text = "Mouse Smoothing [on]";
		}
		else
		{
			guiText.text = "Mouse Smoothing [off]";
		}
	}

	public virtual void OnMouseDown()
	{
		// The default of 1 here matches Start, so an unsaved setting reads as on and the first
		// click turns it off.
		if (PlayerPrefs.GetInt("optionsMouseSmooth", 1) == 0)
		{
			guiText.text = "Mouse Smoothing [on]";
			PlayerPrefs.SetInt("optionsMouseSmooth", 1);
		}
		else
		{
			guiText.text = "Mouse Smoothing [off]";
			PlayerPrefs.SetInt("optionsMouseSmooth", 0);
		}
		Camera.main.gameObject.SendMessage("UpdateSmoothing", SendMessageOptions.DontRequireReceiver);
		// This requires the main camera to have a parent transform; that parent object also gets
		// the message.
		Camera.main.gameObject.transform.parent.gameObject.SendMessage("UpdateSmoothing", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Update()
	{
		if (guiText.enabled)
		{
			if (PlayerPrefs.GetInt("globalOptionState", 1) == 2 && PlayerPrefs.GetInt("globalOptionItem", 1) == 6)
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

	public virtual void OnGUI()
	{
	}

	public virtual void Main()
	{
	}
}
