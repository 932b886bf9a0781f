/*
 * Restores the player's spawn point and runs a puzzle of three rotating light cubes plus a
 * gear-driven fourth. Standing in panels 1 to 3 spins the matching cube about its local x axis,
 * and leaving a panel plays a chime if that cube's x angle is between 50 and 70. Panel 4 starts
 * the gears, and Update turns cube 3 until the stump's local z falls to 1.1. After that the gears
 * stop and cube 3 is tweened into place. CheckAngles solves the puzzle, saves it and lights the
 * beam when all three cubes are in range and the gears are in state 2.
 */
using UnityEngine;

[System.Serializable]
public class fourLampsV2Logic : MonoBehaviour
{
	public Vector3[] startingPosition;
	public Vector3[] startingRotation;
	public GameObject[] animationCubes;
	public float spinSpeed = 15.0f;
	public GameObject[] gears;
	public GameObject stump;
	public GameObject sparks;
	/// <summary>
	/// Values used: 0 idle, 1 gears turning, 2 gears stopped and stump freed, 3 solved; states
	/// below 3 still let cubes spin.
	/// </summary>
	private int gearState;
	
	// Use this for initialization
	public void Start () {
		GameObject.Find("Faders").SendMessage("fadeinWhite");
		string lastScene = PlayerPrefs.GetString("globalLastLevel");
		if (lastScene == "Pit")
		{
			transform.position = startingPosition[0]; 
			transform.localEulerAngles = startingRotation[0];
		}
		else if (lastScene == "SideRoom")
		{
			transform.position = startingPosition[1]; 
			transform.localEulerAngles = startingRotation[1];
		}
		PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
		if (PlayerPrefs.GetInt("globalDiamondState")==1)
    	{       		
    		// A saved solved state skips to 3, which freezes the cubes, and sets all four to an x
    		// angle of 60.
    		gearState = 3;
			GameObject.Find("LightSpike1").renderer.enabled = true;
			GameObject.Find("LightSpike2").renderer.enabled = true;
			GameObject.Find("LightSystem1").particleEmitter.emit = true;
			GameObject.Find("LightSystem2").particleEmitter.emit = true;
			GameObject.Find("soundBeam").audio.Play();
			animationCubes[0].transform.localEulerAngles = new Vector3(60, 180, 180);
			animationCubes[1].transform.localEulerAngles = new Vector3(60, 180, 180);
			animationCubes[2].transform.localEulerAngles = new Vector3(60, 180, 180);
			animationCubes[3].transform.localEulerAngles = new Vector3(60, 180, 180);
    	}	
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if (gearState == 1)
		{
			animationCubes[3].transform.Rotate(Time.deltaTime * spinSpeed, 0, 0);
			// Checked every frame while in state 1; the switch to 2 happens once, because state 1
			// is then left.
			if (stump.transform.localPosition.z <= 1.1)
			{
				gearState = 2;
				gears[0].SendMessage("SetSpeed", new Vector3(0, 0, 0));	
				gears[1].SendMessage("SetSpeed", new Vector3(0, 0, 0));	
				sparks.particleEmitter.emit = true;
				iTween.RotateTo(animationCubes[3], iTween.Hash("rotation", new Vector3(60, 180, 180), "islocal", true, "time", 2.0f,"easetype", iTween.EaseType.easeOutExpo, "oncomplete", "CheckAngles", "oncompletetarget", gameObject));
				Destroy(stump.rigidbody);
				CheckAngles();
				GameObject.Find("soundGears4").audio.Stop();
				GameObject.Find("soundGears4Broken").audio.Play();
			}
		}
	}
	
	public void OnTriggerEnter(Collider other) 
	{	
		if (other.name == "triggerPit") { GameObject.Find("Faders").SendMessage("fadeoutWhite", "Pit"); }
		else if ( other.name == "triggerSideRoom" ) { GameObject.Find("Faders").SendMessage("fadeoutWhite", "SideRoom"); }
		else if ( other.name == "LightCubePanel1" ) { GameObject.Find("soundGears1").audio.Play(); } 
		else if ( other.name == "LightCubePanel2" ) { GameObject.Find("soundGears2").audio.Play(); } 
		else if ( other.name == "LightCubePanel3" ) { GameObject.Find("soundGears3").audio.Play(); } 
		else if ( other.name == "LightCubePanel4" ) 
		{ 
			//mess around with bridge gears
			if (gearState==0)
			{
				GameObject.Find("soundGears4").audio.Play();
				gearState = 1;
				// Opposite y speeds make the two gears turn against each other.
				gears[0].SendMessage("SetSpeed", new Vector3(0, 60, 0));	
				gears[1].SendMessage("SetSpeed", new Vector3(0, -60, 0));	
			}	
		}
	}
	
	public void OnTriggerExit(Collider other) 
	{	
		if (other.name == "LightCubePanel1")
		{ 
			GameObject.Find("soundGears1").audio.Stop(); 
			// Each exit rechecks the whole puzzle, then chimes for this cube alone; 65 passes, 75
			// fails.
			CheckAngles();			 
			if (animationCubes[0].transform.localEulerAngles.y != -180)
			{if (animationCubes[0].transform.localEulerAngles.x >= 50)
			{if (animationCubes[0].transform.localEulerAngles.x <= 70)
			{GameObject.Find("soundCorrect").audio.Play();}}}			
		} 
		else if (other.name == "LightCubePanel2" )
		{ 
			GameObject.Find("soundGears2").audio.Stop(); 
			CheckAngles();
			if (animationCubes[1].transform.localEulerAngles.y != -180)
			{if (animationCubes[1].transform.localEulerAngles.x >= 50)
			{if (animationCubes[1].transform.localEulerAngles.x <= 70)
			{GameObject.Find("soundCorrect").audio.Play();}}}
		} 
		else if (other.name == "LightCubePanel3" )
		{ 
			GameObject.Find("soundGears3").audio.Stop(); 
			CheckAngles();
			if (animationCubes[2].transform.localEulerAngles.y != -180)
			{if (animationCubes[2].transform.localEulerAngles.x >= 50)
			{if (animationCubes[2].transform.localEulerAngles.x <= 70) 
			{GameObject.Find("soundCorrect").audio.Play();}}}
		} 
		else if (other.name == "LightCubePanel4" )
		{ 
		}		
	}
	
	public void CheckAngles()
	{
		int correctCubes=0;
		// Each cube counts when its local x angle lies in 50..70 inclusive.
		if (animationCubes[0].transform.localEulerAngles.y != -180)
		{if (animationCubes[0].transform.localEulerAngles.x >= 50)
		{if (animationCubes[0].transform.localEulerAngles.x <= 70)
		{ correctCubes ++;}}}
		if (animationCubes[1].transform.localEulerAngles.y != -180)
		{if (animationCubes[1].transform.localEulerAngles.x >= 50 )
		{if (animationCubes[1].transform.localEulerAngles.x <= 70)
		{correctCubes ++;}}}
		if (animationCubes[2].transform.localEulerAngles.y != -180)
		{if (animationCubes[2].transform.localEulerAngles.x >= 50 )
		{if (animationCubes[2].transform.localEulerAngles.x <= 70)
		{correctCubes ++;}}}
		// Only state 2 adds the fourth point, so the puzzle cannot be solved before the gears have
		// stopped.
		if (gearState == 2)
		{ correctCubes ++; }
		// Example: three cubes in range plus state 2 gives 4 and solves it; three cubes with state
		// 1 give 3 and do nothing.
		if (correctCubes > 3)
		{
			PlayerPrefs.SetInt("globalDiamondState", 1);
			GameObject.Find("LighthouseSymbol").SendMessage("revealSymbol", 3);
			// State 3 stops OnTriggerStay from rotating the cubes.
			gearState = 3;
			GameObject.Find("LightSpike1").renderer.enabled = true;
			GameObject.Find("LightSpike2").renderer.enabled = true;
			GameObject.Find("LightSystem1").particleEmitter.emit = true;
			GameObject.Find("LightSystem2").particleEmitter.emit = true;
			GameObject.Find("soundGears4").audio.Stop();
			GameObject.Find("soundGears4Broken").audio.Stop();
			GameObject.Find("soundBeam").audio.Play();
		}
	}
	
	public void OnTriggerStay(Collider other) 
	{	
		if (other.name == "LightCubePanel1")
		{			
			// The rotation is scaled by deltaTime, so with spinSpeed 15 the cube turns 15 degrees
			// per second while the player stays in the panel.
			if (gearState < 3)
			{animationCubes[0].transform.Rotate(Time.deltaTime * spinSpeed, 0, 0);}
		} 
		else if (other.name == "LightCubePanel2" )
		{
			if (gearState < 3)
			{animationCubes[1].transform.Rotate(Time.deltaTime * spinSpeed, 0, 0);}
		} 
		else if (other.name == "LightCubePanel3" )
		{ 
			if (gearState < 3)
			{animationCubes[2].transform.Rotate(Time.deltaTime * spinSpeed, 0, 0);}
		} 
		else if (other.name == "LightCubePanel4" )
		{ 
		}		
	}
}
