/*
 * Runs the garden exterior scene. On load it rebuilds the secret-platform puzzle from saved
 * PlayerPrefs flags, restores the temple rewards (water, animals, mountains) and, when the
 * end-chamber flag is saved, starts the ending. The ending is a small state machine held in
 * endingState. Start locks the player, plays tau and moves to state 2, then Update advances one
 * stage each time tau's playback time passes 0, 23, 46, 69 and 113 seconds, firing platform moves,
 * city reveals, fog tweens and the credit roll. iTween ValueTo calls drive UpdateFogDensity and
 * UpdateCreditPosition by name, and SwitchToGrass loads the Ending level once tau stops.
 */
using UnityEngine;
using System.Collections;

public class gardenExternalLogic : MonoBehaviour {
	public GameObject[] puzzleBalls;
	public GameObject[] puzzleParticles;
	public GameObject sealDoor;
	
	public AudioSource tau;
	public GameObject endingPlatform;
	public GameObject[] cityModels;
	public GameObject[] cityParticles;
	public GUIText creditText;
	public GameObject waterPlane;
	public GameObject[] animals;
	public GameObject[] mountains;
	
	public GameObject[] endingParticles;
	
	// Secret Ending Items
	
	public GameObject secretDoor;
	
	public GameObject secretTrigger;
	
	// Private Variables,
	private musicCounter globalCounter;
	
	/// <summary>
	/// 0 means no ending. 1 is set in Start from the saved flag, and 2 after the one-second wait.
	/// Update moves it through 3 to 7. Each Update block tests for one exact state, so each stage
	/// fires once and the stages fire in order.
	/// </summary>
	private int endingState = 0;
	
	// Controller scripts
	
    private FPSInputController fpsControl;
    private CharacterMotor motor;
	
	/// <summary>
	/// Start is a coroutine so the ending branch can wait a second before starting particles. It
	/// reads FPSInputController, CharacterMotor and musicCounter from this same GameObject, so
	/// those components need to be attached alongside it.
	/// </summary>
	public IEnumerator Start () {
	
		// The puzzle state is built before anything else, so the platform balls and secret door
		// are correct on the ending path too.
		SecretPlatform();
		
		// Grab Controller Scripts
	    fpsControl = (FPSInputController)GetComponent("FPSInputController");
        motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
		
		globalCounter = (musicCounter)GetComponent("musicCounter");
	
		// City models are hidden on every load; only the state 4 stage in Update turns them back
		// on.
		for(int a = 0; a < cityModels.Length; ++a)
		{
			cityModels[a].renderer.enabled = false;
		}
		
		// gardenKairoChamberLogic saves this flag as 1 when its end trigger is entered. Any other
		// value leaves endingState at 0, and Update then does nothing.
		if(PlayerPrefs.GetInt("globalGardenKairo", 0)==1)
			endingState = 1;
		
		if(endingState == 1)
		{
			// Background music stops and the player is frozen. The input controller is disabled,
			// motor control is turned off, and inputMoveDirection is zeroed so leftover input does
			// not keep moving them.
			GameObject.Find("sndBGM").audio.Stop();
			fpsControl.enabled = false;
            motor.canControl = false;
            motor.inputMoveDirection = Vector3.zero;
			
			transform.position = GameObject.Find("SpawnMarker7").transform.position;
			
			tau.Play();
			
			// After this wait tau has about a second of playback, so tau.time is already above 0.
			// The state 2 check in Update therefore passes on its next frame.
			yield return new WaitForSeconds(1);
			
			endingState = 2;
			// Emitters 1 and 2 are switched off at state 4. Emitter 0 is not switched off anywhere
			// in this class.
			endingParticles[0].particleEmitter.emit = true;
			endingParticles[1].particleEmitter.emit = true;
			endingParticles[2].particleEmitter.emit = true;
		}
		
		// Each temple flag is checked independently of the ending and of the other flags. A value
		// other than 1 leaves those objects as they were placed in the scene.
		if(PlayerPrefs.GetInt("globalGardenTempleWater", 0)==1)
			waterPlane.renderer.enabled = true;
		if(PlayerPrefs.GetInt("globalGardenTempleLife", 0)==1)
		{
			animals[0].renderer.enabled = true;
			animals[1].renderer.enabled = true;
			animals[2].renderer.enabled = true;
			animals[3].renderer.enabled = true;
		}
		if(PlayerPrefs.GetInt("globalGardenTempleEarth", 0)==1)
		{
			// Mountains get their colliders as well as their renderers enabled, so they become
			// solid and not just visible.
			mountains[0].renderer.enabled = true;
			mountains[1].renderer.enabled = true;
			mountains[2].renderer.enabled = true;
			mountains[0].collider.enabled = true;
			mountains[1].collider.enabled = true;
			mountains[2].collider.enabled = true;
		}
	}
	
	/// <summary>
	/// other is the trigger volume the player entered. When pedestal 3's flag is saved, entering
	/// triggerSealDoor lowers the door to local y -2.2 over one second.
	/// </summary>
	public void OnTriggerEnter (Collider other) {
		string triggerName = other.name;
		
		switch(triggerName)
		{
			case "triggerSealDoor":
				if(PlayerPrefs.GetInt("globalSecretPedestal3", 0)==1)
					iTween.MoveTo(sealDoor, iTween.Hash("y", -2.2f, "islocal", true, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
				break;
		}	
	}

	/// <summary>
	/// Leaving the same volume returns the door to local y 0, so the door stays open only while the
	/// player is inside.
	/// </summary>
	public void OnTriggerExit (Collider other) {
		string triggerName = other.name;
		
		switch(triggerName)
		{
			case "triggerSealDoor":
				if(PlayerPrefs.GetInt("globalSecretPedestal3", 0)==1)
					iTween.MoveTo(sealDoor, iTween.Hash("y", 0, "islocal", true, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
				break;
		}	
	}
	
	/// <summary>
	/// Each stage needs both the current endingState and tau.time past a threshold. For example, at
	/// tau.time 23.01 in state 3 the second block runs and sets state 4. The third block then waits
	/// until tau.time passes 46.
	/// </summary>
	public void Update () {
		
		if (endingState == 2 && !(tau.time <= 0))
		{
			endingState = 3;
			// No islocal is given, so the platform rises to world y 180, linearly over 15 seconds.
			iTween.MoveTo(endingPlatform, iTween.Hash("y", 180, "time", 15, "easetype", iTween.EaseType.linear));
		}

		if (endingState == 3 && !(tau.time <= 23))
		{
			endingState = 4;
			endingParticles[1].particleEmitter.emit = false;
			endingParticles[2].particleEmitter.emit = false;
			endingParticles[3].particleEmitter.emit = true;
			
			for(int a = 0; a < cityModels.Length; ++a)
			{
				cityModels[a].renderer.enabled = true;
			}
			
			// Fog thins from 0.006 to 0.0002 over 15 seconds. iTween finds the callback by the
			// string "UpdateFogDensity" on this GameObject, so that string must match the method
			// name.
			iTween.ValueTo(gameObject, iTween.Hash("from", 0.006f, "to", 0.0002f, "onupdate", "UpdateFogDensity", "time", 15, "easetype", iTween.EaseType.easeOutCirc));
		}
		
		if (endingState == 4 && !(tau.time <= 46))
		{
			endingParticles[3].particleEmitter.emit = false;
			endingState = 5;
			// FireParticles is started as a coroutine so Update is not blocked while it waits
			// between emitters.
			StartCoroutine(FireParticles());
		}
		
		if (endingState == 5 && !(tau.time <= 69))
		{
			endingState = 6;
			endingParticles[4].particleEmitter.emit = true;
			endingParticles[5].particleEmitter.emit = true;
			// The platform's second rise goes to y 350 over 40 seconds. The fog tween after it
			// waits 10 seconds, then thickens back to 0.006 over 20 seconds, so it ends 30 seconds
			// into this stage.
			iTween.MoveTo(endingPlatform, iTween.Hash("y", 350, "time", 40, "easetype", iTween.EaseType.linear));
			
			iTween.ValueTo(gameObject, iTween.Hash("from", 0.0002f, "to", 0.006f, "onupdate", "UpdateFogDensity", "delay", 10, "time", 20, "easetype", iTween.EaseType.linear));
			
			// The credit text is filled in first. GUIText positions are in viewport units, so
			// moving y from 0 to 4.5 over 43 seconds, about 0.105 per second, carries the text up
			// past the top of the screen.
			CreditRoll();
			
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 4.5f, "onupdate", "UpdateCreditPosition", "time", 43, "easetype", iTween.EaseType.linear));
		}
		
		if (endingState == 6 && !(tau.time <= 113))
		{
			endingState = 7;
			// State 7 matches no block, so Update stops changing anything once SwitchToGrass has
			// started.
			StartCoroutine(SwitchToGrass());
		}
	}
	
	/// <summary>
	/// Seven saved flag groups map to puzzle slots 0 to 6. Each satisfied group lights
	/// puzzleParticles[i], shows and enables puzzleBalls[i], and adds one to platformCount. Both
	/// arrays therefore need at least seven entries. The loops first hide every ball and stop every
	/// emitter, so calling this again redraws the slots from the current flags.
	/// </summary>
	public void SecretPlatform (){
	
		int platformCount = 0;
		
		// Turn off everything at first
		for (int index = 0; index < puzzleParticles.Length; index++)
		{
			puzzleParticles[index].particleEmitter.emit = false;
		}
		for (int index2 = 0; index2 < puzzleBalls.Length; index2++)
		{
			puzzleBalls[index2].renderer.enabled = false;
		}
		
		
		// Check Lighthouse
		if(PlayerPrefs.GetInt("globalLighthouseSecret1", 0)==1 && 
		PlayerPrefs.GetInt("globalLighthouseSecret2", 0)==1 && 
		PlayerPrefs.GetInt("globalLighthouseSecret3", 0)==1 && 
		PlayerPrefs.GetInt("globalLighthouseSecret4", 0)==1 && 
		PlayerPrefs.GetInt("globalLighthouseSecret5", 0)==1 && 
		PlayerPrefs.GetInt("globalLighthouseSecret6", 0)==1)
		{
			puzzleParticles[0].particleEmitter.emit = true;
			puzzleBalls[0].renderer.enabled = true;
			puzzleBalls[0].collider.enabled = true;
			
			platformCount = platformCount + 1;
		}
		
		// Check lighthouse secret room
		if(PlayerPrefs.GetInt("globalLighthouseSecretRoom", 0)==1)
		{
			puzzleParticles[1].particleEmitter.emit = true;
			puzzleBalls[1].renderer.enabled = true;
			puzzleBalls[1].collider.enabled = true;
			
			platformCount = platformCount + 1;
		}
		
		// Check Tower
		if(PlayerPrefs.GetInt("globalTowerSecret1", 0)==1 && 
		PlayerPrefs.GetInt("globalTowerSecret2", 0)==1 && 
		PlayerPrefs.GetInt("globalTowerSecret3", 0)==1 && 
		PlayerPrefs.GetInt("globalTowerSecret4", 0)==1 && 
		PlayerPrefs.GetInt("globalTowerSecret5", 0)==1 && 
		PlayerPrefs.GetInt("globalTowerSecret6", 0)==1)
		{
			puzzleParticles[2].particleEmitter.emit = true;
			puzzleBalls[2].renderer.enabled = true;
			puzzleBalls[2].collider.enabled = true;
			
			platformCount = platformCount + 1;
		}
		
		// Check tower secret room
		if(PlayerPrefs.GetInt("globalTowerSecretRoom", 0)==1)
		{
			puzzleParticles[3].particleEmitter.emit = true;
			puzzleBalls[3].renderer.enabled = true;
			puzzleBalls[3].collider.enabled = true;
			
			platformCount = platformCount + 1;
		}
		
		// Check Garden
		if(PlayerPrefs.GetInt("globalGardenSecret1", 0)==1 && 
		PlayerPrefs.GetInt("globalGardenSecret2", 0)==1 && 
		PlayerPrefs.GetInt("globalGardenSecret3", 0)==1 && 
		PlayerPrefs.GetInt("globalGardenSecret4", 0)==1 && 
		PlayerPrefs.GetInt("globalGardenSecret5", 0)==1 && 
		PlayerPrefs.GetInt("globalGardenSecret6", 0)==1)
		{
			puzzleParticles[4].particleEmitter.emit = true;
			puzzleBalls[4].renderer.enabled = true;
			puzzleBalls[4].collider.enabled = true;
			
			platformCount = platformCount + 1;
		}
		
		// Check garden secret room
		if(PlayerPrefs.GetInt("globalGardenSecretRoom", 0)==1)
		{
			puzzleParticles[5].particleEmitter.emit = true;
			puzzleBalls[5].renderer.enabled = true;
			puzzleBalls[5].collider.enabled = true;
			
			platformCount = platformCount + 1;
		}
		
		// Check Final Seal pedastal
		if(PlayerPrefs.GetInt("globalFinalSeal", 0)==1)
		{
			puzzleParticles[6].particleEmitter.emit = true;
			puzzleBalls[6].renderer.enabled = true;
			puzzleBalls[6].collider.enabled = true;
			
			platformCount = platformCount + 1;
		}
		
		// Check if ending
		if(platformCount>=7)
		{
			// Each group adds at most one, so a count of 7 means all seven are satisfied. With six
			// of seven the count is 6, and the door stays hidden with its trigger off.
			secretDoor.renderer.enabled = true;
			secretTrigger.collider.enabled = true;
		}
		else
		{
			// The else branch also hides the door, so a re-evaluation can turn it off as well as
			// on.
			secretDoor.renderer.enabled = false;
			secretTrigger.collider.enabled = false;
		}
	}
	
	/// <summary>
	/// Re-runs SecretPlatform so a flag saved while this scene is open shows on the puzzle straight
	/// away.
	/// </summary>
	public void CollectGlyph(string glyphName){
		SecretPlatform();
	}
	
	/// <summary>
	/// SendMessage calls fadeoutWhiteHard on the object named Faders. The coroutine then yields one
	/// frame at a time until tau stops, loads Ending asynchronously and yields until the load
	/// reports done.
	/// </summary>
	public IEnumerator SwitchToGrass(){
		GameObject.Find("Faders").SendMessage("fadeoutWhiteHard");
		while (tau.isPlaying) yield return null;
		AsyncOperation async = Application.LoadLevelAsync("Ending");
	    while (!async.isDone) yield return null;
	}
	
	/// <summary>
	/// One emitter starts per second. With N city emitters, the last starts N-1 seconds after the
	/// first.
	/// </summary>
	public IEnumerator FireParticles(){
		for(int a = 0; a < cityParticles.Length; ++a)
		{
		cityParticles[a].particleEmitter.emit = true;
		yield return new WaitForSeconds(1);
		} 
	}
	
	/// <summary>
	/// Called by iTween on each tween frame. It writes RenderSettings.fogDensity, which is a
	/// scene-wide setting.
	/// </summary>
	public void UpdateFogDensity(float newFog){
		RenderSettings.fogDensity = newFog;
	}
	
	/// <summary>
	/// position returns a Vector3 struct, so the code copies it, changes y and assigns it back. C#
	/// does not allow assigning transform.position.y directly.
	/// </summary>
	public void UpdateCreditPosition(float newVal){
		Vector3 creditPos = creditText.transform.position;
		creditPos.y = newVal;
		creditText.transform.position = creditPos;
	}
	
	/// <summary>
	/// Builds one newline-separated string and assigns it once. Runs of blank lines space the
	/// sections apart in the scrolling text.
	/// </summary>
	public void CreditRoll(){
string creditStr;
creditStr = "Kairo\n\n\n\n";

creditStr = creditStr + "a game by\n";
creditStr = creditStr + "Daniel Hartwell\n\n\n\n";

creditStr = creditStr + "with music by\n";
creditStr = creditStr + "Hollows\n";
creditStr = creditStr + "(Tomas Wieczorek)\n\n\n\n";

creditStr = creditStr + "ending theme\n";
creditStr = creditStr + "What Tau Sounds Like\n";
creditStr = creditStr + "by Owen Castell\n\n\n\n";

creditStr = creditStr + "secret ending theme\n";
creditStr = creditStr + "by Brightwave\n";
creditStr = creditStr + "(Lars Henriksson)\n\n\n\n";

creditStr = creditStr + "Dedicated To\n\n";
creditStr = creditStr + "Arthur Hartwell\n";
creditStr = creditStr + "you were amazing,\n";
creditStr = creditStr + "I will miss you always\n\n\n";

creditStr = creditStr + "Personal Thanks To\n\n";
creditStr = creditStr + "Alan Ashby\n";
creditStr = creditStr + "Kim Bright\n";
creditStr = creditStr + "Elsa Bloom\n";
creditStr = creditStr + "Tony Callow\n";
creditStr = creditStr + "Wai Lun Tam\n";
creditStr = creditStr + "Luke Emmons\n";
creditStr = creditStr + "Matt Holloway\n";
creditStr = creditStr + "Colin Ng\n";
creditStr = creditStr + "Arthur Hartwell\n";
creditStr = creditStr + "Joan Hartwell\n";
creditStr = creditStr + "Tim Radley\n";
creditStr = creditStr + "Megan Rowe\n";
creditStr = creditStr + "Jacob Sutter\n";
creditStr = creditStr + "Sarah Whitcombe\n";
creditStr = creditStr + "Anna Yardley\n\n";

creditStr = creditStr + "plus the many friends I've made along\nthis journey and a few I lost\n\n\n\n";

creditStr = creditStr + "Special Thanks To My Patrons\n\n";
creditStr = creditStr + "Simon Andreou\n";
creditStr = creditStr + "Brian Ashworth-Lee\n";
creditStr = creditStr + "Jason Bramley\n";
creditStr = creditStr + "Walter Beckett\n";
creditStr = creditStr + "Gordon Baird\n";
creditStr = creditStr + "Stuart Dekker\n";
creditStr = creditStr + "Tony Callow\n";
creditStr = creditStr + "Jared Gilmore\n";
creditStr = creditStr + "Martin Hale\n";
creditStr = creditStr + "Paul Harding\n";
creditStr = creditStr + "Dale Merriman\n";
creditStr = creditStr + "Fabio Rinaldi\n";
creditStr = creditStr + "Marcus Selden\n";
creditStr = creditStr + "Mateo Serrano\n";
creditStr = creditStr + "Elliot Stone\n";
creditStr = creditStr + "Mitchell Trent\n";
creditStr = creditStr + "Andres B. Villa\n";
creditStr = creditStr + "Craig Wendell\n";
creditStr = creditStr + "Rory Walsh\n";
creditStr = creditStr + "Gustav Zeller\n\n";

creditStr = creditStr + "thank you for believing in this\n\n";

// Only the text is set here; its vertical position comes from the tween started in Update.
creditText.text = creditStr;
	
	}
}
