/*
 * Runs the life temple puzzle: held jump input drops the floor pieces, and named triggers either
 * lock them, respawn the player and restore them, or start activation. Activation grows the center
 * ball, then starts the particle stream and three looping ring rotations. It is saved to
 * PlayerPrefs so Start can rebuild the finished state, with floors locked, on later loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class gardenLifeTempleLogic : MonoBehaviour
{
    public GameObject[] floorPieces;
    public GameObject[] rings;
    public GameObject centerBall;
    public GameObject stream;
    public GameObject repsawnPoint;
    /// <summary>
    /// Stays 0 until the startup trigger fires, so activation runs at most once per load.
    /// </summary>
    private int levelState = 0;

    void  Start (){
        stream.particleEmitter.emit = false;
        centerBall.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
        if(PlayerPrefs.GetInt("globalGardenTempleLife",0) == 1){
            levelState = 1;
            StartCoroutine(StartRings());
            stream.particleEmitter.emit = true;
            centerBall.transform.localScale = new Vector3(0.6f,0.6f,0.6f);
            foreach(GameObject floor in floorPieces){
                floor.SendMessage("Lock");
            }
        }
    }
    
    void  Update (){
        // Drop is sent every frame a jump key is held; the floor script ignores pieces already
        // falling or locked.
        if(cInput.GetKey("Jump") || cInput.GetKey("Mouse Jump") || cInput.GetKey("Joystick Jump")){
            foreach(GameObject floor in floorPieces){
                floor.SendMessage("Drop");
            }
        }
    }
    
    /// <summary>
    /// Written as a coroutine so the failure branch can wait before resetting the floors.
    /// </summary>
    IEnumerator  OnTriggerEnter ( Collider other){
        if(other.name == "triggerCrossing"){
            foreach(GameObject floor in floorPieces){
                floor.SendMessage("Lock");
            }
        }else if(other.name == "triggerFailure"){
            GameObject.Find("Faders").SendMessage("fadeinWhite",0,SendMessageOptions.DontRequireReceiver);
            GameObject.Find("sndWhiteFlash").audio.Play();
            // Floors are reset 0.1 seconds after the player is moved to the respawn point.
            transform.position = repsawnPoint.transform.position;
            yield return new WaitForSeconds(0.1f);
            foreach(GameObject floor in floorPieces){
                floor.SendMessage("Reset");
            }
        }else if(other.name == "triggerStartup"){
            if(levelState == 0){
                levelState = 1;
                GameObject.Find("sndHit1").audio.Play();
                GameObject.Find("sndMysticGrow").audio.Play();
                StartCoroutine(StartRings());
                PlayerPrefs.SetInt("globalGardenTempleLife",1);
                GameObject.Find("GardenSymbol").SendMessage("revealSymbol",3);
            }
        }
    }
    
    /// <summary>
    /// The ball reaches 0.6 scale after six seconds, then the beam sound, stream and rings start;
    /// rings needs at least three elements. On a restored load the ball is already 0.6, so the
    /// tween changes nothing and only delays the beam.
    /// </summary>
    IEnumerator  StartRings (){
        iTween.ScaleTo(centerBall, iTween.Hash("scale", new Vector3(0.6f,0.6f,0.6f), "time", 6, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(6);
        GameObject.Find("sndBeam").audio.Play();
        stream.particleEmitter.emit = true;
        iTween.RotateBy(rings[0], iTween.Hash("x", 1, "speed", 100, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.RotateBy(rings[1], iTween.Hash("z", 1, "speed", 80, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.RotateBy(rings[2], iTween.Hash("x", 1, "z", 1, "speed", 120, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }
}
