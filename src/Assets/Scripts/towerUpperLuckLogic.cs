/*
 * Runs a chance puzzle. When an object named triggerRandomDrop enters the trigger, a coroutine
 * lights a chain of runs one at a time, every two seconds, with NextRun choosing each next run.
 * Ending on run 16 or 17 wins, saves the result to PlayerPrefs and shows the solved look. Any
 * other ending plays a fail sound and blackens every run so the player can try again.
 */
using UnityEngine;
using System.Collections;

public class towerUpperLuckLogic : MonoBehaviour {

public GameObject[] randomRuns;
int currentRandomRun = 0;
int randomState = 0;
/// <summary>
/// Counted per scene load and not saved; NextRun uses it to decide the first drop.
/// </summary>
int buttonAttempts = 0;
public GameObject[] spellBall;
public GameObject world;
public Texture waterTexture;

public GameObject staticScreen;

	// Use this for initialization
	public virtual void  Start (){
		staticScreen.renderer.enabled = false;
		if(PlayerPrefs.GetInt("globalTowerLuck") == 1)	{
				randomState = 2;
				spellBall[0].particleEmitter.emit = true;
				spellBall[1].particleEmitter.emit = true;
				world.renderer.materials[3].mainTexture = waterTexture;
				((Behaviour)world.GetComponent("AnimatedUVs")).enabled = true;
				staticScreen.renderer.enabled = true;
		}
	
		

	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
		
	}

	public virtual IEnumerator OnTriggerEnter (Collider other){
	string triggerName = other.name;
		if((triggerName == "triggerRandomDrop"))	{
			if(randomState == 0)	{
				buttonAttempts = buttonAttempts + 1;
				GameObject.Find("sndStart").audio.Play();
				// State 1 ignores further drops until this chain ends.
				randomState = 1;
			while(currentRandomRun <= 12)	{
				currentRandomRun = NextRun(currentRandomRun);
				
				// Runs are numbered from 1, so run n is randomRuns[n − 1]. Run numbers reach 20,
				// so the array needs at least 20 entries.
				foreach (Transform block in randomRuns[currentRandomRun-1].transform) {
		 				block.gameObject.renderer.material.color = new Color(1,1,1,1);
				}
				GameObject.Find("sndSwitch").audio.Play();
				yield return new WaitForSeconds(2.0f);
			}
			
			if(currentRandomRun == 16 || currentRandomRun == 17)	{
				randomState = 2;
				GameObject.Find("TowerBrain").SendMessage("revealSymbol",1);
				PlayerPrefs.SetInt("globalTowerLuck",1);
				spellBall[0].particleEmitter.emit = true;
				spellBall[1].particleEmitter.emit = true;
				world.renderer.materials[3].mainTexture = waterTexture;
				((Behaviour)world.GetComponent("AnimatedUVs")).enabled = true;
				staticScreen.renderer.enabled = true;
				GameObject.Find("sndWin").audio.Play();
			}
			else	{
				GameObject.Find("sndFail").audio.Play();
				randomState = 0;
				currentRandomRun = 0;
				foreach (GameObject run in randomRuns) {
					foreach (Transform block in run.transform) {
		 				block.gameObject.renderer.material.color = new Color(0,0,0,1);
					}
				}
			}
			}
		}
	}

	public virtual int NextRun (int currentRun)	{
		switch(currentRun)	{
			case 0:
				// Random.Range with ints excludes its upper value, so this returns 1 or 2.
				return Random.Range(1,3);
				 
			case 1:
				return Random.Range(3,5);
				
			case 2:
				return Random.Range(5,7);
				
			case 3:
				return Random.Range(7,9);
				
			case 4:
				return Random.Range(9,11);
				
			case 5:
				return Random.Range(9,11);

			case 6:
				return Random.Range(11,13);
				
			case 7:
				return Random.Range(13,15);
				
			case 8:
				// On the first attempt, cases 8 to 11 force 15 or 18, and the remaining endings
				// (13, 14, 19, 20) also lose, so the first drop can never reach 16 or 17.
				if(buttonAttempts == 1)	{
					return 15;
				}	else	{	
					return Random.Range(15,17);
				}
			
			case 9:
				if(buttonAttempts == 1)	{
					return 15;
				}	else	{	
					return Random.Range(15,17);
				}
			
			case 10:
				if(buttonAttempts == 1)	{
					return 18;
				}	else	{	
					return Random.Range(17,19);
				}
			
			case 11:
				if(buttonAttempts == 1)	{
					return 18;
				}	else	{	
					return Random.Range(17,19);
				}
			
			case 12:
				return Random.Range(19,21);
				
	}
		return 0;
	}
}
