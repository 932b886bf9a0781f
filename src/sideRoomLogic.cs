/*
 * Places the player by the last level stored in PlayerPrefs, records the current level, and fades
 * out to another level when the player enters an exit trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class sideRoomLogic : MonoBehaviour
{
    public Vector3[] startingPosition;
    public Vector3[] startingRotation;


    public virtual void Start()
    {
        GameObject.Find("Faders").SendMessage("fadeinBlack");



        // Figure out where to spawn us
        var lastLevel = PlayerPrefs.GetString("globalLastLevel");

        // Index 0 serves arrivals from FourLampsV2 and index 1 serves arrivals from WaterRoom; any
        // other name leaves the scene position unchanged.
        if (lastLevel == "FourLampsV2")
        {
            gameObject.transform.position = startingPosition[0];
            gameObject.transform.localEulerAngles = startingRotation[0];
        }
        else if (lastLevel == "WaterRoom")
        {
            gameObject.transform.position = startingPosition[1];
            gameObject.transform.localEulerAngles = startingRotation[1];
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
        
        // The destination level travels as the message argument: a black fade leads to FourLampsV2
        // and a white fade to WaterRoom.
        if (objectName == "triggerExitFourLamps")
            GameObject.Find("Faders").SendMessage("fadeoutBlack", "FourLampsV2");

        else if (objectName == "triggerExitInvisibleMaze")
            GameObject.Find("Faders").SendMessage("fadeoutWhite", "WaterRoom");
    }
}
