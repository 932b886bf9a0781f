/*
 * Fades the scene in from white, places this object at the entry that matches the last saved
 * scene, then records this scene as the last one. Entering an exit trigger fades to black and
 * loads the matching scene.
 */
using UnityEngine;

public class blockyPathLogic : MonoBehaviour 
{
public Vector3[] startingPosition;
public Vector3[] startingRotation;

public void Start () 
	{
    	GameObject.Find("Faders").SendMessage("fadeinWhite");
    	
		string level = PlayerPrefs.GetString("globalLastLevel");
		
    	if (level == "HubRoom")
    		{
    	    transform.position = startingPosition[0];
    		transform.localEulerAngles = startingRotation[0];
    		}
    	
    	else if (level == "DarkeningV4")
    		{
    	    transform.position = startingPosition[1];
    		transform.localEulerAngles = startingRotation[1];
    		}
    	
    	// Written only after the lookup, because the lookup needs the previous scene's name.
    	PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
	}
	
	
public void Update ()
	{
		
	}
	
	
	
public void OnTriggerEnter (Collider other)
	{
	string name = other.name;
	
		if (name == "triggerExitHubRoom")
		{
		GameObject.Find("Faders").SendMessage("fadeoutBlack", "HubRoom");
		}
		
		else if (name == "triggerExitDarkening")
		{
		GameObject.Find("Faders").SendMessage("fadeoutBlack", "DarkeningV4");
		}
		
		else
		{
		return;
		
		}
	}	

}
