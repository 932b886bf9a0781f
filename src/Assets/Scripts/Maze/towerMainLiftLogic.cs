/*
 * Runs a dome and a two-way lift in one scene, driven by saved PlayerPrefs flags and by named
 * trigger colliders. Start hides the dome and symbol pieces that earlier play already cleared.
 * OnTriggerEnter starts the dome animation or a 45 second lift ride. Update then advances the
 * dome's shader value and keeps this object above the pressure pad while the lift moves. liftState
 * cycles 1, 2, 3, 4: OnTriggerEnter starts each ride, and LiftStopped, called by iTween when the
 * tween completes, ends it.
 */
using System.Collections;
[System.Serializable]
public class towerMainLiftLogic : UnityEngine.MonoBehaviour
{
    #region Fields
    /// <summary>
    /// Scales dome speed: Update adds deltaTime * 17 / domeOpenTimer, so at 6 the value climbs
    /// about 2.83 per second.
    /// </summary>
    private float domeOpenTimer;
    public UnityEngine.GameObject Dome;
    private bool domeAnimating;
    /// <summary>
    /// Written to the dome material's "_d" float. It runs from -17 up to at least 1, which is 18
    /// units, so about 6.35 s at the default rate.
    /// </summary>
    private float domeSection;
    public UnityEngine.GameObject liftObject;
    public UnityEngine.GameObject collideObject;
    public UnityEngine.GameObject pressurePad;
    public UnityEngine.GameObject[] symbolPieces;
    /// <summary>
    /// 1 is resting before the upward ride, 2 is moving to local y 121, 3 is resting after it, and
    /// 4 is moving to y -0.08.
    /// </summary>
    private int liftState;
    public UnityEngine.GameObject pedestalRing;
    #endregion
    public towerMainLiftLogic()
    {
        domeOpenTimer = 6.0f;
        domeSection = -17.0f;
        liftState = 1;
    }
    #region Methods
    public virtual void Start()
    {
        // If the dome was opened in saved play, hide the dome and all four symbols and drop its
        // collider. symbolPieces therefore needs at least four entries.
        if (UnityEngine.PlayerPrefs.GetInt("globalTowerDome", 0) == 1)
        {
            Dome.renderer.enabled = false;
            Dome.collider.enabled = false;
            symbolPieces[0].renderer.enabled = false;
            symbolPieces[1].renderer.enabled = false;
            symbolPieces[2].renderer.enabled = false;
            symbolPieces[3].renderer.enabled = false;
        }
        // Each cleared area hides only its own symbol. Index 3 is hidden only together with the
        // dome.
        if (UnityEngine.PlayerPrefs.GetInt("globalTowerPower", 0) == 1)
        {
            symbolPieces[0].renderer.enabled = false;
        }
        if (UnityEngine.PlayerPrefs.GetInt("globalTowerFactory", 0) == 1)
        {
            symbolPieces[1].renderer.enabled = false;
        }
        if (UnityEngine.PlayerPrefs.GetInt("globalTowerMine", 0) == 1)
        {
            symbolPieces[2].renderer.enabled = false;
        }
    }
    public virtual void Update()
    {
        if (domeAnimating == true)
        {
            domeSection += UnityEngine.Time.deltaTime * (17 / domeOpenTimer);

            Dome.renderer.material.SetFloat("_d", domeSection);
            // SetFloat runs before this check, so the last frame may send a value slightly above
            // 1.
            if (domeSection >= 1)
            {
                domeAnimating = false;
                Dome.collider.enabled = false;
                // The flag was already saved when the animation began, so reloading mid-animation
                // still starts with the dome hidden.
                UnityEngine.PlayerPrefs.SetInt("globalTowerDome", 1);
            }
        }
        // While a ride runs, keep this object at least 1 unit above the pad. For example, with the
        // pad at y 40 and the object at 40.5, it is set to 41. It is only raised, never lowered.
        if (liftState == 2 || liftState == 4)
        {
            if (transform.position.y - 1 < pressurePad.transform.position.y)
            {
                var position = transform.position;
                position.y = pressurePad.transform.position.y + 1;
                transform.position = position;
            }
        }
    }
    /// <summary>
    /// Unity runs this as a coroutine because it returns IEnumerator, so the 45 s waits don't block
    /// later triggers.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider other)
    {
        string triggerName = other.name;
        switch (triggerName)
        {
            // Places the lift at local y 121 and state 3 at once, as if the upward ride had
            // finished.
            case "triggerUpperHack":
                liftState = 3;
                var liftPosition = liftObject.transform.localPosition;
                liftPosition.y = 121;
                liftObject.transform.localPosition = liftPosition;
                break;
            case "triggerOpenDome":
                // Opens the dome only once, and only after the power, factory and mine flags are
                // all 1.
                if (UnityEngine.PlayerPrefs.GetInt("globalTowerDome", 0) == 0 && UnityEngine.PlayerPrefs.GetInt("globalTowerPower", 0) == 1 && UnityEngine.PlayerPrefs.GetInt("globalTowerFactory", 0) == 1 && UnityEngine.PlayerPrefs.GetInt("globalTowerMine", 0) == 1)
                {
                    symbolPieces[0].renderer.enabled = false;
                    symbolPieces[1].renderer.enabled = false;
                    symbolPieces[2].renderer.enabled = false;
                    symbolPieces[3].renderer.enabled = false;
                    UnityEngine.PlayerPrefs.SetInt("globalTowerDome", 1);
                    UnityEngine.GameObject.Find("sndGlow").audio.Play();
                    domeAnimating = true;
                }
                break;
            case "triggerTriggerLift":
                // Trigger hits in states 2 and 4 do nothing, so a ride can't be restarted
                // mid-travel.
                if (liftState == 1)
                {
                    UnityEngine.GameObject.Find("sndYes").audio.Play();
                    liftState = 2;
					// On completion iTween calls LiftStopped on this object (state 2 to 3). The 45
					// s wait matches the tween time to switch off the collider, ring speed and
					// sound.
					iTween.MoveTo(liftObject, new Boo.Lang.Hash {{"y",121},{"time",45},{"easetype",iTween.EaseType.linear},{"islocal",true},{"oncomplete","LiftStopped"},{"oncompletetarget",gameObject}});
                    UnityEngine.GameObject.Find("sndElevator").audio.Play();
                    collideObject.collider.enabled = true;
                    pedestalRing.SendMessage("SetSpeed", new UnityEngine.Vector3(0, 70, 0));
                    yield return new UnityEngine.WaitForSeconds(45);
                    collideObject.collider.enabled = false;
                    pedestalRing.SendMessage("SetSpeed", new UnityEngine.Vector3(0, 0, 0));
                    UnityEngine.GameObject.Find("sndElevator").audio.Stop();
                }
                else if (liftState == 3)
                {
                    UnityEngine.GameObject.Find("sndYes").audio.Play();
                    liftState = 4;
					// Unlike the upward tween, this one has no islocal entry.
					iTween.MoveTo(liftObject, new Boo.Lang.Hash {{"y",-0.08f},{"time",45},{"easetype",iTween.EaseType.linear},{"oncomplete","LiftStopped"},{"oncompletetarget",gameObject}});
                    UnityEngine.GameObject.Find("sndElevator").audio.Play();
                    collideObject.collider.enabled = true;
                    pedestalRing.SendMessage("SetSpeed", new UnityEngine.Vector3(0, -70, 0));
                    yield return new UnityEngine.WaitForSeconds(45);
                    collideObject.collider.enabled = false;
                    pedestalRing.SendMessage("SetSpeed", new UnityEngine.Vector3(0, 0, 0));
                    UnityEngine.GameObject.Find("sndElevator").audio.Stop();
                }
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
