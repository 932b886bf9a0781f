/*
 * On Start, when globalGardenTempleWater is 1, turns on the rain and splash emitters, the ripple
 * and water meshes and the rain loop sound; otherwise the scene stays as placed. Each object is
 * looked up by name, so every one must exist.
 */
using System;
using UnityEngine;

[Serializable]
public class pagodaPathLogic : MonoBehaviour
{
	public pagodaPathLogic ()
	{
	}

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("globalGardenTempleWater", 0) == 1)
		{
			GameObject.Find("RainFallSystem").particleEmitter.emit = true;
			GameObject.Find("particleWatersplashes1").particleEmitter.emit = true;
			GameObject.Find("particleWatersplashes2").particleEmitter.emit = true;
			GameObject.Find("RainTest-Splash").particleEmitter.emit = true;
			GameObject.Find("RainTest-Ripples").renderer.enabled = true;
			GameObject.Find("WaterMesh1").renderer.enabled = true;
			GameObject.Find("WaterMesh2").renderer.enabled = true;
			GameObject.Find("sndRainLoop").audio.Play();
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
