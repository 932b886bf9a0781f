/*
 * Hides parentPlane at start by setting its alpha to 0, and makes it flash when sent Flash.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class factoryFlashLogic : MonoBehaviour
{
	public GameObject parentPlane;

	public virtual void Start()
	{
		Color color = parentPlane.renderer.material.color;
		color.a = 0;
		parentPlane.renderer.material.color = color;
	}

	public virtual void Update()
	{
	}

	public virtual void Flash()
	{
		// FadeFrom jumps to alpha 1 and animates back to the current alpha of 0 over one second,
		// linearly.
		iTween.FadeFrom(parentPlane, new Hash { 
{
"alpha",
1
}, 
{
"time",
1
}, 
{
"easetype",
iTween.EaseType.linear
}
});
	}
}
