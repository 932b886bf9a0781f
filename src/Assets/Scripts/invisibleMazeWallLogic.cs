/*
 * Plays one WallDrop clip forwards from time 0 to raise a wall and backwards from its end to lower
 * it, each with its own sound, when called by SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class invisibleMazeWallLogic : MonoBehaviour {


	public void Update () {
		
	}
	
	
	public void raiseWall () {
		animation["WallDrop"].time = 0;
		animation["WallDrop"].speed = 1;
		animation.Play("WallDrop");
		GameObject.Find("soundWallGrow").audio.Play();
	}
	
	public void lowerWall () {
		animation["WallDrop"].time = animation["WallDrop"].length;
		animation["WallDrop"].speed = -1;
		animation.Play("WallDrop");
		GameObject.Find("soundWallShrink").audio.Play();
	}
}
