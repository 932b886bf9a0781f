/*
 * Drives a bridge puzzle scene. On load it fades in, restores the saved bridge length, places this
 * object by the scene it came from and sets the wall blocks to match. Trigger volumes scrub the
 * new-bridge animation from this object's position or fade out to another scene. Values passed to
 * AddToStack form a three-entry history, and CheckStack grows or shrinks the bridge by one tile
 * when that history matches, saving the size.
 */
using UnityEngine;

public class animatedBridgeLogic : MonoBehaviour 
{
/// <summary>
/// Last three values from AddToStack, with x newest and z oldest; zeroed after each bridge change
/// so one sequence cannot fire twice.
/// </summary>
public Vector3 bridgeStack;
public GameObject[] bridgeBlocks;
public GameObject[] bridgePieces;
public int bridgeSize = 2;
public Vector3[] startingPosition;
public Vector3[] startingRotation;

public float lowerStartZ;
public float lowerEndZ;
public float raiseStartZ;
public float raiseEndZ;

public GameObject newBridge;
public GameObject raiseTrigger;

public void Start () 
	{
    	GameObject.Find("Faders").SendMessage("fadeinBlack");
    	
		bridgeSize = PlayerPrefs.GetInt("globalBridgeSize", 2);
		string level = PlayerPrefs.GetString("globalLastLevel");
    	
    	if (level == "LighthouseLibrary")
    		{
    	    transform.position = startingPosition[0];
    		transform.localEulerAngles = startingRotation[0];
    		}
    	
    	else if (level == "HubRoom")
    		{
    	    transform.position = startingPosition[1];
    		transform.localEulerAngles = startingRotation[1];
    		}
    	    	
    	// Written only after the placement check, because that check needs the previous scene's
    	// name.
    	PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
		
		updateWalls();
	
	}


public void Update () 
	{
		
	}
	
	
public void OnTriggerStay (Collider other)
	{
	float animScale = 0;
	string name = other.name;
	
	
	
		if (name == "triggerBridgeLower")
		{
		if(transform.position.z > lowerStartZ) {animScale = 0;}
		if(transform.position.z < lowerEndZ) {animScale = 1;}
		// Between the two bounds the scale runs linearly; with start 10 and end 0, z = 5 gives (5
		// - 10) / (0 - 10) = 0.5.
		if(transform.position.z < lowerStartZ && transform.position.z > lowerEndZ) {animScale = (transform.position.z - lowerStartZ) / (lowerEndZ - lowerStartZ);}
	
		newBridge.animation["NewBridge"].time = newBridge.animation["NewBridge"].length * animScale;
		newBridge.animation["NewBridge"].speed = 0;
		newBridge.animation.Play("NewBridge");
		}
		
		else if (name == "triggerBridgeRaise")
		{
		// Distance from x = -6.7 scaled by 1/12, offset by 0.2, then clamped; x = 0 gives 6.7 / 12
		// - 0.2 ≈ 0.36.
		animScale = Mathf.Abs(transform.position.x + 6.7f) / 12;
		animScale -= 0.2f;
		float clampScale = Mathf.Clamp(animScale, 0 ,1);
		
		
		newBridge.animation["NewBridge"].time = newBridge.animation["NewBridge"].length * clampScale;
		newBridge.animation["NewBridge"].speed = 0;
		newBridge.animation.Play("NewBridge");
		}

	}
	
	
	
public void OnTriggerEnter (Collider other)
	{
	string name = other.name;
	
		if (name == "triggerLibrary")
		{
		GameObject.Find("Faders").SendMessage("fadeoutBlack", "LighthouseLibrary");
		}
		
		else if (name == "triggerHub")
		{
		if (PlayerPrefs.GetInt("DemoMode", 1) == 1){GameObject.Find("Faders").SendMessage("fadeoutBlack", "PlatformStairs");}	
		else {GameObject.Find("Faders").SendMessage("fadeoutBlack", "HubRoom");}	
		}
		
		else if (name == "triggerGate1")
		{
		return;
		}
	
		else if (name == "triggerGate2")
		{
		return;
		}
	
		else if (name == "triggerGate3")
		{
		return;
		}
	}
	
	

public void AddToStack (int number)
	{
	bridgeStack.z = bridgeStack.y;
	bridgeStack.y = bridgeStack.x;
	bridgeStack.x = number;
	}



public void CheckStack ()
	{
	
	// Entering 1, 2, 3 leaves the stack as (3, 2, 1) and adds a tile, up to four; the size rises
	// before RaiseBridge, so tile n animates on the step from n - 1 to n.
	if (bridgeStack == new Vector3(3, 2, 1) && bridgeSize < 4)
		{
		bridgeSize++;
	PlayerPrefs.SetInt("globalBridgeSize", bridgeSize);
			RaiseBridge(bridgeSize);
			updateWalls();
			GameObject.Find("soundHit1").audio.Play();
			bridgeStack = new Vector3(0,0,0);	
		}
		
	if (bridgeStack == new Vector3(1, 2, 3) && bridgeSize > 0)
		{
		// Lowering uses the current size before decrementing, so the same tile number is used as
		// when that tile was raised.
		LowerBridge(bridgeSize);
		bridgeSize--;
	PlayerPrefs.SetInt("globalBridgeSize", bridgeSize);
			updateWalls();
			GameObject.Find("soundHit1Deep").audio.Play();
			bridgeStack = new Vector3(0,0,0);	
		}
	}
	



public void updateWalls ()
	{
	bridgeBlocks[0].active = true;
	bridgeBlocks[1].active = true;
	bridgeBlocks[2].active = true;
	bridgeBlocks[3].active = true;
		
	// Block i stays active only while bridgeSize is i or less; size 2 clears blocks 0 and 1 and
	// leaves 2 and 3.
	if (bridgeSize > 0) {bridgeBlocks[0].active = false;}
	if (bridgeSize > 1) {bridgeBlocks[1].active = false;}
	if (bridgeSize > 2) {bridgeBlocks[2].active = false;}
	if (bridgeSize > 3) {bridgeBlocks[3].active = false;}	
	}


/// <summary>
/// Tile n plays clip BridgeTile n on bridgePieces[n - 1]; this plays it forward from the start,
/// RaiseBridge backward from the end.
/// </summary>
public void LowerBridge (int bridgeNum)
	{
	string animationName;
	animationName = "BridgeTile"+bridgeNum;
		bridgeNum--;
	bridgePieces[bridgeNum].animation[animationName].time = 0;
	bridgePieces[bridgeNum].animation[animationName].speed = 1;
	bridgePieces[bridgeNum].animation.Play(animationName);
	
				
	}

public void RaiseBridge (int bridgeNum)
	{
	string animationName;
	animationName = "BridgeTile"+bridgeNum;		
		bridgeNum--;
	bridgePieces[bridgeNum].animation[animationName].time = bridgePieces[bridgeNum].animation[animationName].length;
	bridgePieces[bridgeNum].animation[animationName].speed = -1;
	bridgePieces[bridgeNum].animation.Play(animationName);
	
				
	}
	
}
