/*
 * Spawns the player at an entry point chosen by the last level stored in PlayerPrefs, then records
 * the current level so the next scene can do the same. Each frame it cross-fades five music
 * sources by the player's height, one per 24-unit band. Trigger entries start a fade-out to
 * another level, reload the current one, or switch on the static screens in timed steps. Leaving
 * the room trigger stops that sequence and hides every screen again.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class platformStairsLogic : MonoBehaviour
{
    /// <summary>
    /// Indexed in step with startingRotation: entry 0 is for arriving from HubRoom, 1 from
    /// InvisibleMaze and 2 from SidePath.
    /// </summary>
    public Vector3[] startingPosition;
    public Vector3[] startingRotation;


    public GameObject[] staticScreens;

    /// <summary>
    /// Needs at least five sources, since Update writes the volume of indices 0 to 4.
    /// </summary>
    public AudioSource[] musicClips;


    public virtual void Start()
    {
        var faders = GameObject.Find("Faders");
        faders.SendMessage("fadeinWhite");


        // Figure out where to spawn us
        var lastLevel = PlayerPrefs.GetString("globalLastLevel");

        // If the stored name matches none of these, the object keeps its scene position.
        if (lastLevel == "HubRoom")
        {
            gameObject.transform.position = startingPosition[0];
            gameObject.transform.localEulerAngles = startingRotation[0];
        }
        else if (lastLevel == "InvisibleMaze")
        {
            gameObject.transform.position = startingPosition[1];
            gameObject.transform.localEulerAngles = startingRotation[1];
        }
        else if (lastLevel == "SidePath")
        {
            gameObject.transform.position = startingPosition[2];
            gameObject.transform.localEulerAngles = startingRotation[2];
        }


        // Mark down where we are.
        PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);


        foreach (var s in staticScreens)
            s.renderer.enabled = false;
    }
    
    public virtual void Update()
    {
       // InverseLerp clamps to 0..1, so each source is silent below its band and stays at full
       // volume above it; at y = 6, source 0 is 1, source 1 is 0.5 and the higher ones are 0.
       musicClips[0].volume = Mathf.InverseLerp(-30, -6, gameObject.transform.position.y);
       musicClips[1].volume = Mathf.InverseLerp(-6, 18, gameObject.transform.position.y);
       musicClips[2].volume = Mathf.InverseLerp(18, 42, gameObject.transform.position.y);
       musicClips[3].volume = Mathf.InverseLerp(42, 66, gameObject.transform.position.y);
       musicClips[4].volume = Mathf.InverseLerp(66, 90, gameObject.transform.position.y);
    }
    
    /// <summary>
    /// Returning IEnumerator lets Unity run this as a coroutine, so the room branch can pause
    /// between screen steps.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        var objectName = other.name;
        if (objectName == "triggerExitHubRoom")
            GameObject.Find("Faders").SendMessage("fadeoutBlack", "HubRoom");

        else if (objectName == "triggerExitInvisibleMaze")
            GameObject.Find("Faders").SendMessage("fadeoutWhite", "InvisibleMaze");

        else if (objectName == "triggerExitSidePath")
            GameObject.Find("Faders").SendMessage("fadeoutWhite", "SidePath");

        else if (objectName == "triggerSpawnPlane")
            Application.LoadLevel(Application.loadedLevel);

        else if (objectName == "triggerRoom")
        {
            GameObject.Find("soundStatic").audio.Play();

            // Screens light in the order 7, then 0, then 1 and 2, then 3 and 4, then 5 and 6, each
            // step half a second after the last, so staticScreens needs at least eight entries.
            staticScreens[7].renderer.enabled = true;

            yield return new WaitForSeconds(0.5f);

            staticScreens[0].renderer.enabled = true;

            yield return new WaitForSeconds(0.5f);

            staticScreens[1].renderer.enabled = true;
            staticScreens[2].renderer.enabled = true;

            yield return new WaitForSeconds(0.5f);

            staticScreens[3].renderer.enabled = true;
            staticScreens[4].renderer.enabled = true;

            yield return new WaitForSeconds(0.5f);

            staticScreens[5].renderer.enabled = true;
            staticScreens[6].renderer.enabled = true;
            
            
        }
    }
    
    public virtual void OnTriggerExit(Collider other)
    {
        var objectName = other.name;
        
        if (objectName == "triggerRoom")
        {
            GameObject.Find("soundStatic").audio.Stop();
            // Ends a reveal still waiting on its delays, so no screen turns back on after the hide
            // loop below.
            StopAllCoroutines();

            foreach (var s in staticScreens)
                s.renderer.enabled = false;
        }
    }
}
