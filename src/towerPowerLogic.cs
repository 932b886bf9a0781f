/*
 * Runs a four-pad ordering puzzle. Start either restores the solved state from globalTowerPower or
 * hides and shrinks the ball; PowerOn reveals the ball and sets powerOn, which the pads require.
 * Each pad pushes its value through AddSeq once, and the fire trigger starts FireSeq. FireSeq
 * checks the four entries two seconds apart, darkening one ball material per step. It then either
 * resets the pads or saves the solved flag and shows the screen.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class towerPowerLogic : MonoBehaviour
{
	public Material[] ballMaterials;
	/// <summary>
	/// A shift register of pad values: [0] is the newest press, [3] the oldest, and 0 means empty.
	/// </summary>
	int[] sequence;
	bool[] padsEnabled;
	bool powerComplete;
	bool powerOn;
	bool sequenceFiring;
	public GameObject ballLight;
	public GameObject ballObject;
	/// <summary>
	/// Captured before Start offsets the ball, so PowerOn can move the ball back to this spot.
	/// </summary>
	Vector3 ballOriginalPosition;
	public GameObject ballParticles;
	public GameObject[] padParticles;
	public GameObject screenDisplay;
	public GameObject[] pedestalPieces;
	
	public void Start()
	{
		ballOriginalPosition = ballObject.transform.position;
		sequence = new int[4];
		padsEnabled = new bool[4];
		for (int i = 0; i < padsEnabled.Length; i = i + 1) padsEnabled[i] = true;
		// Every ball starts white, and FireSeq darkens one of them for each step it checks.
		for (int i = 0; i < ballMaterials.Length; i = i + 1) ballMaterials[i].color = new Color(1, 1, 1);
		if(PlayerPrefs.GetInt("globalTowerPower", 0) == 1)
		{
			powerOn = true;
			powerComplete = true;
			for (int i = 0; i < ballMaterials.Length; i = i + 1) ballMaterials[i].color = new Color(0, 0, 0);
			ballParticles.particleEmitter.emit = true;
			ballLight.light.spotAngle = 90;
			screenDisplay.renderer.enabled = true;
			screenDisplay.audio.Play();
		}
		else
		{
			Vector3 localPos = ballObject.transform.localPosition;
			localPos.x = localPos.x  - 23;
    		localPos.y = localPos.y  + 3;
    		localPos.z = localPos.z  - 1;
			ballObject.transform.localPosition = localPos;
    		ballObject.transform.localScale = new Vector3(.06f, .06f, .06f);
			ballObject.renderer.enabled = false;
			screenDisplay.renderer.enabled = false;
		}
	}
	
	public IEnumerator PowerOn()
	{
		powerOn = true;
		// ValueTo calls UpdateBallLight on each step, widening the spot angle from 30 to 90 over
		// six seconds; 90 is the value the saved state sets directly.
		iTween.ValueTo(gameObject, new Hashtable {{"from", 30.0f}, {"to", 90.0f}, {"onupdate", "UpdateBallLight"}, {"time", 6}});
		ballObject.renderer.enabled = true;
		GameObject.Find("sndMonolith").audio.Play();
		yield return new WaitForSeconds(3);
		GameObject.Find("sndMysticGrow").audio.Play();
		iTween.MoveTo(ballObject, ballOriginalPosition, 10);
		iTween.ScaleTo(ballObject, new Vector3(1, 1, 1), 10);
	}
	
	public void Update()
	{
	}
	
    public void OnTriggerEnter(Collider other)
    {
	    string name = other.name;
	    // Pads give the values 3, 2, 1 and 4, and each pad disables itself after use, so four
	    // presses store four distinct values. The fire trigger needs sequence[3] above 0, which
	    // means four presses. The only order accepted is pad 3, pad 2, pad 1, then pad 4.
	    if(name == ("triggerPad1")){ if(padsEnabled[0] == true && powerOn == true && powerComplete == false){ padParticles[0].particleEmitter.Emit() ; AddSeq(3) ; padsEnabled[0] = false; } }
	    else if(name == ("triggerPad2")){ if(padsEnabled[1] == true && powerOn == true && powerComplete == false){ padParticles[1].particleEmitter.Emit() ; AddSeq(2) ; padsEnabled[1] = false; } }
	    else if(name == ("triggerPad3")){ if(padsEnabled[2] == true && powerOn == true && powerComplete == false){ padParticles[2].particleEmitter.Emit() ; AddSeq(1) ; padsEnabled[2] = false; } }
	    else if(name == ("triggerPad4")){ if(padsEnabled[3] == true && powerOn == true && powerComplete == false){ padParticles[3].particleEmitter.Emit() ; AddSeq(4) ; padsEnabled[3] = false; } }
	    else if(name == ("triggerPadFire")){ if(sequence[3] > 0 && powerOn == true && powerComplete == false && sequenceFiring == false) { StartCoroutine (FireSeq()); } }
	}
	
	public IEnumerator FireSeq()
	{
		// Stops the fire trigger from starting a second FireSeq until these checks finish.
		sequenceFiring = true;
		pedestalPieces[0].renderer.material.color = new Color(.5f, .5f, .5f, 1);
		pedestalPieces[1].renderer.material.color = new Color(.5f, .5f, .5f, 1);
		pedestalPieces[2].renderer.material.color = new Color(.5f, .5f, .5f, 1);
		pedestalPieces[3].renderer.material.color = new Color(.5f, .5f, .5f, 1);
		bool sequenceFail = false;
		if(sequence[3] != 1)
		{
			sequenceFail = true;
			GameObject.Find("sndNo").audio.Play();
			pedestalPieces[0].renderer.material.color = new Color(0, 0, 0, 1);
		}
		else
		{
			GameObject.Find("sndYes").audio.Play();
			pedestalPieces[0].renderer.material.color = new Color(1, 1, 1, 1);
		}
		// The values here are 1 to 4, so the index stays between 0 and 3 and ballMaterials needs
		// four entries. The ball darkened is the one for the pressed value, whether or not the
		// step was correct.
		ballMaterials[sequence[3] - 1].color = new Color(0, 0, 0);
		yield return new WaitForSeconds(2);
		if(sequence[2] != 2)
		{
			sequenceFail = true;
			GameObject.Find("sndNo").audio.Play();
			pedestalPieces[1].renderer.material.color = new Color(0, 0, 0, 1);
		}
		else
		{
			GameObject.Find("sndYes").audio.Play();
			pedestalPieces[1].renderer.material.color = new Color(1, 1, 1, 1);
		}
		ballMaterials[sequence[2] - 1].color = new Color(0, 0, 0);
		yield return new WaitForSeconds(2);
		if(sequence[1] != 3)
		{
			sequenceFail = true;
			GameObject.Find("sndNo").audio.Play();
			pedestalPieces[2].renderer.material.color = new Color(0, 0, 0, 1);
		}
		else
		{
			GameObject.Find("sndYes").audio.Play();
			pedestalPieces[2].renderer.material.color = new Color(1, 1, 1, 1);
		}
		ballMaterials[sequence[1] - 1].color = new Color(0, 0, 0);
		yield return new WaitForSeconds(2);
		if(sequence[0] != 4)
		{
			sequenceFail = true;
			GameObject.Find("sndNo").audio.Play();
			pedestalPieces[3].renderer.material.color = new Color(0, 0, 0, 1);
		}
		else
		{
			GameObject.Find("sndYes").audio.Play();
			pedestalPieces[3].renderer.material.color = new Color(1, 1, 1, 1);
		}
		ballMaterials[sequence[0] - 1].color = new Color(0, 0, 0);
		yield return new WaitForSeconds(2);
		// Cleared before the outcome is handled, so after a failure the fire trigger works again
		// once four new presses are made.
		sequenceFiring = false;
		if(sequenceFail == true)
		{
			for (int i = 0; i < ballMaterials.Length; i = i + 1) ballMaterials[i].color = new Color(1, 1, 1);
			// Zeroing sequence[3] makes the fire trigger wait for four fresh presses.
			for (int i = 0; i < sequence.Length; i = i + 1) sequence[i] = 0;
			for (int i = 0; i < padsEnabled.Length; i = i + 1) padsEnabled[i] = true;
			GameObject.Find("sndNoBig").audio.Play();
		}
		else
		{
			GameObject.Find("sndYesBig").audio.Play();
			powerComplete = true;
			PlayerPrefs.SetInt("globalTowerPower", 1);
			GameObject.Find("TowerLowerSymbol").SendMessage("revealSymbol", 1);
			ballParticles.particleEmitter.emit = true;
			screenDisplay.renderer.enabled = true;
			screenDisplay.audio.Play();
		}
	}
	
	public void AddSeq (int newItem) 
	{
		// Example: pushing 1, 2, 3, 4 leaves the array as [4,3,2,1], the only arrangement FireSeq
		// accepts.
		sequence[3] = sequence[2];
		sequence[2] = sequence[1];
		sequence[1] = sequence[0];
		sequence[0] = newItem;
		GameObject.Find("sndSwitch").audio.Play();
	}
	
	public void UpdateBallLight(float fov){ ballLight.light.spotAngle = fov; }
	
	public void Main () {}
}
