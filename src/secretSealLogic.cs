/*
 * Keeps a seal's broken state in the PlayerPrefs int named by sealVariable. A seal already marked
 * 1 is destroyed at start. The first entry into triggerSeal destroys it, emits shatter particles,
 * plays a sound and stores 1. Entering triggerExit loads exitRoom directly.
 */
using System;
using UnityEngine;

[Serializable]
public class secretSealLogic : MonoBehaviour
{
    public GameObject sealObject;
    public string exitRoom;
    public string sealVariable;
    public GameObject particleShatter;

    private bool shattered;


    public virtual void Start()
    {
        // Mark down where we are.
        PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);


        if (PlayerPrefs.GetInt(sealVariable, 0) == 1)
        {
            Destroy(sealObject);
            shattered = true;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        var objectName = other.name;
        
        if (objectName == "triggerSeal")
        {
            // The flag keeps a second trigger entry from replaying the effects once the seal is
            // gone.
            if (!shattered)
            {
                shattered = true;
                Destroy(sealObject);
                particleShatter.particleEmitter.emit = true;
                GameObject.Find("sndShatter").audio.Play();
                PlayerPrefs.SetInt(sealVariable, 1);
            }
        }
        else if (objectName == "triggerExit")
            Application.LoadLevel(exitRoom);
    }
}
