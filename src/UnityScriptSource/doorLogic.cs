/*
 * Places the player at the entry point matching the room they came from, then records this room as
 * globalLastLevel. Touching a door trigger asks Faders to fade to black and load the linked room.
 * LinkedRooms, DoorTriggers and EntryPoints are parallel by index.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class doorLogic : MonoBehaviour
{
	public string[] LinkedRooms;

	public GameObject[] DoorTriggers;

	public GameObject[] EntryPoints;

	public virtual void Awake()
	{
		GameObject.Find("Faders").SendMessage("fadeinBlack");
		string lastLevel = PlayerPrefs.GetString("globalLastLevel");
		// The loop runs over EntryPoints' length, so LinkedRooms needs at least as many entries.
		for (int i = 0; i < EntryPoints.Length; i++)
		{
			if (lastLevel == LinkedRooms[i])
			{
				transform.position = EntryPoints[i].transform.position;
				transform.rotation = EntryPoints[i].transform.rotation;
			}
		}
		// Must come after the lookup, since it overwrites the value read above.
		PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		for (int i = 0; i < DoorTriggers.Length; i++)
		{
			if (other.name == DoorTriggers[i].name)
			{
				GameObject.Find("Faders").SendMessage("fadeoutBlack", LinkedRooms[i]);
			}
		}
	}
}
