/*
 * Drives the map overlay for the upper tower. ProcessMap matches the loaded scene name, records in
 * PlayerPrefs that this scene's map piece was found, and moves the marker to that scene's spot. It
 * then shows every piece whose flag is set, so pieces found on earlier visits stay visible.
 * HideMaps turns the whole overlay off again.
 */
using UnityEngine;

public class towerUpperMaps : MonoBehaviour {
	
	public GameObject[] towerMapPieces;
	public GUITexture mapMarker;
	
	// Use this for initialization
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
	}
	
	public virtual void ProcessMap()	{
		// A scene not listed here does nothing: no flag, no marker and no pieces.
		switch(Application.loadedLevelName)	{
			
			case "TowerStaircase":
				// The flag is set before ShowMapPieces runs, so the current scene's piece always
				// appears.
				PlayerPrefs.SetInt("globalTowerUpperMap1",1);
				ShowMarker(-205,-235);
				ShowMapPieces();
				break;
				
			case "TowerUpperHub":
				PlayerPrefs.SetInt("globalTowerUpperMap2",1);
				ShowMarker(-205,-150);
				ShowMapPieces();
				break;
				
			case "TowerUpperLabour":
				PlayerPrefs.SetInt("globalTowerUpperMap3",1);
				ShowMarker(-205,-60);
				ShowMapPieces();
				break;
				
			case "TowerUpperMood1":
				PlayerPrefs.SetInt("globalTowerUpperMap4",1);
				ShowMarker(-300,-180);
				ShowMapPieces();
				break;
				
			case "TowerUpperSkill":
				PlayerPrefs.SetInt("globalTowerUpperMap5",1);
				ShowMarker(-300,-140);
				ShowMapPieces();
				break;
				
			case "TowerUpperMood2":
				PlayerPrefs.SetInt("globalTowerUpperMap6",1);
				ShowMarker(-110,-180);
				ShowMapPieces();
				break;
				
			case "TowerUpperLogic":
				PlayerPrefs.SetInt("globalTowerUpperMap7",1);
				ShowMarker(-110,-140);
				ShowMapPieces();
				break;
				
			case "TowerUpperLuck":
				PlayerPrefs.SetInt("globalTowerUpperMap8",1);
				ShowMarker(-110,-100);
				ShowMapPieces();
				break;
		
		}
	}
	
	public virtual void HideMaps()	{
		foreach (GameObject map in towerMapPieces) {
			// Only hides the pieces; their saved flags stay, so the next ProcessMap shows them
			// again.
			map.guiTexture.enabled = false;
		}
	mapMarker.guiTexture.enabled = false;
	}
	
	public virtual void ShowMarker(float xVal, float yVal)	{
		mapMarker.guiTexture.enabled = true;
		// The inset is in pixels with a fixed 18 by 16 size; only its position changes from scene
		// to scene.
		mapMarker.guiTexture.pixelInset = new Rect(xVal, yVal, 18, 16);
		
	}
	
	public virtual void ShowMapPieces()	{
		// Flag N maps to towerMapPieces[N − 1], so the array needs eight entries in that order.
		if(PlayerPrefs.GetInt("globalTowerUpperMap1") == 1)	{
			towerMapPieces[0].guiTexture.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("globalTowerUpperMap2") == 1)	{
			towerMapPieces[1].guiTexture.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("globalTowerUpperMap3") == 1)	{
			towerMapPieces[2].guiTexture.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("globalTowerUpperMap4") == 1)	{
			towerMapPieces[3].guiTexture.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("globalTowerUpperMap5") == 1)	{
			towerMapPieces[4].guiTexture.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("globalTowerUpperMap6") == 1)	{
			towerMapPieces[5].guiTexture.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("globalTowerUpperMap7") == 1)	{
			towerMapPieces[6].guiTexture.enabled = true;
		}
		
		if(PlayerPrefs.GetInt("globalTowerUpperMap8") == 1)	{
			towerMapPieces[7].guiTexture.enabled = true;
		}
		
	}
}
