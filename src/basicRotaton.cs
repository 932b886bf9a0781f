/*
 * Spins this object every frame by speed degrees per second about its own axes; SetSpeed replaces
 * the rate.
 */
using UnityEngine;

public class basicRotaton : MonoBehaviour 
{
public Vector3 speed;


public basicRotaton ()
{
	
}


public void Update ()
{
transform.Rotate(Time.deltaTime * speed.x, Time.deltaTime * speed.y, Time.deltaTime * speed.z);
}

public void SetSpeed (Vector3 newRotation)
{
speed = newRotation;	
}

}
