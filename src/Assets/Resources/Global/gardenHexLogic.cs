/*
 * Runs a sixteen-hex toggle puzzle. Entering a trigger named Cylinder1 to Cylinder16 plays that
 * bell and flips the matching hexState entry. UpdateFloor then recolours the floor and wall hexes,
 * and CheckWin compares all sixteen states against one fixed pattern. A match saves
 * globalGardenSecretRoom, the flag gardenExternalLogic checks for puzzle slot 5, and grows the
 * secret door open. On later loads Start restores the door from that flag.
 */
using UnityEngine;

public class gardenHexLogic : MonoBehaviour {
	public GameObject[] floorHex;
	public GameObject[] wallHex;
	/// <summary>
	/// floorHex, wallHex and hexState each need at least 16 entries, because UpdateFloor and the
	/// trigger cases index 0 to 15 directly.
	/// </summary>
	public bool[] hexState;
	
	public GameObject secretDoor;
	public GameObject secretTrigger;
	
	public void Start () {
		UpdateFloor();
		
		if(PlayerPrefs.GetInt("globalGardenSecretRoom", 0) == 1)
		{
			secretDoor.renderer.enabled = true;
			secretTrigger.collider.enabled = true;
		}
		else
		{
			// The door is flattened to a y scale of 0.001, so CheckWin's ScaleTo up to 1 visibly
			// grows it out of the floor.
			secretDoor.renderer.enabled = false;
			Vector3 doorScale = secretDoor.transform.localScale;
			doorScale.y = 0.001f;
			secretDoor.transform.localScale = doorScale;
			secretTrigger.collider.enabled = false;
		}
	}
	
	public void Update () {
	
	}
	
	public void UpdateFloor(){
		// Traverse all hexes
		for (int a = 0; a < 16; ++a) {
			if(hexState[a]){
				// A true hex is drawn white and a false one 70% grey, on both its floor and wall
				// pieces.
				floorHex[a].renderer.material.color = new Color(1,1,1,1);
				wallHex[a].renderer.material.color = new Color(1,1,1,1);
			} else {
				floorHex[a].renderer.material.color = new Color(0.7f,0.7f,0.7f,1);
				wallHex[a].renderer.material.color = new Color(0.7f,0.7f,0.7f,1);
			}
		}
	}
	
	public void CheckWin() {
		// win condition
		if(hexState[0]==false && 
		hexState[1]==false && 
		hexState[2]==false && 
		hexState[3]==true &&
		hexState[4]==false &&
		hexState[5]==true &&
		hexState[6]==true &&
		hexState[7]==false &&
		hexState[8]==false &&
		hexState[9]==true &&
		hexState[10]==true &&
		hexState[11]==false &&
		hexState[12]==true &&
		hexState[13]==false &&
		hexState[14]==false &&
		hexState[15]==false)
		{
			
			// The pattern needs exactly indices 3, 5, 6, 9, 10 and 12 true and the rest false.
			// Because CheckWin runs after every toggle, reaching the pattern again saves the flag
			// again and replays the sound and door tween.
			PlayerPrefs.SetInt("globalGardenSecretRoom", 1);
			GameObject.Find("sndMonolith").audio.Play();
			secretDoor.renderer.enabled = true;
			iTween.ScaleTo(secretDoor, iTween.Hash("y", 1, "islocal", true, "time", 5, "easetype", iTween.EaseType.linear));
			secretTrigger.collider.enabled = true;
		}
	}
	
	public void OnTriggerEnter (Collider other) {
		string triggerName = other.name;
		
		switch(triggerName)
		{
			case "Cylinder1":
				GameObject.Find("sndBell01").audio.Play();
				hexState[0] = !hexState[0];
				break;
			case "Cylinder2":
				GameObject.Find("sndBell02").audio.Play();
				hexState[1] = !hexState[1];
				break;
			case "Cylinder3":
				GameObject.Find("sndBell03").audio.Play();
				hexState[2] = !hexState[2];
				break;
			case "Cylinder4":
				GameObject.Find("sndBell04").audio.Play();
				hexState[3] = !hexState[3];
				break;
			case "Cylinder5":
				GameObject.Find("sndBell05").audio.Play();
				hexState[4] = !hexState[4];
				break;
			case "Cylinder6":
				GameObject.Find("sndBell06").audio.Play();
				hexState[5] = !hexState[5];
				break;
			case "Cylinder7":
				GameObject.Find("sndBell07").audio.Play();
				hexState[6] = !hexState[6];
				break;
			case "Cylinder8":
				GameObject.Find("sndBell08").audio.Play();
				hexState[7] = !hexState[7];
				break;
			case "Cylinder9":
				GameObject.Find("sndBell09").audio.Play();
				hexState[8] = !hexState[8];
				break;
			case "Cylinder10":
				GameObject.Find("sndBell10").audio.Play();
				hexState[9] = !hexState[9];
				break;
			case "Cylinder11":
				GameObject.Find("sndBell11").audio.Play();
				hexState[10] = !hexState[10];
				break;
			case "Cylinder12":
				GameObject.Find("sndBell12").audio.Play();
				hexState[11] = !hexState[11];
				break;
			case "Cylinder13":
				GameObject.Find("sndBell13").audio.Play();
				hexState[12] = !hexState[12];
				break;
			case "Cylinder14":
				GameObject.Find("sndBell14").audio.Play();
				hexState[13] = !hexState[13];
				break;
			case "Cylinder15":
				GameObject.Find("sndBell15").audio.Play();
				hexState[14] = !hexState[14];
				break;
			case "Cylinder16":
				GameObject.Find("sndBell16").audio.Play();
				hexState[15] = !hexState[15];
				break;
		}	
	
		// Both calls run on every trigger entry, even for names that match no case. Such an entry
		// only refreshes the colours and rechecks the pattern.
		UpdateFloor();
		CheckWin();
	}
}
