/*
 * Holds inspector references to a light and an array of rings; its Update does nothing.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class darkeningGreatMachine : MonoBehaviour
{
	public Light machineLight;

	public GameObject[] machineRings;

	public virtual void Update()
	{
	}
}
