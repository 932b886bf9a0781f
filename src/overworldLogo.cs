/*
 * Places the GUITexture logo at this object's viewport position each frame. It is shown only after
 * showLogo has been received and while the point is in front of the camera.
 */
using System;
using UnityEngine;

[Serializable]
public class overworldLogo : MonoBehaviour
{
	public GUITexture logo;
	public bool logoShown;
	
	public overworldLogo ()
	{
	}

	public virtual void Update()
	{
		logo.transform.position = Camera.main.WorldToViewportPoint(transform.position);
		// The projected z is positive only when the point is in front of the camera, which keeps
		// the logo from appearing mirrored behind the player.
		if (logo.transform.position.z > 0 && logoShown)
		{
			logo.enabled = true;
		}
		else
		{
			logo.enabled = false;
		}
	}

	public virtual void showLogo()
	{
		logoShown = true;
	}

	public virtual void hideLogo()
	{
		logoShown = false;
	}

	public virtual void Main()
	{
	}
}
