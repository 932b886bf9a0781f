/*
 * Links a draggable object's x position to the iris animation, and stops it for good when it
 * reaches the iris trigger.
 */
using UnityEngine;

[System.Serializable]
public class lensRoomIrisLogic : MonoBehaviour {

	
	public float currentSpeed;
	public GameObject dragSound;
	public bool movable = true;
	public GameObject iris;
	public float ratio;
	
	public void Update () {
		if(movable) {
			currentSpeed = rigidbody.velocity.magnitude;
		
			if(currentSpeed > 0) {
				dragSound.audio.volume = rigidbody.velocity.magnitude;
			}
		}
		
		// Maps x to a fraction of the clip: x = -13 gives 0 and x = -22 gives 1, with anything
		// past -22 held at 1. Speed 0 freezes the clip at that frame.
		ratio = (7-(transform.position.x + 20))/9;
		if(ratio > 1) {
			ratio = 1;	
		}
		
		iris.animation["IrisOpen"].time = iris.animation["IrisOpen"].length * ratio;
		iris.animation["IrisOpen"].speed = 0;
		iris.animation.Play("IrisOpen");
	}
	
	public void OnTriggerEnter (Collider other) {
		var hitName = other.name;
		
		if(hitName == "triggerIris") {
			GameObject.Find("soundHit1").audio.Play();
			movable = false;
			Destroy(rigidbody);
			dragSound.audio.volume = 0;
			
			
			GameObject.Find("First Person Controller").SendMessage("IrisOpen");
		}
	}
}
