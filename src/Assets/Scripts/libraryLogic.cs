/*
 * Runs the library scene. Start restores the door, throne, glyph and teleporter state from
 * PlayerPrefs and places the player by the previous scene; triggers then lead to other scenes or
 * advance the door puzzle. The puzzle state lives in the static globalLibraryDoorState: 0 at
 * first, 1 after UnlockDoor, and 2 once the floor logo is stepped on or the saved or demo state
 * opens the door. Stepping on the lit logo saves globalThroneState, plays the door animation and
 * stops the drag sound six seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class libraryLogic : MonoBehaviour {
	/// <summary>
	/// Static, so its value outlives this component and carries over when the scene is loaded again
	/// in the same session.
	/// </summary>
	public static int globalLibraryDoorState = 0;
	
	public GameObject floorLogo;
	public GameObject floorLogoGlow;
	public GameObject LibraryDoor;
	public Vector3[] startingPosition;
	public Vector3[] startingRotation;
	
	public Light[] lightSet;

	
	
	public void Start () {
		GameObject.Find("Faders").SendMessage("fadeinBlack");
		
		// A saved throne state skips the puzzle: the door is hidden, the glowing logo shown and
		// the throne mesh locked in place.
		if(PlayerPrefs.GetInt("globalThroneState") == 1) {
			globalLibraryDoorState = 2;
			LibraryDoor.active = false;
			floorLogoGlow.renderer.enabled = true;
			GameObject.Find("ThroneMesh").SendMessage("StopMovement");
		}
		
		if(PlayerPrefs.GetInt("globalLighthouseSecret1") == 1) {
			GameObject.Find("HiddenGlyph").renderer.enabled = false;
			Destroy(GameObject.Find("triggerSecretGlyph"));
		}
		
		if(PlayerPrefs.GetInt("globalTeleporter",0) == 1) {
			GameObject.Find("particleTeleporter").particleEmitter.emit = true;
		}
		
		
		// Read before the end of Start overwrites globalLastLevel; any other previous scene keeps
		// the editor position.
		var lastLevel = PlayerPrefs.GetString("globalLastLevel");
		if(lastLevel == "Overworld") {
			transform.position = startingPosition[0];
			transform.localEulerAngles = startingRotation[0];			
		} else if(lastLevel == "AnimatedBridge") {
			transform.position = startingPosition[1];
			transform.localEulerAngles = startingRotation[1];			
		} else if(lastLevel == "TowerTeleport") {
			transform.position = startingPosition[2];
			transform.localEulerAngles = startingRotation[2];			
		}
		PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
		
		// DemoMode defaults to 1, so while it is unset the door is open from the start.
		if(PlayerPrefs.GetInt("DemoMode",1) == 1) {
			globalLibraryDoorState = 2;
			LibraryDoor.active = false;
			floorLogoGlow.renderer.enabled = true;
		}
	}

	public void Update () {
		
	}
	
	public IEnumerator OnTriggerEnter (Collider other) {
		var hitName = other.name;
		
		if(hitName == "triggerExit") {
			GameObject.Find("Faders").SendMessage("fadeoutWhite","Overworld");
		}
		
		if(hitName == "triggerDoorInwards"){
			GameObject.Find("Faders").SendMessage("fadeoutBlack","AnimatedBridge");	
		}
		
		if(hitName == "triggerTeleport"){
			if(PlayerPrefs.GetInt("globalTeleporter",0) == 1) {
				GameObject.Find("Faders").SendMessage("fadeoutWhite","TowerTeleport");
			}
		}
		
		if(hitName == "triggerFloorLogo") {
			// Only reacts in state 1, after UnlockDoor; moving to state 2 makes later steps on the
			// logo do nothing.
			if(globalLibraryDoorState == 1) {
				PlayerPrefs.SetInt("globalThroneState",1);
				
				GameObject.Find("soundHit2").audio.Play();
				globalLibraryDoorState = 2;
				floorLogo.renderer.enabled = false;
				floorLogoGlow.renderer.enabled = true;
				
				GameObject.Find("SpellBall").particleEmitter.emit = false;
				LibraryDoor.animation.Play();
				GameObject.Find("soundRockDrag2").audio.Play();
				
				yield return new WaitForSeconds(6);
				
				GameObject.Find("soundRockDrag2").audio.Stop();
			}
		}
		
		
		
		
		if(hitName == "triggerSecretGlyph") {
			// The RuneQuest lights are shown only on the first find; this scene passes index 0 for
			// secret 1, as the maze passes 3 for secret 4.
			if(PlayerPrefs.GetInt("globalLighthouseSecret1",0) == 0) {
				GameObject.Find("RuneQuest").SendMessage("ShowLights",0);
			}	
			
			PlayerPrefs.SetInt("globalLighthouseSecret1",1);
				
			GameObject.Find("HiddenGlyph").audio.Play();
			GameObject.Find("HiddenGlyph").renderer.enabled = false;
			
			Destroy(GameObject.Find("triggerSecretGlyph"));
			
		}
	}
	
	/// <summary>
	/// Lights the floor logo and sets state 1, which lets the logo trigger open the door.
	/// </summary>
	public void UnlockDoor () {
		globalLibraryDoorState = 1;
		floorLogo.renderer.enabled = true;
	}
	
	public void ActivateLights() {
	}
}
