/*
 * Runs the lens room puzzle: five A triggers turn the lens holder and five B triggers turn the
 * lens, each by moving an animation clip to a fixed time. RotateHolder and RotateLens start a clip
 * forwards or backwards and record a target, and Update stops the clip once its time passes that
 * target. ResetA and ResetB push the chosen button out and return the previous one. When the iris
 * is open and the targets are 2.7 and 4.9, the beam locks, progress is saved and the win effects
 * follow; with the beam locked, the exit trigger starts a white fade that loads Overworld.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class lensRoomLogic : MonoBehaviour {

	public GameObject LensHolder;
	public GameObject Lens;
	
	/// <summary>
	/// Set while a clip runs toward its target; Update clears the flag and zeroes the speed on
	/// arrival.
	/// </summary>
	public bool animatingLensHolder = false;
	public bool animatingLens = false;
	
	/// <summary>
	/// Clip times in seconds; the winning pair, 2.7 for the holder and 4.9 for the lens, comes from
	/// buttons A3 and B5.
	/// </summary>
	public float lensHolderTarget = 0.0f;
	public float lensTarget = 0.0f;
	
	public bool irisOpened = false;
	public bool beamLocked = false;
	public bool levelExit = false;
	
	public GUITexture whiteFade;
	public GameObject secretDoor;
	
	public GameObject secretSpawn;
	
	/// <summary>
	/// Number of the currently raised A or B button, 0 when none, used to build names such as A3.
	/// </summary>
	private int currentA = 0;
	private int currentB = 0;
	
	/// <summary>
	/// Taken from A1 at start and used as the rest z for every A and B button; a chosen button
	/// moves one unit beyond it.
	/// </summary>
	private float buttonStartPos = 0.0f;
	
	
	public void Start () {
		
		// Coming back from SecretSeal1, the player starts at secretSpawn instead of the editor
		// position.
		if(PlayerPrefs.GetString("globalLastLevel") == "SecretSeal1") {
			transform.position = secretSpawn.transform.position;
			transform.localEulerAngles = secretSpawn.transform.localEulerAngles;	
		}
		
		buttonStartPos = GameObject.Find("A1").transform.position.z;
		
		GameObject.Find("Faders").SendMessage("fadeinBlack");
		
		PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
		// A saved lock restores the solved room: both clips are frozen at the winning times, and
		// the beam and win effects appear at once, without showWin's delay.
		if(PlayerPrefs.GetInt("globalBeamLocked",0) == 1) {
			
			beamLocked = true;
			
			GameObject.Find("Iris").animation.Play("IrisOpen");
			LensHolder.animation["LensBase"].time = 2.7f;
			LensHolder.animation["LensBase"].speed = 0;
			LensHolder.animation.Play("LensBase");
			Lens.animation["Lens"].time = 4.9f;
			Lens.animation["Lens"].speed = 0;
			Lens.animation.Play("Lens");
			
			GameObject.Find("PilotBeam").renderer.enabled = true;
			GameObject.Find("LensBeam").renderer.enabled = true;
			GameObject.Find("LensSpot").light.enabled = true;
			irisOpened = true;
			
			GameObject.Find("SymbolGod").renderer.enabled = true;
			GameObject.Find("ExitParticles").particleEmitter.emit = true;
			GameObject.Find("ExitParticles2").particleEmitter.emit = true;
			GameObject.Find("lightVictory").light.enabled = true;
		} else {
			// Otherwise both clips are frozen at time 0, the position of buttons A1 and B1.
			LensHolder.animation["LensBase"].time = 0;
			LensHolder.animation["LensBase"].speed = 0;
			LensHolder.animation.Play("LensBase");
			Lens.animation["Lens"].time = 0;
			Lens.animation["Lens"].speed = 0;
			Lens.animation.Play("Lens");	
		}
	}
	
	public void IrisOpen () {
		GameObject.Find("PilotBeam").renderer.enabled = true;
		GameObject.Find("LensBeam").renderer.enabled = true;
		GameObject.Find("LensSpot").light.enabled = true;
		irisOpened = true;
		
	}
	
	/// <summary>
	/// Started from Update when the beam locks; it waits five seconds before enabling the symbol,
	/// particles, light and sound.
	/// </summary>
	public IEnumerator showWin () {
		
		yield return new WaitForSeconds(5);
		
		GameObject.Find("SymbolGod").renderer.enabled = true;
		
		GameObject.Find("ExitParticles").particleEmitter.emit = true;
		GameObject.Find("ExitParticles2").particleEmitter.emit = true;
		GameObject.Find("lightVictory").light.enabled = true;
		
		GameObject.Find("soundHit2").audio.Play();
	}

	public void Update () {
		
		// The lock tests the targets, not the clip times, so it can fire while the clips are still
		// moving; setting beamLocked keeps it from firing again.
		if(beamLocked == false) {
			if(irisOpened == true) {
				if(lensHolderTarget == 2.7f) {
					if(lensTarget == 4.9f) {
						beamLocked = true;
						PlayerPrefs.SetInt("globalBeamLocked",1);
						StartCoroutine(showWin());
					}
				}
			}
		}
		
		if(levelExit == true) {
			Color fadeColor = whiteFade.color;
			// Alpha rises by one per second of frame time, and Overworld loads once it reaches 1.
			fadeColor.a += 1 * Time.deltaTime;
			whiteFade.color = fadeColor;
			if(whiteFade.color.a >= 1) {
				Application.LoadLevel("Overworld");
			}
		}
		
		// The speed sign gives the direction: going forwards, the clip stops once its time reaches
		// the target; going backwards, once its time falls to it. For example, from 0 toward 2.7
		// at speed 1, the first frame with time at or past 2.7 zeroes the speed.
		if(animatingLensHolder == true) {
			if(LensHolder.animation["LensBase"].speed > 0) {
				if(LensHolder.animation["LensBase"].time >= lensHolderTarget) {
					animatingLensHolder = false;
					LensHolder.animation["LensBase"].speed = 0;
					
				}	
			} else {
				if(LensHolder.animation["LensBase"].time <= lensHolderTarget) {
					animatingLensHolder = false;
					LensHolder.animation["LensBase"].speed = 0;
					
				}	
			}
		}
		
		if(animatingLens == true) {
			if(Lens.animation["Lens"].speed > 0) {
				if(Lens.animation["Lens"].time >= lensTarget) {
					animatingLens = false;
					Lens.animation["Lens"].speed = 0;
					
				}	
			} else {
				if(Lens.animation["Lens"].time <= lensTarget) {
					animatingLens = false;
					Lens.animation["Lens"].speed = 0;
					
				}	
			}
			
		}
	}
	
	
	/// <summary>
	/// Buttons are found by name, A plus the number, so 3 gives A3; a missing object is skipped.
	/// Both moves take one second with linear easing.
	/// </summary>
	public void ResetA (int newA) {
		if(currentA >0) {
			GameObject buttonA = GameObject.Find("A" +currentA);
			if(buttonA) {
				iTween.MoveTo(buttonA,iTween.Hash("z", buttonStartPos, "time", 1, "easetype", iTween.EaseType.linear));
			}
		}
		GameObject NewButtonA = GameObject.Find("A" + newA);
		if(NewButtonA) {
			iTween.MoveTo(NewButtonA,iTween.Hash("z", buttonStartPos+1, "time", 1, "easetype", iTween.EaseType.linear));
		}
		currentA = newA;
	}

	public void ResetB (int newB) {
		if(currentB >0) {
			GameObject buttonB = GameObject.Find("B" +currentB);
			if(buttonB) {
				iTween.MoveTo(buttonB,iTween.Hash("z", buttonStartPos, "time", 1, "easetype", iTween.EaseType.linear));
			}
		}
		GameObject NewButtonB = GameObject.Find("B" + newB);
		if(NewButtonB) {
			iTween.MoveTo(NewButtonB,iTween.Hash("z", buttonStartPos+1, "time", 1, "easetype", iTween.EaseType.linear));
		}
		currentB = newB;
	}
	
	public void OnTriggerEnter (Collider other) {
		var hitName = other.name;
		
		if(hitName == "triggerSecretDoor") {
			if(PlayerPrefs.GetInt("globalSecretPedestal1",0) == 1) {
				iTween.MoveTo(secretDoor,iTween.Hash("y", -2.2f, "islocal", true, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
			}
		}
		if(hitName == "triggerSecretEntrance") {
			if(PlayerPrefs.GetInt("globalSecretPedestal1",0) == 1) {
				Application.LoadLevel("SecretSeal1");
			}
		}
		
		
		if(hitName == "triggerA1") {
			if(beamLocked == false) {
				// This check ignores a repeat press of the raised A button; the B triggers have no
				// such check, so they replay the sound and call ResetB again.
				if(currentA != 1) {
					GameObject.Find("soundHit1").audio.Play();
					RotateHolder(0.0f);
					ResetA(1);
				}
			}
		}
		if(hitName == "triggerA2") {
			if(beamLocked == false) {
				if(currentA != 2) {
					GameObject.Find("soundHit1").audio.Play();
					RotateHolder(1.3f);
					ResetA(2);
				}
			}
		}
		if(hitName == "triggerA3") {
			if(beamLocked == false) {
				if(currentA != 3) {
					GameObject.Find("soundHit1").audio.Play();
					RotateHolder(2.7f);
					ResetA(3);
				}
			}
		}
		if(hitName == "triggerA4") {
			if(beamLocked == false) {
				if(currentA != 4) {
					GameObject.Find("soundHit1").audio.Play();
					RotateHolder(3.8f);
					ResetA(4);
				}
			}
		}
		if(hitName == "triggerA5") {
			if(beamLocked == false) {
				if(currentA != 5) {
					GameObject.Find("soundHit1").audio.Play();
					RotateHolder(4.9f);
					ResetA(5);
				}
			}
		}
		
		if(hitName == "triggerB1") {
			if(beamLocked == false) {
				GameObject.Find("soundHit1").audio.Play();
				RotateLens(0.0f);
				ResetB(1);
			}
		}
		if(hitName == "triggerB2") {
			if(beamLocked == false) {
				GameObject.Find("soundHit1").audio.Play();
				RotateLens(1.2f);
				ResetB(2);
			}
		}
		if(hitName == "triggerB3") {
			if(beamLocked == false) {
				GameObject.Find("soundHit1").audio.Play();
				RotateLens(2.5f);
				ResetB(3);
			}
		}
		if(hitName == "triggerB4") {
			if(beamLocked == false) {
				GameObject.Find("soundHit1").audio.Play();
				RotateLens(3.6f);
				ResetB(4);
			}
		}
		if(hitName == "triggerB5") {
			if(beamLocked == false) {
				GameObject.Find("soundHit1").audio.Play();
				RotateLens(4.9f);
				ResetB(5);
			}
		}
		
		if(hitName == "triggerExit") {
			if(beamLocked) {
				levelExit = true;
				// The fade texture is stretched slightly past the screen, and the look and walk
				// components on this object and the main camera are disabled so the player stays
				// still during the fade.
				whiteFade.pixelInset = new Rect(0,0,Screen.width+10,Screen.height+10);
				((Behaviour)GetComponent("MouseLook")).enabled = false;
				((Behaviour)GetComponent("FPSWalker")).enabled = false;
				((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = false;
			}
		}
		
	}
	
	public void OnTriggerExit (Collider other) {
		var hitName = other.name;
		
		if(hitName == "triggerSecretDoor") {
			// Leaving the trigger always sends the door back to local y 0, whether or not it was
			// opened.
			iTween.MoveTo(secretDoor,iTween.Hash("y", 0, "islocal", true, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
		}
	}
	
	
	/// <summary>
	/// Does nothing if the clip is already at the target; otherwise it plays the clip at speed -1
	/// or 1 toward targetTime and leaves Update to stop it. For example, from 4.9 with target 1.3,
	/// the speed becomes -1 and the clip runs down for about 3.6 seconds.
	/// </summary>
	public void RotateHolder (float targetTime) {
		if(LensHolder.animation["LensBase"].time == targetTime) {
			return;	
		}
		
		if(LensHolder.animation["LensBase"].time > targetTime) {
			animatingLensHolder = true;
			lensHolderTarget = targetTime;
			LensHolder.animation["LensBase"].speed = -1;
			LensHolder.animation.Play("LensBase");
		}
		if(LensHolder.animation["LensBase"].time < targetTime) {
			animatingLensHolder = true;
			lensHolderTarget = targetTime;
			LensHolder.animation["LensBase"].speed = 1;
			LensHolder.animation.Play("LensBase");
		}
	}
	
	/// <summary>
	/// Works like RotateHolder, but on the lens clip and lensTarget.
	/// </summary>
	public void RotateLens (float targetTime) {
		if(Lens.animation["Lens"].time == targetTime) {
			return;	
		}
		if(Lens.animation["Lens"].time > targetTime) {
			animatingLens = true;
			lensTarget = targetTime;
			Lens.animation["Lens"].speed = -1;
			Lens.animation.Play("Lens");
		}
		if(Lens.animation["Lens"].time < targetTime) {
			animatingLens = true;
			lensTarget = targetTime;
			Lens.animation["Lens"].speed = 1;
			Lens.animation.Play("Lens");
		}
	}
	
}
