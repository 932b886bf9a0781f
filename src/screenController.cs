using System;
using UnityEngine;

[Serializable]
public class screenController : MonoBehaviour
{
    public GameObject[] onScreens;
    public GameObject[] offScreens;


    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void TurnOnScreens()
    {
        // Turn off the old screens
        foreach (var s in offScreens)
            s.renderer.enabled = false;
        
        // Turn on the new ones
        foreach (var s in onScreens)
            s.renderer.enabled = true;
    }
}
