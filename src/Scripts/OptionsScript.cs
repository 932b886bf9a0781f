/*
 * Runs an in-game overlay menu and a set of global hotkeys for a first-person scene. Update polls
 * input every frame. O opens and closes the overlay through ShowScreen and HideScreen. Other keys
 * reload scenes, toggle fullscreen, capture screenshots or toggle the camera grain. While the
 * overlay is up, vertical movement steps a highlighted item index that is kept in PlayerPrefs,
 * throttled by a short cooldown. ChangeState picks which GUIText elements form the current page
 * and writes the page and its item count to PlayerPrefs. The hints page gets its text from
 * GameHints, keyed on the loaded scene name.
 */
using UnityEngine;

[System.Serializable]
public class OptionsScript : MonoBehaviour {

	/// <summary>
	/// Dimming layer behind the menu. ShowScreen resizes its pixel inset to the current screen size
	/// every time the overlay opens.
	/// </summary>
	public GUITexture blackTint;
	public GUITexture backgroundImage;

	//Current visibility
	public bool optionsShowing;

	//Object associated with player
	public GameObject playerObject;

	// Array for menu text options
	public GUIText[] guiTextElements;
	/// <summary>
	/// Only element 0 of this array is touched. It is shown with the overlay and hidden with it.
	/// </summary>
	public GUITexture[] guiTextureElements;

	/// <summary>
	/// Mirrors the page last passed to ChangeState, which also saves it under globalOptionState. It
	/// starts at 1, the main menu page.
	/// </summary>
	private int optionState = 1;
	/// <summary>
	/// Seconds left before another up/down step is accepted. Each step sets it to 0.2, and Update
	/// counts it down.
	/// </summary>
	private float optionCooldown;

	// Map plugin
	public GameObject mapPlugin;

	//Console plugin
	private SimpleConsole consoleScreen;

	/// <summary>
	/// Caches the console component on this GameObject. Update reads its showing flag every frame,
	/// so the GameObject needs that component.
	/// </summary>
	public virtual void  Awake (){
		consoleScreen = (SimpleConsole)gameObject.GetComponent(typeof(SimpleConsole));
	}

	/// <summary>
	/// Captures the mouse for first-person look. It then has the map plugin build its maps and
	/// immediately hide them. It turns off the main camera's depth-of-field only when the saved
	/// option is 0; the default of 1 leaves it on.
	/// </summary>
	public virtual void  Start (){
		Screen.lockCursor = true;
		Screen.showCursor = false;

		if(mapPlugin != null){
			mapPlugin.SendMessage("ProcessMap");
			mapPlugin.SendMessage("HideMaps");
		}

		if(PlayerPrefs.GetInt("optionsDOF", 1) == 0){
			var dofEffect = (DepthOfField)Camera.main.gameObject.GetComponent(typeof(DepthOfField));
			if (dofEffect){
				dofEffect.enabled = false;
			}
		}
	}

	public virtual void  Update (){

		// If menu or console showing, unlock the cursor.
		if(optionsShowing || consoleScreen.showing){
			// The cursor is released only when look input is nonzero while the menu or console is
			// up. Opening the overlay alone leaves the cursor locked until the mouse moves.
			if( Input.GetAxisRaw("Vertical Look") != 0 || Input.GetAxisRaw("Horizontal Look") != 0){
			 	Screen.lockCursor = false;
			 	Screen.showCursor = true;
			}
		}

		// Keyboard O toggles the options screen.
		if(  Input.GetKeyDown(KeyCode.O) ){
			// Closing re-locks and hides the cursor here, because HideScreen does not change the
			// cursor itself.
			if(optionsShowing){
				HideScreen();
				Screen.lockCursor = true;
				Screen.showCursor = false;
			} else {
				ShowScreen();
			}
		}

		//Keyboard R restarts the game.
		if( Input.GetKeyDown(KeyCode.R) ){
			// Loads the scene that is already loaded, by its own name, so it restarts from its
			// initial state.
			Application.LoadLevel( Application.loadedLevelName );
		}

		//Attract mode button returns to the attract intro.
		if( Input.GetButtonDown("AttractMode") ){
			Application.LoadLevel("AttractIntro");
		}

		//Keyboard N starts a new game.
		if( Input.GetKeyDown(KeyCode.N)){
			// Clears the saved last level and sets the demo flag to 0 before loading the
			// pre-splash scene.
			PlayerPrefs.SetString("globalLastLevel","");
			PlayerPrefs.SetInt("globalDemoMode", 0);
			Application.LoadLevel("PreSplash");
		}

		//Keyboard F tries to toggle into fullscreen mode.
		if( Input.GetKeyDown(KeyCode.F)){
			Screen.fullScreen = !Screen.fullScreen;
		}

		//Keyboard P takes a screenshot.
		if( Input.GetKeyDown(KeyCode.P)){
			// The file name is a fixed prefix plus the scene name. A later capture in the same
			// scene reuses that name and replaces the earlier file.
			Application.CaptureScreenshot ("Kairo" + Application.loadedLevelName + ".png");
		}

		//Keyboard G toggles grain effect.
		if( Input.GetKeyDown(KeyCode.G)){
			// Reads the NoiseEffect component's enabled flag, inverts it, writes it back and saves
			// the result as globalGrain (1 on, 0 off). The main camera must carry that component
			// for the lookup and cast to work.
			var grainEnabled = ((Behaviour)Camera.main.GetComponent("NoiseEffect")).enabled;
			grainEnabled = !grainEnabled;
			((Behaviour)Camera.main.GetComponent("NoiseEffect")).enabled = grainEnabled;

			if(grainEnabled){
				PlayerPrefs.SetInt("globalGrain", 1);
			} else {
				PlayerPrefs.SetInt("globalGrain", 0);
			}
		}


		// Process options for menu
		if(optionCooldown > 0){
			// Frame time can push the cooldown slightly below zero. The check below treats any
			// value at or under zero as ready.
			optionCooldown -= Time.deltaTime;
		}

		if(optionsShowing && optionCooldown <= 0){
			// The highlighted item is stored in PlayerPrefs rather than a field and defaults to 1.
			// ChangeState resets it to 1 on every page switch.
			var currentOption = PlayerPrefs.GetInt("globalOptionItem",1);

			// A negative axis steps down to the next item and wraps past globalOptionMax back to
			// 1. For example, with a max of 6, item 6 becomes 7 and wraps to 1.
			if(Input.GetAxisRaw("Vertical Movement") < 0){
				currentOption++;
				optionCooldown = 0.2f;

				if(currentOption > PlayerPrefs.GetInt("globalOptionMax",5)){
					currentOption = 1;
				}
			}

			// A positive axis steps up and wraps below 1 to the max. For example, item 1 becomes 0
			// and wraps to 6 when the max is 6. The axis has only one sign per frame, so at most
			// one step happens.
			if(Input.GetAxisRaw("Vertical Movement") > 0){
				currentOption--;
				optionCooldown = 0.2f;

				if(currentOption < 1){
					currentOption = PlayerPrefs.GetInt("globalOptionMax",5);
				}
			}

			// The index is written back on every ready frame, even when it has not changed.
			PlayerPrefs.SetInt("globalOptionItem", currentOption);
		}

	}

	/// <summary>
	/// Shows the tint and background and disables the player's and camera's look and movement
	/// scripts. It zeroes the motor's move direction so the last movement input is cleared. It
	/// always opens on the main menu page through ChangeState(1). The player object must carry
	/// MouseLook, FPSInputController and CharacterMotor, and the main camera must carry MouseLook,
	/// because each lookup result is cast and used directly.
	/// </summary>
	public  virtual void  ShowScreen (){
		//Enable transparent box and enlarge to cover viewport with a little border around.
		blackTint.enabled = true;
		// The extra 10 pixels in each dimension make the tint larger than the screen.
		blackTint.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);

		//Enable background image.
		backgroundImage.enabled = true;

		((Behaviour)playerObject.GetComponent("MouseLook")).enabled = false;
		((Behaviour)playerObject.GetComponent("FPSInputController")).enabled = false;
		((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = false;

		((CharacterMotor)playerObject.GetComponent(typeof(CharacterMotor))).inputMoveDirection = new Vector3(0,0,0);

		ChangeState(1);

		// The first texture element is shown after the page text has been set up.
		guiTextureElements[0].enabled = true;

		// The map plugin is optional. Without it, the overlay opens without a map.
		if(mapPlugin != null){
			mapPlugin.SendMessage("ProcessMap");
		}

		// The flag is set only after all the UI is in place, so Update starts handling menu
		// navigation from the next frame.
		optionsShowing = true;
	}

	public  virtual void  HideScreen (){
		// Clears held input so that axis and button values do not carry over into the player
		// controls being re-enabled below.
		Input.ResetInputAxes();

		blackTint.enabled = false;
		backgroundImage.enabled = false;

		((Behaviour)playerObject.GetComponent("MouseLook")).enabled = true;
		((Behaviour)playerObject.GetComponent("FPSInputController")).enabled = true;
		((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = true;

		// Hides all menu text, whichever page was open. optionState and the saved page keep their
		// values until ShowScreen resets them to page 1.
		foreach (var element in guiTextElements) {
			element.enabled = false;
		}

		guiTextureElements[0].enabled = false;

		if(mapPlugin != null){
			mapPlugin.SendMessage("HideMaps");
		}

		optionsShowing = false;
	}

	// Control what menu showing using state
	public  virtual void  ChangeState ( int newState  ){
		// Clears input so the press that caused the page switch is not read again on the new page.
		// The item index then resets to 1. guiTextElements needs at least 15 entries, because
		// indices up to 14 are used. A page number other than 1–4 leaves all text hidden and
		// globalOptionMax unchanged.
		Input.ResetInputAxes();

		PlayerPrefs.SetInt("globalOptionState", newState);
		PlayerPrefs.SetInt("globalOptionItem", 1);
		optionState = newState;

		foreach (var element in guiTextElements) {
			element.enabled = false;
		}

		switch(newState){
			// Menu
			case 1:
				guiTextElements[0].enabled = true;
				guiTextElements[1].enabled = true;
				guiTextElements[3].enabled = true;
				guiTextElements[4].enabled = true;
				guiTextElements[12].enabled = true;

				// Outside demo mode, element 2 is an extra item and the max is 6. In demo mode it
				// stays hidden and the max is 5.
				if(PlayerPrefs.GetInt("globalDemoMode",0) == 0){
					guiTextElements[2].enabled = true;
					PlayerPrefs.SetInt("globalOptionMax", 6);
				} else {
					PlayerPrefs.SetInt("globalOptionMax", 5);
				}
				break;

			// Options
			case 2:
				guiTextElements[5].enabled = true;
				guiTextElements[6].enabled = true;
				guiTextElements[7].enabled = true;
				guiTextElements[8].enabled = true;
				guiTextElements[9].enabled = true;
				guiTextElements[13].enabled = true;
				guiTextElements[14].enabled = true;
				// The options page exposes seven selectable items.
				PlayerPrefs.SetInt("globalOptionMax", 7);
				break;

			// Help
			case 3:
				guiTextElements[9].enabled  = true;
				guiTextElements[10].enabled = true;
				// The help text is overwritten with a fixed credits string every time this page
				// opens.
				guiTextElements[10].text = "Designed and Programmed by\nJordan Vale\n\nMusic by\nEmber Fields (Tomas Reller)";
				// With a max of 1, up and down always wrap back to item 1.
				PlayerPrefs.SetInt("globalOptionMax", 1);
				break;

			// Hints
			case 4:
				// Fills element 11 for the current scene before it is shown. That page has two
				// selectable items.
				GameHints(Application.loadedLevelName);

				guiTextElements[9].enabled  = true;
				guiTextElements[11].enabled = true;
				PlayerPrefs.SetInt("globalOptionMax", 2);
				break;
		}
	}

	// Hints (not tips, hints). Show some instructional info on a per level basis.
	public  virtual void  GameHints ( string roomName  ){
		// Matches the scene name exactly (case-sensitive) against known scenes and sends three
		// hint strings to element 11's GameObject through SendMessage "SetHints". A component
		// there must accept a string array. Element 11 must exist in every case, including the
		// default.
		string[] roomText;

		switch(roomName){
			// Lighthouse 1
			case "LighthouseLibrary":
				roomText = new string[] { "Have you explored upstairs?", "Try bringing two matching symbols together.",
				                          "Push the throne to the wall, then stand on the symbol\ndownstairs."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Lighthouse 2
			case "AnimatedBridge":
				roomText = new string[] { "Have you noticed how objects react to your\nmovement?", "Look for a visual clue on the floor.",
				                          "Walk around the ramp clockwise to raise the bridge."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Lighthouse 3
			case "FourLampsV2":
				roomText = new string[] { "Try to focus all the lamps in one place.", "Can you clog up the broken gears somehow?",
				                          "Push the column into the gears to fix the\n4th lamp."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Lighthouse 4
			case "InvisibleMaze":
				roomText = new string[] { "You simply need to reach the middle of the room.", "The maze shouldn't be too complicated to navigate.",
																	"Follow the walls to the left and you should reach the goal."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Lighthouse 5
			case "WaterRoom":
				roomText = new string[] { "Have you looked up?", "You need the correct set of 4 symbols to release\nthe water.",
				                          "The symbol you're trying to make should be just\noutside the room."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Lighthouse 6
			case "DarkeningV4":
				roomText = new string[] { "Touch the symbol to start the pilot light.", "You need to find the correct sequence to stand on the\nfour pads and do it quickly.",
					                        "The audio cues should help you determine the correct\norder."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Lighthouse 7
			case "MusicRoom":
				roomText = new string[] { "Have you tried walking over the floor panels?", "Not everything is an obstacle to overcome.",
																	"The music room is just here for you play with... mostly."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Lighthouse Hub
			case "HubRoom":
				roomText = new string[] { "When this room has purpose it should become obvious.",
				                          "You must solve four key puzzles and return here.", "Once you've solved the puzzle stand on the glowing\nsymbol to descend."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Tower 1
			case "LensRoom":
				roomText = new string[] { "A simple push will begin this process.", "Can you find the symbols on the back wall elsewhere?",
																	"Find the two correct symbols to align the lens with the\nchimney."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Tower 2
			case "TowerThrone":
				roomText = new string[] { "Find something that reacts to your movement.", "You're looking for two convergance points.",
				                          "The two monoliths in the back rooms will activate at\nspecific points on the floor, then touch the throne."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Tower 3
			case "TowerPowerBall":
				roomText = new string[] { "Start by activating the room's monolith.", "You need to find a four button sequence and\nthen press the trigger button.",
																	"You're looking for the sequence to darken\nthe power ball from bottom to top."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Tower 4
			case "TowerMine":
				roomText = new string[] { "Activate the room's monolith and push the\nball into the center column.", "Raise the ball by rotating the column and\nfind two positions that make a difference.",
																	"When the ball is inside the pyramid or sphere\nthe buttons on the middle floor will work."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Tower 5
			case "TowerFactory":
				roomText = new string[] { "Activate the room's monolith and see what\nthe ball does.", "Find where to send the ball and figure\nout how to redirect it.",
																	"You need to position the cubes so the ball bounces\nof each once and hits the hole in the wall."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Tower 6
			case "TowerUpperLabour":
				roomText = new string[] { "This room begins with a simple push and then\ncontinues with four not so simple runs.", "The four strange platforms are treadmills\nthat you need to spin up.",
					                        "Get all four treadmills lit up to the top and\nthen touch the glowing light that appears."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Tower 7
			case "TowerUpperLogic":
				roomText = new string[] { "You need to align the four symbols to make logical\nsequences.", "Think of the symbol as numbers. Each side of the\nspinner has a symbol clue to the current sequence..",
																	"Line: 4 4 4 4, Ramp: 1 2 3 4, Waves: 3 6 3 6, Pi: 3 1 4 2"};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Tower 8
			case "TowerUpperLuck":
				roomText = new string[] { "Persistance will see you through.", "There's one thing you can do. Keep doing it.",
																	"The sequence is total luck, eventually you will win."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Tower 9
			case "TowerUpperSkill":
				roomText = new string[] { "Start in the middle and follow the light panels.", "You have a time limit to reach the next light panel.",
																	"Black panels reset the whole sequence. This is a skill game."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Tower 10
			case "TowerSkyLab":
				roomText = new string[] { "Have you tried walking near the objects then seeing\nhow they affect the stars?", "Not everything is an obstacle to overcome.",
																	"The sky lab is just here for you play with... mostly."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Garden Water Temple
			case "GardenWaterTempleV2":
				roomText = new string[] { "The orbits seem out of place.","Activate the central globe then\nexperiment with the outer monoliths.",
					                        "Use the three outer monoliths to center\nthe three orbits around the globe."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Garden Life Temple
			case "GardenLifeTempleV2":
				roomText = new string[] { "All you need to do here is cross the bridge.", "Work slowly and remember the paths you've tried.",
					                        "Once you've crossed the bridge activate the globe."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Garden Earth Temple
			case "GardenEarthTemple":
				roomText = new string[] { "Try to observe how each of the pedestal\naffects the room..", "There are three pieces of machinery, each has\na pedestal to activate and deactive it.",
																	"Use pedestals to turn on the fan, open gateway\nand activate cube stream in that order."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Garden Hex Playfield
			case "GardenHexPlayfield":
				roomText = new string[] { "Have you tried walking on the floor and seeing\nhow it affects the wall?", "Not everything is an obstacle to overcome.",
																	"The hex field is just here for you play with... mostly."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Garden Gate - Earth
			case "GardenGatewayEarth":
				roomText = new string[] { "Have you noticed how the nine\nmonoliths affect the doorway?", "There's a pad on the floor for when you\nthink you've found the solution.",
																	"Use the monoliths to draw the shape from the pedestal\nnear the doorway then press the floor pad."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Garden Gate - Water
			case "GardenGatewayWater":
				roomText = new string[] { "Have you noticed how the nine\nmonoliths affect the doorway?", "There's a pad on the floor for when you\nthink you've found the solution.",
																	"Use the monoliths to draw the shape from the broken pedestal\nnear the doorway then press the floor pad."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Garden Gate - Life
			case "GardenGatewayLife":
				roomText = new string[] { "Have you noticed how the nine\nmonoliths affect the doorway?", "There's a pad on the floor for when you\nthink you've found the solution.",
																	"The answer to this door is not found here, you\nwill need to explore some more."};
				guiTextElements[11].SendMessage("SetHints", roomText);
				break;

			// Default hint blank
			default:
				// Unrecognised scene names get DisableHints instead of any hint text.
				guiTextElements[11].SendMessage("DisableHints");
				break;
		}
	}
}
