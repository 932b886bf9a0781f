/*
 * Runs a lift scene that links TowerLowerHub and TowerMine. Start fades in and chooses the resting
 * state from the saved last level, then records this scene as the last level. The panel trigger
 * runs an 8.9 s coroutine ride that loops a passing wall, slides screenCube, swaps console symbols
 * and emits particles. The ride then calls LiftStopped and swaps the door plates. The exit trigger
 * fades out toward the scene that matches the resting state, and the door area trigger lowers the
 * door block on entry and raises it on exit. States 1 and 3 are resting; 2 and 4 are riding.
 */
using Boo.Lang;
using System.Collections;
[System.Serializable]
public class towerMineLiftLogic : UnityEngine.MonoBehaviour
{
    #region Fields
    public UnityEngine.GameObject passingWallUpper;
    public UnityEngine.GameObject passingWallLower;
    public UnityEngine.GameObject doorBlock;
    public UnityEngine.GameObject[] doorPlates;
    public UnityEngine.GameObject[] consoleSymbols;
    public UnityEngine.GameObject[] particleSets;
    public UnityEngine.GameObject screenCube;
    #endregion
    /// <summary>
    /// A value of 1 means the lift rests at the TowerLowerHub side, and 3 means the TowerMine side.
    /// The value stays 1 if the last level is neither.
    /// </summary>
    private int liftState;
    public towerMineLiftLogic()
    {
        liftState = 1;
    }
    #region Methods
    public virtual void Start()
    {
        UnityEngine.GameObject.Find("Faders").SendMessage("fadeinBlack");
        // The last level must be read before it is overwritten below, or every arrival would look
        // like it came from this scene.
        string lastLevel = UnityEngine.PlayerPrefs.GetString("globalLastLevel");
        switch (lastLevel)
        {
            case "TowerLowerHub":
                liftState = 1;
                doorPlates[0].renderer.enabled = true;
                doorPlates[1].renderer.enabled = false;
                break;
            case "TowerMine":
                liftState = 3;
                doorPlates[1].renderer.enabled = true;
                doorPlates[0].renderer.enabled = false;
                // Sets the screen to 0.18, where the 1-to-3 ride leaves it, so arriving from
                // TowerMine matches the state after that ride.
                var screenPosition = screenCube.transform.localPosition;
                screenPosition.x = 0.18f;
                screenCube.transform.localPosition = screenPosition;
                break;
        }
        UnityEngine.PlayerPrefs.SetString("globalLastLevel", UnityEngine.Application.loadedLevelName);
    }
    public virtual void Update()
    {
    }
    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider other)
    {
        string triggerName = other.name;
        switch (triggerName)
        {
            case "triggerPanel":
                if (liftState == 1)
                {
                    UnityEngine.GameObject.Find("sndTrigger").audio.Play();
                    liftState = 2;
                    var wallPosition = passingWallLower.transform.position;
                    wallPosition.y = -23.17f;
                    passingWallLower.transform.position = wallPosition;
					// The wall is set to world y -23.17, then moved to local y 25.88 each second.
					// The loop makes it restart until iTween.Stop.
					iTween.MoveTo(passingWallLower, new Boo.Lang.Hash {{"y",25.88f},{"time",1},{"easetype",iTween.EaseType.linear},{"islocal",true},{"looptype",iTween.LoopType.loop}});
					iTween.MoveTo(screenCube, new Boo.Lang.Hash {{"x",0.18f},{"time",9},{"islocal",true},{"easetype",iTween.EaseType.linear}});
                    UnityEngine.GameObject.Find("sndElevator").audio.Play();
                    consoleSymbols[0].renderer.enabled = false;
                    consoleSymbols[1].renderer.enabled = true;
                    particleSets[1].particleEmitter.emit = true;
                    // Ends the ride just before the 9 s screen tween would finish.
                    yield return new UnityEngine.WaitForSeconds(8.9f);
                    particleSets[1].particleEmitter.emit = false;
                    UnityEngine.GameObject.Find("sndElevator").audio.Stop();
                    consoleSymbols[0].renderer.enabled = true;
                    consoleSymbols[1].renderer.enabled = false;
                    iTween.Stop(passingWallLower);
                    // A direct call, not an iTween callback, moves state 2 to 3. The door plates
                    // then match Start's TowerMine case.
                    this.LiftStopped();
                    doorPlates[1].renderer.enabled = true;
                    doorPlates[0].renderer.enabled = false;
                }
                else if (liftState == 3)
                {
                    UnityEngine.GameObject.Find("sndTrigger").audio.Play();
                    liftState = 4;
                    var wallPosition = passingWallUpper.transform.position;
                    wallPosition.y = 25.88f;
                    passingWallUpper.transform.position = wallPosition;
					// Mirrors the upward ride with the upper wall moving from 25.88 down to -23.17
					// and particle set 0. It ends in state 1 with plate 0 shown, as in Start's
					// TowerLowerHub case.
					iTween.MoveTo(passingWallUpper, new Boo.Lang.Hash {{"y",-23.17f},{"time",1},{"easetype",iTween.EaseType.linear},{"islocal",true},{"looptype",iTween.LoopType.loop}});
					iTween.MoveTo(screenCube, new Boo.Lang.Hash {{"x",-0.3f},{"time",9},{"islocal",true},{"easetype",iTween.EaseType.linear}});
                    UnityEngine.GameObject.Find("sndElevator").audio.Play();
                    consoleSymbols[0].renderer.enabled = false;
                    consoleSymbols[1].renderer.enabled = true;
                    particleSets[0].particleEmitter.emit = true;
                    yield return new UnityEngine.WaitForSeconds(8.9f);
                    particleSets[0].particleEmitter.emit = false;
                    UnityEngine.GameObject.Find("sndElevator").audio.Stop();
                    consoleSymbols[0].renderer.enabled = true;
                    consoleSymbols[1].renderer.enabled = false;
                    iTween.Stop(passingWallUpper);
                    this.LiftStopped();
                    doorPlates[0].renderer.enabled = true;
                    doorPlates[1].renderer.enabled = false;
                }
                break;
            case "triggerExit":
                // During a ride (states 2 and 4) the exit does nothing, so the scene can't be left
                // mid-travel.
                if (liftState == 1)
                {
                    UnityEngine.GameObject.Find("Faders").SendMessage("fadeoutBlack", "TowerLowerHub");
                }
                else if (liftState == 3)
                {
                    UnityEngine.GameObject.Find("Faders").SendMessage("fadeoutBlack", "TowerMine");
                }
                break;
            case "triggerDoorArea":
                // The door opens only while resting.
                if (liftState == 1 || liftState == 3)
                {
					iTween.MoveTo(doorBlock, new Boo.Lang.Hash {{"y",-2.3f},{"time",1},{"easetype",iTween.EaseType.easeInOutSine}});
                }
                break;
        }
    }
    public virtual void OnTriggerExit(UnityEngine.Collider other)
    {
        string triggerName = other.name;
        switch (triggerName)
        {
            case "triggerDoorArea":
				// Leaving always moves the block back to y 1.5, whatever the state.
				iTween.MoveTo(doorBlock, new Boo.Lang.Hash {{"y",1.5f},{"time",1},{"easetype",iTween.EaseType.easeInOutSine}});
                break;
        }
    }
    public virtual void LiftStopped()
    {
        // States 1 and 3 stay as they are.
        switch (liftState)
        {
            case 2:
                liftState = 3;
                break;
            case 4:
                liftState = 1;
                break;
        }
    }
    public virtual void Main()
    {
    }
    #endregion
}
