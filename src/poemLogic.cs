using System;
using UnityEngine;

[Serializable]
public class poemLogic : MonoBehaviour
{
    public GameObject distortedText;
    public GameObject actualText;

    public float closeRange;
    public float farRange;
    public float playerDistance;

    private float ratio;
    private float newAlpha;


    public poemLogic()
    {
        closeRange = 5.0f;
        farRange = 10.0f;
    }

    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        // Find out the distance between the player and the watcher
        playerDistance = Vector3.Distance(new Vector3(transform.position.x, 0, transform.position.z), new Vector3(Camera.main.transform.position.x, 0, Camera.main.transform.position.z));

        // Use the distance to make a ratio
        ratio = Mathf.InverseLerp(closeRange, farRange, playerDistance);

        // Use the ratio to get a number between 0 and 1
        newAlpha = Mathf.Lerp(0, 1, ratio);

        // Use the new number to set the transparency of the distorted text
        Color transparency = distortedText.renderer.material.color;
        transparency.a = newAlpha;
        distortedText.renderer.material.color = transparency;


        // Get the inverse of the number, to use for the real text
        var inverseAlpha = 1 - newAlpha;

        // Finally, use the new number to set the transparency of the actual text
        Color transparency2 = actualText.renderer.material.color;
        transparency2.a = inverseAlpha;
        actualText.renderer.material.color = transparency2;
    }
}
