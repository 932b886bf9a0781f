/*
 * Records the path of numbered spheres this object touches, draws it with a LineRenderer, and
 * checks it against the solution for the room chosen by roomVersion when the fire trigger is
 * entered. HitMarker appends each new sphere number to a five-slot window, and UpdateLine redraws
 * the line from it. The fire trigger sorts a copy of that window and compares it with the accepted
 * sets. On a match it opens the gate and saves a per-room PlayerPrefs flag. It then plays a yes or
 * no sound and clears the path. Start reads the room's flag so an opened gate stays open on later
 * loads.
 */
using UnityEngine;

public class gatewayEarthLogic : MonoBehaviour {
	
	public GameObject[] sphereSet;
	/// <summary>
	/// Number of filled slots in markerSet, from 0 to 5; it is also the vertex count UpdateLine
	/// uses.
	/// </summary>
	private int lineMarker = 0;
	/// <summary>
	/// Holds sphere numbers starting at 1, so 0 marks an empty slot.
	/// </summary>
	private int[] markerSet;
	/// <summary>
	/// Blocks repeated hits on the same sphere back to back; -1 matches no sphere, so the first hit
	/// is always recorded.
	/// </summary>
	private int lastMarker = -1;
	
	public LineRenderer lineObject;
	
	public GameObject[] resultMarkers;
	private bool result1 = false;
	private bool result2 = false;
	private bool result3 = false;
	
	private bool gateOpen = false;
	
	public int roomVersion = 0; // 1=earth 2=water 3=life
	
	public GameObject exitTrigger;
	public GameObject doorImage;
	
	void Start () {
		markerSet = new int[5];
		markerSet[0] = 0;
		markerSet[1] = 0;
		markerSet[2] = 0;
		markerSet[3] = 0;
		markerSet[4] = 0;
		
		resultMarkers[0].renderer.enabled = false;
		resultMarkers[1].renderer.enabled = false;
		resultMarkers[2].renderer.enabled = false;
		
		exitTrigger.collider.enabled = false;
		
		doorImage.renderer.enabled = false;
		
		// Only the flag that belongs to this room's roomVersion can pre-open the gate.
		if(roomVersion == 1 && PlayerPrefs.GetInt("globalGardenGatewayEarth",0) == 1)
			gateOpen = true;
		if(roomVersion == 2 && PlayerPrefs.GetInt("globalGardenGatewayWater",0) == 1)
			gateOpen = true;
		if(roomVersion == 3 && PlayerPrefs.GetInt("globalGardenGatewayLife",0) == 1)
			gateOpen = true;
		
		if(gateOpen)
		{
			result1 = true;
			result2 = true;
			result3 = true;
			
			exitTrigger.collider.enabled = true;
			
			doorImage.renderer.enabled = true;
		}
	}
	
	void Update () {
		
	}
	
	/// <summary>
	/// Enables only the exit collider once all three result flags hold; unlike the fire-trigger
	/// path, it leaves doorImage and PlayerPrefs unchanged.
	/// </summary>
	void CheckGate()
	{
		if(gateOpen == false)
		{
			if(result1 == true && result2 == true && result3 == true)
			{
				gateOpen = true;
				
				exitTrigger.collider.enabled = true;
			}
		}
	}
	
	void OnTriggerEnter (Collider other) {
		string colliderName = other.name;
		
		if(colliderName == "triggerFire") {
			
			// Sorting a copy makes the check ignore the order of the path. Empty slots sort first
			// as 0: a room-1 path 9, 2, 7, 2 sorts to {0,2,2,7,9} and matches the first pattern.
			int[] sort = {markerSet[0],markerSet[1],markerSet[2],markerSet[3],markerSet[4]};
			
			System.Array.Sort(sort);
			
			// Room 1 accepts exactly four hits that cover 2, 7 and 9, with one of them repeated.
			if(result1 == false && roomVersion == 1)
			{
				if(sort[0] == 0 && sort[1] == 2 && sort[2] == 2 && sort[3] == 7 && sort[4] == 9)
					result1 = true;
				
				if(sort[0] == 0 && sort[1] == 2 && sort[2] == 7 && sort[3] == 7 && sort[4] == 9)
					result1 = true;
				
				if(sort[0] == 0 && sort[1] == 2 && sort[2] == 7 && sort[3] == 9 && sort[4] == 9)
					result1 = true;
				
				if(result1 == true && gateOpen == false)
				{
					gateOpen = true;
					
					exitTrigger.collider.enabled = true;
					
					doorImage.renderer.enabled = true;
					
					PlayerPrefs.SetInt("globalGardenGatewayEarth",1);
				}
			}
			
			// Room 2 accepts five hits that cover 2, 4, 6 and 8, with one of them repeated.
			if(result2 == false && roomVersion == 2)
			{
				if(sort[0] == 2 && sort[1] == 2 && sort[2] == 4 && sort[3] == 6 && sort[4] == 8)
					result2 = true;
				
				if(sort[0] == 2 && sort[1] == 4 && sort[2] == 4 && sort[3] == 6 && sort[4] == 8)
					result2 = true;
				
				if(sort[0] == 2 && sort[1] == 4 && sort[2] == 6 && sort[3] == 6 && sort[4] == 8)
					result2 = true;
				
				if(sort[0] == 2 && sort[1] == 4 && sort[2] == 6 && sort[3] == 8 && sort[4] == 8)
					result2 = true;
				
				if(result2 == true && gateOpen == false)
				{
					gateOpen = true;
					
					exitTrigger.collider.enabled = true;
					
					doorImage.renderer.enabled = true;
					
					PlayerPrefs.SetInt("globalGardenGatewayWater",1);
				}
			}
			
			// Room 3 accepts five hits that cover 1, 4, 6 and 9, with one of them repeated.
			if(result3 == false && roomVersion == 3)
			{
				if(sort[0] == 1 && sort[1] == 1 && sort[2] == 4 && sort[3] == 6 && sort[4] == 9)
					result3 = true;
				
				if(sort[0] == 1 && sort[1] == 4 && sort[2] == 4 && sort[3] == 6 && sort[4] == 9)
					result3 = true;
				
				if(sort[0] == 1 && sort[1] == 4 && sort[2] == 6 && sort[3] == 6 && sort[4] == 9)
					result3 = true;
				
				if(sort[0] == 1 && sort[1] == 4 && sort[2] == 6 && sort[3] == 9 && sort[4] == 9)
					result3 = true;
				
				if(result3 == true && gateOpen == false)
				{
					gateOpen = true;
					
					exitTrigger.collider.enabled = true;
					
					doorImage.renderer.enabled = true;
					
					PlayerPrefs.SetInt("globalGardenGatewayLife",1);
				}
			}
			
			// The sound follows the overall gateOpen state, so in a room that is already open
			// every touch of the fire plays the yes sound.
			if(gateOpen)
				GameObject.Find("sndYes").audio.Play();
			else
				GameObject.Find("sndNo").audio.Play();
			
			// The path is cleared after every attempt, whether it succeeded or not; UpdateLine
			// with zero vertices erases the drawn line.
			markerSet[0] = 0;
			markerSet[1] = 0;
			markerSet[2] = 0;
			markerSet[3] = 0;
			markerSet[4] = 0;
			lineMarker = 0;
			lastMarker = -1;
			UpdateLine();
		}
		else if(colliderName == "triggerTetra1") {
			GameObject.Find("sndBell01").audio.Play();
			HitMarker(1);
		}
		else if(colliderName == "triggerTetra2") {
			GameObject.Find("sndBell02").audio.Play();
			HitMarker(2);
		}
		else if(colliderName == "triggerTetra3") {
			GameObject.Find("sndBell03").audio.Play();
			HitMarker(3);
		}
		else if(colliderName == "triggerTetra4") {
			GameObject.Find("sndBell04").audio.Play();
			HitMarker(4);
		}
		else if(colliderName == "triggerTetra5") {
			GameObject.Find("sndBell05").audio.Play();
			HitMarker(5);
		}
		else if(colliderName == "triggerTetra6") {
			GameObject.Find("sndBell06").audio.Play();
			HitMarker(6);
		}
		else if(colliderName == "triggerTetra7") {
			GameObject.Find("sndBell07").audio.Play();
			HitMarker(7);
		}
		else if(colliderName == "triggerTetra8") {
			GameObject.Find("sndBell08").audio.Play();
			HitMarker(8);
		}
		else if(colliderName == "triggerTetra9") {
			GameObject.Find("sndBell09").audio.Play();
			HitMarker(9);
		}
	}
	
	/// <summary>
	/// Once five slots are full, each new hit shifts the window left. Example: hits 1 to 6 leave
	/// markerSet as 2, 3, 4, 5, 6.
	/// </summary>
	void HitMarker(int markerNum) {
		if(markerNum != lastMarker)
		{
			if(lineMarker < 5)
			{
				markerSet[lineMarker] = markerNum;
				lineMarker++;
			}
			else
			{
				markerSet[0] = markerSet[1];
				markerSet[1] = markerSet[2];
				markerSet[2] = markerSet[3];
				markerSet[3] = markerSet[4];
				markerSet[4] = markerNum;
				lineMarker = 5;
			}
			UpdateLine();
			lastMarker = markerNum;
		}
	}
	
	void UpdateLine() {
		lineObject.SetVertexCount(lineMarker);
		for(var index = 0; index < lineMarker; index++)
		{
			// The sphere number minus one indexes sphereSet, so the nine tetra triggers need at
			// least nine entries.
			lineObject.SetPosition(index,sphereSet[markerSet[index]-1].transform.position);
		}
	}
}
