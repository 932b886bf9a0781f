/*
 * Decides where a launch goes. When no last level is stored, it writes default input bindings,
 * resets every progress and option key to its starting value, and loads the Overworld scene;
 * otherwise it loads the stored scene directly. Other scripts read and set these same keys, such
 * as globalTowerEntrance, globalTowerFactory and globalSecretPedestal2 and 3, so this reset fixes
 * their starting state. Input setup runs only on the fresh-start branch, and each binding group is
 * written only while a marker key from that group is still undefined.
 */
using System;
using UnityEngine;

[Serializable]
public class splashLogic : MonoBehaviour
{
	public virtual void Start()
	{
		// PlayerPrefs.GetString returns an empty string for a missing key, so a first launch lands
		// here. Nothing in this class stores globalLastLevel, so this branch repeats on every
		// launch until some other code writes a non-empty name.
		if (PlayerPrefs.GetString("globalLastLevel") == String.Empty)
		{
			// The reset runs before the scene load, so the next scene's Start methods read the
			// default values. For example, globalTowerEntrance 0 makes the entrance start with
			// only its first light plane shown.
			resetVariables();
			SetupControls();
			Application.LoadLevel("Overworld");
		}
		else
		{
			// The stored string is passed straight to LoadLevel as the scene name.
			Application.LoadLevel(PlayerPrefs.GetString("globalLastLevel"));
		}
	}
	
	public virtual void Update()
	{}
	
	/// <summary>
	/// Binds named actions to keyboard, mouse and joystick inputs, then builds axes from pairs of
	/// those names. Every SetAxis call names actions bound above, so the axis block has to stay
	/// after the key blocks.
	/// </summary>
	public virtual void SetupControls()
	{
		// Only Left is tested, but it guards the movement, mouse and joystick bindings together:
		// if Left exists, none of the other actions in this block are rewritten, even if some are
		// missing. Each SetKey gives the action name, then its inputs; for example, Left gets A
		// and the left arrow.
		if (!(cInput.IsKeyDefined("Left")))
		{
			cInput.SetKey("Left", "A", Keys.LeftArrow);
			cInput.SetKey("Right", "D", Keys.RightArrow);
			cInput.SetKey("Up", "W", Keys.UpArrow);
			cInput.SetKey("Down", "S", Keys.DownArrow);
			cInput.SetKey("Jump", Keys.Space);
			cInput.SetKey("Run", Keys.LeftShift, Keys.RightShift);
			
			cInput.SetKey("Mouse Forward", Keys.Mouse0);
			cInput.SetKey("Mouse Jump", Keys.Mouse1);
			cInput.SetKey("Mouse Run", Keys.Mouse2);
			cInput.SetKey("Mouse Left", Keys.MouseLeft);
			cInput.SetKey("Mouse Right", Keys.MouseRight);
			cInput.SetKey("Mouse Up", Keys.MouseUp);
			cInput.SetKey("Mouse Down", Keys.MouseDown);
			
			// Joystick look axes and button numbers differ between the macOS player and other
			// platforms. Movement uses axes 1 and 2 on both, while look uses axes 3 and 4 on macOS
			// and 4 and 5 elsewhere.
			if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				cInput.SetKey("Joystick Move Left", Keys.Joy1Axis1Negative);
				cInput.SetKey("Joystick Move Right", Keys.Joy1Axis1Positive);
				cInput.SetKey("Joystick Move Forward", Keys.Joy1Axis2Negative);
				cInput.SetKey("Joystick Move Back", Keys.Joy1Axis2Positive);
				cInput.SetKey("Joystick Look Left", Keys.Joy1Axis3Negative);
				cInput.SetKey("Joystick Look Right", Keys.Joy1Axis3Positive);
				cInput.SetKey("Joystick Look Up", Keys.Joy1Axis4Negative);
				cInput.SetKey("Joystick Look Down", Keys.Joy1Axis4Positive);
				cInput.SetKey("Joystick Jump", Keys.JoystickButton16);
				cInput.SetKey("Joystick Run", Keys.JoystickButton14);
			}
			else
			{
				cInput.SetKey("Joystick Move Left", Keys.Joy1Axis1Negative);
				cInput.SetKey("Joystick Move Right", Keys.Joy1Axis1Positive);
				cInput.SetKey("Joystick Move Forward", Keys.Joy1Axis2Negative);
				cInput.SetKey("Joystick Move Back", Keys.Joy1Axis2Positive);
				cInput.SetKey("Joystick Look Left", Keys.Joy1Axis4Negative);
				cInput.SetKey("Joystick Look Right", Keys.Joy1Axis4Positive);
				cInput.SetKey("Joystick Look Up", Keys.Joy1Axis5Negative);
				cInput.SetKey("Joystick Look Down", Keys.Joy1Axis5Positive);
				cInput.SetKey("Joystick Jump", Keys.JoystickButton0);
				cInput.SetKey("Joystick Run", Keys.JoystickButton5);
			}
		}
		
		// Menu has its own guard, so it is still added when the movement block above was skipped
		// because Left already existed.
		if (!(cInput.IsKeyDefined("Menu")))
		{
			cInput.SetKey("Menu", Keys.Escape);
			
			if (Application.platform == RuntimePlatform.OSXPlayer)
				cInput.SetKey("Joystick Menu", Keys.JoystickButton10);
			else
				cInput.SetKey("Joystick Menu", Keys.JoystickButton6);
		}
		
		// Restart Room is the marker for the three utility keys, which are written together.
		if (!(cInput.IsKeyDefined("Restart Room")))
		{
			cInput.SetKey("Restart Room", Keys.R);
			cInput.SetKey("Restart Game", Keys.N);
			cInput.SetKey("Take Screenshot", Keys.P);
		}
		
		if (!(cInput.IsKeyDefined("Debug Console")))
		{
			cInput.SetKey("Debug Console", Keys.Z);
		}
		
		// SetAxis takes the negative action, then the positive one, so Vertical Movement Keys
		// treats Down as negative and Up as positive. The guard tests only the first axis name;
		// the other seven are created or skipped with it.
		if (!(cInput.IsAxisDefined("Horizontal Movement Keys")))
		{
			cInput.SetAxis("Horizontal Movement Keys", "Left", "Right");
			cInput.SetAxis("Vertical Movement Keys", "Down", "Up");
			cInput.SetAxis("Horizontal Look Mouse", "Mouse Left", "Mouse Right");
			cInput.SetAxis("Vertical Look Mouse", "Mouse Down", "Mouse Up");
			cInput.SetAxis("Horizontal Movement Joystick", "Joystick Move Left", "Joystick Move Right");
			cInput.SetAxis("Vertical Movement Joystick", "Joystick Move Back", "Joystick Move Forward");
			cInput.SetAxis("Horizontal Look Joystick", "Joystick Look Left", "Joystick Look Right");
			cInput.SetAxis("Vertical Look Joystick", "Joystick Look Down", "Joystick Look Up");
		}

		
	}
	
	/// <summary>
	/// Writes the starting value of each progress flag and option listed here. Most are 0, meaning
	/// not yet done or found, but a few start at other values. Calibrate runs before any key is
	/// written.
	/// </summary>
	public virtual void resetVariables()
	{
		cInput.Calibrate();
		
		PlayerPrefs.SetInt("globalDemoMode", 0);
		PlayerPrefs.SetInt("globalThroneState", 0);
		// globalBridgeSize starts at 2 rather than 0.
		PlayerPrefs.SetInt("globalBridgeSize", 2);
		PlayerPrefs.SetInt("globalDiamondState", 0);
		PlayerPrefs.SetInt("globalMazeKeyState", 0);
		PlayerPrefs.SetInt("globalRingActive", 0);
		PlayerPrefs.SetInt("globalWaterPuzzle", 0);
		PlayerPrefs.SetInt("globalBeamLocked", 0);
		PlayerPrefs.SetInt("globalTowerVisible", 0);//false
		PlayerPrefs.SetInt("globalLighthouseSecrets", 0);
		PlayerPrefs.SetInt("globalLighthouseSecret1", 0);//false
		PlayerPrefs.SetInt("globalLighthouseSecret2", 0);//false
		PlayerPrefs.SetInt("globalLighthouseSecret3", 0);//false
		PlayerPrefs.SetInt("globalLighthouseSecret4", 0);//false
		PlayerPrefs.SetInt("globalLighthouseSecret5", 0);//false
		PlayerPrefs.SetInt("globalLighthouseSecret6", 0);//false
		PlayerPrefs.SetInt("globalLighthouseSecretDoor", 0);//false
		PlayerPrefs.SetInt("globalLighthouseSecretRoom", 0);//false
		PlayerPrefs.SetInt("globalTowerSecret1", 0);//false
		PlayerPrefs.SetInt("globalTowerSecret2", 0);//false
		PlayerPrefs.SetInt("globalTowerSecret3", 0);//false
		PlayerPrefs.SetInt("globalTowerSecret4", 0);//false
		PlayerPrefs.SetInt("globalTowerSecret5", 0);//false
		PlayerPrefs.SetInt("globalTowerSecret6", 0);//false
		PlayerPrefs.SetInt("globalTowerSecretRoom", 0);//false
		PlayerPrefs.SetInt("globalGardenSecret1", 0);//false
		PlayerPrefs.SetInt("globalGardenSecret2", 0);//false
		PlayerPrefs.SetInt("globalGardenSecret3", 0);//false
		PlayerPrefs.SetInt("globalGardenSecret4", 0);//false
		PlayerPrefs.SetInt("globalGardenSecret5", 0);//false
		PlayerPrefs.SetInt("globalGardenSecret6", 0);//false
		PlayerPrefs.SetInt("globalGardenSecretRoom", 0);//false
		PlayerPrefs.SetInt("globalTowerEntrance", 0);//false
		PlayerPrefs.SetInt("globalTowerThrone", 0);//false
		PlayerPrefs.SetInt("globalTowerPower", 0);//false
		PlayerPrefs.SetInt("globalTowerFactory", 0);//false
		PlayerPrefs.SetInt("globalTowerMine", 0);//false
		PlayerPrefs.SetInt("globalTowerDome", 0);//false
		PlayerPrefs.SetInt("globalTowerLogic", 0);//false
		PlayerPrefs.SetInt("globalTowerLabour", 0);//false
		PlayerPrefs.SetInt("globalTowerLuck", 0);//false
		PlayerPrefs.SetInt("globalTowerSkill", 0);//false
		PlayerPrefs.SetInt("globalTowerUpperDoorway", 0);//false
		PlayerPrefs.SetInt("globalTeleporter", 0);//false
		PlayerPrefs.SetInt("globalGardenGatewayEarth", 0);//false
		PlayerPrefs.SetInt("globalGardenGatewayLife", 0);//false
		PlayerPrefs.SetInt("globalGardenGatewayWater", 0);//false
		PlayerPrefs.SetInt("globalGardenTempleEarth", 0);//false
		PlayerPrefs.SetInt("globalGardenTempleWater", 0);//false
		PlayerPrefs.SetInt("globalGardenTempleLife", 0);//false
		PlayerPrefs.SetInt("globalGardenKairo", 0);//false
		// The two option keys are reset along with progress, so a fresh start also sets mouse look
		// back to 6 and optionsDOF to 0.
		PlayerPrefs.SetInt("optionsMouseLook", 6);
		PlayerPrefs.SetInt("optionsDOF", 0);
		PlayerPrefs.SetInt("globalLighthouseMap1", 0);//false
		PlayerPrefs.SetInt("globalLighthouseMap2", 0);//false
		PlayerPrefs.SetInt("globalLighthouseMap3", 0);//false
		PlayerPrefs.SetInt("globalLighthouseMap4", 0);//false
		PlayerPrefs.SetInt("globalLighthouseMap5", 0);//false
		PlayerPrefs.SetInt("globalLighthouseMap6", 0);//false
		PlayerPrefs.SetInt("globalLighthouseMap7", 0);//false
		PlayerPrefs.SetInt("globalLighthouseMap8", 0);//false
		PlayerPrefs.SetInt("globalLighthouseMap9", 0);//false
		PlayerPrefs.SetInt("globalLighthouseMap10", 0);//false
		PlayerPrefs.SetInt("globalLighthouseMap11", 0);//false
		PlayerPrefs.SetInt("globalLighthouseMap12", 0);//false
		PlayerPrefs.SetInt("globalLighthouseMap13", 0);//false
		PlayerPrefs.SetInt("globalLighthouseMap14", 0);//false
		PlayerPrefs.SetInt("globalTowerMap1", 0);//false
		PlayerPrefs.SetInt("globalTowerMap2", 0);//false
		PlayerPrefs.SetInt("globalTowerMap3", 0);//false
		PlayerPrefs.SetInt("globalTowerMap4", 0);//false
		PlayerPrefs.SetInt("globalTowerMap5", 0);//false
		PlayerPrefs.SetInt("globalTowerMap6", 0);//false
		PlayerPrefs.SetInt("globalTowerMap7", 0);//false
		PlayerPrefs.SetInt("globalTowerMap8", 0);//false
		PlayerPrefs.SetInt("globalTowerMap9", 0);//false
		PlayerPrefs.SetInt("globalTowerMap10", 0);//false
		PlayerPrefs.SetInt("globalTowerUpperMap1", 0);//false
		PlayerPrefs.SetInt("globalTowerUpperMap2", 0);//false
		PlayerPrefs.SetInt("globalTowerUpperMap3", 0);//false
		PlayerPrefs.SetInt("globalTowerUpperMap4", 0);//false
		PlayerPrefs.SetInt("globalTowerUpperMap5", 0);//false
		PlayerPrefs.SetInt("globalTowerUpperMap6", 0);//false
		PlayerPrefs.SetInt("globalTowerUpperMap7", 0);//false
		PlayerPrefs.SetInt("globalTowerUpperMap8", 0);//false
		PlayerPrefs.SetInt("globalGardenMap1", 0);//false
		PlayerPrefs.SetInt("globalGardenMap2", 0);//false
		PlayerPrefs.SetInt("globalGardenMap3", 0);//false
		PlayerPrefs.SetInt("globalGardenMap4", 0);//false
		PlayerPrefs.SetInt("globalGardenMap5", 0);//false
		PlayerPrefs.SetInt("globalGardenMap6", 0);//false
		PlayerPrefs.SetInt("globalGardenMap7", 0);//false
		PlayerPrefs.SetInt("globalGardenMap8", 0);//false
		PlayerPrefs.SetInt("globalGardenMap9", 0);//false
		PlayerPrefs.SetInt("globalGardenMap10", 0);//false
		PlayerPrefs.SetInt("globalGardenMap11", 0);//false
		PlayerPrefs.SetInt("globalGardenMap12", 0);//false
		PlayerPrefs.SetInt("globalGardenMap13", 0);//false
		// Scripts in this program set these pedestal flags to 1. For example, towerBlackWhiteLogic
		// sets globalSecretPedestal3, and towerFactoryLogic moves its secret door only when
		// globalSecretPedestal2 is 1.
		PlayerPrefs.SetInt("globalSecretPedestal1", 0);
		PlayerPrefs.SetInt("globalSecretSeal1", 0);
		PlayerPrefs.SetInt("globalSecretPedestal2", 0);
		PlayerPrefs.SetInt("globalSecretSeal2", 0);
		PlayerPrefs.SetInt("globalSecretPedestal3", 0);
		PlayerPrefs.SetInt("globalSecretSeal3", 0);
		PlayerPrefs.SetInt("globalFinalSeal", 0);
	}
	
	public virtual void Main()
	{}
}
