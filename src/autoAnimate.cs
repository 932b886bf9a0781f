/*
 * Scrubs a named animation on another object by the main camera's distance from this object in the
 * horizontal plane, and can send a message once the camera stays close long enough. With
 * monolithHack it also sends itself KillMonolith, which fades in a cube, grows it, drops
 * objectToAnimate 1000 units and fades the cube out.
 */
using UnityEngine;
using System.Collections;

public class autoAnimate : MonoBehaviour 
{
public bool animating = true;
public float startDistance = 5;
public float endDistance = 1;
private float currentDistance;
private float ratio;
public bool flipAnimation;
public GameObject objectToAnimate;
public string animationName;
public bool triggerEvent;
public GameObject triggerObject;
public float triggerDistance = 1;
public float triggerTimer = 1;
private float triggerInternalTimer = 1;
public string triggerMessage;
public bool disableOnTrigger = true; 
public bool monolithHack;
public GameObject monolithCube;

public void Start ()
{
triggerInternalTimer = triggerTimer;
}


 public void Update ()
	{
	
		if (animating == true)
		{
		currentDistance = Vector3.Distance(new Vector3(transform.position.x, 0, transform.position.z), new Vector3(Camera.main.transform.position.x, 0, Camera.main.transform.position.z));
		// InverseLerp with start 5 and end 1 gives 0 at 5 or more units, 1 at 1 or less, and 0.5
		// at 3.
		ratio = Mathf.InverseLerp(startDistance, endDistance, currentDistance);
		
			if (flipAnimation == true) {ratio = 1-ratio;}
		
		objectToAnimate.animation[animationName].time = objectToAnimate.animation[animationName].length * ratio;
			objectToAnimate.animation[animationName].speed = 0;
			objectToAnimate.animation.Play(animationName);
			
			if (triggerEvent == true && currentDistance < triggerDistance)
			{
			// The timer counts only frames spent in range and is not reset after firing, so
			// without disableOnTrigger the message repeats every frame once it expires.
			triggerInternalTimer -= Time.deltaTime;
			
				if (triggerInternalTimer <= 0)
				{
				triggerObject.SendMessage(triggerMessage);
				
					if (disableOnTrigger)
					{
					animating = false;	
					}
					
					if (monolithHack == true)
					{
					gameObject.SendMessage("KillMonolith");	
					}
				
				}
			}
		}
		
	}
	
	
public IEnumerator KillMonolith ()
{
Color cubeColor = monolithCube.renderer.material.color;
cubeColor.a = 0;
monolithCube.renderer.material.color = cubeColor;
monolithCube.renderer.enabled = true;

iTween.FadeTo(monolithCube, 1, 1);

yield return new WaitForSeconds(1);

iTween.ScaleBy(monolithCube, new Vector3(1.4f, 1.4f, 1.4f), 2);

float newHeight;
Vector3 newPosition;


newHeight = objectToAnimate.transform.position.y - 1000;
newPosition = objectToAnimate.transform.position;
newPosition.y = newHeight;
objectToAnimate.transform.position = newPosition;
	

yield return new WaitForSeconds(1);
	
iTween.FadeTo(monolithCube, 0, 1);

}
}
