/*
 * Scrubs the BridgeGate animation by how far ahead of the main camera this object is along z,
 * mapping 1 to 12 units onto the clip's start to end; at exactly 1 or 12 no branch runs and the
 * last value is kept.
 */
using UnityEngine;

public class animatedBridgeGate : MonoBehaviour 
{
public float distance;
public float animScale;
private int farDist = 12;
private int closeDist = 1;

	public void Update () 
	{
	
	distance = transform.position.z - Camera.main.transform.position.z;
	
		if (distance > closeDist && distance < farDist)
			{
			animScale = (distance - closeDist) / (farDist - closeDist);
			}
			
		if (distance < closeDist)
			{
			animScale = 0;
			} 
			
		if (distance > farDist)
			{
			animScale = 1;
			} 	


			// ANIMATION
			animation["BridgeGate"].time = animation["BridgeGate"].length * animScale;
			animation["BridgeGate"].speed = 0;
			animation.Play("BridgeGate");
			
	}
}
