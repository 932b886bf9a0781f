/*
 * Spins the object about its y axis with a looping, linear iTween rotation at the rate set by
 * orbitSpeed.
 */
using System;
using UnityEngine;

[Serializable]
public class simpleOrbit : MonoBehaviour
{
    public float orbitSpeed;


    public simpleOrbit() => orbitSpeed = 1.0f;


    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        iTween.RotateBy(gameObject, iTween.Hash("y", 1, "speed", orbitSpeed, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
    }
}
