// Stand-in for Unity's Standard Assets that the scripts use: the character motor and walker, and the
// image effects (NoiseEffect, DepthOfField, Vignetting, AnimatedUVs), whose drawing is renderer work: fields only.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public bool canControl = true;
	public Vector3 inputMoveDirection = Vector3.zero;
	public bool inputJump;
	public bool grounded = true;
	public float maxSpeed = 6, jumpSpeed = 4, gravity = 10;
	public Vector3 velocity;

	public void SetVelocity(Vector3 velocity)
	{
		grounded = false;
		this.velocity = velocity;
	}

	// Walks by the input while it can control; a jump or a set velocity leaves the ground until gravity has turned it round.
	public virtual void Update()
	{
		if (!canControl) return;
		if (grounded && inputJump) SetVelocity(new Vector3(velocity.x, jumpSpeed, velocity.z));
		transform.position += (inputMoveDirection * maxSpeed + velocity) * Time.deltaTime;
		if (grounded) return;
		velocity.y -= gravity * Time.deltaTime;
		if (velocity.y < -jumpSpeed) { velocity = Vector3.zero; grounded = true; }
	}
}

public class FPSWalker : MonoBehaviour { }
public class NoiseEffect : MonoBehaviour { public float grainIntensityMax = 1; }
public class DepthOfField : MonoBehaviour { }
public class Vignetting : MonoBehaviour { public float vignetteIntensity = 0.375f; }
public class AnimatedUVs : MonoBehaviour { }
