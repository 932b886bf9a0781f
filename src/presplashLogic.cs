/*
 * Hides the cursor and runs a timed splash: after 4 seconds the texture fades in, 10 seconds later
 * it fades out, and 6 seconds after that NewIntro loads. Space or Escape loads NewIntro at any
 * time.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class presplashLogic : MonoBehaviour
{
    private float fadeSpeed;
    private float currentFade;


    public virtual IEnumerator Start()
    {
        Screen.showCursor = false;
        yield return new WaitForSeconds(4);

        currentFade = 0;
        fadeSpeed = 0.05f;

        yield return new WaitForSeconds(10);

        currentFade = 1;
        fadeSpeed = -0.15f;

        yield return new WaitForSeconds(6);

        Application.LoadLevel("NewIntro");
    }
    
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
            Application.LoadLevel("NewIntro");
        
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("NewIntro");
        

        // Alpha is capped at 0.5, so fading in at 0.05 per second takes 10 seconds to reach the
        // cap, and the fade-out from the clamped 0.5 reaches 0 in about 3.3 seconds.
        currentFade = Mathf.Clamp(currentFade + fadeSpeed * Time.deltaTime, 0, 0.5f);
        
        Color transparency = guiTexture.color;
        transparency.a = currentFade;
        guiTexture.color = transparency;
    }
}
