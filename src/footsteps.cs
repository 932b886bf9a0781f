/*
 * Sets this object's audio volume every frame: maxVolume while the referenced player's
 * CharacterMotor is grounded and has nonzero move input, zero otherwise.
 */
using UnityEngine;

[System.Serializable]
public class footsteps : MonoBehaviour
{
	public GameObject playerObject;
	private Vector3 playerMovement;
	private bool onGround;
	private CharacterMotor charMotor;
	public float maxVolume = 1.0f;
	
	// Use this for initialization
	public void Start () {
		// Start caches the motor once, so Update needs playerObject to have a CharacterMotor
		// component.
		charMotor = (CharacterMotor)playerObject.GetComponent("CharacterMotor");
	}
	
	// Update is called once per frame
	public void Update () {
		onGround = charMotor.grounded;
		playerMovement = charMotor.inputMoveDirection;
		if (onGround && playerMovement.magnitude > 0)
		{
			audio.volume = maxVolume;
		}
		else
		{
			audio.volume = 0;
		}	
	}
}
