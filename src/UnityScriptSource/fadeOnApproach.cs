/*
 * Fades this object's material toward invisible as the main camera comes near on the XZ plane, and
 * turns the renderer off at zero alpha.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class fadeOnApproach : MonoBehaviour
{
	private float playerDistance;

	public float startFade;

	public float endFade;

	public float alphaCeiling;

	private float ratio;

	private float newAlpha;

	public fadeOnApproach()
	{
		startFade = 15;
		endFade = 5;
		alphaCeiling = 1f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		playerDistance = Vector3.Distance(new Vector3(transform.position.x, 0, transform.position.z), new Vector3(Camera.main.transform.position.x, 0, Camera.main.transform.position.z));
		// Distances at or below endFade give 0 and at or beyond startFade give 1; with defaults 5
		// and 15, a distance of 10 gives 0.5, so alpha is 0.5.
		ratio = Mathf.InverseLerp(endFade, startFade, playerDistance);
		newAlpha = Mathf.Lerp(0, alphaCeiling, ratio);
		Color color = renderer.material.color;
		color.a = newAlpha;
		renderer.material.color = color;
		if (!(newAlpha > 0))
		{
			// Disabling the renderer stops drawing but not this Update, so the object reappears
			// once the camera moves away.
			RuntimeServices.SetProperty(renderer, "enabled", false);
		}
		else
		{
			RuntimeServices.SetProperty(renderer, "enabled", true);
		}
	}
}
