/*
 * Applies saved garden temple progress when the scene starts. Each finished Earth, Water or Life
 * temple shows its element and turns its progress piece opaque white. The exit trigger and the
 * teleport particles are enabled only when all three are finished.
 */
using UnityEngine;

[System.Serializable]
public class gardenControlRoomLogic : MonoBehaviour {
	
	public GameObject exitTrigger;
	public GameObject waterPlane;
	public GameObject ground;
	public GameObject lifeParts;
	public GameObject[] teleParts;
	public GameObject[] progressPieces;
	
	// Use this for initialization
	public void Start () {
		// Disabled first so that it stays off unless all three flags are 1; a missing key counts
		// as 0.
		exitTrigger.collider.enabled = false;
		if ((PlayerPrefs.GetInt("globalGardenTempleEarth", 0)==1)&&(PlayerPrefs.GetInt("globalGardenTempleWater", 0)==1)&&(PlayerPrefs.GetInt("globalGardenTempleLife", 0)==1))
		{
			exitTrigger.collider.enabled = true;
			teleParts[0].particleEmitter.emit = true; 
			teleParts[1].particleEmitter.emit = true;
		}
		if (PlayerPrefs.GetInt("globalGardenTempleEarth", 0)==1)
		{
			ground.renderer.enabled = true;
			// Progress pieces map by index: 0 is water, 1 is earth and 2 is life.
			progressPieces[1].renderer.material.color = new Color(1, 1, 1, 1);
		}
		if (PlayerPrefs.GetInt("globalGardenTempleWater", 0)==1)
		{
			waterPlane.renderer.enabled = true;
			progressPieces[0].renderer.material.color = new Color(1, 1, 1, 1);
		}
		if (PlayerPrefs.GetInt("globalGardenTempleLife", 0)==1)
		{
			lifeParts.particleEmitter.emit = true;
			progressPieces[2].renderer.material.color = new Color(1, 1, 1, 1);
		}
	}
	
	// Update is called once per frame
	public void Update () {
	}
}
