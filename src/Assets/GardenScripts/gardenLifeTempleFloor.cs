/*
 * Drops one floor piece to y = -30 when the main camera passes a depth or a Drop message arrives,
 * and returns it to its starting height on Reset or Lock; nothing here sets movable back to true
 * after Lock.
 */
using UnityEngine;

[System.Serializable]
public class gardenLifeTempleFloor : MonoBehaviour
{
    public bool movable = true;
    public float fallDistance;
    private float startingY;
    private bool stillUp = true;

    void  Start (){
        startingY = transform.position.y;
    }
    
    void  Reset (){
        Vector3 position = transform.position;
        position.y = startingY;
        transform.position = position;
        stillUp = true;
        iTween.Stop(gameObject);
    }
    
    void  Lock (){
        Vector3 position = transform.position;
        position.y = startingY;
        transform.position = position;
        stillUp = true;
        movable = false;
        iTween.Stop(gameObject);
    }
    
    void  Drop (){
        if(movable && stillUp){
            // Clearing stillUp before tweening keeps later calls from restarting the one-second
            // fall.
            stillUp = false;
            iTween.MoveTo(gameObject, iTween.Hash("y", -30, "time", 1, "easetype", iTween.EaseType.linear));
        }
    }
    
    void  Update (){
        if(movable && stillUp){
            // Example: with fallDistance 10, the piece falls once the camera's z goes below -10.
            if(Camera.main.gameObject.transform.position.z < -fallDistance){
                stillUp = false;
                iTween.MoveTo(gameObject, iTween.Hash("y", -30, "time", 1, "easetype", iTween.EaseType.linear));
            }
        }
    }
}
