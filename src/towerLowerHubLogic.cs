/*
 * Lights the hub's puzzle markers and slides its doors. Start turns markers 0, 1 and 2 white when
 * globalTowerPower, globalTowerFactory and globalTowerMine are 1; each door trigger raises its
 * door on entry and lowers it on exit over one second.
 */
using System;
using UnityEngine;

[Serializable]
public class towerLowerHubLogic : MonoBehaviour
{
	public GameObject[] puzzleMarkerSegments;
	
	public GameObject[] doorSet;
	
	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("globalTowerPower", 0) == 1)
			puzzleMarkerSegments[0].renderer.material.color = new Color(1,1,1,1);
		if (PlayerPrefs.GetInt("globalTowerFactory", 0) == 1)
			puzzleMarkerSegments[1].renderer.material.color = new Color(1,1,1,1);
		if (PlayerPrefs.GetInt("globalTowerMine", 0) == 1)
			puzzleMarkerSegments[2].renderer.material.color = new Color(1,1,1,1);
	}
	
	public virtual void Update()
	{}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.name == "doorPassageTrigger")
		{
			// Targets are world y values: the passage door moves between 3 and 9, the lift door
			// between 3 and 13, and the main lift door between 32 and 40, so both handlers must
			// change together.
			iTween.MoveTo(doorSet[0], iTween.Hash("y", 9, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
		}
		else
			if (other.name == "doorLiftTrigger")
		{
			iTween.MoveTo(doorSet[1], iTween.Hash("y", 13, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
		}
		else
  			if (other.name == "doorMainLiftTrigger")
		{
			iTween.MoveTo(doorSet[2], iTween.Hash("y", 40, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
		}
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.name == "doorPassageTrigger")
		{
			iTween.MoveTo(doorSet[0], iTween.Hash("y", 3, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
		}
		else
			if (other.name == "doorLiftTrigger")
		{
			iTween.MoveTo(doorSet[1], iTween.Hash("y", 3, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
		}
		else
  			if (other.name == "doorMainLiftTrigger")
		{
			iTween.MoveTo(doorSet[2], iTween.Hash("y", 32, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
		}
	}
	
	public virtual void Main()
	{}
}
