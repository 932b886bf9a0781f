/*
 * Drives a tower room's throne, light-and-screen room and two sliding doors from trigger events on
 * this object, with PlayerPrefs flags restoring saved progress on load. Monolith1 and Monolith2
 * are not called in this class; each sets a flag and lights one fire, and only with both set does
 * the throne trigger start the rise that Update carries out. The screen room plays its timed
 * reveal once per component instance, gated by screenRoom.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class towerThroneLogic : MonoBehaviour
{    
	public GameObject thronePiece;
	public GameObject throneAnimation;
	public GameObject[] screenSet;
	public GameObject screenLight;
	public GameObject[] screenParticles;
	public GameObject[] doorBlocks;
	public GameObject[] throneParticles;
	
	#region Local variables
	/// <summary>
	/// Set only by Monolith1/Monolith2 and not restored in Start; a saved throne skips the check
	/// anyway because raiseThrone starts at 2.
	/// </summary>
	private bool mono1 = false;
	private bool mono2 = false;
	/// <summary>
	/// 0 = lowered, 1 = rising in Update, 2 = at rest at the top.
	/// </summary>
	private int raiseThrone = 0;
	/// <summary>
	/// 0 until the light room trigger first fires, then 1 so the sequence never replays.
	/// </summary>
	private int screenRoom = 0;
	#endregion
	
	#region Extra objects
	public GameObject screenLock;
	#endregion
	
	void Start ()
	{
		// Fade In
		GameObject.Find("Faders").SendMessage("fadeinBlack");
				
		//set teleporter
		if (PlayerPrefs.GetInt("globalTeleporter", 0) == 1) {
			GameObject.Find("particleTeleporter").particleEmitter.emit = true; 
			GameObject.Find("triggerTeleport").collider.enabled = true;
		}		
		
		// throne
		if (PlayerPrefs.GetInt("globalTowerThrone", 0) == 1) {
			// Restores the finished state directly: snaps to the same 6.21 end height Update
			// clamps to and lights both fires, skipping the rise.
			raiseThrone = 2;
			Vector3 thronePosition = thronePiece.transform.localPosition;
			thronePosition.y = 6.21f;
			thronePiece.transform.localPosition = thronePosition;
			throneParticles[0].particleEmitter.emit = true;
			throneParticles[1].particleEmitter.emit = true;
			throneAnimation.animation.Play("ThroneStairs");
			GameObject.Find("sndFire1").audio.Play();
			GameObject.Find("sndFire2").audio.Play();			
		}
	}
	
	void Update ()
	{
		#region Animate Throne Stairs
		if (raiseThrone == 1) {
			Vector3 thronePosition = thronePiece.transform.localPosition;
			// Rises 2 units per second regardless of frame rate, e.g. about 0.033 per frame at 60
			// fps.
			thronePosition.y += (Time.deltaTime * 2);
			thronePiece.transform.localPosition = thronePosition;
			// The last step can overshoot 6.21, so the height is clamped back and the state moves
			// to 2, stopping further movement.
			if (thronePiece.transform.localPosition.y >= 6.21f) {
				raiseThrone = 2;
				thronePosition = thronePiece.transform.localPosition;
				thronePosition.y = 6.21f;
				thronePiece.transform.localPosition = thronePosition;
			}	
		}
		#endregion

	}
	
	#region Animate Monoliths
	void Monolith1()
	{
		mono1 = true;			
		throneParticles[0].particleEmitter.emit = true;
		GameObject.Find("sndMonolith").audio.Play();	
		GameObject.Find("sndFire1").audio.Play();
	}
	
	void Monolith2()
	{
		mono2 = true;	
		throneParticles[1].particleEmitter.emit = true;
		GameObject.Find("sndMonolith").audio.Play();
		GameObject.Find("sndFire2").audio.Play();
	}
	#endregion
	
	#region Trigger Events
	/// <summary>
	/// Runs as a coroutine so the waits below pause only this sequence, not the frame.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider other)
	{
		switch (other.name) {
			
			// Activate Throne Mechanism
			case "triggerThrone":
				// The flag is saved as the rise starts, so a reload mid-rise restores the throne
				// at the top.
				if (raiseThrone == 0 && mono1 && mono2) {
					raiseThrone = 1;
					PlayerPrefs.SetInt("globalTowerThrone", 1);
					throneAnimation.animation.Play("ThroneStairs");
					GameObject.Find("sndRockDrag").audio.Play();
					// The drag sound is cut after 3 seconds.
					yield return new WaitForSeconds(3);
					GameObject.Find("sndRockDrag").audio.Stop();
				}
				break;

			// Animate Screens
			case "triggerLightRoom":
				if (screenRoom == 0) {
					PlayerPrefs.SetInt("globalSecretPedestal1", 1);
					screenRoom = 1;
					// screenLock sinks one unit while fading over 4 seconds.
					iTween.MoveBy (screenLock, new Vector3 (0, -1, 0), 4);
					iTween.FadeTo (screenLock, 1, 4);		
					GameObject.Find("sndGlow").audio.Play();
					// The light starts at zero, then iTween ramps 0 to 3 over 3 seconds, passing
					// each value to UpdateScreenLight.
					screenLight.light.intensity = 0;
					screenLight.light.enabled = true;	
					iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 3.0f, "onupdate", "UpdateScreenLight", "time", 3));
					yield return new WaitForSeconds(3);
					GameObject.Find("sndRadio").audio.Play();
					// Screens switch on in four groups of four, from index 15 down to 0, 0.6
					// seconds apart, so screenSet needs at least 16 entries.
					screenSet[15].renderer.enabled = true;
					screenSet[14].renderer.enabled = true;
					screenSet[13].renderer.enabled = true;
					screenSet[12].renderer.enabled = true;
				
				
					yield return new WaitForSeconds(0.6f);
					screenSet[11].renderer.enabled = true;
					screenSet[10].renderer.enabled = true;
					screenSet[9].renderer.enabled = true;
					screenSet[8].renderer.enabled = true;
				
				
					yield return new WaitForSeconds(0.6f);
					screenSet[7].renderer.enabled = true;
					screenSet[6].renderer.enabled = true;
					screenSet[5].renderer.enabled = true;
					screenSet[4].renderer.enabled = true;
				
				
					yield return new WaitForSeconds(0.6f);
					screenSet[3].renderer.enabled = true;
					screenSet[2].renderer.enabled = true;
					screenSet[1].renderer.enabled = true;
					screenSet[0].renderer.enabled = true;		
				}
				break;

			// Lower Outer Door
			case "triggerOuterDoor":
				// Doors drop to height -2 on enter and return to 2 on exit over 1 second, so each
				// pass opens and closes them.
				iTween.MoveTo(doorBlocks[0], iTween.Hash("y", -2, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
				break;

			// Lower Inner Door
			case "triggerInnerDoor":
				iTween.MoveTo(doorBlocks[1], iTween.Hash("y", -2, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
				break;

		}
	}
	
	void OnTriggerExit (Collider other)
	{
		switch (other.name) {
			
			// Raise Outer Door
			case "triggerOuterDoor":
				iTween.MoveTo(doorBlocks[0], iTween.Hash("y", 2, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
				break;

			// Raise Inner Door
			case "triggerInnerDoor":
				iTween.MoveTo(doorBlocks[1], iTween.Hash("y", 2, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
				break;
		}
	}
	#endregion
	
	#region UpdateScreenLight
	/// <summary>
	/// iTween onupdate callback receiving the interpolated intensity.
	/// </summary>
	void UpdateScreenLight(float intensity) {
		screenLight.light.intensity = intensity;
	}
	#endregion

}
