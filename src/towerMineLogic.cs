/*
 * Runs a tower mining puzzle. On a first visit, ShowUpperBall grows a ball, drops it onto
 * lowerBall and hands physics over to it. Update then tracks which beam the lower ball sits in.
 * The two pressure triggers use that beam to advance the rig: a first valid press starts LowerRig,
 * and a later press on the other button calls RigBeams. RigBeams starts the mining effects and
 * saves globalTowerMine, so the intro is skipped next time.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class towerMineLogic : MonoBehaviour
{
	public GameObject upperBall;
	public GameObject lowerBall;
	public GameObject monolithObject;
	public GameObject ring;
	public float ringVelocity;
	public GameObject[] beams;
	public GameObject[] lightnings;
	public GameObject[] rigs;
	public GameObject[] lasers;
	public GameObject[] mineSpawns;
	public GameObject mineExit;
	public GameObject mineCube;
	float mineTimer;
	int levelState;
	int beamState;
	int rigState;
	bool button1used;
	bool button2used;
	float ballPosition;
	public GameObject staticScreen;
	public GameObject ringSound;
	public GameObject[] miningLightning;
	public GameObject[] sparkSet;
	
	public void Update()
	{
		// Reset every frame so that beamState is 0 whenever the ball is in no beam. Otherwise it
		// becomes the index plus one of the last matching beam in array order, so a beamState of 2
		// means beams[1].
		beamState = 0;
		for (int i = 0; i < beams.Length; i++)
			if (Vector3.Distance(lowerBall.transform.position, beams[i].transform.position) < beams[i].transform.localScale.y / 2) beamState = i + 1;
	}
	
	public void KillMe(GameObject jumper)
	{
		Destroy(jumper);
	}
	
	public System.Collections.IEnumerator SetupBall()
	{
		iTween.MoveTo(lowerBall, new Hashtable {{"y", -16}, {"time", 1}, {"easetype", iTween.EaseType.linear}});
		// The wait lasts three seconds although the move takes one, so levelState changes two
		// seconds after the ball arrives.
		yield return new WaitForSeconds(3);
		levelState = 3;
	}
	
	public System.Collections.IEnumerator ShowUpperBall()
	{
		if(PlayerPrefs.GetInt("globalTowerMine", 0) == 0)
		{
			GameObject.Find("sndMonolith").audio.Play();
			upperBall.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			upperBall.renderer.enabled = true;
			iTween.ScaleTo(upperBall, new Hashtable {{"scale", new Vector3(1.7f, 1.7f, 1.7f)}, {"time", 3}, {"easetype", iTween.EaseType.linear}});
			yield return new WaitForSeconds(3);
			iTween.MoveTo(upperBall, new Hashtable {{"y", -20}, {"time", 2}, {"easetype", iTween.EaseType.linear}});
			yield return new WaitForSeconds(2);
			iTween.MoveTo(upperBall, new Hashtable {{"position", lowerBall.transform.position}, {"time", 0.5f}, {"easetype", iTween.EaseType.linear}});
			yield return new WaitForSeconds(0.5f);
			upperBall.renderer.enabled = false;
			lowerBall.renderer.enabled = true;
			// Gravity and the collider are turned on only after the swap, so the lower ball starts
			// falling from where the upper ball ended.
			lowerBall.rigidbody.useGravity = true;
			lowerBall.collider.enabled = true;
			levelState = 1;
		}	
	}
	
	public void OnTriggerEnter(Collider other)
	{
	    string name = other.name;
	    // Each button works once, because its used flag is set on the first valid press, so the
	    // second check in the same block cannot also fire. With rigState 0 a press lowers the rig,
	    // and with rigState 1 it rigs the beams, so the two buttons must be used in turn. The left
	    // button needs the ball in beams[1] and the right button needs it in beams[0].
	    if(name == ("triggerPressureLeft")){ if(beamState == 2 && rigState == 0 && button1used == false){ button1used = true; GameObject.Find("sndYes").audio.Play() ; StartCoroutine (LowerRig()); } if(beamState == 2 && rigState == 1 && button1used == false){ button1used = true; GameObject.Find("sndYes").audio.Play() ; RigBeams(); } }
	    else if(name == ("triggerPressureRight")){ if(beamState == 1 && rigState == 0 && button2used == false){ button2used = true ; GameObject.Find("sndYes").audio.Play() ; StartCoroutine (LowerRig()); } if(beamState == 1 && rigState == 1 && button2used == false){ button2used = true; GameObject.Find("sndYes").audio.Play() ; RigBeams(); } }
	}
	
	public System.Collections.IEnumerator LowerRig()
	{
		// Set before the first yield, so a press during the two-second spark delay already sees
		// rigState 1.
		rigState = 1;
	    GameObject.Find("MachineSparks").particleEmitter.emit = true;
	    GameObject.Find("sndSparking").audio.Play();
		yield return new WaitForSeconds(2);
	    GameObject.Find("MachineSparks").particleEmitter.emit = false;
	    GameObject.Find("sndSparking").audio.Stop();
	    GameObject.Find("sndElevator").audio.Play();
		for (int i = 0; i < rigs.Length; i = i + 1)
		{
			iTween.MoveTo(rigs[i], new Hashtable {{"y", 30}, {"time", 4}, {"islocal", true}, {"easetype", iTween.EaseType.linear}});
			// Staggers the starts by 0.2 s each; with three rigs, the last one begins 0.4 s after
			// the first.
			yield return new WaitForSeconds(0.2f);
		}
		yield return new WaitForSeconds(4);
		GameObject.Find("sndElevator").audio.Stop();
	}
	
	public void RigBeams()
	{
		rigState = 3;
		levelState = 4;
		for (int i = 0; i < miningLightning.Length; i++) miningLightning[i].particleEmitter.emit = true;
		for (int i =0; i < sparkSet.Length; i++) sparkSet[i].particleEmitter.emit = true;
		PlayerPrefs.SetInt("globalTowerMine", 1);
		GameObject.Find("TowerLowerSymbol").SendMessage("revealSymbol", 3);
		staticScreen.renderer.enabled = true;
		staticScreen.audio.Play();
		GameObject.Find("sndBeam").audio.Play();
	}
	
	public void Main () {}
}
