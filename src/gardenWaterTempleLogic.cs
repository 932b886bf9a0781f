/*
 * Runs a three-ring alignment puzzle through the trigger volumes this object enters, stays in and
 * leaves. Entering the starter trigger moves levelState from 0 to 1, grows centerBall and starts
 * the lighting particles. While the object stays in a pedestal trigger during state 1, that ring's
 * orbit value sweeps back and forth between 0 and 1, and UpdateOrbits turns it into a position on
 * one axis. Leaving a pedestal stops its spin and calls CheckOrbits, which sets levelState to 2
 * and saves a PlayerPrefs flag once all three rings sit inside their target windows; Start reads
 * that flag so a solved temple loads already finished.
 */
using UnityEngine;

public class gardenWaterTempleLogic : MonoBehaviour {
	
	public GameObject centerBall;
	public GameObject lighting;
	public GameObject[] orbitSet;
	public GameObject[] rings;
	public GameObject[] pedestals;
	public GameObject[] streamParticles;
	
	/// <summary>
	/// Puzzle phase: 0 before the starter trigger, 1 while the rings can be adjusted, 2 once
	/// solved, either through CheckOrbits or through the saved flag.
	/// </summary>
	private int levelState = 0;
	
	/// <summary>
	/// Interpolation factors for UpdateOrbits; the matching orbitDir flag says whether each factor
	/// is currently rising (true) or falling.
	/// </summary>
	private float orbitPos1 = 0.0f;
	private float orbitPos2 = 0.0f;
	private float orbitPos3 = 0.0f;
	private bool orbitDir1 = true;
	private bool orbitDir2 = true;
	private bool orbitDir3 = true;
	
	private bool ringAligned1 = false;
	private bool ringAligned2 = false;
	private bool ringAligned3 = false;
	
	public float adjustSpeed = 0.1f;
	
	void Start () {
		lighting.particleEmitter.emit = false;
		
		foreach (GameObject element in streamParticles) {
			element.particleEmitter.emit = false;
		}
		
		// With every orbitPos at 0, UpdateOrbits places the rings at z -60, y 12 and x 18, all
		// outside the accepted windows.
		centerBall.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		UpdateOrbits();
		
		if(PlayerPrefs.GetInt("globalGardenTempleWater",0) == 1)
		{
			levelState = 2;
			
			// The rings are set straight to the centre of each window CheckOrbits accepts (z -45,
			// y 25, x 0) instead of through orbitPos, which stays at 0; this is harmless because
			// state 2 blocks every handler that would call UpdateOrbits.
			orbitSet[0].transform.position = new Vector3(orbitSet[0].transform.position.x,orbitSet[0].transform.position.y,-45);
			orbitSet[1].transform.position = new Vector3(orbitSet[1].transform.position.x,25,orbitSet[1].transform.position.z);
			orbitSet[2].transform.position = new Vector3(0,orbitSet[2].transform.position.y,orbitSet[2].transform.position.z);
			
			foreach (GameObject element in streamParticles) {
				element.particleEmitter.emit = true;
			}
			
			ringAligned1 = true;
			ringAligned2 = true;
			ringAligned3 = true;
			
			lighting.particleEmitter.emit = true;
			
			centerBall.transform.localScale = new Vector3(1,1,1);
			
			GameObject.Find("sndWater").audio.Play();
		}
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter (Collider other) {
		string colliderName = other.name;
		
		if(colliderName == "triggerStarter") {
			// The state guard makes the starter fire only once per load.
			if(levelState == 0) {
				levelState = 1;
				
				GameObject.Find("sndHit1").audio.Play();
				GameObject.Find("sndMysticGrow").audio.Play();
				
				// iTween grows the ball from the 0.1 scale set in Start to full size over 6
				// seconds.
				iTween.ScaleTo(centerBall, iTween.Hash(
					"scale", new Vector3(1,1,1),
					"time", 6,
					"easetype", iTween.EaseType.linear
				));
				
				lighting.particleEmitter.emit = true;
			}
		}
		else if(colliderName == "triggerPedestal1")
		{
			if(levelState == 1)
				pedestals[0].SendMessage("StartSpin");
		}
		else if(colliderName == "triggerPedestal2")
		{
			if(levelState == 1)
				pedestals[1].SendMessage("StartSpin");
		}
		else if(colliderName == "triggerPedestal3")
		{
			if(levelState == 1)
				pedestals[2].SendMessage("StartSpin");
		}
	}
	
	void OnTriggerExit (Collider other) {
		string colliderName = other.name;
		
		if(colliderName == "triggerPedestal1") {
			if(levelState == 1)
			{
				pedestals[0].SendMessage("StopSpin");
				// The argument only chooses which ring's yes/no sound plays; all three alignment
				// flags are re-evaluated on every call.
				CheckOrbits(1);
			}
		}
		else if(colliderName == "triggerPedestal2") {
			if(levelState == 1)
			{
				pedestals[1].SendMessage("StopSpin");
				CheckOrbits(2);
			}
		}
		else if(colliderName == "triggerPedestal3") {
			if(levelState == 1)
			{
				pedestals[2].SendMessage("StopSpin");
				CheckOrbits(3);
			}
		}
	}
	
	void OnTriggerStay (Collider other) {
		string colliderName = other.name;
		
		if(colliderName == "triggerPedestal1") {
			if(levelState == 1)
			{
				// The factor changes direction only after it has passed a bound, so it can
				// overshoot 0 or 1 by one frame's step; Mathf.Lerp clamps its factor, which keeps
				// the ring inside its range. For example, with adjustSpeed 0.1 a full sweep from 0
				// to 1 takes about 10 seconds.
				if (orbitDir1 == true)
				{
					orbitPos1 += Time.deltaTime * adjustSpeed;
					if (orbitPos1 > 1)
						orbitDir1 = false;
				}
				else
				{
					orbitPos1 -= Time.deltaTime * adjustSpeed;
					if (orbitPos1 < 0)
						orbitDir1 = true;
				}
				
				UpdateOrbits();
			}
		}
		else if(colliderName == "triggerPedestal2") {
			if(levelState == 1)
			{
				if (orbitDir2 == true)
				{
					orbitPos2 += Time.deltaTime * adjustSpeed;
					if (orbitPos2 > 1)
						orbitDir2 = false;
				}
				else
				{
					orbitPos2 -= Time.deltaTime * adjustSpeed;
					if (orbitPos2 < 0)
						orbitDir2 = true;
				}
				
				UpdateOrbits();
			}
		}
		else if(colliderName == "triggerPedestal3") {
			if(levelState == 1)
			{
				if (orbitDir3 == true)
				{
					orbitPos3 += Time.deltaTime * adjustSpeed;
					if (orbitPos3 > 1)
						orbitDir3 = false;
				}
				else
				{
					orbitPos3 -= Time.deltaTime * adjustSpeed;
					if (orbitPos3 < 0)
						orbitDir3 = true;
				}
				
				UpdateOrbits();
			}
		}
	}
	
	void UpdateOrbits() {
		// Example: orbitPos1 at 0.5 gives z = -45. The accepted z window (-48, -42) corresponds to
		// factors 0.4 to 0.6.
		float orb1 = Mathf.Lerp(-60.0f,-30.0f,orbitPos1);
		orbitSet[0].transform.position = new Vector3(orbitSet[0].transform.position.x,orbitSet[0].transform.position.y,orb1);
		
		// The accepted y window (22, 28) corresponds to factors of roughly 0.435 to 0.696.
		float orb2 = Mathf.Lerp(12.0f,35.0f,orbitPos2);
		orbitSet[1].transform.position = new Vector3(orbitSet[1].transform.position.x,orb2,orbitSet[1].transform.position.z);
		
		// The range runs from 18 down to -18, so the accepted x window (-3, 3) corresponds to
		// factors of roughly 0.417 to 0.583.
		float orb3 = Mathf.Lerp(18.0f,-18.0f,orbitPos3);
		orbitSet[2].transform.position = new Vector3(orb3,orbitSet[2].transform.position.y,orbitSet[2].transform.position.z);
	}
	
	void CheckOrbits(int currentOrbit) {
		// The bounds are strict, so a ring that sits exactly on -48 or -42 counts as misaligned.
		if(orbitSet[0].transform.position.z > -48 && orbitSet[0].transform.position.z < -42)
		{
			ringAligned1 = true;
			if(currentOrbit == 1)
				GameObject.Find("sndYes").audio.Play();
		}
		else
		{
			ringAligned1 = false;
			if(currentOrbit == 1)
				GameObject.Find("sndNo").audio.Play();
		}
		
		if(orbitSet[1].transform.position.y > 22 && orbitSet[1].transform.position.y < 28)
		{
			ringAligned2 = true;
			if(currentOrbit == 2)
				GameObject.Find("sndYes").audio.Play();
		}
		else
		{
			ringAligned2 = false;
			if(currentOrbit == 2)
				GameObject.Find("sndNo").audio.Play();
		}
		
		if(orbitSet[2].transform.position.x > -3 && orbitSet[2].transform.position.x < 3)
		{
			ringAligned3 = true;
			if(currentOrbit == 3)
				GameObject.Find("sndYes").audio.Play();
		}
		else
		{
			ringAligned3 = false;
			if(currentOrbit == 3)
				GameObject.Find("sndNo").audio.Play();
		}
		
		// Because levelState becomes 2, no later pedestal exit calls CheckOrbits again, so this
		// block runs at most once per load.
		if(ringAligned1 == true && ringAligned2 == true && ringAligned3 == true)
		{
			foreach (GameObject element in streamParticles) {
				element.particleEmitter.emit = true;
			}
			
			levelState = 2;
			PlayerPrefs.SetInt("globalGardenTempleWater",1);
			
			GameObject.Find("sndWater").audio.Play();
			GameObject.Find("GardenSymbol").SendMessage("revealSymbol",1);
		}
	}
}
