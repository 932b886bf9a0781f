/*
 * Restores the hub room from saved PlayerPrefs flags when it loads, places this object at an entry
 * point chosen by the last visited level, and routes trigger contacts to scene fades and one-time
 * events. Four flags (diamond, maze key, ring, water) each light one glowPieces entry along with
 * its effects. All four together enable SpellBall, the symbol trigger and the core exit.
 */
using UnityEngine;

public class hubroomLogic : MonoBehaviour {
	
	public GameObject[] glowPieces;
	
	public Vector3[] startingPosition;
	public Vector3[] startingRotation;
	
	void Start () {
		GameObject.Find("Faders").SendMessage("fadeinBlack");
		
		if(PlayerPrefs.GetInt("globalDiamondState",0) == 1)
		{
			GameObject.Find("LightSpike1").renderer.enabled = true;
			GameObject.Find("LightSpike2").renderer.enabled = true;
			GameObject.Find("LightSystem").particleEmitter.emit = true;
			GameObject.Find("soundBeam").audio.Play();
			// glowPieces indices used here: 0 water, 1 key, 2 diamond, 3 ring, so the array needs
			// at least four entries.
			glowPieces[2].renderer.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("globalMazeKeyState",0) == 1)
		{
			GameObject.Find("KeySymbol").renderer.enabled = true;
			GameObject.Find("KeySymbolLight").light.enabled = true;
			glowPieces[1].renderer.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("globalRingActive",0) == 1)
		{
			GameObject.Find("Ring").animation.Play("RingSpin");
			GameObject.Find("Ring2").animation.Play("RingSpin");
			GameObject.Find("soundSpinning").audio.Play();
			glowPieces[3].renderer.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("globalWaterPuzzle",0) == 1)
		{
			GameObject.Find("Water1").particleEmitter.emit = true;
			GameObject.Find("Water2").particleEmitter.emit = true;
			GameObject.Find("Water3").particleEmitter.emit = true;
			GameObject.Find("Water4").particleEmitter.emit = true;
			GameObject.Find("soundWater").audio.Play();
			glowPieces[0].renderer.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("globalWaterPuzzle",0) == 1 && PlayerPrefs.GetInt("globalDiamondState",0) == 1 && PlayerPrefs.GetInt("globalMazeKeyState",0) == 1 && PlayerPrefs.GetInt("globalRingActive",0) == 1)
			GameObject.Find("SpellBall").particleEmitter.emit = true;
		
		// A glyph already taken is hidden and its trigger removed, so it cannot fire again.
		if(PlayerPrefs.GetInt("globalLighthouseSecret2") == 1)
		{
			GameObject.Find("HiddenGlyph").renderer.enabled = false;
			Destroy(GameObject.Find("triggerSecretGlyph"));
		}
		
		//Warp this player to the lastloaded level
		var lastLevel = PlayerPrefs.GetString("globalLastLevel");
		
		// Each known level name selects the same index in startingPosition and startingRotation, 0
		// to 5. Any other name, including an empty one when no name is saved, leaves the object
		// where the scene placed it.
		if(lastLevel == "MusicRoom")
		{
			transform.position = startingPosition[0];
			transform.localEulerAngles = startingRotation[0];
		}
		else if(lastLevel == "Pit")
		{
			transform.position = startingPosition[1];
			transform.localEulerAngles = startingRotation[1];
		}
		else if(lastLevel == "RampedPath")
		{
			transform.position = startingPosition[2];
			transform.localEulerAngles = startingRotation[2];
		}
		else if(lastLevel == "PlatformStairs")
		{
			transform.position = startingPosition[3];
			transform.localEulerAngles = startingRotation[3];
		}
		else if(lastLevel == "BlockyPath")
		{
			transform.position = startingPosition[4];
			transform.localEulerAngles = startingRotation[4];
		}
		else if(lastLevel == "AnimatedBridge")
		{
			transform.position = startingPosition[5];
			transform.localEulerAngles = startingRotation[5];
		}
		
		// This must come after the read above; it records the hub as the last level so the next
		// scene can pick its spawn point the same way.
		PlayerPrefs.SetString("globalLastLevel",Application.loadedLevelName);
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter (Collider other) {
		string colliderName = other.name;
		
		// Each fade message carries the name of the scene to load; some exits fade to black and
		// others to white.
		if(colliderName == "triggerExitAnimatedBridge") {
			GameObject.Find("Faders").SendMessage("fadeoutBlack","MusicRoom");
		}
		else if(colliderName == "triggerExitPit") {
			GameObject.Find("Faders").SendMessage("fadeoutWhite","Pit");
		}
		else if(colliderName == "triggerExitRampedPath") {
			GameObject.Find("Faders").SendMessage("fadeoutWhite","RampedPath");
		}
		else if(colliderName == "triggerExitPlatformStairs") {
			GameObject.Find("Faders").SendMessage("fadeoutWhite","PlatformStairs");
		}
		else if(colliderName == "triggerExitBlockyPath") {
			GameObject.Find("Faders").SendMessage("fadeoutWhite","BlockyPath");
		}
		else if(colliderName == "triggerExitSidePath") {
			GameObject.Find("Faders").SendMessage("fadeoutBlack","AnimatedBridge");
		}
		else if(colliderName == "triggerSymbol") {
			
			// The null check on Ring makes this run only once, because Ring is destroyed below.
			if(PlayerPrefs.GetInt("globalWaterPuzzle",0) == 1 && PlayerPrefs.GetInt("globalDiamondState",0) == 1 && PlayerPrefs.GetInt("globalMazeKeyState",0) == 1 && PlayerPrefs.GetInt("globalRingActive",0) == 1 && GameObject.Find("Ring") != null)
			{
				GameObject.Find("soundWhiteFlash").audio.Play();
				
				// RingBroken is moved to the Ring's height before Ring is destroyed, since the
				// height is read from Ring.
				float ringY = GameObject.Find("Ring").transform.position.y;
				Vector3 brokenPos = GameObject.Find("RingBroken").transform.position;
				brokenPos.y = ringY;
				GameObject.Find("RingBroken").transform.position = brokenPos;
				GameObject.Find("ParticleCart").particleEmitter.emit = true;
				GameObject.Find("SpellBall").animation.Play("HubSpellBall");
				Destroy(GameObject.Find("Ring"));
				Destroy(GameObject.Find("centerBlock"));
			}
		}
		else if(colliderName == "triggerEnterCore") {
			
			if(PlayerPrefs.GetInt("globalWaterPuzzle",0) == 1 && PlayerPrefs.GetInt("globalDiamondState",0) == 1 && PlayerPrefs.GetInt("globalMazeKeyState",0) == 1 && PlayerPrefs.GetInt("globalRingActive",0) == 1)
				GameObject.Find("Faders").SendMessage("fadeoutWhite","BasementTowers");
		}
		else if(colliderName == "triggerSecretGlyph") {
			
			// ShowLights is sent only the first time the glyph is taken.
			if(PlayerPrefs.GetInt("globalLighthouseSecret2",0) == 0)
				GameObject.Find("RuneQuest").SendMessage("ShowLights",1);
			
			PlayerPrefs.SetInt("globalLighthouseSecret2",1);
			GameObject.Find("HiddenGlyph").audio.Play();
			GameObject.Find("HiddenGlyph").renderer.enabled = false;
			Destroy(GameObject.Find("triggerSecretGlyph"));
		}
	}
}
