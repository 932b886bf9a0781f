using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class circleRoomLogic : MonoBehaviour
{
	public GameObject[] loops;

	public GameObject[] particleRings;

	private int loopSpeed;

	public float[] spinTime;

	public Material[] matList;

	public GameObject mainLevel;

	public GameObject[] logo;

	public int showLogo;

	public int levelDone;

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
		bool flag = true;
		bool flag2 = false;
		if (levelDone == 1)
		{
			float num = loops[0].transform.localEulerAngles.y + Time.deltaTime * loopSpeed;
			Vector3 localEulerAngles = loops[0].transform.localEulerAngles;
			localEulerAngles.y = num;
			loops[0].transform.localEulerAngles = localEulerAngles;
			float num3 = loops[1].transform.localEulerAngles.y + Time.deltaTime * -loopSpeed;
			Vector3 localEulerAngles2 = loops[1].transform.localEulerAngles;
			localEulerAngles2.y = num3;
			loops[1].transform.localEulerAngles = localEulerAngles2;
			float num5 = loops[2].transform.localEulerAngles.y + Time.deltaTime * loopSpeed;
			Vector3 localEulerAngles3 = loops[2].transform.localEulerAngles;
			localEulerAngles3.y = num5;
			loops[2].transform.localEulerAngles = localEulerAngles3;
			float num7 = loops[3].transform.localEulerAngles.y + Time.deltaTime * -loopSpeed;
			Vector3 localEulerAngles4 = loops[3].transform.localEulerAngles;
			localEulerAngles4.y = num7;
			loops[3].transform.localEulerAngles = localEulerAngles4;
			flag2 = true;
		}
		if (!(spinTime[0] <= 0) && levelDone != 1)
		{
			float num9 = loops[0].transform.localEulerAngles.y + Time.deltaTime * loopSpeed;
			Vector3 localEulerAngles5 = loops[0].transform.localEulerAngles;
			localEulerAngles5.y = num9;
			loops[0].transform.localEulerAngles = localEulerAngles5;
			spinTime[0] = spinTime[0] - Time.deltaTime;
			flag2 = true;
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
			float num11 = loops[1].transform.localEulerAngles.y + Time.deltaTime * -loopSpeed;
			Vector3 localEulerAngles6 = loops[1].transform.localEulerAngles;
			localEulerAngles6.y = num11;
			loops[1].transform.localEulerAngles = localEulerAngles6;
			spinTime[1] = spinTime[1] - Time.deltaTime;
			flag2 = true;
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
			float num13 = loops[2].transform.localEulerAngles.y + Time.deltaTime * loopSpeed;
			Vector3 localEulerAngles7 = loops[2].transform.localEulerAngles;
			localEulerAngles7.y = num13;
			loops[2].transform.localEulerAngles = localEulerAngles7;
			spinTime[2] = spinTime[2] - Time.deltaTime;
			flag2 = true;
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
			float num15 = loops[3].transform.localEulerAngles.y + Time.deltaTime * -loopSpeed;
			Vector3 localEulerAngles8 = loops[3].transform.localEulerAngles;
			localEulerAngles8.y = num15;
			loops[3].transform.localEulerAngles = localEulerAngles8;
			spinTime[3] = spinTime[3] - Time.deltaTime;
			flag2 = true;
			if (!(spinTime[3] > 0))
			{
				loops[3].renderer.material = matList[0];
				particleRings[3].particleEmitter.emit = false;
			}
		}
		if (GameObject.Find("soundRockScrape").audio.isPlaying)
		{
			if (!flag2 || PlayerPrefs.GetInt("globalRingActive") == 1)
			{
				GameObject.Find("soundRockScrape").audio.Stop();
			}
		}
		else if (flag2 == flag)
		{
			GameObject.Find("soundRockScrape").audio.Play();
		}
	}
}
