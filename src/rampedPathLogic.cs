/*
 * Places the player by the last level stored in PlayerPrefs, hides a glyph already collected, and
 * records the current level. Entering an exit trigger starts a fade-out toward another level.
 * Entering the glyph trigger marks the glyph as collected, lights a rune on the HUD the first time
 * only, plays its sound and removes the glyph.
 */
using System;
using UnityEngine;

[Serializable]
public class rampedPathLogic : MonoBehaviour
{
    public Vector3[] startingPosition;
    public Vector3[] startingRotation;


    public virtual void Start()
    {
        var faders = GameObject.Find("Faders");
        faders.SendMessage("fadeinBlack");



        // Figure out where to spawn us
        var lastLevel = PlayerPrefs.GetString("globalLastLevel");

        if (lastLevel == "HubRoom")
        {
            gameObject.transform.position = startingPosition[0];
            gameObject.transform.localEulerAngles = startingRotation[0];
        }
        else if (lastLevel == "WaterRoom")
        {
            gameObject.transform.position = startingPosition[1];
            gameObject.transform.localEulerAngles = startingRotation[1];
        }

        // Hide the secret during 2nd run-throughs
        if (PlayerPrefs.GetInt("globalLighthouseSecret3") == 1)
        {
            // The glyph was collected earlier, so its mesh is hidden and its trigger destroyed to
            // keep it from firing again.
            GameObject.Find("HiddenGlyph").renderer.enabled = false;
            Destroy(GameObject.Find("triggerSecretGlyph"));
        }



        // Mark down where we are.
        PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
    }


    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        var objectName = other.name;
        
        if (objectName == "triggerExitHubRoom")
            GameObject.Find("Faders").SendMessage("fadeoutBlack", "HubRoom");

        else if (objectName == "triggerExitWaterRoom")
            GameObject.Find("Faders").SendMessage("fadeoutWhite", "WaterRoom");

        else if (objectName == "triggerSecretGlyph")
        {
            // This check runs before the flag is set below, so the rune light is sent only when
            // the glyph had not been collected yet.
            if (PlayerPrefs.GetInt("globalLighthouseSecret3", 0) == 0)
                GameObject.Find("RuneQuest").SendMessage("ShowLights", 2);
            
            
            PlayerPrefs.SetInt("globalLighthouseSecret3", 1);

            GameObject.Find("HiddenGlyph").audio.Play();
            GameObject.Find("HiddenGlyph").renderer.enabled = false;
            Destroy(GameObject.Find("triggerSecretGlyph"));
        }
    }
}
