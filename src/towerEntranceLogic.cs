/*
 * Shows the tower entrance in one of two states from globalTowerEntrance. At 1, the level mesh and
 * all three light planes show; at 0, only the first plane shows, and the light triggers reveal the
 * rest.
 */
using System;
using UnityEngine;

[Serializable]
public class towerEntranceLogic : MonoBehaviour
{
	/// <summary>
	/// Indices 0 to 2 are used, so the array needs at least three entries.
	/// </summary>
	public GameObject[] lightPlane;
	
	public GameObject levelMesh;
	
	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("globalTowerEntrance") == 1)
		{
			levelMesh.renderer.enabled = true;
			lightPlane[0].renderer.enabled = true;
			lightPlane[1].renderer.enabled = true;
			lightPlane[2].renderer.enabled = true;
		}
		else
		{
			levelMesh.renderer.enabled = false;
			lightPlane[0].renderer.enabled = true;
			lightPlane[1].renderer.enabled = false;
			lightPlane[2].renderer.enabled = false;
		}
	}
	
	public virtual void Update()
	{}
	
	/// <summary>
	/// Each branch acts only while the flag is 0, so once triggerLight3 stores 1 these triggers do
	/// nothing. triggerLight3 does not test whether the first two lights were lit.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.name == "triggerLight1")
		{
			if (PlayerPrefs.GetInt("globalTowerEntrance") == 0)
			{
				lightPlane[1].renderer.enabled = true;
				GameObject.Find("soundSwitch").audio.Play();
			}
		}
		else
  			if (other.name == "triggerLight2")
		{
			if (PlayerPrefs.GetInt("globalTowerEntrance") == 0)
			{
				lightPlane[2].renderer.enabled = true;
				GameObject.Find("soundSwitch").audio.Play();
			}
		}
		else
  			if (other.name == "triggerLight3")
			if (PlayerPrefs.GetInt("globalTowerEntrance") == 0)
			{
				levelMesh.renderer.enabled = true;
				GameObject.Find("soundAppear").audio.Play();
				// Storing 1 makes Start show the finished state on later loads.
				PlayerPrefs.SetInt("globalTowerEntrance", 1);
			}
	}
	
	public virtual void Main()
	{}
}
