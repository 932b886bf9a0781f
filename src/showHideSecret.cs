/*
 * Shows the renderer at start only when globalLighthouseSecrets is 1, and shows it whenever ShowMe
 * is called.
 */
using System;
using UnityEngine;

[Serializable]
public class showHideSecret : MonoBehaviour
{
    public virtual void Start()
    {
        if (PlayerPrefs.GetInt("globalLighthouseSecrets") == 1)
            renderer.enabled = true;
        else
            renderer.enabled = false;
    }


    public virtual void Update()
    {

    }

    public virtual void ShowMe()
    {
        renderer.enabled = true;
    }
}
