/*
 * Six seconds after the scene starts, asks the Faders object to fade out to white toward
 * TowerOffice.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class towerOfficeLiftLogic : MonoBehaviour
{
	public IEnumerator Start()
	{
		yield return new WaitForSeconds(6);
		GameObject.Find("Faders").SendMessage("fadeoutWhite", "TowerOffice") ;
	}
	
	public void Update () {}
	
	public void Main () {}
}
