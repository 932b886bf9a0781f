/*
 * Plays the chamber's end sequence. The first entry into triggerEndGame saves globalGardenKairo as
 * 1, which makes gardenExternalLogic start its ending on the next load of that scene. The
 * coroutine locks input, shakes, lowers and turns tuube, raises both balls, widens the light and
 * lights the towers one per second. It then fades to white and loads GardenExternal once tau
 * stops.
 */
using UnityEngine;
using System.Collections;

public class gardenKairoChamberLogic : MonoBehaviour {
	public GameObject spellBall;
	public GameObject mainLight;
	public GameObject particleSpikes;
	public GameObject[] particleTowers;
	
	public GameObject shakeObject;
	
	public GameObject earthBall;
	public GameObject[] sphereParticles;
	
	public GameObject tuube;
	
	public AudioSource tau;
	/// <summary>
	/// Set on the first trigger entry so that re-entering cannot start a second copy of the
	/// coroutine.
	/// </summary>
	private bool endRunning;
	
	private FPSInputController fpsControl;
    private CharacterMotor motor;
	
	// Private Variables,
	private musicCounter globalCounter;
	
	
	
	public void Start () {
		 // Grab Controller Scripts
	    fpsControl = (FPSInputController)GetComponent("FPSInputController");
        motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
		globalCounter = (musicCounter)GetComponent("musicCounter");
        
	}
	
	public void Update () {
		
	}
	
	public void OnTriggerEnter (Collider other) {
		string triggerName = other.name;
		
		switch(triggerName)
		{
			case "triggerEndGame":
				if(!endRunning){
					// The flag is saved before the sequence starts, so the save does not depend on
					// the coroutine reaching the level load.
					PlayerPrefs.SetInt("globalGardenKairo", 1);
					endRunning = true;
					StartCoroutine(StartEndSequence());
				}
				break;
		}
	}
	
	public IEnumerator StartEndSequence(){
		
		// Lock controls
		fpsControl.enabled = false;
        motor.inputMoveDirection = Vector3.zero;
		// Shake Camera
		GameObject.Find("sndQuake").audio.Play();
		
		// The shake lasts 15 seconds, the same span as the two waits before tau starts.
		iTween.ShakePosition(shakeObject, iTween.Hash("islocal", true, "amount", new Vector3(0.5f,0.5f,0.5f), "time", 15, "easetype", iTween.EaseType.easeInOutSine));
		// Plinko stuff
		iTween.MoveTo(tuube, iTween.Hash("y", -7, "time", 6, "easetype", iTween.EaseType.linear));
		iTween.RotateBy(tuube, iTween.Hash("y", 2.5f, "time", 6, "easetype", iTween.EaseType.linear));

		// Emit Particles
		sphereParticles[0].particleEmitter.emit = true;
		sphereParticles[1].particleEmitter.emit = true;
		
		// Timeline: the spell ball starts emitting 10 seconds in, and tau begins at 15 seconds.
		yield return new WaitForSeconds(10);
		spellBall.particleEmitter.emit = true;

		// Wait for music
		yield return new WaitForSeconds(5);
		tau.Play();
		
		
		
		// Ball Rise (Move into sky)
		iTween.MoveTo(earthBall, iTween.Hash("y", 20, "time", 6, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(spellBall, iTween.Hash("y", 20, "time", 6, "easetype", iTween.EaseType.linear));
		// Single Spotlight Increases
		iTween.ValueTo(gameObject, iTween.Hash("from", 40f, "to", 300f, "onupdate", "LightRange", "time", 10, "easetype", iTween.EaseType.linear));
		
		// Bass highlights
		yield return new WaitForSeconds(6);
		
		
		// Particles Burst
		particleSpikes.particleEmitter.emit = true;
		spellBall.particleEmitter.emit = false;
		
		yield return new WaitForSeconds(4);
		
		// Start City Particles
		for(int a = 0; a < particleTowers.Length; ++a)
		{
		// With N towers this loop takes N seconds, then 4 more pass before the fade.
		particleTowers[a].particleEmitter.emit = true;
		yield return new WaitForSeconds(1);
		} 
		
		yield return new WaitForSeconds(4);
		
		GameObject.Find("Faders").SendMessage("fadeoutWhiteHard");
		
		while (tau.isPlaying) yield return null;
		// The level loads only after tau stops, so the music plays out under the white fade.
		AsyncOperation async = Application.LoadLevelAsync("GardenExternal");
	    while (!async.isDone) yield return null;
	}
	
	public void LightRange(float newRange) {
    	mainLight.light.range = newRange;
    }
}
