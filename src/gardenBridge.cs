/*
 * Each frame, sets the height of every bridge piece from the main camera's z position: pieces sink
 * by up to dropDistance, and all of them rise to 0 as the camera reaches lowerLimit.
 */
using UnityEngine;

[System.Serializable]
public class gardenBridge : MonoBehaviour {
	public GameObject[] bridgePieces;
	public float upperLimit = 119.0f;
	public float lowerLimit = 44.0f;
	public float dropDistance = 3.0f;

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		int numberOfPieces = bridgePieces.Length;
    	float linearLerp = 1 - Mathf.InverseLerp(lowerLimit, upperLimit, Camera.main.transform.position.z);
        float piecesLerp = Mathf.Lerp(0, numberOfPieces, linearLerp);
        float offset = 0;        
        for(int i = 0; i < numberOfPieces; i++)
		{
			// Example: piecesLerp 1 and piece 2 give offset (1-2)/(-1-2) = 1/3, so y = -1 with
			// dropDistance 3.
			offset = Mathf.InverseLerp(i, i-3, piecesLerp);
			float ypos = -dropDistance * offset;
        	Vector3 moveVector = bridgePieces[i].transform.localPosition;
        	moveVector.y = ypos;
        	bridgePieces[i].transform.localPosition = moveVector;
		}
	}
}
