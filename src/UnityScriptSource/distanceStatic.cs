/*
 * Each frame, maps this object's distance from destinationObject onto the grain of that object's
 * NoiseEffect, so the closer it is, the stronger the grain.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class distanceStatic : MonoBehaviour
{
	public GameObject destinationObject;

	public float closeDistance;

	public float farDistance;

	public float grainMin;

	public float grainMax;

	private float currentDistance;

	private float grainLevel;

	private float distRatio;

	public distanceStatic()
	{
		closeDistance = 1;
		farDistance = 20;
		grainMin = 0.2f;
		grainMax = 10;
	}

	public virtual void Update()
	{
		currentDistance = Vector3.Distance(destinationObject.transform.position, transform.position);
		// 0 at closeDistance and 1 at farDistance; with defaults 1 and 20, a distance of 10.5
		// gives 0.5 and grain of 5.1.
		distRatio = (currentDistance - closeDistance) / (farDistance - closeDistance);
		// Mathf.Lerp clamps its factor, so distances outside the range hold grain at grainMax or
		// grainMin.
		grainLevel = Mathf.Lerp(grainMax, grainMin, distRatio);
		((NoiseEffect)destinationObject.GetComponent(typeof(NoiseEffect))).grainIntensityMax = grainLevel;
	}
}
