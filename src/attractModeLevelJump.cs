/*
 * Runs an unattended scene. Any key press writes fixed starting values to a long list of
 * PlayerPrefs progress keys and loads Overworld. TriggerLevel instead starts a black fade, and
 * Update loads nextLevel once the fade is half opaque.
 */
using UnityEngine;

public class attractModeLevelJump : MonoBehaviour 
{
public string nextLevel;
private bool blackFadeOut;
public GUITexture blackFade;

public attractModeLevelJump ()
{
	
}


public void Start ()
{
// Locks and hides the cursor for the unattended run; nothing in this script restores it.
Screen.lockCursor = true;
Screen.showCursor = false;
}


public void Update ()
{

    // Progress is reset before the load so the next scene reads the starting values.
    if (Input.anyKey) {
    	resetVariables();
    	Application.LoadLevel("Overworld");	
    }
    
    if (blackFadeOut == true)
    {
		Color fadeColor = blackFade.color;
		// At 1.5 per second the alpha climbs from 0 to the 0.5 threshold in about a third of a
		// second.
		fadeColor.a += 1.5f * Time.deltaTime;
		blackFade.color = fadeColor;
		
		
		// Loading at half opacity means the screen never goes fully black before nextLevel
		// replaces it.
		if (blackFade.color.a >= 0.5f)
		{
		Application.LoadLevel(nextLevel);	
		}

    }
    	
	
}


public void TriggerLevel ()
	{
	// Made 10 pixels larger than the screen so the overlay covers every edge.
	blackFade.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
	Color fadeColor = blackFade.color;
	// Alpha restarts at zero so each call fades from clear.
	fadeColor.a = 0;
	blackFade.color = fadeColor;
	
	blackFade.enabled = true;
	blackFadeOut = true;
	}


public void resetVariables ()
{
	// reset variables
		PlayerPrefs.SetInt("globalDemoMode", 1);
		PlayerPrefs.SetInt("globalThroneState", 0);
		PlayerPrefs.SetInt("globalBridgeSize", 2);
		PlayerPrefs.SetInt("globalDiamondState", 0);
		PlayerPrefs.SetInt("globalMazeKeyState", 0);
		PlayerPrefs.SetInt("globalRingActive", 0);
		PlayerPrefs.SetInt("globalWaterPuzzle", 0);		
		PlayerPrefs.SetInt("globalBeamLocked", 0);
			
		// Secret, gateway, temple and map keys are all zeroed together so none carry over into the
		// next run.
		PlayerPrefs.SetInt("globalTowerVisible", 0);
		PlayerPrefs.SetInt("globalLighthouseSecrets", 0);
		PlayerPrefs.SetInt("globalLighthouseSecret1", 0);
		PlayerPrefs.SetInt("globalLighthouseSecret2", 0);
		PlayerPrefs.SetInt("globalLighthouseSecret3", 0);
		PlayerPrefs.SetInt("globalLighthouseSecret4", 0);
		PlayerPrefs.SetInt("globalLighthouseSecret5", 0);
		PlayerPrefs.SetInt("globalLighthouseSecret6", 0);	
		PlayerPrefs.SetInt("globalLighthouseSecretDoor", 0);
		PlayerPrefs.SetInt("globalLighthouseSecretRoom", 0);
		PlayerPrefs.SetInt("globalTowerSecret1", 0);
		PlayerPrefs.SetInt("globalTowerSecret2", 0);
		PlayerPrefs.SetInt("globalTowerSecret3", 0);
		PlayerPrefs.SetInt("globalTowerSecret4", 0);
		PlayerPrefs.SetInt("globalTowerSecret5", 0);
		PlayerPrefs.SetInt("globalTowerSecret6", 0);
		PlayerPrefs.SetInt("globalTowerSecretRoom", 0);
		PlayerPrefs.SetInt("globalGardenSecret1", 0);
		PlayerPrefs.SetInt("globalGardenSecret2", 0);
		PlayerPrefs.SetInt("globalGardenSecret3", 0);
		PlayerPrefs.SetInt("globalGardenSecret4", 0);
		PlayerPrefs.SetInt("globalGardenSecret5", 0);
		PlayerPrefs.SetInt("globalGardenSecret6", 0);
		PlayerPrefs.SetInt("globalGardenSecretRoom", 0);
		
		PlayerPrefs.SetInt("globalTowerEntrance", 0);
		// TowerLowerSymbol reads these three flags in Start to decide which symbol parts are
		// already lit.
		PlayerPrefs.SetInt("globalTowerPower", 0);
		PlayerPrefs.SetInt("globalTowerFactory", 0);
		PlayerPrefs.SetInt("globalTowerMine", 0);
		PlayerPrefs.SetInt("globalTowerDome", 0);
		PlayerPrefs.SetInt("globalTowerLogic", 0);
		PlayerPrefs.SetInt("globalTowerLabour", 0);
		PlayerPrefs.SetInt("globalTowerLuck", 0);
		PlayerPrefs.SetInt("globalTowerSkill", 0);
		PlayerPrefs.SetInt("globalTowerUpperDoorway", 0);
		PlayerPrefs.SetInt("globalTeleporter", 0);
		
		PlayerPrefs.SetInt("globalGardenGatewayEarth", 0);
		PlayerPrefs.SetInt("globalGardenGatewayLife", 0);
		PlayerPrefs.SetInt("globalGardenGatewayWater", 0);
		PlayerPrefs.SetInt("globalGardenTempleEarth", 0);
		PlayerPrefs.SetInt("globalGardenTempleWater", 0);
		PlayerPrefs.SetInt("globalGardenTempleLife", 0);
		PlayerPrefs.SetInt("globalGardenKairo", 0);
		
		PlayerPrefs.SetInt("globalLighthouseMap1", 0);
		PlayerPrefs.SetInt("globalLighthouseMap2", 0);
		PlayerPrefs.SetInt("globalLighthouseMap3", 0);
		PlayerPrefs.SetInt("globalLighthouseMap4", 0);
		PlayerPrefs.SetInt("globalLighthouseMap5", 0);
		PlayerPrefs.SetInt("globalLighthouseMap6", 0);
		PlayerPrefs.SetInt("globalLighthouseMap7", 0);
		PlayerPrefs.SetInt("globalLighthouseMap8", 0);
		PlayerPrefs.SetInt("globalLighthouseMap9", 0);
		PlayerPrefs.SetInt("globalLighthouseMap10", 0);
		PlayerPrefs.SetInt("globalLighthouseMap11", 0);
		PlayerPrefs.SetInt("globalLighthouseMap12", 0);
		PlayerPrefs.SetInt("globalLighthouseMap13", 0);
		PlayerPrefs.SetInt("globalLighthouseMap14", 0);
		PlayerPrefs.SetInt("globalTowerMap1", 0);
		PlayerPrefs.SetInt("globalTowerMap2", 0);
		PlayerPrefs.SetInt("globalTowerMap3", 0);
		PlayerPrefs.SetInt("globalTowerMap4", 0);
		PlayerPrefs.SetInt("globalTowerMap5", 0);
		PlayerPrefs.SetInt("globalTowerMap6", 0);
		PlayerPrefs.SetInt("globalTowerMap7", 0);
		PlayerPrefs.SetInt("globalTowerMap8", 0);
		PlayerPrefs.SetInt("globalTowerMap9", 0);
		PlayerPrefs.SetInt("globalTowerMap10", 0);
		PlayerPrefs.SetInt("globalTowerUpperMap1", 0);
		PlayerPrefs.SetInt("globalTowerUpperMap2", 0);
		PlayerPrefs.SetInt("globalTowerUpperMap3", 0);
		PlayerPrefs.SetInt("globalTowerUpperMap4", 0);
		PlayerPrefs.SetInt("globalTowerUpperMap5", 0);
		PlayerPrefs.SetInt("globalTowerUpperMap6", 0);
		PlayerPrefs.SetInt("globalTowerUpperMap7", 0);
		PlayerPrefs.SetInt("globalTowerUpperMap8", 0);
		PlayerPrefs.SetInt("globalGardenMap1", 0);
		PlayerPrefs.SetInt("globalGardenMap2", 0);
		PlayerPrefs.SetInt("globalGardenMap3", 0);
		PlayerPrefs.SetInt("globalGardenMap4", 0);
		PlayerPrefs.SetInt("globalGardenMap5", 0);
		PlayerPrefs.SetInt("globalGardenMap6", 0);
		PlayerPrefs.SetInt("globalGardenMap7", 0);
		PlayerPrefs.SetInt("globalGardenMap8", 0);
		PlayerPrefs.SetInt("globalGardenMap9", 0);
		PlayerPrefs.SetInt("globalGardenMap10", 0);
		PlayerPrefs.SetInt("globalGardenMap11", 0);
		PlayerPrefs.SetInt("globalGardenMap12", 0);
		PlayerPrefs.SetInt("globalGardenMap13", 0);
}
}
