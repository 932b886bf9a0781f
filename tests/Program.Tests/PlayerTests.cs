/*
 * These tests cover the player's motor input, the respawn and restart planes, mouse look, pushing
 * rigidbodies and footsteps. Spawn builds the shared scene with controls, a player and faders,
 * steps one frame and caches the motor for the assertions.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	GameObject player;
	CharacterMotor motor;

	void Spawn()
	{
		Controls();
		player = Player();
		motor = player.GetComponent<CharacterMotor>();
		Faders();
		Host.Frame();
	}

	[Fact]
	public void MovementKeysAndJoystickDriveTheMotorAndJump()
	{
		Spawn();
		Host.Press(KeyCode.W);
		Host.Frame();
		// W gives a forward unit vector, and one second of holding it moves the player about 6
		// units on z (checked to 0 decimals).
		Assert.Equal(new Vector3(0, 0, 1), motor.inputMoveDirection);
		Host.Run(1);
		Assert.Equal(6, player.transform.position.z, 0);
		Host.Release(KeyCode.W);
		Host.SetAxis("Joy1 Axis 1", -0.5f);
		Host.Frame();
		// A joystick value of -0.5 yields -0.25, which is (-0.5)·|-0.5|, so stick input is damped
		// and not passed through as is.
		Assert.Equal(new Vector3(-0.25f, 0, 0), motor.inputMoveDirection);
		Host.SetAxis("Joy1 Axis 1", 0);
		Host.Press(KeyCode.Space);
		Host.Frame();
		// Jump is read on the frame of the press, and the motor is off the ground one frame later.
		Assert.True(motor.inputJump);
		Host.Frame();
		Assert.False(motor.grounded);
	}

	[Fact]
	public void SpawnPlaneReturnsToTheLastGroundedSpotAndRestartPlaneReloads()
	{
		Spawn();
		Host.Run(1.1f);
		Host.Press(KeyCode.D);
		Host.Run(0.3f);
		Host.Release(KeyCode.D);
		Assert.True(player.transform.position.x > 1);
		Enter(player, "spawnPlane");
		Host.Run(2.1f);
		// spawnPlane must bring x back to about 0 (to 1 decimal) within 2.1 seconds and start the
		// white fade.
		Assert.Equal(0, player.transform.position.x, 1);
		Assert.True(GameObject.Find("Faders").GetComponent<faderScript>().whiteFadeIn);
		Enter(player, "restartPlane");
		// restartPlane causes exactly one level load.
		Assert.Single(Host.loaded);
	}

	[Fact]
	public void MouseLookTurnsBySensitivityWithInversionAndSmoothing()
	{
		Spawn();
		MouseLook body = player.GetComponent<MouseLook>();
		MouseLook head = Camera.main.GetComponent<MouseLook>();
		body.sensitivityX = 10;
		head.sensitivityY = 5;
		Host.SetAxis("Mouse X", 1);
		Host.SetAxis("Mouse Y", 1);
		Host.Frame();
		// With smoothing on, each axis turns half of its sensitivity in this frame: 10 gives a yaw
		// of 5, and 5 gives a pitch of 2.5 upward, which shows as 357.5.
		Assert.Equal(5, player.transform.eulerAngles.y, 3);
		Assert.Equal(360 - 2.5f, head.transform.localEulerAngles.x, 3);
		PlayerPrefs.SetInt("optionsMouseSmooth", 0);
		head.inverted = true;
		player.SendMessage("UpdateSmoothing");
		Camera.main.SendMessage("UpdateSmoothing");
		Host.Frame();
		// With smoothing off the full 10 degrees is added, 5 + 10 = 15, and inversion flips the
		// pitch to +2.5.
		Assert.Equal(15, player.transform.eulerAngles.y, 3);
		Assert.Equal(2.5f, head.transform.localEulerAngles.x, 3);
	}

	[Fact]
	public void PushingSetsTheBodyVelocityButNotFromAboveOrKinematic()
	{
		Spawn();
		Add<playerPhysics>(player);
		GameObject box = Prop("Box");
		Rigidbody body = box.AddComponent<Rigidbody>();
		body.drag = 10;
		// A hit whose direction points down (y -0.5) pushes nothing, while a mostly sideways hit
		// (y 0.2) sets x velocity 2.04.
		Host.Hit(player, box, new Vector3(1, -0.5f, 0));
		Host.Frame();
		Assert.Equal(Vector3.zero, body.velocity);
		Host.Hit(player, box, new Vector3(1, 0.2f, 0));
		Host.Frame();
		Assert.Equal(2.04f, body.velocity.x, 2);
		// Drag 10 stops the box within 2 seconds, after it has moved past x 0.1, and a kinematic
		// body is never pushed.
		Host.Run(2);
		Assert.Equal(Vector3.zero, body.velocity);
		Assert.True(box.transform.position.x > 0.1f);
		body.isKinematic = true;
		Host.Hit(player, box, new Vector3(1, 0, 0));
		Host.Frame();
		Assert.Equal(Vector3.zero, body.velocity);
	}

	[Fact]
	public void FootstepsSoundOnlyWhileGroundedAndMoving()
	{
		Spawn();
		footsteps steps = Add<footsteps>("Steps", f => f.playerObject = player);
		Host.Frame();
		// Footstep volume is 1 only while the motor is grounded and moving.
		Assert.Equal(0, steps.audio.volume);
		Host.Press(KeyCode.W);
		Host.Frame();
		Assert.Equal(1, steps.audio.volume);
		motor.grounded = false;
		Host.Frame();
		Assert.Equal(0, steps.audio.volume);
	}
}
