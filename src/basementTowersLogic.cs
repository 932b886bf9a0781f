/*
 * Fades the scene in from white on load; LoadDemoCard fades to black and loads the DemoCard scene
 * through the Faders object.
 */
using UnityEngine;

public class basementTowersLogic : MonoBehaviour 
{
public ParticleEmitter[] waterEmitters;


public void Start () 
	{
    	GameObject.Find("Faders").SendMessage("fadeinWhite");
	}


public void Update () 
	{
		
	}
		

public void LoadDemoCard ()
	{
	GameObject.Find("Faders").SendMessage("fadeoutBlack", "DemoCard");
		
	}	


}
