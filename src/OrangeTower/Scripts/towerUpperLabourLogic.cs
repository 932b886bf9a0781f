/*
 * Runs a labour puzzle: a cube pushed past z -134.6 unlocks four treadmills, each fed input power
 * while the player stands in its trigger. Each treadmill's flame burns while its powerLevel
 * exceeds 9, and with all four above 9 entering the core reveals a symbol, saves the flag, raises
 * the spell ball and swaps a world material to water. labourState sequences it: 0 waiting for the
 * cube, 1 powering, 2 all powered, 3 done; Start jumps straight to 3 when the flag was saved.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class towerUpperLabourLogic : MonoBehaviour
{
	public GameObject labourCube;
	private int labourState = 0;
	public GameObject[] labourFlames;
	
	private towerUpperTreadmillLogic treadmill1;
	private towerUpperTreadmillLogic treadmill2;
	private towerUpperTreadmillLogic treadmill3;
	private towerUpperTreadmillLogic treadmill4;
	public GameObject[] spellBall;
	
	public GameObject world;
	public Texture waterTexture;
	private CharacterMotor motor;
	
	void Start () {
	
		// The motor comes from this same object, so the treadmill input below reads this object's
		// own movement.
		motor = GetComponent<CharacterMotor>();
		// Each named trigger object must carry a towerUpperTreadmillLogic, or Update fails on the
		// powerLevel reads.
		treadmill1 = GameObject.Find("triggerTreadmill1").GetComponent<towerUpperTreadmillLogic>();
		treadmill2 = GameObject.Find("triggerTreadmill2").GetComponent<towerUpperTreadmillLogic>();
		treadmill3 = GameObject.Find("triggerTreadmill3").GetComponent<towerUpperTreadmillLogic>();
		treadmill4 = GameObject.Find("triggerTreadmill4").GetComponent<towerUpperTreadmillLogic>();

		//disable
		spellBall[1].particleEmitter.emit = false;
		spellBall[2].particleEmitter.emit = false;

		if (PlayerPrefs.GetInt("globalTowerLabour", 0) == 1) {
			labourFlames[0].particleEmitter.emit = true;
			labourFlames[1].particleEmitter.emit = true;
			labourFlames[2].particleEmitter.emit = true;
			labourFlames[3].particleEmitter.emit = true;
			spellBall[1].particleEmitter.emit = true;
			spellBall[2].particleEmitter.emit = true;
			Vector3 ballPosition = spellBall[0].transform.position;
			ballPosition.y = 4.8f;
			spellBall[0].transform.position = ballPosition;
			// world needs at least three materials; slot 2 takes the water texture.
			world.renderer.materials[2].mainTexture = waterTexture;
			((Behaviour)world.GetComponent("AnimatedUVs")).enabled = true;
			labourState = 3;
		}
	}
	
	void Update () {
		
		if (labourState == 0) {	
			// Once the cube crosses the line its rigidbody is destroyed so physics no longer moves
			// it, and the state becomes 1.
			if (labourCube.transform.position.z < -134.6f) {
				labourState = 1;
				Destroy(labourCube.rigidbody);
				GameObject.Find("sndGo").audio.Play();
			}
		}
		
		if (labourState == 1 || labourState == 2) {
			// Every frame in states 1 and 2 each flame mirrors whether its treadmill is above 9.
			if (treadmill1.powerLevel > 9) labourFlames[0].particleEmitter.emit = true;
			else labourFlames[0].particleEmitter.emit = false;			
		
			if (treadmill2.powerLevel > 9) labourFlames[1].particleEmitter.emit = true;
			else labourFlames[1].particleEmitter.emit = false;

			if (treadmill3.powerLevel > 9) labourFlames[2].particleEmitter.emit = true;
			else labourFlames[2].particleEmitter.emit = false;

			if (treadmill4.powerLevel > 9) labourFlames[3].particleEmitter.emit = true;
			else labourFlames[3].particleEmitter.emit = false;
			
			// The state flips between 1 and 2 each frame, so if any treadmill falls to 9 or below
			// it returns to 1 and the core stops accepting.
			if (labourState == 1 || labourState == 2) {
				if (treadmill1.powerLevel > 9 &&
					treadmill2.powerLevel > 9 &&
					treadmill3.powerLevel > 9 &&
					treadmill4.powerLevel > 9) 
				{
					labourState = 2;
					spellBall[1].particleEmitter.emit = true;
					spellBall[2].particleEmitter.emit = true;
				}
				else {
					labourState = 1;
					spellBall[1].particleEmitter.emit = false;
					spellBall[2].particleEmitter.emit = false;
				}
			}
		}
	}


	IEnumerator OnTriggerEnter (Collider other) {

		switch (other.name) {
			
			case "triggerCore":
				// Only state 2 counts; setting 3 makes this one-shot and stops Update from
				// changing flames and ball.
				if (labourState == 2) {
					GameObject.Find("sndWin").audio.Play();
					labourFlames[0].particleEmitter.emit = true;
					labourFlames[1].particleEmitter.emit = true;
					labourFlames[2].particleEmitter.emit = true;
					labourFlames[3].particleEmitter.emit = true;
					// Zeroes treadmill input once the puzzle is solved.
					treadmill1.inputPower = 0;
					treadmill2.inputPower = 0;
					treadmill3.inputPower = 0;
					treadmill4.inputPower = 0;
					// Sends revealSymbol with 3 by name to the object called TowerBrain.
					GameObject.Find("TowerBrain").SendMessage("revealSymbol", 3);	
					PlayerPrefs.SetInt("globalTowerLabour", 1);				
					labourState = 3;
					spellBall[1].particleEmitter.emit = true;
					spellBall[2].particleEmitter.emit = true;
					iTween.MoveTo(spellBall[0], iTween.Hash("y", 4.8f, "time", 2, "easetype", iTween.EaseType.linear));

					// The water swap waits for the 2-second ball rise to finish.
					yield return new WaitForSeconds(2);
					
					world.renderer.materials[2].mainTexture = waterTexture;
					((Behaviour)world.GetComponent("AnimatedUVs")).enabled = true;
				}
				break;

		}
	}
	
	void OnTriggerStay (Collider other) {
	
		switch (other.name) {
			case "triggerTreadmill1":
				// Power is the length of the move input, so standing still feeds 0; input is only
				// taken in states 1 and 2.
				if (labourState == 1 || labourState == 2) treadmill1.inputPower = motor.inputMoveDirection.magnitude;
				break;

			case "triggerTreadmill2":
				if (labourState == 1 || labourState == 2) treadmill2.inputPower = motor.inputMoveDirection.magnitude;
				break;

			case "triggerTreadmill3":
				if (labourState == 1 || labourState == 2) treadmill3.inputPower = motor.inputMoveDirection.magnitude;
				break;

			case "triggerTreadmill4":
				if (labourState == 1 || labourState == 2) treadmill4.inputPower = motor.inputMoveDirection.magnitude;
				break;				
		}
	}
	
	void OnTriggerExit (Collider other) {
	
		switch (other.name) {
			case "triggerTreadmill1":
				// Leaving a treadmill zeroes its input in any state.
				treadmill1.inputPower = 0;
				break;

			case "triggerTreadmill2":
				treadmill2.inputPower = 0;
				break;

			case "triggerTreadmill3":
				treadmill3.inputPower = 0;
				break;

			case "triggerTreadmill4":
				treadmill4.inputPower = 0;
				break;
		}
	}

	

}
