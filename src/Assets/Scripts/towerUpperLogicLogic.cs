/*
 * Runs a four-stage puzzle built from two wheels. Each frame, Update turns the distances of four
 * blocks from this object into two values between 0 and 1. It sets two puzzle wheels and two
 * scenery wheels from those values, then tests the wheels against the current stage's target
 * angles. Holding both wheels on target for over a second plays a sound, advances logicState and
 * turns logicSpinner. After the fourth stage the result is saved to PlayerPrefs, and Start
 * restores the solved look on later loads.
 */
using UnityEngine;

public class towerUpperLogicLogic : MonoBehaviour {

public GameObject[] logicBlocks;
float logicVertical = 0.0f;
float logicHorizontal = 0.0f;
public GameObject[] logicWheels;
/// <summary>
/// Runs from 0 to 3 while the puzzle is being solved; 4 means solved, which stops the wheel updates
/// and all checks because the switch has no case for it.
/// </summary>
int logicState = 0;
/// <summary>
/// Seconds both wheels have stayed on target in the current stage; it is reset as soon as either
/// wheel leaves its range.
/// </summary>
float logicTimer = 0.0f;
public GameObject logicSpinner;
public GameObject[] sceneryWheels;
public GameObject[] spellBall;
public GameObject world;
public Texture waterTexture;

	// Use this for initialization
	public virtual void  Start (){
			if(PlayerPrefs.GetInt("globalTowerLogic") == 1)	{
				logicState = 4;
				iTween.RotateBy (logicSpinner,iTween.Hash("z",1,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
				spellBall[0].particleEmitter.emit = true;
				spellBall[1].particleEmitter.emit = true;
				world.renderer.materials[0].mainTexture = waterTexture;
				((Behaviour)world.GetComponent("AnimatedUVs")).enabled = true;
			}
	}
	
	public virtual bool WithinRange(float currentValue, float baseValue, float errorMargin)	{
		// Both bounds are exclusive and nothing wraps at 360: with base 270 and margin 10, 261
		// passes but 260 and 280 fail.
		if(currentValue <= baseValue - errorMargin || currentValue >= baseValue + errorMargin)	{
			return false;
		}	else	{
			return true;
		}
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
		// Example: block 0 at distance 8 and block 1 at distance 3 give (10 + 8 − 3) / 20 = 0.75.
		// Equal distances give 0.5, and a difference beyond ±10 clamps to 0 or 1.
		logicVertical = (10.0f + Vector3.Distance(logicBlocks[0].transform.position, transform.position) - Vector3.Distance(logicBlocks[1].transform.position, transform.position)) / 20.0f;
		logicVertical = Mathf.Clamp(logicVertical,0,1);
		
		logicHorizontal = (10.0f + Vector3.Distance(logicBlocks[2].transform.position, transform.position) - Vector3.Distance(logicBlocks[3].transform.position, transform.position))/20.0f;
		logicHorizontal = Mathf.Clamp(logicHorizontal,0,1);
		
			if(logicState >=0 && logicState < 4)	{
		
				Vector3 angles = logicWheels[0].transform.localEulerAngles;
				// The 0–1 range maps to one full turn: 0.5 gives 270, the stage 0 target, and 0 or
				// 1 give 90, since 450 reads back as 90.
				angles.y = 90.0f + (logicVertical*360.0f);
				logicWheels[0].transform.localEulerAngles = angles;

				angles = logicWheels[1].transform.localEulerAngles;
				angles.y = -90.0f + (logicHorizontal*360.0f);
				logicWheels[1].transform.localEulerAngles = angles;
	
				angles = sceneryWheels[0].transform.localEulerAngles;
				// Scenery wheels take the negated angle, so they turn against the puzzle wheels.
				angles.y = 360.0f - (90.0f + (logicVertical*360.0f));
				sceneryWheels[0].transform.localEulerAngles = angles;

				angles = sceneryWheels[1].transform.localEulerAngles;
				angles.y = 360.0f - (-90.0f + (logicHorizontal*360.0f));
				sceneryWheels[1].transform.localEulerAngles = angles;
			}
			
			switch(logicState)	{
				case 0:
					if(WithinRange(logicWheels[0].transform.localEulerAngles.y, 270.0f, 10.0f))	{
						if(WithinRange(logicWheels[1].transform.localEulerAngles.y, 90.0f, 10.0f))	{
							logicTimer += Time.deltaTime;
							// The timer only grows while both wheels stay in range, so the pose
							// must be held for more than a second.
							if(logicTimer > 1.0f)	{
								GameObject.Find("sndYes").audio.Play();
								logicState += 1;
								logicTimer = 0.0f;
								// Each stage sends logicSpinner to its next angle: −90, then 0,
								// then 90, then an endless spin once solved.
								iTween.RotateTo(logicSpinner,iTween.Hash("z",-90,"time",2,"easetype",iTween.EaseType.linear));
							}
						}	else	{
							logicTimer = 0.0f;
						}
					}	else	{
						logicTimer = 0.0f;
					}
					break;
							
				case 1:
					if(WithinRange(logicWheels[0].transform.localEulerAngles.y, 90.0f, 10.0f))	{
						if(WithinRange(logicWheels[1].transform.localEulerAngles.y, 90.0f, 10.0f))	{
							logicTimer += Time.deltaTime;
							if(logicTimer > 1.0f)	{
								GameObject.Find("sndYes").audio.Play();
								logicState += 1;
								logicTimer = 0.0f;
								iTween.RotateTo(logicSpinner,iTween.Hash("z",0,"time",2,"easetype",iTween.EaseType.linear));
							}
						}	else	{
							logicTimer = 0.0f;
						}
					}	else	{
						logicTimer = 0.0f;
					}
					break;
				
				case 2:
					if(WithinRange(logicWheels[0].transform.localEulerAngles.y, 330.0f, 10.0f))	{
						if(WithinRange(logicWheels[1].transform.localEulerAngles.y, 330.0f, 10.0f))	{
							logicTimer += Time.deltaTime;
							if(logicTimer > 1.0f)	{
								GameObject.Find("sndYes").audio.Play();
								logicState += 1;
								logicTimer = 0.0f;
								iTween.RotateTo(logicSpinner,iTween.Hash("z",90,"time",2,"easetype",iTween.EaseType.linear));
							}
						}	else	{
							logicTimer = 0.0f;
						}
					}	else	{
						logicTimer = 0.0f;
					}
					break;
					
				case 3:
					if(WithinRange(logicWheels[0].transform.localEulerAngles.y, 330.0f, 10.0f))	{
						if(WithinRange(logicWheels[1].transform.localEulerAngles.y, 210.0f, 10.0f))	{
							logicTimer += Time.deltaTime;
							if(logicTimer > 1.0f)	{
								GameObject.Find("sndWin").audio.Play();
								logicState += 1;
								logicTimer = 0.0f;
								iTween.RotateBy (logicSpinner,iTween.Hash("z",1,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
								GameObject.Find("TowerBrain").SendMessage("revealSymbol",4);
								// Storing this flag is what lets Start skip straight to the solved
								// state.
								PlayerPrefs.SetInt("globalTowerLogic",1);
								spellBall[0].particleEmitter.emit = true;
								spellBall[1].particleEmitter.emit = true;
								world.renderer.materials[0].mainTexture = waterTexture;
								((Behaviour)world.GetComponent("AnimatedUVs")).enabled = true;
							}
						}	else	{
							logicTimer = 0.0f;
						}
					}	else	{
						logicTimer = 0.0f;
					}
					break;
			}
	}
}
