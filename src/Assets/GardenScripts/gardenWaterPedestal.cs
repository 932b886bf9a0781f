/*
 * Spins eight pedestal pieces in a loop with a stone-drag sound, and stops them all together.
 * Setting triggered in the inspector starts the spin as soon as the scene loads.
 */
using UnityEngine;

[System.Serializable]
public class gardenWaterPedestal : MonoBehaviour
{
    public GameObject[] pedestalPiece;
    public bool triggered;
    /// <summary>
    /// This is the base rotation speed. Each piece scales it, giving speeds from 35 to 60.
    /// </summary>
    private float spinSpeed = 50;

    void  Start (){
        if(triggered){StartSpin();}
    }
    
    void  Update (){
    }

    void  StartSpin (){
        triggered = true;
        GameObject.Find("sndRockDrag").audio.Play();
        // Even-indexed pieces turn one way around y and odd-indexed pieces the other, each at its
        // own speed, e.g. piece 5 at 50 * 1.2 = 60. pedestalPiece needs at least eight entries.
        iTween.RotateBy(pedestalPiece[0], iTween.Hash("y", 1, "speed", spinSpeed*1.1f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
        iTween.RotateBy(pedestalPiece[2], iTween.Hash("y", 1, "speed", spinSpeed, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
        iTween.RotateBy(pedestalPiece[4], iTween.Hash("y", 1, "speed", spinSpeed*0.9f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
        iTween.RotateBy(pedestalPiece[6], iTween.Hash("y", 1, "speed", spinSpeed, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
        iTween.RotateBy(pedestalPiece[1], iTween.Hash("y", -1, "speed", spinSpeed*0.8f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
        iTween.RotateBy(pedestalPiece[3], iTween.Hash("y", -1, "speed", spinSpeed, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
        iTween.RotateBy(pedestalPiece[5], iTween.Hash("y", -1, "speed", spinSpeed*1.2f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
        iTween.RotateBy(pedestalPiece[7], iTween.Hash("y", -1, "speed", spinSpeed*0.7f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
    }

    void  StopSpin (){
        triggered = false;
        GameObject.Find("sndRockDrag").audio.Stop();
        // Stopping the tweens leaves each piece at whatever angle it had reached.
        iTween.Stop(pedestalPiece[0]);
        iTween.Stop(pedestalPiece[1]);
        iTween.Stop(pedestalPiece[2]);
        iTween.Stop(pedestalPiece[3]);
        iTween.Stop(pedestalPiece[4]);
        iTween.Stop(pedestalPiece[5]);
        iTween.Stop(pedestalPiece[6]);
        iTween.Stop(pedestalPiece[7]);
    }
}
