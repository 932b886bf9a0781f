/*
 * Controls a draggable object whose drag sound follows its speed. When it reaches the back wall
 * trigger, it locks in place, swaps its logo for the glowing one, starts the spell particles and
 * tells the Player object to unlock the door and activate lights.
 */
using UnityEngine;

[System.Serializable]
public class libraryChairLogic : MonoBehaviour {

	public GameObject normalLogo;
	public GameObject glowingLogo;
	
	public float currentSpeed;
	public GameObject dragSound;
	
	public GameObject particleSpell;
	public bool movable = true;
	
	public void Update () {
		
		if(movable) {
			currentSpeed = rigidbody.velocity.magnitude;
		
			if(currentSpeed > 0) {
				// Volume is the speed minus 0.1, so very slow movement stays nearly silent.
				dragSound.audio.volume = rigidbody.velocity.magnitude - 0.1f;
			}
		}
	}
	
	public void OnTriggerEnter (Collider other) {
		var hitName = other.name;
		
		if(hitName == "triggerBackWall") {
			// The movable check makes the effects run only once, since the same branch clears the
			// flag.
			if(movable) {
				GameObject.Find("soundHit2").audio.Play();
				normalLogo.renderer.enabled = false;
				glowingLogo.renderer.enabled = true;
				Destroy(rigidbody);
				GameObject.Find("Player").SendMessage("UnlockDoor");
				GameObject.Find("Player").SendMessage("ActivateLights");
				
				movable = false;
				dragSound.audio.volume = 0;
				particleSpell.particleEmitter.emit = true;
				particleSpell.animation.Play("LibraryBall");
				
			}
		}
	}
	
	/// <summary>
	/// Locks the object without the pickup effects and snaps it to z -54.4.
	/// </summary>
	public void StopMovement () {
		movable = false;
		Destroy(rigidbody);
		Vector3 meshTrans = transform.position;
		meshTrans.z = -54.4f;
		transform.position = meshTrans;
	}
}
