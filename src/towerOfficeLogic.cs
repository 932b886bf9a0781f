/*
 * When a collider named triggerBackExit is entered, asks Faders to fade out to black toward
 * TowerTeleport.
 */
using System;
using UnityEngine;

[Serializable]
public class towerOfficeLogic : MonoBehaviour
{
	public void Update () {}
	
    public void OnTriggerEnter(Collider other)
    {
	    string name = other.name;
	    if(name == ("triggerBackExit")){ GameObject.Find("Faders").SendMessage("fadeoutBlack", "TowerTeleport") ; }
	}
	
	public void Main () {}
}
