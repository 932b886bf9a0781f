/*
 * Scrubs BlockyPathDisplay by how far the main camera is past this object along z: the clip's end
 * below 4 units, its start above 17.
 */
using UnityEngine;

public class blockyPathDisplayLogic : MonoBehaviour 
{
public GameObject displayObject;
public float distance;
public float animScale;
private int farDist = 17;
private int closeDist = 4;

public void Update () 
	{
	
	distance = transform.position.z - Camera.main.transform.position.z;
	// Negated so distance is positive when the camera's z is greater than this object's.
	distance = - distance;

	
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

		// Inverted after mapping; 10.5 units gives (10.5 - 4) / 13 = 0.5, which stays 0.5.
		animScale = 1-animScale;

			// ANIMATION
			displayObject.animation["BlockyPathDisplay"].time = displayObject.animation["BlockyPathDisplay"].length * animScale;
			displayObject.animation["BlockyPathDisplay"].speed = 0;
			displayObject.animation.Play("BlockyPathDisplay");
			
	}
}
