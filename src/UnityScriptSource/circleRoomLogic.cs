/*
 * Spins four ring objects about their local Y axis and drives a shared scrape sound from whether
 * any ring turned this frame. When levelDone is 1, all four rings spin continuously in alternating
 * directions. Otherwise each ring spins only while its spinTime entry is positive, and that entry
 * counts down by frame time. When a ring's timer runs out, the ring gets matList[0], its particle
 * emitter stops, and glowingLayer may be cleared. This class only reads and decrements spinTime
 * and levelDone.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class circleRoomLogic : MonoBehaviour
{
	public GameObject[] loops;

	public GameObject[] particleRings;

	/// <summary>
	/// Degrees per second for ring rotation, set to 200 in the constructor; a 0.02 s frame turns a
	/// ring by 4 degrees.
	/// </summary>
	private int loopSpeed;

	/// <summary>
	/// One countdown per ring, indexed like loops; a positive value means that ring is still
	/// turning.
	/// </summary>
	public float[] spinTime;

	public Material[] matList;

	public GameObject mainLevel;

	public GameObject[] logo;

	public int showLogo;

	public int levelDone;

	/// <summary>
	/// Counted from 1: values 1 to 3 match rings 0 to 2 and are reset to 0 when that ring's timer
	/// expires.
	/// </summary>
	public int glowingLayer;

	public Vector3[] startingPosition;

	public Vector3[] startingRotation;

	public GameObject ringParticles;

	public GameObject[] ringParticlePositions;

	public circleRoomLogic()
	{
		loopSpeed = 200;
	}

	public virtual void Update()
	{
		// Set by any branch that rotated a ring this frame, then used to start or stop the scrape
		// sound.
		bool spinning = false;
		if (levelDone == 1)
		{
			Vector3 angles = loops[0].transform.localEulerAngles;
			// Even-indexed rings turn positive and odd-indexed ones negative, so neighbouring
			// rings counter-rotate.
			angles.y += Time.deltaTime * loopSpeed;
			loops[0].transform.localEulerAngles = angles;
			angles = loops[1].transform.localEulerAngles;
			angles.y += Time.deltaTime * -loopSpeed;
			loops[1].transform.localEulerAngles = angles;
			angles = loops[2].transform.localEulerAngles;
			angles.y += Time.deltaTime * loopSpeed;
			loops[2].transform.localEulerAngles = angles;
			angles = loops[3].transform.localEulerAngles;
			angles.y += Time.deltaTime * -loopSpeed;
			loops[3].transform.localEulerAngles = angles;
			spinning = true;
		}
		// Skipped once levelDone is 1, since the block above already turns every ring. With
		// spinTime[0] = 0.03 and a 0.02 s frame, 0.01 remains and the ring keeps spinning; the
		// next frame brings it to -0.01 and the ring is reset.
		if (!(spinTime[0] <= 0) && levelDone != 1)
		{
			Vector3 angles = loops[0].transform.localEulerAngles;
			angles.y += Time.deltaTime * loopSpeed;
			loops[0].transform.localEulerAngles = angles;
			spinTime[0] = spinTime[0] - Time.deltaTime;
			spinning = true;
			if (!(spinTime[0] > 0))
			{
				loops[0].renderer.material = matList[0];
				particleRings[0].particleEmitter.emit = false;
				if (glowingLayer == 1)
				{
					glowingLayer = 0;
				}
			}
		}
		if (!(spinTime[1] <= 0) && levelDone != 1)
		{
			Vector3 angles = loops[1].transform.localEulerAngles;
			angles.y += Time.deltaTime * -loopSpeed;
			loops[1].transform.localEulerAngles = angles;
			spinTime[1] = spinTime[1] - Time.deltaTime;
			spinning = true;
			if (!(spinTime[1] > 0))
			{
				loops[1].renderer.material = matList[0];
				particleRings[1].particleEmitter.emit = false;
				if (glowingLayer == 2)
				{
					glowingLayer = 0;
				}
			}
		}
		if (!(spinTime[2] <= 0) && levelDone != 1)
		{
			Vector3 angles = loops[2].transform.localEulerAngles;
			angles.y += Time.deltaTime * loopSpeed;
			loops[2].transform.localEulerAngles = angles;
			spinTime[2] = spinTime[2] - Time.deltaTime;
			spinning = true;
			if (!(spinTime[2] > 0))
			{
				loops[2].renderer.material = matList[0];
				particleRings[2].particleEmitter.emit = false;
				if (glowingLayer == 3)
				{
					glowingLayer = 0;
				}
			}
		}
		if (!(spinTime[3] <= 0) && levelDone != 1)
		{
			Vector3 angles = loops[3].transform.localEulerAngles;
			angles.y += Time.deltaTime * -loopSpeed;
			loops[3].transform.localEulerAngles = angles;
			spinTime[3] = spinTime[3] - Time.deltaTime;
			spinning = true;
			if (!(spinTime[3] > 0))
			{
				loops[3].renderer.material = matList[0];
				particleRings[3].particleEmitter.emit = false;
			}
		}
		// The sound stops when no ring turned or when the stored globalRingActive is 1; it starts
		// only if a ring turned while it was silent.
		if (GameObject.Find("soundRockScrape").audio.isPlaying)
		{
			if (!spinning || PlayerPrefs.GetInt("globalRingActive") == 1)
			{
				GameObject.Find("soundRockScrape").audio.Stop();
			}
		}
		else if (spinning)
		{
			GameObject.Find("soundRockScrape").audio.Play();
		}
	}
}
