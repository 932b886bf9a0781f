/*
 * Fades the scene in and records it as the last level. When the player enters triggerExit, it
 * records the level again and fades out to MusicRoom.
 */
using System;
using UnityEngine;

[Serializable]
public class secretRoomLogic : MonoBehaviour
{
    public virtual void Start()
    {
        GameObject.Find("Faders").SendMessage("fadeinBlack");

        // Mark down where we are.
        PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
    }


    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        var objectName = other.name;
        if (objectName == "triggerExit")
        {
            // Mark down where we are.
            PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);

            GameObject.Find("Faders").SendMessage("fadeoutBlack", "MusicRoom");
        }
    }
}
