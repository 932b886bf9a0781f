/*
 * Sets up an upper hub room: restores a secret pedestal from PlayerPrefs, hides the escape
 * objects, escape platform and brain pieces, then calls UpdateEscapePath. That method shows one
 * brain piece per saved tower flag and, once all four flags are set, reveals the escape objects
 * and starts the platform moving. Start hides everything first because UpdateEscapePath only turns
 * things on. The pedestal rises once when its trigger is entered and saves its flag.
 */
using UnityEngine;

[System.Serializable]
public class towerUpperHubLogic : MonoBehaviour
{
	//escape path
	private bool escapePathOpen = false;
	public GameObject[] escapeObjects;
	public GameObject escapePlatform;
	
	//spellbrain
	public GameObject[] brainPieces;
	
	//pedestal
	public GameObject pedestalCube;
	/// <summary>
	/// Set in Start when restored, so the trigger cannot raise the pedestal a second time.
	/// </summary>
	private bool pedestalOn = false;
	private CharacterMotor motor;
	public Light pedestalLight;	

			
	void Start () 
	{
		//set pedestal
		if (PlayerPrefs.GetInt("globalSecretPedestal2", 0) == 1) {
			pedestalOn = true;
			// 20.5 matches the height the trigger's iTween move ends at.
			Vector3 pedestalPosition = pedestalCube.transform.position;
			pedestalPosition.y = 20.5f;
			pedestalCube.transform.position = pedestalPosition;
			pedestalLight.enabled = true;
		}	
	
		//escape objects visibility
		foreach (GameObject escapeObject in escapeObjects) {
			escapeObject.renderer.enabled = false;
			escapeObject.collider.enabled = false;
		}
		escapePlatform.renderer.enabled = false;

		//brain pieces visibility
		foreach (GameObject brainPiece in brainPieces) brainPiece.renderer.enabled = false;
		
		//escape path state
		UpdateEscapePath();

	}
		
	#region Escape Path Status
	void UpdateEscapePath() 
	{
		// Flags map to pieces out of order: Labour 3, Luck 1, Skill 2, Logic 0; brainPieces needs
		// at least four entries.
		if (PlayerPrefs.GetInt("globalTowerLabour", 0) == 1) brainPieces[3].renderer.enabled = true;
		if (PlayerPrefs.GetInt("globalTowerLuck", 0) == 1) brainPieces[1].renderer.enabled = true;
		if (PlayerPrefs.GetInt("globalTowerSkill", 0) == 1) brainPieces[2].renderer.enabled = true;
		if (PlayerPrefs.GetInt("globalTowerLogic", 0) == 1) brainPieces[0].renderer.enabled = true;
		
		//check symbols
		if (escapePathOpen == false) {
			if (	PlayerPrefs.GetInt("globalTowerLabour", 0) == 1 &&
				PlayerPrefs.GetInt("globalTowerLuck", 0) == 1 &&
				PlayerPrefs.GetInt("globalTowerSkill", 0) == 1 &&
				PlayerPrefs.GetInt("globalTowerLogic", 0) == 1) 	
				{
				escapePathOpen = true;
				
				//escapeObjects
				foreach (GameObject escapeObject in escapeObjects) {
					escapeObject.renderer.enabled = true;
					escapeObject.collider.enabled = true;
				}
				
				//animate escapePlatform
				escapePlatform.renderer.enabled = true;
				// Moves the platform to escapeObjects[1]'s height over 4 seconds; the loop type
				// jumps back to the start each cycle, so escapeObjects needs at least two entries.
				iTween.MoveTo(escapePlatform, iTween.Hash("y", escapeObjects[1].transform.position.y, "time", 4, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
				
			}
		}
	}
	#endregion
	
	
	#region Main Update
	void Update () 
	{	
		
	}
	#endregion
	
	#region Trigger Events
	void OnTriggerEnter (Collider other) 
	{
		switch (other.name) {
			
			//pedestal trigger
			case "triggerPedestal":
				if (pedestalOn == false) {
					pedestalOn = true;
					iTween.MoveTo(pedestalCube, iTween.Hash("y", 20.5f, "time", 4, "easetype", iTween.EaseType.linear));
					GameObject.Find("sndGlow").audio.Play();
					PlayerPrefs.SetInt("globalSecretPedestal2", 1);
					pedestalLight.enabled = true;
				}
				break;
		}
	}
	#endregion
	
}
