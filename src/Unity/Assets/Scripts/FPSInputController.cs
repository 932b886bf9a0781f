using UnityEngine;
using System.Collections;

[AddComponentMenu("Character/FPS Input Controller")]
[RequireComponent(typeof(CharacterMotor))]
[System.Serializable]
public class FPSInputController : MonoBehaviour
{
	CharacterMotor motor;
	Vector3 lastGoodPosition;
	float groundCounter = 0;
	public GameObject gridParticle;
	public AudioClip gridSound;

	private AudioSource netSound;
	private bool playSound = false;

	public virtual void  Awake()
	{
		motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
	}

	public virtual void Start()
	{
		if(gridSound != null)
		{
			netSound = (AudioSource)gameObject.AddComponent("AudioSource");
			netSound.clip = gridSound;	
			playSound = true;
		}
	}

	public virtual void  Update()
	{
		if(motor.grounded)
		{
			groundCounter += Time.deltaTime;
			// The counter is not reset while airborne, so grounded time adds up across separate
			// landings before a position is saved.
			if(groundCounter > 1)
			{
				groundCounter = 0;
				lastGoodPosition = transform.position;
			}
		}

		// Get the input vector from keyboard or analog stick
		float horizontalSpeed = cInput.GetAxis("Horizontal Movement Keys");
		float verticalSpeed = cInput.GetAxis("Vertical Movement Keys");
		
		if(cInput.GetKey("Mouse Forward"))
		{
			// Forces full forward speed; a nonzero joystick axis below still takes over.
			verticalSpeed = 1;
		}
		// Joystick axes replace keyboard values only when nonzero, so an idle stick does not
		// cancel key input.
		if(cInput.GetAxis("Horizontal Movement Joystick") != 0)
		{
			horizontalSpeed = cInput.GetAxis("Horizontal Movement Joystick");
		}
		if(cInput.GetAxis("Vertical Movement Joystick") != 0)
		{
			verticalSpeed = cInput.GetAxis("Vertical Movement Joystick");
		}
		
		
		Vector3 directionVector = new Vector3(horizontalSpeed, 0, verticalSpeed);
		// Skipping the zero vector avoids dividing by a zero length.
		if (directionVector != Vector3.zero) {
			// Get the length of the directon vector and then normalize it
			// Dividing by the length is cheaper than normalizing when we already have the length anyway
			float directionLength = directionVector.magnitude;
			directionVector = directionVector / directionLength;
			
			// Make sure the length is no bigger than 1
			directionLength = Mathf.Min(1, directionLength);
			
			// Make the input vector more sensitive towards the extremes and less sensitive in the middle
			// This makes it easier to control slow speeds when using analog sticks
			directionLength = directionLength * directionLength;
			
			// Multiply the normalized direction vector by the modified length
			directionVector = directionVector * directionLength;
		}
		
		// Apply the direction to the CharacterMotor
		motor.inputMoveDirection = transform.rotation * directionVector;
		motor.inputJump = cInput.GetKey("Jump") ||
						  cInput.GetKey("Mouse Jump") ||
						  cInput.GetKey("Joystick Jump");

	}
	
	public IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.name == "spawnPlane")
		{
			
			// Three upward bumps half a second apart, then a fade and teleport, making about 2
			// seconds in all.
			yield return new WaitForSeconds(.5f);
			Instantiate(gridParticle,transform.position, Quaternion.identity); 
			if(playSound)
				audio.Play();
			motor.SetVelocity(new Vector3(0, 3, 0));
	
			yield return new WaitForSeconds(.5f);
			Instantiate(gridParticle,transform.position, Quaternion.identity); 
			if(playSound)
				audio.Play();
		
			motor.SetVelocity(new Vector3(0, 3, 0));
	
			yield return new WaitForSeconds(.5f);
			Instantiate(gridParticle,transform.position, Quaternion.identity); 
			if(playSound)
				audio.Play();
			motor.SetVelocity(new Vector3(0, 3, 0));
	
			yield return new WaitForSeconds(.5f);
			GameObject.Find("Faders").SendMessage("fadeinWhite", 0, SendMessageOptions.DontRequireReceiver);

			// If the player was never grounded long enough, this is still the default zero vector.
			transform.position = lastGoodPosition;
			Instantiate(gridParticle,transform.position, Quaternion.identity); 
		}
		else if(other.name == "restartPlane")
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
}
