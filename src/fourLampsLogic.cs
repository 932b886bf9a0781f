/*
 * Places the player from the previously loaded scene and tracks which of four coloured lamps
 * follow the player; when all four follow, it lights the diamond. Entering an "On" trigger sets a
 * follow flag and sends startFollow to the matching lamp object, and leaving an "Off" trigger
 * clears it and sends stopFollow. Entering triggerCrystal calls checkDiamond. Lit state is saved
 * in PlayerPrefs and restored in Start.
 */
using UnityEngine;

[System.Serializable]
public class fourLampsLogic : MonoBehaviour
{
	//collection of active lamps
	public bool yellowFollow = false;
	public bool redFollow = false;
	public bool greenFollow = false;
	public bool blueFollow = false;
	/// <summary>
	/// Once true, the On triggers no longer start any lamp following.
	/// </summary>
	public bool globalDiamondLit = false;
	public Vector3[] startingPosition;
	public Vector3[] startingRotation;
	
	// Use this for initialization
	public void Start () 
	{
		string lastScene = PlayerPrefs.GetString("globalLastLevel");
		GameObject.Find("Faders").SendMessage("fadeinBlack");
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
		// Records this scene so the next scene can pick its own spawn point.
		PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
		
		if (PlayerPrefs.GetInt("globalDiamondState", 0) == 1)
    	{     	
    		yellowFollow = true;
    		redFollow = true;
    		greenFollow = true;
    		blueFollow = true;
    	}
    	
    	checkDiamond();    	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	public void OnTriggerEnter(Collider other) 
	{	
		if (other.name == "triggerExitPit") 
		{
			// Faders gets the target scene name along with the fade message.
			GameObject.Find("Faders").SendMessage("fadeoutWhite", "Pit");
		}
		else if ( other.name == "triggerExitSideRoom" ) 
		{
			GameObject.Find("Faders").SendMessage("fadeoutBlack", "SideRoom");
		}
		else if (other.name == "triggerYellowOn")
		{
			// Ignored after the diamond is lit or while this lamp already follows, so the sound
			// and startFollow happen once per activation.
			if ((globalDiamondLit==false)&&(yellowFollow==false))
			{
				yellowFollow = true;
				GameObject.Find("soundSwitchOn").audio.Play();
				GameObject.Find("LampYellowObject").SendMessage("startFollow");		
			}	
		}
		else if (other.name == "triggerRedOn")
		{
			if ((globalDiamondLit==false)&&(redFollow==false))
			{
				redFollow= true;
				GameObject.Find("soundSwitchOn").audio.Play();
				GameObject.Find("LampRedObject").SendMessage("startFollow");		
			}
		}
		else if (other.name == "triggerGreenOn")
		{
			if ((globalDiamondLit==false)&&(greenFollow==false))
			{
				greenFollow  = true;
				GameObject.Find("soundSwitchOn").audio.Play();
				GameObject.Find("LampGreenObject").SendMessage("startFollow");			
			}
		}
		else if (other.name == "triggerBlueOn")
		{
			if ((globalDiamondLit==false)&&(blueFollow==false))
			{
				blueFollow = true;
				GameObject.Find("soundSwitchOn").audio.Play();
				GameObject.Find("LampBlueObject").SendMessage("startFollow");			
			}
		}
		else if (other.name == "triggerCrystal")
		{
			checkDiamond();
		}
		else 
		{
		}
	}
	
	public void OnTriggerExit(Collider other) 
	{	
		if (other.name == "triggerYellowOff")
		{
			// Only a following lamp reacts, so leaving the Off trigger twice plays the sound once.
			if (yellowFollow==true)
			{
				yellowFollow = false;
				GameObject.Find("soundSwitchOff").audio.Play();
				GameObject.Find("LampYellowObject").SendMessage("stopFollow");
			}
		}
		else if (other.name == "triggerRedOff")
		{
			if (redFollow==true)
			{
				redFollow = false;
				GameObject.Find("soundSwitchOff").audio.Play();
				GameObject.Find("LampRedObject").SendMessage("stopFollow");
			}
		}
		else if (other.name == "triggerGreenOff")
		{
			if (greenFollow==true)
			{
				greenFollow = false;
				GameObject.Find("soundSwitchOff").audio.Play();
				GameObject.Find("LampGreenObject").SendMessage("stopFollow");			
			}
		}
		else if (other.name == "triggerBlueOff")
		{
			if (blueFollow==true)
			{
				blueFollow = false;
				GameObject.Find("soundSwitchOff").audio.Play();
				GameObject.Find("LampBlueObject").SendMessage("stopFollow");			
			}
		}
		else 
		{
		}
	}
	
	public void checkDiamond()
	{
		// Example: yellow, red and green following, blue not, gives 3, and nothing happens.
		int activeLamps;
		activeLamps = 0;
		if (yellowFollow==true)		
		{activeLamps = activeLamps+1;}
		if (greenFollow==true)		
		{activeLamps = activeLamps+1;}
		if (blueFollow==true)		
		{activeLamps = activeLamps+1;}
		if (redFollow==true)		
		{activeLamps = activeLamps+1;}
		if (activeLamps == 4)		
		{
			// Clearing the flags here means a later OnTriggerExit finds no lamp to stop, and
			// globalDiamondLit blocks the On triggers from restarting them.
			globalDiamondLit = true;
			yellowFollow = false;
			greenFollow = false;
			blueFollow = false;
			redFollow = false;
			GameObject.Find("LampRedObject").SendMessage("stopFollow");
			GameObject.Find("LampGreenObject").SendMessage("stopFollow");
			GameObject.Find("LampBlueObject").SendMessage("stopFollow");
			GameObject.Find("LampYellowObject").SendMessage("stopFollow");
			// watchDiamond is sent only after all four stopFollow messages.
			GameObject.Find("LampRedObject").SendMessage("watchDiamond");
			GameObject.Find("LampGreenObject").SendMessage("watchDiamond");
			GameObject.Find("LampBlueObject").SendMessage("watchDiamond");
			GameObject.Find("LampYellowObject").SendMessage("watchDiamond");		
			GameObject.Find("LightSpike1").renderer.enabled = true;
			GameObject.Find("LightSpike2").renderer.enabled = true;
			GameObject.Find("LightSystem").particleEmitter.emit = true;
			// Saved so Start relights the diamond on a later load.
			PlayerPrefs.SetInt("globalDiamondState", 1);
			GameObject.Find("soundBeam").audio.Play();
		}
	}
}
