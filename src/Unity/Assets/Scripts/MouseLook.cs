/*
 * Turns the object each frame from look input. The horizontal input yaws the object around its up
 * axis, and the vertical input pitches it within a clamped range. Input is the sum of the mouse
 * and joystick look axes read through cInput, and it can be inverted and smoothed. Whether
 * smoothing is on is read from PlayerPrefs at Start and again whenever UpdateSmoothing is called.
 */
using System;
using UnityEngine;

[Serializable]
public class MouseLook : MonoBehaviour
{
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15;
	public float sensitivityY = 15;
	public float minimumY = -60;
	public float maximumY = 60;
	public bool inverted;

	private bool smoothing;
	private float lookX;
	private float lookY;
	private float rotationY;

	public virtual void Start()
	{
		UpdateSmoothing();
	}

	public virtual void UpdateSmoothing()
	{
		smoothing = PlayerPrefs.GetInt("optionsMouseSmooth", 1) == 1;
	}

	public virtual void Update()
	{
		float inputX = cInput.GetAxis("Horizontal Look Mouse") + cInput.GetAxis("Horizontal Look Joystick");
		float inputY = cInput.GetAxis("Vertical Look Mouse") + cInput.GetAxis("Vertical Look Joystick");
		if (inverted)
			inputY = -inputY;

		// With smoothing, each frame moves halfway to the new input, so a steady input of 1
		// starting from 0 gives 0.5, then 0.75, then 0.875.
		lookX = smoothing ? Mathf.Lerp(lookX, inputX, 0.5f) : inputX;
		lookY = smoothing ? Mathf.Lerp(lookY, inputY, 0.5f) : inputY;

		if (axes != RotationAxes.MouseY)
			transform.Rotate(0, lookX * sensitivityX, 0);

		if (axes != RotationAxes.MouseX)
		{
			rotationY = Mathf.Clamp(rotationY + lookY * sensitivityY, minimumY, maximumY);
			// Pitch is kept in rotationY, not read back from the angles, so the clamp works on a
			// signed value. It is negated so that positive input tilts the view up. Yaw is kept
			// from the current angles and roll is reset to 0.
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
	}
}
