/*
 * Drives four tower puzzles from the player's object and opens an escape route once all four are
 * solved. Update polls the wheel puzzle, which is set by block distances, and it also polls the
 * panel countdown and the treadmill flames. The trigger callbacks feed treadmill power, start the
 * timed random drop and send panel touches to TouchPanel. When a puzzle is completed, it saves a
 * PlayerPrefs flag, sends revealSymbol with its own number (luck 1, skill 2, labour 3, logic 4) to
 * the TowerBrain object and calls UpdateEscapePath. Start reads the same flags back so that solved
 * puzzles stay solved when the scene loads again.
 */
using System ;
[System.Serializable]
public class towerUpperLogic : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Run segments lit during the random drop. Run number n lights element n-1, and NextRun can
	/// return up to 20, so twenty entries are needed.
	/// </summary>
	public UnityEngine.GameObject[] randomRuns ;

	/// <summary>
	/// Last run number chosen by NextRun. 0 means the drop has not started or was reset.
	/// </summary>
	private int currentRandomRun ;

	/// <summary>
	/// 0 waits for the drop trigger, 1 while the coroutine steps through runs (entries are
	/// ignored), 2 once solved.
	/// </summary>
	private int randomState ;

	/// <summary>
	/// Cube whose z position dropping below -134.6 unlocks the treadmills.
	/// </summary>
	public UnityEngine.GameObject labourCube ;

	/// <summary>
	/// 0 waits for the cube, 1 reads the treadmills, 2 solved. Update acts on no other value.
	/// </summary>
	private int labourState ;

	/// <summary>
	/// Four flames, one per treadmill, in the same order as treadmill1 to treadmill4.
	/// </summary>
	public UnityEngine.GameObject[] labourFlames ;

	/// <summary>
	/// Looked up by object name in Start. The trigger callbacks compare against the same names to
	/// choose which treadmill receives power.
	/// </summary>
	private towerUpperTreadmillLogic treadmill1 ;

	private towerUpperTreadmillLogic treadmill2 ;

	private towerUpperTreadmillLogic treadmill3 ;

	private towerUpperTreadmillLogic treadmill4 ;

	/// <summary>
	/// Plates indexed by panel number minus one, for the panels 1 to 18 named by the skill
	/// triggers.
	/// </summary>
	public UnityEngine.GameObject[] skillPlates ;

	/// <summary>
	/// Six clock segments. Update lights segment k while more than k seconds remain.
	/// </summary>
	public UnityEngine.GameObject[] skillClock ;

	/// <summary>
	/// Seconds left in the current skill step. Every UpdateSkillPanels call refills it to 6.
	/// </summary>
	private float skillTimer ;

	/// <summary>
	/// Count of correct panels touched in a row. 7 means solved, and the countdown runs only for
	/// values 1 to 6.
	/// </summary>
	private int skillState ;

	/// <summary>
	/// Panel number that advances the sequence. 0 matches no trigger and marks the solved state.
	/// </summary>
	private int skillWinner ;

	/// <summary>
	/// UnityScript array of panel numbers that send the sequence back to step 0. It is rebuilt on
	/// each UpdateSkillPanels call.
	/// </summary>
	private object skillKillers ;

	/// <summary>
	/// Distances to blocks 0 and 1 set logicVertical, and distances to blocks 2 and 3 set
	/// logicHorizontal.
	/// </summary>
	public UnityEngine.GameObject[] logicBlocks ;

	/// <summary>
	/// Value from 0 to 1 derived from block distances, recalculated every frame.
	/// </summary>
	private float logicVertical ;

	private float logicHorizontal ;

	public UnityEngine.GameObject[] logicWheels ;

	/// <summary>
	/// Steps 0 to 3 of the wheel puzzle; 4 means solved.
	/// </summary>
	private int logicState ;

	/// <summary>
	/// Seconds both wheels have stayed on the current targets. It must exceed 1 to advance.
	/// </summary>
	private float logicTimer ;

	public UnityEngine.GameObject logicSpinner ;

	/// <summary>
	/// Guards UpdateEscapePath so the escape objects are revealed and the platform tween started
	/// only once.
	/// </summary>
	private bool escapePathOpen ;

	public UnityEngine.GameObject[] escapeObjects ;

	public UnityEngine.GameObject escapePlatform ;

	public UnityEngine.GameObject[] brainPieces ;

	/// <summary>
	/// Supplies the movement input length used as treadmill power in OnTriggerStay.
	/// </summary>
	private CharacterMotor motor ;

	public towerUpperLogic()
	{
		{
			// Same value UpdateSkillPanels restores on every reset.
			this.skillTimer = 6 ;
		}
	}

	public virtual void  Start()
	{
		{
			// GameObject.Find returns null when no object has the given name, so the four
			// treadmill objects must exist under these exact names for GetComponent to succeed.
			this.motor = (CharacterMotor) this.GetComponent(typeof(CharacterMotor));
			this.treadmill1 = (towerUpperTreadmillLogic) UnityEngine.GameObject.Find("triggerTreadmill1").GetComponent(typeof(towerUpperTreadmillLogic));
			this.treadmill2 = (towerUpperTreadmillLogic) UnityEngine.GameObject.Find("triggerTreadmill2").GetComponent(typeof(towerUpperTreadmillLogic));
			this.treadmill3 = (towerUpperTreadmillLogic) UnityEngine.GameObject.Find("triggerTreadmill3").GetComponent(typeof(towerUpperTreadmillLogic));
			this.treadmill4 = (towerUpperTreadmillLogic) UnityEngine.GameObject.Find("triggerTreadmill4").GetComponent(typeof(towerUpperTreadmillLogic));
			// Hidden until all four puzzles are solved. UpdateEscapePath reveals them again.
			for (int i = 0; i < this.escapeObjects.Length; i++)
			{
				this.escapeObjects[i].renderer.enabled = false;
				this.escapeObjects[i].collider.enabled = false ;
			}
			this.escapePlatform.renderer.enabled = false ;
			for (int i = 0; i < this.brainPieces.Length; i++)
			{
				this.brainPieces[i].renderer.enabled = false ;
			}
			// Must exist before UpdateSkillPanels, which clears and fills it.
			this.skillKillers = (new UnityScript.Lang.Array());
			// Sets up step 0: panel 10 highlighted as the winner and the clock full.
			this.UpdateSkillPanels(0);
			// Saved completions restore each puzzle's final state without sending revealSymbol
			// again.
			if ((UnityEngine.PlayerPrefs.GetInt("globalTowerLabour", 0) == 1))
			{
				this.labourFlames[0].particleEmitter.emit = true ;
				this.labourFlames[1].particleEmitter.emit = true ;
				this.labourFlames[2].particleEmitter.emit = true ;
				this.labourFlames[3].particleEmitter.emit = true ;
				// State 2 skips both the cube check and the treadmill reading in Update.
				this.labourState = 2 ;
			}
			if ((UnityEngine.PlayerPrefs.GetInt("globalTowerLuck", 0) == 1))
			{
				this.randomState = 2 ;
			}
			if ((UnityEngine.PlayerPrefs.GetInt("globalTowerSkill", 0) == 1))
			{
				for (int i = 0; i < this.skillClock.Length; i++)
				{
					this.skillClock[i].renderer.material.color = new UnityEngine.Color(1f, 0.5f, 0.5f, 1f) ;
				}
				this.skillWinner = 0 ;
				// Set after UpdateSkillPanels(0) so that winner 0 replaces the 10 chosen there.
				// State 7 lies outside the countdown range.
				this.skillState = 7 ;
			}
			if ((UnityEngine.PlayerPrefs.GetInt("globalTowerLogic", 0) == 1))
			{
				// 4 is past the last switch case, so the wheels stop following the blocks and no
				// step is checked.
				this.logicState = 4 ;
				Boo.Lang.Hash spinArgs = new Boo.Lang.Hash();
				spinArgs["z"] = 1 ;
				spinArgs["time"] = 1 ;
				spinArgs["easetype"] = iTween.EaseType.linear ;
				spinArgs["looptype"] = iTween.LoopType.loop ;
				iTween.RotateBy(this.logicSpinner, spinArgs);
			}
			// Shows brain pieces for the saved flags and opens the path if all four are saved.
			this.UpdateEscapePath();
		}
	}

	/// <summary>
	/// Reads the flags straight from PlayerPrefs rather than the state fields, so each caller saves
	/// its flag before calling.
	/// </summary>
	public virtual void  UpdateEscapePath()
	{

		// Brain piece order: logic 0, luck 1, skill 2, labour 3.
		if ((UnityEngine.PlayerPrefs.GetInt("globalTowerLabour", 0) == 1))
		{
			this.brainPieces[3].renderer.enabled = true ;
		}
		if ((UnityEngine.PlayerPrefs.GetInt("globalTowerLuck", 0) == 1))
		{
			this.brainPieces[1].renderer.enabled = true ;
		}
		if ((UnityEngine.PlayerPrefs.GetInt("globalTowerSkill", 0) == 1))
		{
			this.brainPieces[2].renderer.enabled = true ;
		}
		if ((UnityEngine.PlayerPrefs.GetInt("globalTowerLogic", 0) == 1))
		{
			this.brainPieces[0].renderer.enabled = true ;
		}
		// escapePathOpen stops a second call from re-enabling the objects and restarting the
		// platform tween.
		if (!(this.escapePathOpen) && (UnityEngine.PlayerPrefs.GetInt("globalTowerLabour", 0) == 1) && (UnityEngine.PlayerPrefs.GetInt("globalTowerLuck", 0) == 1) && (UnityEngine.PlayerPrefs.GetInt("globalTowerSkill", 0) == 1) && (UnityEngine.PlayerPrefs.GetInt("globalTowerLogic", 0) == 1))
		{
			this.escapePathOpen = true ;
			for (int i = 0; i < this.escapeObjects.Length; i++)
			{
				this.escapeObjects[i].renderer.enabled = true;
				this.escapeObjects[i].collider.enabled = true ;
			}
			this.escapePlatform.renderer.enabled = true ;
			Boo.Lang.Hash moveArgs = new Boo.Lang.Hash();
			// The platform moves to the height of escapeObjects[1] over four seconds and repeats
			// as a loop, so at least two escape objects are required.
			moveArgs["y"] = this.escapeObjects[1].transform.position.y ;
			moveArgs["time"] = 4 ;
			moveArgs["easetype"] = iTween.EaseType.linear ;
			moveArgs["looptype"] = iTween.LoopType.loop ;
			iTween.MoveTo(this.escapePlatform, moveArgs);
		}
	}

	/// <summary>
	/// True only strictly inside the margin. With base 270 and margin 10, 261 passes while 260 and
	/// 280 fail.
	/// </summary>
	public virtual bool WithinRange( float currentValue ,  float baseValue ,  float errorMargin )
	{
		return (!((currentValue <= (baseValue - errorMargin)) || (currentValue >= (baseValue + errorMargin))));
	}

	public virtual void  Update()
	{
		// Maps the difference of two block distances to 0..1. Equal distances give (10+d-d)/20 =
		// 0.5, and being 10 units nearer block 1 than block 0 gives (10+10)/20 = 1. Larger
		// differences are clamped.
		this.logicVertical = ((10 + UnityEngine.Vector3.Distance(this.logicBlocks[0].transform.position, this.transform.position)) - UnityEngine.Vector3.Distance(this.logicBlocks[1].transform.position, this.transform.position)) / 20 ;
		this.logicVertical = UnityEngine.Mathf.Clamp(this.logicVertical, 0, 1) ;
		this.logicHorizontal = ((10 + UnityEngine.Vector3.Distance(this.logicBlocks[2].transform.position, this.transform.position)) - UnityEngine.Vector3.Distance(this.logicBlocks[3].transform.position, this.transform.position)) / 20 ;
		this.logicHorizontal = UnityEngine.Mathf.Clamp(this.logicHorizontal, 0, 1) ;
		// The wheels follow the blocks only while the puzzle is unsolved.
		if ((this.logicState >= 0) && (this.logicState < 4))
		{
			UnityEngine.Vector3 firstWheelAngles = this.logicWheels[0].transform.localEulerAngles;
			// One full turn spans the 0..1 range, so v 0.5 gives 90+180 = 270, the step 0 target.
			firstWheelAngles.y = (90 + (this.logicVertical * 360)) ;
			this.logicWheels[0].transform.localEulerAngles = firstWheelAngles;
			UnityEngine.Vector3 secondWheelAngles = this.logicWheels[1].transform.localEulerAngles;
			// With the -90 offset, h 0.5 gives 90, the wheel 1 target of steps 0 and 1.
			secondWheelAngles.y = (-90 + (this.logicHorizontal * 360)) ;
			this.logicWheels[1].transform.localEulerAngles = secondWheelAngles;
			switch (this.logicState)
			{
				case 0:
				{
					// Each step needs both wheels within 10 degrees of its targets for more than
					// one second of frames. Leaving either range resets the timer. Step 0 is met
					// with both values near 0.5.
					if (this.WithinRange(this.logicWheels[0].transform.localEulerAngles.y, 270, 10))
					{
						if (this.WithinRange(this.logicWheels[1].transform.localEulerAngles.y, 90, 10))
						{
							this.logicTimer += UnityEngine.Time.deltaTime ;
							if ((this.logicTimer > 1))
							{
								this.logicState++  ;
								this.logicTimer = 0 ;
								Boo.Lang.Hash rotateArgs = new Boo.Lang.Hash();
								// The spinner turns to -90, then 0, then 90 as steps 0 to 2 are
								// passed, showing progress.
								rotateArgs["z"] = -90 ;
								rotateArgs["time"] = 2 ;
								rotateArgs["easetype"] = iTween.EaseType.linear ;
								iTween.RotateTo(this.logicSpinner, rotateArgs);
							}
						}
						else
						{
							this.logicTimer = 0 ;
						}
					}
					else
					{
						this.logicTimer = 0 ;
					}
					break;
				}
				case 1:
				{
					// Wheel 0 at 90 corresponds to v near 0.
					if (this.WithinRange(this.logicWheels[0].transform.localEulerAngles.y, 90, 10))
					{
						if (this.WithinRange(this.logicWheels[1].transform.localEulerAngles.y, 90, 10))
						{
							this.logicTimer += UnityEngine.Time.deltaTime ;
							if ((this.logicTimer > 1))
							{
								this.logicState++  ;
								this.logicTimer = 0 ;
								Boo.Lang.Hash rotateArgs = new Boo.Lang.Hash();
								rotateArgs["z"] = 0 ;
								rotateArgs["time"] = 2 ;
								rotateArgs["easetype"] = iTween.EaseType.linear ;
								iTween.RotateTo(this.logicSpinner, rotateArgs);
							}
						}
						else
						{
							this.logicTimer = 0 ;
						}
					}
					else
					{
						this.logicTimer = 0 ;
					}
					break;
				}
				case 2:
				{
					// Wheel 0 at 330 corresponds to v near 2/3, since 90 + 240 = 330.
					if (this.WithinRange(this.logicWheels[0].transform.localEulerAngles.y, 330, 10))
					{
						if (this.WithinRange(this.logicWheels[1].transform.localEulerAngles.y, 330, 10))
						{
							this.logicTimer += UnityEngine.Time.deltaTime ;
							if ((this.logicTimer > 1))
							{
								this.logicState++  ;
								this.logicTimer = 0 ;
								Boo.Lang.Hash rotateArgs = new Boo.Lang.Hash();
								rotateArgs["z"] = 90 ;
								rotateArgs["time"] = 2 ;
								rotateArgs["easetype"] = iTween.EaseType.linear ;
								iTween.RotateTo(this.logicSpinner, rotateArgs);
							}
						}
						else
						{
							this.logicTimer = 0 ;
						}
					}
					else
					{
						this.logicTimer = 0 ;
					}
					break;
				}
				case 3:
				{
					if (this.WithinRange(this.logicWheels[0].transform.localEulerAngles.y, 330, 10))
					{
						// Wheel 1 at 210 corresponds to h near 0.83, since -90 + 300 = 210.
						if (this.WithinRange(this.logicWheels[1].transform.localEulerAngles.y, 210, 10))
						{
							this.logicTimer += UnityEngine.Time.deltaTime ;
							if ((this.logicTimer > 1))
							{
								// Final step: the spinner loops, symbol 4 is revealed, and the
								// flag is saved before UpdateEscapePath reads it.
								this.logicState++  ;
								this.logicTimer = 0 ;
								Boo.Lang.Hash spinArgs = new Boo.Lang.Hash();
								spinArgs["z"] = 1 ;
								spinArgs["time"] = 1 ;
								spinArgs["easetype"] = iTween.EaseType.linear ;
								spinArgs["looptype"] = iTween.LoopType.loop ;
								iTween.RotateBy(this.logicSpinner, spinArgs);
								UnityEngine.GameObject.Find("TowerBrain").SendMessage("revealSymbol", 4) ;
								UnityEngine.PlayerPrefs.SetInt("globalTowerLogic", 1);
								this.UpdateEscapePath();
							}
						}
						else
						{
							this.logicTimer = 0 ;
						}
					}
					else
					{
						this.logicTimer = 0 ;
					}
					break;
				}
			}
		}
		// The countdown runs only between the first correct panel and completion. State 0 waits
		// without a running clock.
		if ((this.skillState > 0) && (this.skillState < 7))
		{
			this.skillTimer -= UnityEngine.Time.deltaTime ;
			if ((this.skillTimer <= 0))
			{
				// A timeout sends the sequence back to step 0, which also refills the timer to 6.
				this.skillState = 0 ;
				this.UpdateSkillPanels(this.skillState);
			}
			// Redraws the clock. With 3.5 seconds left, segments 0 to 3 are red and segments 4 and
			// 5 are grey.
			for (int i = 0; i < this.skillClock.Length; i++)
			{
				this.skillClock[i].renderer.material.color = new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f) ;
			}
			if ((this.skillTimer > 5))
			{
				this.skillClock[5].renderer.material.color = new UnityEngine.Color(1f, 0.5f, 0.5f, 1f) ;
			}
			if ((this.skillTimer > 4))
			{
				this.skillClock[4].renderer.material.color = new UnityEngine.Color(1f, 0.5f, 0.5f, 1f) ;
			}
			if ((this.skillTimer > 3))
			{
				this.skillClock[3].renderer.material.color = new UnityEngine.Color(1f, 0.5f, 0.5f, 1f) ;
			}
			if ((this.skillTimer > 2))
			{
				this.skillClock[2].renderer.material.color = new UnityEngine.Color(1f, 0.5f, 0.5f, 1f) ;
			}
			if ((this.skillTimer > 1))
			{
				this.skillClock[1].renderer.material.color = new UnityEngine.Color(1f, 0.5f, 0.5f, 1f) ;
			}
			if ((this.skillTimer > 0))
			{
				this.skillClock[0].renderer.material.color = new UnityEngine.Color(1f, 0.5f, 0.5f, 1f) ;
			}
		}
		if ((this.labourState == 0))
		{
			// Crossing below -134.6 on z moves on to the treadmills. The cube's Rigidbody is
			// destroyed so physics no longer moves it.
			if ((this.labourCube.transform.position.z < -134.6f))
			{
				this.labourState = 1 ;
				UnityEngine.Object.Destroy(this.labourCube.rigidbody);
			}
		}
		if ((this.labourState == 1))
		{
			// Each flame mirrors its treadmill every frame and goes out again if power falls to 9
			// or below.
			if ((this.treadmill1.powerLevel > 9))
			{
				this.labourFlames[0].particleEmitter.emit = true ;
			}
			else
			{
				this.labourFlames[0].particleEmitter.emit = false ;
			}
			if ((this.treadmill2.powerLevel > 9))
			{
				this.labourFlames[1].particleEmitter.emit = true ;
			}
			else
			{
				this.labourFlames[1].particleEmitter.emit = false ;
			}
			if ((this.treadmill3.powerLevel > 9))
			{
				this.labourFlames[2].particleEmitter.emit = true ;
			}
			else
			{
				this.labourFlames[2].particleEmitter.emit = false ;
			}
			if ((this.treadmill4.powerLevel > 9))
			{
				this.labourFlames[3].particleEmitter.emit = true ;
			}
			else
			{
				this.labourFlames[3].particleEmitter.emit = false ;
			}
			// All four must exceed 9 in the same frame. The inputs are then zeroed, and state 2
			// ends the puzzle.
			if ((this.treadmill1.powerLevel > 9) && (this.treadmill2.powerLevel > 9) && (this.treadmill3.powerLevel > 9) && (this.treadmill4.powerLevel > 9))
			{
				this.labourFlames[0].particleEmitter.emit = true ;
				this.labourFlames[1].particleEmitter.emit = true ;
				this.labourFlames[2].particleEmitter.emit = true ;
				this.labourFlames[3].particleEmitter.emit = true ;
				this.treadmill1.inputPower = 0 ;
				this.treadmill2.inputPower = 0 ;
				this.treadmill3.inputPower = 0 ;
				this.treadmill4.inputPower = 0 ;
				this.labourState = 2 ;
				UnityEngine.GameObject.Find("TowerBrain").SendMessage("revealSymbol", 3) ;
				UnityEngine.PlayerPrefs.SetInt("globalTowerLabour", 1);
				this.UpdateEscapePath();
			}
		}
	}

	/// <summary>
	/// Each frame the player stays in a treadmill trigger during labour state 1, the length of the
	/// motor's input vector becomes that treadmill's input power, so standing still gives 0. No
	/// power is written in other states.
	/// </summary>
	public virtual void  OnTriggerStay( UnityEngine.Collider other )
	{
		{
			string otherName = other.name;
			if ((otherName == "triggerTreadmill1"))
			{
				if ((this.labourState == 1))
				{
					this.treadmill1.inputPower = this.motor.inputMoveDirection.magnitude ;
				}
			}
			else
			{
				 if ((otherName == "triggerTreadmill2"))
				{
					if ((this.labourState == 1))
					{
						this.treadmill2.inputPower = this.motor.inputMoveDirection.magnitude ;
					}
				}
				else
				{
					 if ((otherName == "triggerTreadmill3"))
					{
						if ((this.labourState == 1))
						{
							this.treadmill3.inputPower = this.motor.inputMoveDirection.magnitude ;
						}
					}
					else
					{
						 if ((otherName == "triggerTreadmill4"))
						{
							if ((this.labourState == 1))
							{
								this.treadmill4.inputPower = this.motor.inputMoveDirection.magnitude ;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Leaving a treadmill trigger zeroes its input in any state, so power is not left applied
	/// after the player walks off.
	/// </summary>
	public virtual void  OnTriggerExit( UnityEngine.Collider other )
	{
		{
			string otherName = other.name;
			if ((otherName == "triggerTreadmill1"))
			{
				this.treadmill1.inputPower = 0 ;
			}
			else
			{
				 if ((otherName == "triggerTreadmill2"))
				{
					this.treadmill2.inputPower = 0 ;
				}
				else
				{
					 if ((otherName == "triggerTreadmill3"))
					{
						this.treadmill3.inputPower = 0 ;
					}
					else
					{
						 if ((otherName == "triggerTreadmill4"))
						{
							this.treadmill4.inputPower = 0 ;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returning IEnumerator lets Unity run this as a coroutine, so the drop can wait between runs.
	/// The other branches finish without yielding.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter( UnityEngine.Collider other )
	{
		string triggerName = other.name;
		if ((triggerName == "triggerRandomDrop"))
		{
			if ((this.randomState == 0))
			{
				this.randomState = 1 ;
				// Runs at level three are 7 to 12 and all lead above 12, so every drop takes
				// exactly four steps, e.g. 0, 2, 5, 9, 16.
				while (this.currentRandomRun <= 12)
				{
					this.currentRandomRun = this.NextRun(this.currentRandomRun);
					foreach (UnityEngine.Transform child in this.randomRuns[this.currentRandomRun - 1].transform)
					{
						child.gameObject.renderer.material.color = new UnityEngine.Color(1f, 1f, 1f, 1f) ;
					}
					// Each lit run is held for two seconds, so a full drop lasts eight seconds.
					yield return new UnityEngine.WaitForSeconds(2);
				}
				// Only endings 16 and 17 win, and they are reached through runs 8 or 9 and 10 or
				// 11. For example, 0, 1, 4, 9, 16 wins, while 0, 2, 6, 12, 19 fails.
				if ((this.currentRandomRun == 16) || (this.currentRandomRun == 17))
				{
					this.randomState = 2 ;
					UnityEngine.GameObject.Find("TowerBrain").SendMessage("revealSymbol", 1) ;
					UnityEngine.PlayerPrefs.SetInt("globalTowerLuck", 1);
					this.UpdateEscapePath();
				}
				else
				{
					// A miss resets the state and darkens every run so the drop can be retried.
					this.randomState = 0 ;
					this.currentRandomRun = 0 ;
					for (int run = 0; run < this.randomRuns.Length; run++)
					{
						foreach (UnityEngine.Transform child in this.randomRuns[run].transform)
						{
							child.gameObject.renderer.material.color = new UnityEngine.Color(0.22f, 0.26f, 0.22f, 1f) ;
						}
					}
				}
			}
		}
		else if ((triggerName == "triggerSkill01"))
		{
			// The panel number equals the trigger name's numeric suffix.
			this.TouchPanel(1);
		}
		else if ((triggerName == "triggerSkill02"))
		{
			this.TouchPanel(2);
		}
		else if ((triggerName == "triggerSkill03"))
		{
			this.TouchPanel(3);
		}
		else if ((triggerName == "triggerSkill04"))
		{
			this.TouchPanel(4);
		}
		else if ((triggerName == "triggerSkill05"))
		{
			this.TouchPanel(5);
		}
		else if ((triggerName == "triggerSkill06"))
		{
			this.TouchPanel(6);
		}
		else if ((triggerName == "triggerSkill07"))
		{
			this.TouchPanel(7);
		}
		else if ((triggerName == "triggerSkill08"))
		{
			this.TouchPanel(8);
		}
		else if ((triggerName == "triggerSkill09"))
		{
			this.TouchPanel(9);
		}
		else if ((triggerName == "triggerSkill10"))
		{
			this.TouchPanel(10);
		}
		else if ((triggerName == "triggerSkill11"))
		{
			this.TouchPanel(11);
		}
		else if ((triggerName == "triggerSkill12"))
		{
			this.TouchPanel(12);
		}
		else if ((triggerName == "triggerSkill13"))
		{
			this.TouchPanel(13);
		}
		else if ((triggerName == "triggerSkill14"))
		{
			this.TouchPanel(14);
		}
		else if ((triggerName == "triggerSkill15"))
		{
			this.TouchPanel(15);
		}
		else if ((triggerName == "triggerSkill16"))
		{
			this.TouchPanel(16);
		}
		else if ((triggerName == "triggerSkill17"))
		{
			this.TouchPanel(17);
		}
		else if ((triggerName == "triggerSkill18"))
		{
			this.TouchPanel(18);
		}
	}

	/// <summary>
	/// Advances when the touched panel is the current winner, then checks it against the killer
	/// list. After an advance, that list already belongs to the new step. No step's killers contain
	/// the previous step's winner, so a correct touch never resets itself. Other panels do nothing.
	/// </summary>
	public virtual void  TouchPanel( int panelNum )
	{
		if ((panelNum == this.skillWinner))
		{
			this.skillState++ ;
			this.UpdateSkillPanels(this.skillState);
		}
		if ((System.Convert.ToInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.skillKillers, "length")) > 0))
		{
			System.Collections.IEnumerator killerEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.skillKillers);
			int killerPanel ;
			while (killerEnumerator.MoveNext())
			{
				killerPanel = System.Convert.ToInt32(killerEnumerator.Current);
				if ((panelNum == killerPanel))
				{
					this.skillState = 0 ;
					this.UpdateSkillPanels(this.skillState);
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds one step's layout. It refills the timer, greys all plates and clears the killers,
	/// then picks the winner and killers for the given config and colours them.
	/// </summary>
	public virtual void  UpdateSkillPanels( int config )
	{
		this.skillTimer = 6 ;
		for (int i = 0; i < this.skillPlates.Length; i++)
		{
			this.skillPlates[i].renderer.material.color = new UnityEngine.Color(0.7f, 0.7f, 0.7f, 1f) ;
		}
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Clear", new object[]{}, typeof(UnityEngine.MonoBehaviour));
		switch (config)
		{
			case 0:
			{
				// Step 0 also refills the clock, since the countdown is idle until panel 10 is
				// touched.
				this.skillWinner = 10 ;
				for (int i = 0; i < this.skillClock.Length; i++)
				{
					this.skillClock[i].renderer.material.color = new UnityEngine.Color(1f, 0.5f, 0.5f, 1f) ;
				}
				break;
			}
			case 1:
			{
				this.skillWinner = 18 ;
				break;
			}
			case 2:
			{
				this.skillWinner = 6 ;
				break;
			}
			case 3:
			{
				this.skillWinner = 17 ;
				// Killers are stored as panel numbers and painted black at the end.
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{18}, typeof(UnityEngine.MonoBehaviour));
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{13}, typeof(UnityEngine.MonoBehaviour));
				break;
			}
			case 4:
			{
				this.skillWinner = 2 ;
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{1}, typeof(UnityEngine.MonoBehaviour));
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{4}, typeof(UnityEngine.MonoBehaviour));
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{5}, typeof(UnityEngine.MonoBehaviour));
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{6}, typeof(UnityEngine.MonoBehaviour));
				break;
			}
			case 5:
			{
				this.skillWinner = 10 ;
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{3}, typeof(UnityEngine.MonoBehaviour));
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{5}, typeof(UnityEngine.MonoBehaviour));
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{6}, typeof(UnityEngine.MonoBehaviour));
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{9}, typeof(UnityEngine.MonoBehaviour));
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{14}, typeof(UnityEngine.MonoBehaviour));
				break;
			}
			case 6:
			{
				this.skillWinner = 18 ;
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{6}, typeof(UnityEngine.MonoBehaviour));
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{9}, typeof(UnityEngine.MonoBehaviour));
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{11}, typeof(UnityEngine.MonoBehaviour));
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{14}, typeof(UnityEngine.MonoBehaviour));
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.skillKillers, "Push", new object[]{15}, typeof(UnityEngine.MonoBehaviour));
				break;
			}
			case 7:
			{
				for (int i = 0; i < this.skillClock.Length; i++)
				{
					this.skillClock[i].renderer.material.color = new UnityEngine.Color(1f, 0.5f, 0.5f, 1f) ;
				}
				// Winner 0 matches no panel trigger, so the sequence stays at 7.
				this.skillWinner = 0 ;
				UnityEngine.GameObject.Find("TowerBrain").SendMessage("revealSymbol", 2) ;
				UnityEngine.PlayerPrefs.SetInt("globalTowerSkill", 1);
				this.UpdateEscapePath();
				break;
			}
		}
		// Paints the winner plate red at index winner-1. Skipped when solved.
		if ((this.skillWinner > 0))
		{
			this.skillPlates[this.skillWinner - 1].renderer.material.color = new UnityEngine.Color(1f, 0.5f, 0.5f, 1f) ;
		}
		if ((System.Convert.ToInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(this.skillKillers, "length")) > 0))
		{
			System.Collections.IEnumerator killerEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.skillKillers);
			while (killerEnumerator.MoveNext())
			{
				int i = System.Convert.ToInt32(killerEnumerator.Current);
				// Killer plates are painted black after the winner.
				this.skillPlates[i - 1].renderer.material.color = new UnityEngine.Color(0f, 0f, 0f, 1f) ;
			}
		}
	}

	/// <summary>
	/// Picks the next run from two candidates. The integer form of Random.Range excludes its upper
	/// bound, so case 0 yields 1 or 2 and case 12 yields 19 or 20. Runs 4 and 5, 8 and 9, and 10
	/// and 11 share their candidates. Values above 12 return 0, but the drop loop stops before
	/// asking for them.
	/// </summary>
	public virtual int NextRun( int currentRun )
	{
		switch (currentRun)
		{
			case 0:
			{
				
					return UnityEngine.Random.Range(1, 3);
			}
			case 1:
			{
				
					return UnityEngine.Random.Range(3, 5);
			}
			case 2:
			{
				
					return UnityEngine.Random.Range(5, 7);
			}
			case 3:
			{
				
					return UnityEngine.Random.Range(7, 9);
			}
			case 4:
			{
				
					return UnityEngine.Random.Range(9, 11);
			}
			case 5:
			{
				
					return UnityEngine.Random.Range(9, 11);
			}
			case 6:
			{
				
					return UnityEngine.Random.Range(11, 13);
			}
			case 7:
			{
				
					return UnityEngine.Random.Range(13, 15);
			}
			case 8:
			{
				
					return UnityEngine.Random.Range(15, 17);
			}
			case 9:
			{
				
					return UnityEngine.Random.Range(15, 17);
			}
			case 10:
			{
				
					return UnityEngine.Random.Range(17, 19);
			}
			case 11:
			{
				
					return UnityEngine.Random.Range(17, 19);
			}
			case 12:
			{
				
					return UnityEngine.Random.Range(19, 21);
			}
			default:
			{
				
					return 0;
			}
		}
	}

	public void Main()
	{
	}
}
