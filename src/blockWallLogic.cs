/*
 * At start, sends activate to the first four spawnSet objects only if the saved earth temple flag
 * is 1.
 */
using UnityEngine;

public class blockWallLogic : MonoBehaviour 
{
public GameObject[] spawnSet;
	
	public void Start ()
	{
	if (PlayerPrefs.GetInt("globalGardenTempleEarth") == 1)
		{
			
		spawnSet[0].SendMessage("activate");
		spawnSet[1].SendMessage("activate");
		spawnSet[2].SendMessage("activate");
		spawnSet[3].SendMessage("activate");
			
		}
	}


public void Update ()
	{

	}
}
