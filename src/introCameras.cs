/*
 * Runs the intro scene: each showCamera method disables all four cameras and then enables one of
 * them, and showCamera4 also reveals the logo and hides perrin. A key press, or a call to
 * LoadOverworld, resets saved progress and fades to the Overworld scene.
 */
using UnityEngine;

public class introCameras : MonoBehaviour
{
	public Camera[] cameraList;
	public GameObject kairoLogo;
	public GameObject perrin;
	
	void Start()
	{
		kairoLogo.renderer.enabled = false;
	}
	
	void LoadOverworld()
	{
		resetVariables();
		GameObject.Find("Faders").SendMessage("fadeoutWhiteIntro","Overworld");
	}
	
	void Update()
	{
		// anyKey stays true on every frame a key is held, so the reset and the fade message can be
		// sent on several frames.
		if(Input.anyKey)
		{
			resetVariables();
			GameObject.Find("Faders").SendMessage("fadeoutWhiteIntro","Overworld");
		}
	}
	
	/// <summary>
	/// Writes starting values for the listed progress flags. globalLastLevel becomes the intro
	/// scene's name, which matches none of the names the hub checks, so the hub keeps its default
	/// spawn.
	/// </summary>
	void resetVariables() {
		PlayerPrefs.SetString("globalLastLevel",Application.loadedLevelName);
		PlayerPrefs.SetInt("globalBridgeSize",2);
		PlayerPrefs.SetInt("globalDiamondState",0);
		PlayerPrefs.SetInt("globalMazeKeyState",0);
		PlayerPrefs.SetInt("globalRingActive",0);
		PlayerPrefs.SetInt("globalWaterPuzzle",0);
		PlayerPrefs.SetInt("globalBeamLocked",0);
		PlayerPrefs.SetInt("globalTowerVisible",0);
		PlayerPrefs.SetInt("globalLighthouseSecrets",0);
		PlayerPrefs.SetInt("optionsMouseLook",6);
	}
	
	void disableCameras() {
		cameraList[0].enabled = false;
		cameraList[1].enabled = false;
		cameraList[2].enabled = false;
		cameraList[3].enabled = false;
	}
	
	void showCamera1() {
		disableCameras();
		cameraList[0].enabled = true;
	}
	
	void showCamera2() {
		disableCameras();
		cameraList[1].enabled = true;
	}
	
	void showCamera3() {
		disableCameras();
		cameraList[2].enabled = true;
	}
	
	void showCamera4() {
		kairoLogo.renderer.enabled = true;
		perrin.renderer.enabled = false;
		disableCameras();
		cameraList[3].enabled = true;
	}
}
