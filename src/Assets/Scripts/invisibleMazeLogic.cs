/*
 * Drives the player side of the invisible maze scene: on load it restores saved progress from
 * PlayerPrefs and places the player by the scene they came from, then trigger callbacks move
 * walls, change scenes and record progress. Walls are moved through SendMessage: a wall rises when
 * the player enters its TriggerVolume child and lowers on leaving it. Picking up the key raises
 * every object tagged Walls, waits three seconds and lowers them all.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class invisibleMazeLogic : MonoBehaviour {
	
	
	public GameObject keyObject;
	public Vector3[] startingPosition;
	public Vector3[] startingRotation;
	
	public void Start () {
		GameObject.Find("Faders").SendMessage("fadeinWhite");
		
		// A saved key state of 1 means the key was taken in an earlier visit, so the key and its
		// trigger objects are removed and it cannot be collected twice.
		if(PlayerPrefs.GetInt("globalMazeKeyState",0) == 1) {
			keyObject.active = false;
			Destroy(GameObject.Find("triggerKey"));
			Destroy(GameObject.Find("backSymbol"));
		}
		// Read before the end of Start overwrites globalLastLevel with this scene's name; any
		// other previous scene leaves the player where the editor placed them.
		var lastLevel = PlayerPrefs.GetString("globalLastLevel");
		if(lastLevel == "PlatformStairs") {
			transform.position = startingPosition[0];
			transform.localEulerAngles = startingRotation[0];	
		} else if(lastLevel == "SidePath") {
			transform.position = startingPosition[1];
			transform.localEulerAngles = startingRotation[1];	
		}
		
		
		if(PlayerPrefs.GetInt("globalLighthouseSecret4") == 1) {
			GameObject.Find("HiddenGlyph").renderer.enabled = false;
			Destroy(GameObject.Find("triggerSecretGlyph"));
		}
		PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
	}

	public void Update () {
		
	}
	
	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, which lets the key pickup wait
	/// between raising and lowering the walls.
	/// </summary>
	public IEnumerator OnTriggerEnter (Collider other) {
		var hitName = other.name;
		
		if(hitName == "triggerExitPlatformStairs") {
			GameObject.Find("Faders").SendMessage("fadeoutWhite","PlatformStairs");
		}
		
		if(hitName == "triggerExitSideRoom") {
			// DemoMode defaults to 1 when unset, so the first pass through this exit clears it and
			// goes to HubRoom; later passes go to SidePath.
			if(PlayerPrefs.GetInt("DemoMode",1) == 1) {
				PlayerPrefs.SetInt("DemoMode", 0);
				GameObject.Find("Faders").SendMessage("fadeoutBlack","HubRoom");
			} else {
				GameObject.Find("Faders").SendMessage("fadeoutBlack","SidePath");	
			}
		}
		
		if(hitName == "TriggerVolume") {
			// The trigger volume is a child of the wall, so the message goes to its parent object,
			// which handles raiseWall.
			GameObject wallObject = other.transform.parent.gameObject;
			wallObject.SendMessage("raiseWall");
		}
		
		
		if(hitName == "triggerKey") {
			keyObject.active = false;
			Destroy(GameObject.Find("triggerKey"));
			Destroy(GameObject.Find("backSymbol"));
			
			GameObject.Find("soundHit2").audio.Play();
			GameObject.Find("particleSparks").particleEmitter.emit = true;
			
			PlayerPrefs.SetInt("globalMazeKeyState",1);
			
			GameObject.Find("LighthouseSymbol").SendMessage("revealSymbol",2);
			
			GameObject[] mazeWalls = GameObject.FindGameObjectsWithTag("Walls");
			
			for(var i = 0; i < mazeWalls.Length; i++) {
				mazeWalls[i].SendMessage("raiseWall");
			}
			
			yield return new WaitForSeconds(3);
			
			for(var j = 0; j < mazeWalls.Length; j++) {
				mazeWalls[j].SendMessage("lowerWall");	
			}
		}
		
		
		if(hitName == "triggerSecretGlyph") {
			if(PlayerPrefs.GetInt("globalLighthouseSecret4",0) == 0) {
				GameObject.Find("RuneQuest").SendMessage("ShowLights",3);
			}	
			
			PlayerPrefs.SetInt("globalLighthouseSecret4",1);
				
			GameObject.Find("HiddenGlyph").audio.Play();
			GameObject.Find("HiddenGlyph").renderer.enabled = false;
			
			Destroy(GameObject.Find("triggerSecretGlyph"));
			
		}
	}
	
	public void OnTriggerExit (Collider other) {
		var hitName = other.name;
		
		if(hitName == "TriggerVolume") {
			GameObject wallObject = other.transform.parent.gameObject;
			wallObject.SendMessage("lowerWall");
		}
	}
	
}
