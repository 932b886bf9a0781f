/*
 * Manages one collectible glyph whose collected state is kept as a PlayerPrefs int under the key
 * in globalVariable. On start, a glyph already marked 1 is hidden and its trigger destroyed. On
 * entering the trigger it lights a rune on the HUD, stores 1, plays the sound, hides the glyph and
 * removes the trigger, then passes the key to other scripts on the same object.
 */
using System;
using UnityEngine;

[Serializable]
public class secretCollect : MonoBehaviour
{
    public GameObject glyph;
    public GameObject glyphTrigger;

    /// <summary>
    /// Also chooses which rune RuneQuestHud lights; a key outside its list lights none.
    /// </summary>
    public string globalVariable;


    public virtual void Start()
    {
        // Is the glyph collected? Then remove it from the scene.
        if (PlayerPrefs.GetInt(globalVariable, 0) == 1)
        {
            glyph.renderer.enabled = false;
            Destroy(glyphTrigger);
        }
    }

    public virtual void Update()
    {

    }

    public virtual void OnTriggerEnter(Collider other)
    {
        var objectName = other.name;
        
        // Take a non-collected glyph and collect it.
        if (objectName == "triggerSecretGlyph")
        {
            // The rune is lit on every entry, but the trigger is destroyed just below and Start
            // destroys it when already collected, so this runs at most once per scene load.
            RuneQuestHud();

            PlayerPrefs.SetInt(globalVariable, 1);
            GameObject.Find("HiddenGlyph").audio.Play();

            glyph.renderer.enabled = false;
            Destroy(glyphTrigger);

            // DontRequireReceiver lets the message go out even when no component on this object
            // handles CollectGlyph.
            gameObject.SendMessage("CollectGlyph", globalVariable, SendMessageOptions.DontRequireReceiver);
        }
    }

    // Light a specific rune.
    public virtual void RuneQuestHud()
    {
        // Tower keys 1 to 6 map to lights 6 to 11, and garden keys 1 to 6 map to lights 12 to 17.
        if (globalVariable == "globalTowerSecret1")
            GameObject.Find("RuneQuest").SendMessage("ShowLights", 6);
        else if (globalVariable == "globalTowerSecret2")
            GameObject.Find("RuneQuest").SendMessage("ShowLights", 7);
        else if (globalVariable == "globalTowerSecret3")
            GameObject.Find("RuneQuest").SendMessage("ShowLights", 8);
        else if (globalVariable == "globalTowerSecret4")
            GameObject.Find("RuneQuest").SendMessage("ShowLights", 9);
        else if (globalVariable == "globalTowerSecret5")
            GameObject.Find("RuneQuest").SendMessage("ShowLights", 10);
        else if (globalVariable == "globalTowerSecret6")
            GameObject.Find("RuneQuest").SendMessage("ShowLights", 11);
        else if (globalVariable == "globalGardenSecret1")
            GameObject.Find("RuneQuest").SendMessage("ShowLights", 12);
        else if (globalVariable == "globalGardenSecret2")
            GameObject.Find("RuneQuest").SendMessage("ShowLights", 13);
        else if (globalVariable == "globalGardenSecret3")
            GameObject.Find("RuneQuest").SendMessage("ShowLights", 14);
        else if (globalVariable == "globalGardenSecret4")
            GameObject.Find("RuneQuest").SendMessage("ShowLights", 15);
        else if (globalVariable == "globalGardenSecret5")
            GameObject.Find("RuneQuest").SendMessage("ShowLights", 16);
        else if (globalVariable == "globalGardenSecret6")
            GameObject.Find("RuneQuest").SendMessage("ShowLights", 17);
    }//RuneQuestHud
}//secretCollect
