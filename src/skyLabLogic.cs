/*
 * Runs a bell puzzle. Entering any of fifteen marker triggers plays its bell and feeds the marker
 * number into a five-slot history of the latest distinct hits, which a line renderer draws between
 * the matching spheres. When the history reads 1, 2, 6, 8, 13, or when U is pressed, the secret
 * door grows into view and its trigger is enabled. The revealed state is stored in PlayerPrefs, so
 * the next Start shows the door at once.
 */
using System;
using UnityEngine;

/// <summary>
/// this script requires the sphere setup I have to work properly, so it will have to be adapted for another project
/// </summary>
[Serializable]
public class skyLabLogic : MonoBehaviour
{
    /// <summary>
    /// The sphere for marker n sits at index n - 1, so at least fifteen entries are needed.
    /// </summary>
    public GameObject[] sphereSet;
    /// <summary>
    /// Number of filled history slots, from 0 to 5; it is also the vertex count of the line.
    /// </summary>
    private int lineMarker;
    private int[] markerSet;
    /// <summary>
    /// Starts at -1 so the first hit, always numbered 1 to 15, never counts as a repeat.
    /// </summary>
    private int lastMarker;
    public LineRenderer lineObject;
    public GameObject secretDoor;
    public GameObject secretTrigger;


    public skyLabLogic() => lastMarker = -1;

    
    public virtual void Start()
    {
        //array used in the sphere trigger
        markerSet = new int[5];
        // Zero matches no marker, so the pattern check below can only pass once all five slots
        // hold real hits.
        markerSet[0] = 0;
        markerSet[1] = 0;
        markerSet[2] = 0;
        markerSet[3] = 0;
        markerSet[4] = 0;

        // Reveal the room
        if (PlayerPrefs.GetInt("globalTowerSecretRoom", 0) == 1)
        {
            secretDoor.renderer.enabled = true;
            secretTrigger.collider.enabled = true;
        }
        else
        {
            secretDoor.renderer.enabled = false;
            // The door is flattened to almost zero height so SecretReveal can grow it back to y =
            // 1; a door revealed earlier keeps its scene scale.
            Vector3 doorScale = secretDoor.transform.localScale;
            doorScale.y = 0.001f;
            secretDoor.transform.localScale = doorScale;
            secretTrigger.collider.enabled = false;
        }

        
    } // Start
    
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.U))
            SecretReveal();
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        var objectName = other.name;
        
        // call method "hitmarker" with the marker number of which was hit
        if (objectName == "triggerMarker1")
        {
            GameObject.Find("sndBell01").audio.Play();
            HitMarker(1);
        }
        else if (objectName == "triggerMarker2")
        {
            GameObject.Find("sndBell02").audio.Play();
            HitMarker(2);
        }
        else if (objectName == "triggerMarker3")
        {
            GameObject.Find("sndBell03").audio.Play();
            HitMarker(3);
        }
        else if (objectName == "triggerMarker4")
        {
            GameObject.Find("sndBell04").audio.Play();
            HitMarker(4);
        }
        else if (objectName == "triggerMarker5")
        {
            GameObject.Find("sndBell05").audio.Play();
            HitMarker(5);
        }
        else if (objectName == "triggerMarker6")
        {
            GameObject.Find("sndBell06").audio.Play();
            HitMarker(6);
        }
        else if (objectName == "triggerMarker7")
        {
            GameObject.Find("sndBell07").audio.Play();
            HitMarker(7);
        }
        else if (objectName == "triggerMarker8")
        {
            GameObject.Find("sndBell08").audio.Play();
            HitMarker(8);
        }
        else if (objectName == "triggerMarker9")
        {
            GameObject.Find("sndBell09").audio.Play();
            HitMarker(9);
        }
        else if (objectName == "triggerMarker10")
        {
            GameObject.Find("sndBell10").audio.Play();
            HitMarker(10);
        }
        else if (objectName == "triggerMarker11")
        {
            GameObject.Find("sndBell11").audio.Play();
            HitMarker(11);
        }
        else if (objectName == "triggerMarker12")
        {
            GameObject.Find("sndBell12").audio.Play();
            HitMarker(12);
        }
        else if (objectName == "triggerMarker13")
        {
            GameObject.Find("sndBell13").audio.Play();
            HitMarker(13);
        }
        else if (objectName == "triggerMarker14")
        {
            GameObject.Find("sndBell14").audio.Play();
            HitMarker(14);
        }
        else if (objectName == "triggerMarker15")
        {
            GameObject.Find("sndBell15").audio.Play();
            HitMarker(15);
        }
        

        
    }//onTriggerEnter



    public virtual void HitMarker(int markerNum)
    {
        // Only an immediate repeat is ignored; hitting markers A, B, A still records all three.
        if (markerNum != lastMarker)
        {
            // Update the array
            if (lineMarker < 5)
            {
                markerSet[lineMarker] = markerNum;
                lineMarker++;
            }
            else if(lineMarker == 5)
            {
                // Once the history is full, the oldest entry shifts out; hits 3, 1, 2, 6, 8, 13
                // leave 1, 2, 6, 8, 13 and open the door.
                markerSet[0] = markerSet[1];
                markerSet[1] = markerSet[2];
                markerSet[2] = markerSet[3];
                markerSet[3] = markerSet[4];
                markerSet[4] = markerNum;

                lineMarker = 5;
            }

            // Refresh the line
            UpdateLine();
            // Set after the line refresh so the next call compares against the marker just added.
            lastMarker = markerNum;

            // Test the line for correct order
            if(markerSet[0] == 1 && markerSet[1] == 2 && markerSet[2] == 6 && markerSet[3] == 8 && markerSet[4] == 13)
                SecretReveal ();
        }
    }//HitMarker

    /// <summary>
    /// Can run more than once, from U or from the pattern completing again; each call stores the
    /// flag, plays the sound and restarts the scale tween.
    /// </summary>
    public virtual void SecretReveal ()
    {
        PlayerPrefs.SetInt("globalTowerSecretRoom", 1);

        GameObject.Find("sndMonolith").audio.Play();

        secretDoor.renderer.enabled = true;
        iTween.ScaleTo(secretDoor, iTween.Hash("y", 1, "islocal", true, "time", 5, "easetype", iTween.EaseType.linear));
        secretTrigger.collider.enabled = true;
    }//SecretReveal



    public virtual void UpdateLine()
    {
        // With fewer than two hits the line has fewer than two points and forms no segment.
        lineObject.SetVertexCount(lineMarker);

        // markerSet holds 1-based marker numbers, hence the - 1 to reach the matching sphere.
        for (var i = 0; i < lineMarker; i++)
            lineObject.SetPosition(i, sphereSet[markerSet[i]-1].transform.position);
    }//UpdateLine
}
