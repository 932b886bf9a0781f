/*
 * Pushes a ball through a repeating cycle of four horizontal directions. FireBall launches the
 * ball only while it rests, and each blockBelow hit calls MoveBall for the next direction. If the
 * ball stays still for a second, it returns to its start position and a fail sound plays. Both
 * triggerWin and triggerFlash pass Flash to the trigger, and triggerWin also sends Win to
 * playerObject.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class factoryOrb : MonoBehaviour
{
	/// <summary>
	/// Last direction used, 1 to 4; FireBall sets it to 0 so the first push is case 1.
	/// </summary>
	private int ballDirection;

	public int ballSpeed;

	private Vector3 startPosition;

	/// <summary>
	/// Seconds of zero velocity left before the reset; refilled to 1 after each reset.
	/// </summary>
	private float restTimer;

	public bool ballResting;

	public GameObject playerObject;

	public factoryOrb()
	{
		ballSpeed = 400;
		restTimer = 1;
		ballResting = true;
	}

	public virtual void Start()
	{
		startPosition = transform.position;
	}

	public virtual void Update()
	{
		if (!ballResting)
		{
			Vector3 velocity = rigidbody.velocity;
			// Tests for an exact speed of zero, so any leftover drift delays the reset.
			if (velocity.magnitude == 0)
			{
				restTimer -= Time.deltaTime;
				if (!(restTimer > 0))
				{
					restTimer = 1;
					transform.position = startPosition;
					ballResting = true;
					GameObject.Find("sndFail").audio.Play();
				}
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		string triggerName = other.name;
		if (triggerName == "blockBelow")
		{
			MoveBall();
			GameObject.Find("sndBounce").audio.Play();
		}
		else
		{
			if (triggerName == "triggerWin")
			{
				playerObject.SendMessage("Win");
			}
			else if (!(triggerName == "triggerFlash"))
			{
				return;
			}
			other.gameObject.SendMessage("Flash", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void FireBall()
	{
		if (ballResting)
		{
			ballDirection = 0;
			MoveBall();
		}
	}

	public virtual void MoveBall()
	{
		ballResting = false;
		// Velocity is cleared so each push starts from rest; the order -X, +Z, +X, -Z then back to
		// -X traces a square.
		rigidbody.velocity = Vector3.zero;
		ballDirection++;
		if (ballDirection > 4)
		{
			ballDirection = 1;
		}
		switch (ballDirection)
		{
		case 1:
			rigidbody.AddForce(-ballSpeed, 0, 0);
			break;
		case 2:
			rigidbody.AddForce(0, 0, ballSpeed);
			break;
		case 3:
			rigidbody.AddForce(ballSpeed, 0, 0);
			break;
		case 4:
			rigidbody.AddForce(0, 0, -ballSpeed);
			break;
		}
	}
}
