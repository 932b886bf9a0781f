/*
 * Plays a scripted cutscene as one coroutine. It records the level and hides two meshes, then,
 * after set delays, tweens two glyph objects into place, switches through four cameras, starts a
 * particle emitter, shows the meshes, moves another object and finally loads GardenSecretRoom.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class secretEnding : MonoBehaviour
{
    public GameObject lighthouseObject;
    public GameObject gardenObject;
    public GameObject rex;
    public GameObject rexMesh;
    public GameObject coffee;
    public GameObject coffeeMesh;

    /// <summary>
    /// Needs at least four entries, each with a Camera; the sequence hands the view from index 0 to
    /// 3 in turn.
    /// </summary>
    public GameObject[] cameraPos;


    public virtual IEnumerator Start()
    {
        PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);

        rexMesh.renderer.enabled = false;
        coffeeMesh.renderer.enabled = false;


        // The waits add up to 3, 5, 3, 5 and 6 seconds, so the next level loads about 22 seconds
        // after start.
        yield return new WaitForSeconds(3.0f);


        audio.Play();


        // Move the glyphs into a new position
        iTween.MoveTo(gardenObject, iTween.Hash("x",33, "z", -110, "time", 5, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gardenObject, iTween.Hash("y", 180, "time", 5, "easetype", iTween.EaseType.linear));

        iTween.MoveTo(lighthouseObject, iTween.Hash("x",45, "y", 105, "z", -80, "time", 5, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(lighthouseObject, iTween.Hash("x",90, "time", 5, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(5.0f);

        // Get the lighthouse to run, sparking the thinger
        cameraPos[0].camera.enabled = false;
        cameraPos[1].camera.enabled = true;
        coffee.particleEmitter.emit = true;


        yield return new WaitForSeconds(3.0f);

        rexMesh.renderer.enabled = true;
        coffeeMesh.renderer.enabled = true;

        cameraPos[1].camera.enabled = false;
        cameraPos[2].camera.enabled = true;

        iTween.MoveTo(rex, iTween.Hash("z", -64, "time", 3, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(5.0f);
        
        cameraPos[2].camera.enabled = false;
        cameraPos[3].camera.enabled = true;

        yield return new WaitForSeconds(6.0f);
        
        // Finish the game
        Application.LoadLevel("GardenSecretRoom");
    }

    public virtual void Update()
    {
    }
}
