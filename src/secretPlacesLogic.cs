/*
 * Ramps the vignette intensity from 0 to 20 over 30 seconds through an iTween callback, then
 * records this level and fades out to the level named in exitPoint.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class secretPlacesLogic : MonoBehaviour
{
    public string exitPoint;

    public Vignetting borderObject;


    public virtual IEnumerator Start()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 20, "time", 30, "easetype", iTween.EaseType.linear, "onupdate", "SetIntensity"));

        yield return new WaitForSeconds(30);

        PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
        GameObject.Find("Faders").SendMessage("fadeoutBlack", exitPoint);
    }
    
    public virtual void Update()
    {
    }

    /// <summary>
    /// iTween calls this by name on each update of the ramp, so renaming it stops the vignette from
    /// changing.
    /// </summary>
    public virtual void SetIntensity(float newIntensity)
    {
        borderObject.vignetteIntensity = newIntensity;
    }
}
