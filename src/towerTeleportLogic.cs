/*
 * Restores the teleporter state at Start. Exit triggers and particles are switched off, then
 * switched back on, with the monolith lowered 30 units, if globalTeleporter is saved. Start also
 * shows one clue piece chosen from the device name and shows each seal image whose saved flag is
 * set. It reveals the secret door and its trigger only when all three seal flags are set.
 * Monolith1 saves the flag and enables the exits without moving the monolith.
 */
using System;
using UnityEngine;

[Serializable]
public class towerTeleportLogic : MonoBehaviour
{
	public GameObject[] exitTriggers;
	public GameObject monolith;
	public GameObject[] particleSet;
	public GameObject[] cluePieces;
	public GameObject[] sealImages;
	public GameObject secretDoor;
	public GameObject secretTrigger;
	
	public void Start()
	{
		for (int i = 0; i < exitTriggers.Length; i = i + 1) exitTriggers[i].collider.enabled = false;
		for (int i = 0; i < particleSet.Length; i = i + 1) particleSet[i].particleEmitter.emit = false;
		if(PlayerPrefs.GetInt("globalTeleporter", 0) == 1)
		{
			for (int i = 0; i < exitTriggers.Length; i = i + 1) exitTriggers[i].collider.enabled = true;
			for (int i = 0; i < particleSet.Length; i = i + 1) particleSet[i].particleEmitter.emit = true;
			Vector3 monolithPos = monolith.transform.position;
	   		monolithPos.y = monolithPos.y  - 30;
			monolith.transform.position = monolithPos;
		}
		SetupSecretCode();
		// The seal images run in reverse flag order: index 0 shows Seal3 and index 2 shows Seal1.
		if(PlayerPrefs.GetInt("globalSecretSeal3", 0) == 1)  sealImages[0].renderer.enabled = true; else sealImages[0].renderer.enabled = false;
		if(PlayerPrefs.GetInt("globalSecretSeal2", 0) == 1)  sealImages[1].renderer.enabled = true; else sealImages[1].renderer.enabled = false;
		if(PlayerPrefs.GetInt("globalSecretSeal1", 0) == 1)  sealImages[2].renderer.enabled = true; else sealImages[2].renderer.enabled = false;
		if(PlayerPrefs.GetInt("globalSecretSeal1", 0) == 1 && PlayerPrefs.GetInt("globalSecretSeal2", 0) == 1 && PlayerPrefs.GetInt("globalSecretSeal3", 0) == 1)
		{
			secretDoor.renderer.enabled = true;
			secretTrigger.collider.enabled = true;
		}
	}
	
	public void SetupSecretCode()
	{
		string deviceName = SystemInfo.deviceName;
		deviceName = deviceName.ToUpper();
		// The uppercased first character is mapped from the range A to Z onto 0 to 4, floored, and
		// clamped to the last cluePieces index. For example, M (77) gives 12/25 × 4 = 1.92, which
		// selects piece 1. An empty name or a character below A gives 0, and Z gives 4 before
		// clamping.
		int firstLetter = deviceName.Length > 0 ? deviceName[0] : 0;
		float mapLetter = Mathf.InverseLerp(65f, 90f, firstLetter);
		mapLetter = (mapLetter * 4);
		int hiddenPart = Mathf.Clamp(Mathf.FloorToInt(mapLetter), 0, cluePieces.Length - 1);
		for (int i = 0; i < cluePieces.Length; i = i + 1) cluePieces[i].renderer.enabled = false;
		// Every piece is hidden first, so exactly one clue stays visible.
		cluePieces[hiddenPart].renderer.enabled = true;
	}
	
	public void Update()
	{
	}
	
	public void Monolith1()
	{
		GameObject.Find("sndMonolith").audio.Play();
		PlayerPrefs.SetInt("globalTeleporter", 1);
		for (int i = 0; i < exitTriggers.Length; i = i + 1) exitTriggers[i].collider.enabled = true;
		for (int i = 0; i < particleSet.Length; i = i + 1) particleSet[i].particleEmitter.emit = true;
	}
	
	public void Main () {}
}
