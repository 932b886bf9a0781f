/*
 * Runs the in-game options menu. It restores saved settings from PlayerPrefs, applies them to the
 * screen, audio and camera components, and keeps the menu widgets in step with them. On Awake it
 * fills the resolution popup, applies the saved settings and registers default cInput bindings for
 * any group not yet defined. Each Update polls those bindings to toggle the menu, reload the
 * level, open the restart panel or take a screenshot, and in demo mode it counts idle time. Every
 * UpdateX callback applies a value and writes it back to PlayerPrefs, so the same methods serve
 * both the load at startup and later changes from the UI. Showing the menu frees the cursor and
 * freezes the player; hiding it reverses both.
 */
using UnityEngine;

[System.Serializable]
public class NOptions : MonoBehaviour
{

    /// <summary>
    /// Found in Awake; FreezePlayer, UnfreezePlayer and the settings methods dereference these, so
    /// Awake must assign them before SetupScene runs.
    /// </summary>
    private GameObject playerObject;
    private GameObject cameraObject;

    public GUITexture blackTint;
    public GameObject globalBGPanel;

    public GameObject[] optionPanels;
    public UIPopupList resolutionPanel;
    /// <summary>
    /// Index into optionPanels of the visible panel; -1 means none. Update treats 4 as the keybind
    /// panel and 2 as the settings panel.
    /// </summary>
    private int currentPanel = -1;

    public GameObject mapPlugin;
    /// <summary>
    /// Flipped by ShowOptions and HideOptions; Update reads it to decide which of the two the menu
    /// binding calls.
    /// </summary>
    public bool optionsShowing;
    public GUISkin inputGUISkin;


    public UICheckbox guiCallbackFullscreen;
    public UICheckbox guiCallbackGrain;
    public UICheckbox guiCallbackInvert;
    public UISlider guiCallbackSense;
    public UICheckbox guiCallbackDOF;
    public UICheckbox guiCallbackSmoothing;
    public UILabel guiCallbackHint1;
    public UILabel guiCallbackHint2;
    public UILabel guiCallbackHint3;
    public UISlider guiCallbackVolume;


    /// <summary>
    /// Filled by GameHints for the loaded level and copied into the hint labels only when
    /// ShowHint1, ShowHint2 or ShowHint3 is called.
    /// </summary>
    private string hint1;
    private string hint2;
    private string hint3;

    public GUITexture instructionCard;
    SimpleConsole consoleScreen;

    public GUITexture demoBlanking;
    public GUIText demoText;
    /// <summary>
    /// Set only in Start, when the stored globalDemoMode is exactly 1; it enables the inactivity
    /// reset in Update.
    /// </summary>
    private bool inDemoMode;
    /// <summary>
    /// Seconds without movement input in demo mode; Update adds each frame's deltaTime and sets it
    /// back to 0 on any movement.
    /// </summary>
    private float inactiveCount = 0;



    public virtual void Awake()
    {
		// Both lookups must come before SetupScene at the end of Awake, because the settings it
		// applies reach into components on these objects.
		playerObject = GameObject.FindWithTag ("Player");
		cameraObject = Camera.main.gameObject;
        consoleScreen = GetComponent(typeof(SimpleConsole)) as SimpleConsole;


        //-- generate resolution screen values for pop up menu based on what is reported
        Resolution[] resolutions = Screen.resolutions;

        // Cleared first so the popup holds only what the platform reports, with nothing left from
        // entries set in the inspector.
        resolutionPanel.items.Clear();

        // Walks the reported list from last to first, so the popup shows it in reverse. With three
        // entries, x runs 3, 2, 1 and reads indices 2, 1, 0.
        for (int x = resolutions.Length; x >= 1; x--)
            resolutionPanel.items.Add(resolutions[x - 1].width + "x" + resolutions[x - 1].height);

        // Uses the same "WxH" format as the items, so the current size, such as "1280x720",
        // matches a listed entry when the platform reports it.
        resolutionPanel.selection = Screen.width + "x" + Screen.height;


        // SetupScene needs the popup already filled because it may reset the selection, and it
        // needs cameraObject and playerObject set above.
        SetupScene();
        SetupControls();
        cInput.cSkin = inputGUISkin;
    }

    public virtual void Start()
    {
        //-- hide everything initially
		HideOptions ();

        if (mapPlugin != null)
        {
            // The plugin is processed once, then its maps are hidden. Plain SendMessage requires a
            // receiver, so the plugin object must handle both names.
            mapPlugin.SendMessage("ProcessMap");
            mapPlugin.SendMessage("HideMaps");
        }



        //-- check if we're in demo mode
        if(PlayerPrefs.GetInt("globalDemoMode",0) == 1)
            inDemoMode = true;
    }


    /// <summary>
    /// Each group is guarded by one representative name. If that name is already defined, the whole
    /// group is skipped, so a key added later to an existing group is not registered for players
    /// who already have the representative.
    /// </summary>
    public virtual void SetupControls()
    {
        //-- PC Inputs
        if (!cInput.IsKeyDefined("Left"))
        {
            // Where two keys are given, each is a separate binding for the same action, for
            // example A or the left arrow.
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

            //-- if on a mac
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

        if (!cInput.IsKeyDefined("Menu"))
        {
            cInput.SetKey("Menu", Keys.Escape);

            // The joystick menu button likewise differs by platform: button 10 on the OSX player,
            // button 6 elsewhere.
            if (Application.platform == RuntimePlatform.OSXPlayer)
                cInput.SetKey("Joystick Menu", Keys.JoystickButton10);
            else
                cInput.SetKey("Joystick Menu", Keys.JoystickButton6);
        }

        if (!cInput.IsKeyDefined("Restart Room"))
        {
            cInput.SetKey("Restart Room", Keys.R);
            cInput.SetKey("Restart Game", Keys.N);
            cInput.SetKey("Take Screenshot", Keys.P);
            
        }

        if (!cInput.IsKeyDefined("Debug Console"))
            cInput.SetKey("Debug Console", Keys.Z);
    

        // Axes are built from key names defined above, so this must run after the key groups. Each
        // pair is given as the negative direction first, then the positive one.
        if (!cInput.IsAxisDefined("Horizontal Movement Keys"))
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

    public virtual void ShowOptions()
    {
        //-- show the options menu
        optionsShowing = true;
        blackTint.enabled = true;
        // The tint is made 10 pixels wider and taller than the screen from the origin, so it
        // covers the whole view; at 1920x1080 the inset is 1930x1090.
        blackTint.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
        NGUITools.SetActive(globalBGPanel, true);
        instructionCard.enabled = true;
        // Opens on the main panel (index 0); SetPanel also hides every other panel and the cInput
        // menu.
        SetPanel(0);

        // The cursor is released so the menu widgets can be clicked; HideOptions locks it again.
        Screen.lockCursor = false;
        Screen.showCursor = true;

        if (mapPlugin != null)
            mapPlugin.SendMessage("ProcessMap");

		// Stops look and movement while the menu is open; HideOptions calls UnfreezePlayer to undo
		// it.
		FreezePlayer ();
    }



    public virtual void HideOptions()
    {
        //-- hide the options menu
        optionsShowing = false;
        blackTint.enabled = false;
        NGUITools.SetActive(globalBGPanel, false);
        instructionCard.enabled = false;
        // -1 matches no index in optionPanels, so every panel is deactivated.
        SetPanel(-1);

        Screen.lockCursor = true;
        Screen.showCursor = false;

        if (mapPlugin != null)
            mapPlugin.SendMessage("HideMaps");

		UnfreezePlayer ();
    }


    public virtual bool GetGlobalFlag(string flagName)
    {
        // True only when the stored int is exactly 1. A missing key reads as 0 and gives false; a
        // stored 2 also gives false.
        return (PlayerPrefs.GetInt(flagName, 0) == 1) ? true : false;
    }

    public virtual bool GetGlobalFlagInvertDefault(string flagName)
    {
        // Same test with a default of 1, so a setting that was never saved reads as true.
        // Fullscreen uses this, so it starts on.
        return (PlayerPrefs.GetInt(flagName, 1) == 1) ? true : false;
    }


    /// <summary>
    /// Each setting is restored the same way: the widget is set to the stored value, then the
    /// matching UpdateX applies it and saves it back.
    /// </summary>
    public virtual void SetupScene()
    {
        //-- fullscreen flag
        guiCallbackFullscreen.Set(GetGlobalFlagInvertDefault("globalFullscreen"));
        // Fullscreen is applied before the resolution, whose SetResolution calls pass the current
        // Screen.fullScreen.
        UpdateFullscreen(GetGlobalFlagInvertDefault("globalFullscreen"));



        //-- fix resolution
        if (PlayerPrefs.GetInt("globalForceRes", 0) == 1)
        {
            // A forced resolution takes priority over the saved one. With no stored width or
            // height it falls back to 1024x768.
            Screen.SetResolution(PlayerPrefs.GetInt("globalForceResWidth", 1024), PlayerPrefs.GetInt("globalForceResHeight", 768), Screen.fullScreen);
        }
        else
        {
            // An empty string means no resolution has been saved, and the screen is left as it is.
            if (PlayerPrefs.GetString("globalResolution", string.Empty) != string.Empty)
            {
                UpdateResolution(PlayerPrefs.GetString("globalResolution", string.Empty));
                // The popup selection is rebuilt from the screen size so the widget reflects what
                // UpdateResolution left in place.
                resolutionPanel.selection = Screen.width + "x" + Screen.height;
            }
        }

        //-- grain
        guiCallbackGrain.Set(GetGlobalFlag("globalGrain"));
        UpdateGrain(GetGlobalFlag("globalGrain"));

        //-- invert Y
        guiCallbackInvert.Set(GetGlobalFlag("globalInvert"));
        UpdateInvert(GetGlobalFlag("globalInvert"));


        //-- volume
        guiCallbackVolume.sliderValue = PlayerPrefs.GetFloat("optionsVolume", 1.0f);
        // Volume defaults to 1.0 when nothing is saved.
        UpdateVolume(PlayerPrefs.GetFloat("optionsVolume", 1.0f));

        //-- mouse sensitivity
        guiCallbackSense.sliderValue = PlayerPrefs.GetFloat("optionsMouseSense", 0.5f);
        // Sensitivity defaults to 0.5, which UpdateSense scales by 20 to 10 on both look
        // components.
        UpdateSense(PlayerPrefs.GetFloat("optionsMouseSense", 0.5f));

        //-- mouse smoothing
        guiCallbackSmoothing.Set(GetGlobalFlag("optionsMouseSmooth"));
        UpdateSmooth(GetGlobalFlag("optionsMouseSmooth"));


        //-- dof
        guiCallbackDOF.Set(GetGlobalFlag("optionsDOF"));
        UpdateDOF(GetGlobalFlag("optionsDOF"));


        //--- game hints
        GameHints(Application.loadedLevelName);
    }


    public virtual void Update()
    {
        // Either binding toggles the menu; a single keydown both opens and closes it.
        if (cInput.GetKeyDown("Menu") || cInput.GetKeyDown("Joystick Menu"))
        {
            if (optionsShowing == false)
                ShowOptions();
            else
                HideOptions();

        }

        if (cInput.GetKeyDown("Restart Room"))
        {
            // Reloads the current level by name, which discards any progress in the room.
            Application.LoadLevel(Application.loadedLevelName);
        }

        if (cInput.GetKeyDown("Restart Game"))
        {
            // ShowOptions selects panel 0, and the SetPanel(5) call after it replaces that with
            // the restart panel.
            ShowOptions();
            SetPanel(5);
        }

        if (cInput.GetKeyDown("Take Screenshot"))
        {
			// The file name is a fixed prefix plus the level name, so a second capture in the same
			// level replaces the first; in "HubRoom" it ends in "HubRoom.png".
			Application.CaptureScreenshot("Kairo"+Application.loadedLevelName+".png");

        }


        // When the keybind panel is open and cInput reports that its own menu has closed, control
        // returns to the settings panel.
        if ((currentPanel == 4) && (cInput.ShowMenu() == false))
            SetPanel(2);




        //-- demo reset controller
        //-- if in demo mode
        if(inDemoMode)
        {
            //--- check for inactivity
            if ((cInput.GetAxis("Horizontal Movement Keys") == 0) &&
                (cInput.GetAxis("Vertical Movement Keys") == 0) &&
                (cInput.GetAxis("Horizontal Movement Joystick") == 0) &&
                (cInput.GetAxis("Vertical Movement Joystick") == 0))
            {
                //-- add to counter
                inactiveCount += Time.deltaTime;

                //-- show countdown timer
                if (inactiveCount > 40)
                {
                    // Only the four movement axes count as activity, so mouse or joystick looking
                    // alone does not reset the counter.
                    demoBlanking.enabled = true;
                    demoText.enabled = true;
                    // The countdown is 60 minus the idle time, rounded. At 40.2 s it shows 20; at
                    // 45.3 s it shows 15.
                    demoText.text = "Inactivity Detected\n\nRestarting in " + Mathf.Round(60 - inactiveCount) + " seconds";
                }

                if (inactiveCount > 60)
                {
                    // After more than 60 idle seconds the demo restarts from the AttractIntro
                    // level.
                    Application.LoadLevel("AttractIntro");

                }
            }
            else
            {
                //-- reset counter
                demoBlanking.enabled = false;
                // Any movement input hides the countdown overlay and restarts the idle count from
                // zero.
                demoText.enabled = false;
                inactiveCount = 0;
            }

        }


    }


    public virtual void SetPanel(int newPanel)
    {

        // The cInput menu is hidden on every panel change. ShowKeybind depends on turning it back
        // on after this call, not before.
        cInput.ShowMenu(false);
        currentPanel = newPanel;

        // Only the panel whose index equals newPanel is activated. Any value outside 0..Length-1,
        // such as -1, leaves every panel inactive.
        for (int x = 0; x < optionPanels.Length; x++)
        {
            if (x == newPanel)
                NGUITools.SetActive(optionPanels[x], true);
            else
                NGUITools.SetActive(optionPanels[x], false);
        }

    }

    //--- shortcuts for NGUI
    public virtual void ShowMain(){ SetPanel(0); }
    public virtual void ShowCredits(){ SetPanel(1); }
    public virtual void ShowSettings(){ SetPanel(2); }
    public virtual void ShowHints(){ SetPanel(3); }
    /// <summary>
    /// SetPanel runs first because it switches the cInput menu off; calling ShowMenu(true) before
    /// it would be undone at once.
    /// </summary>
    public virtual void ShowKeybind() { SetPanel(4); cInput.ShowMenu(true);}
    public virtual void ShowRestart() { SetPanel(5); }


    public virtual void FreezePlayer()
    {
        // Needs MouseLook and FPSInputController on the player and MouseLook on the camera; a
        // missing component makes the dereference throw.
        MouseLook playerLook;
        playerLook = (playerObject.GetComponent("MouseLook") as MouseLook);
        playerLook.enabled = false;

        FPSInputController playerMove;
        playerMove = (playerObject.GetComponent("FPSInputController") as FPSInputController);
        playerMove.enabled = false;

        MouseLook cameraLook;
        cameraLook = (cameraObject.GetComponent("MouseLook") as MouseLook);
        cameraLook.enabled = false;

        CharacterMotor motor;
        motor = (CharacterMotor)playerObject.GetComponent(typeof(CharacterMotor));
        // The last move input is zeroed so the player does not keep moving after its input
        // controller has been disabled.
        motor.inputMoveDirection = new Vector3(0, 0, 0);

    }

    /// <summary>
    /// The motor is left as it is, because the re-enabled FPSInputController supplies movement
    /// input again.
    /// </summary>
    public virtual void UnfreezePlayer()
    {
        MouseLook playerLook;
        playerLook = (playerObject.GetComponent("MouseLook") as MouseLook);
        playerLook.enabled = true;

        FPSInputController playerMove;
        playerMove = (playerObject.GetComponent("FPSInputController") as FPSInputController);
        playerMove.enabled = true;

        MouseLook cameraLook;
        cameraLook = (cameraObject.GetComponent("MouseLook") as MouseLook);
        cameraLook.enabled = true;
    }



    /// <summary>
    /// Stores 1 or 0, which GetGlobalFlagInvertDefault reads back on the next SetupScene.
    /// </summary>
    public virtual void UpdateFullscreen(bool fullscreenMode)
    {
        //-- set fullscreen mode
        if (fullscreenMode == true)
        {
            Screen.fullScreen = true;
            PlayerPrefs.SetInt("globalFullscreen", 1);
        }
        else
        {
            Screen.fullScreen = false;
            PlayerPrefs.SetInt("globalFullscreen", 0);
        }
    }

    public virtual void UpdateGrain(bool grainMode)
    {
        NoiseEffect noiseFilter;

        // Requires a NoiseEffect on the main camera; it is turned on or off and the choice is
        // stored under globalGrain.
        noiseFilter = cameraObject.GetComponent("NoiseEffect") as NoiseEffect;

        //-- set film grain
        if (grainMode == true)
        {
            noiseFilter.enabled = true;
            PlayerPrefs.SetInt("globalGrain", 1);
        }
        else
        {
            noiseFilter.enabled = false;
            PlayerPrefs.SetInt("globalGrain", 0);
        }
    }

    public virtual void UpdateInvert(bool invertMode)
    {
        MouseLook mouseLook;
        // Inversion is set only on the camera's MouseLook, which UpdateSense gives the vertical
        // sensitivity.
        mouseLook = cameraObject.GetComponent("MouseLook") as MouseLook;

        //-- set invert
        if (invertMode == true)
        {
            mouseLook.inverted = true;
            PlayerPrefs.SetInt("globalInvert", 1);
        }
        else
        {
            mouseLook.inverted = false;
            PlayerPrefs.SetInt("globalInvert", 0);
        }
    }

    /// <summary>
    /// The flag is saved before the messages are sent, because no value travels with
    /// UpdateSmoothing and any receiver has to read the stored pref.
    /// </summary>
    public virtual void UpdateSmooth(bool smoothMode)
    {
        //-- set smoothing
        if (smoothMode == true)
            PlayerPrefs.SetInt("optionsMouseSmooth", 1);
        else
            PlayerPrefs.SetInt("optionsMouseSmooth", 0);

        // DontRequireReceiver lets either object lack an UpdateSmoothing handler without an error.
        cameraObject.SendMessage("UpdateSmoothing", SendMessageOptions.DontRequireReceiver);
        playerObject.SendMessage("UpdateSmoothing", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void UpdateDOF(bool dofMode)
    {
        DepthOfField dofFilter;
        dofFilter = cameraObject.GetComponent("DepthOfField") as DepthOfField;

        //-- set dof
        if (dofMode == true)
        {
            // Unlike the other filters this component may be absent; the preference is saved
            // either way.
            if (dofFilter) dofFilter.enabled = true;
            PlayerPrefs.SetInt("optionsDOF", 1);
        }
        else
        {
            if (dofFilter) dofFilter.enabled = false;
            PlayerPrefs.SetInt("optionsDOF", 0);
        }
    }

    public virtual void UpdateVolume(float newVol)
    {
        // Sets the global listener volume, which scales all audio, and keeps the same value for
        // the next load.
        AudioListener.volume = newVol;
        PlayerPrefs.SetFloat("optionsVolume", newVol);
    }


    public virtual void UpdateSense(float newSense)
    {
        PlayerPrefs.SetFloat("optionsMouseSense", newSense);

        MouseLook playerLook;
        MouseLook cameraLook;
        playerLook = playerObject.GetComponent("MouseLook") as MouseLook;
        cameraLook = cameraObject.GetComponent("MouseLook") as MouseLook;

        //-- attempt to set mouse sensitivity
        playerLook.sensitivityX = newSense * 20;
        cameraLook.sensitivityY = newSense * 20;
       
    }

    public virtual void UpdateResolution(string newRes)
    {
        // A forced resolution overrides the requested one, and newRes is neither applied nor
        // saved.
        if (PlayerPrefs.GetInt("globalForceRes", 0) == 1)
        {
            Screen.SetResolution(PlayerPrefs.GetInt("globalForceResWidth", 1024), PlayerPrefs.GetInt("globalForceResHeight", 768), Screen.fullScreen);
        }
        else
        {
            Resolution[] resolutions = Screen.resolutions;

            for (int x = 0; x < resolutions.Length; x++)
            {
                // newRes must match a reported size in the same "WxH" format, such as "1280x720";
                // with no match nothing changes and nothing is saved.
                if (newRes == resolutions[x].width + "x" + resolutions[x].height)
                {
                    // The resolution is set and saved only when it differs from the current size,
                    // so choosing the size already in use stores nothing.
                    if (Screen.width != resolutions[x].width || Screen.height != resolutions[x].height)
                    {
                        Screen.SetResolution(resolutions[x].width, resolutions[x].height, Screen.fullScreen);
                        PlayerPrefs.SetString("globalResolution", newRes);
                    }


                }
            }
        }
    }

	public virtual void StartNewGame()
	{
        // Clearing the last level means the next session has no saved room to resume.
        PlayerPrefs.SetString("globalLastLevel", string.Empty);
        // Reads the demo flag from PlayerPrefs here, not the inDemoMode field; 0 goes to PreSplash
        // and anything else goes to AttractIntro.
        if (PlayerPrefs.GetInt("globalDemoMode", 0) == 0)
            Application.LoadLevel("PreSplash");
        else
            Application.LoadLevel("AttractIntro");
    }

    public virtual void QuitGame()
    {
        // Only outside demo mode is the current level stored and the application quit; in demo
        // mode this does nothing.
        if (PlayerPrefs.GetInt("globalDemoMode", 0) == 0)
        {
            PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
            Application.Quit();
        }

    }


    /// <summary>
    /// Matches the level name exactly. Every case supplies three strings, so hints[0] to hints[2]
    /// below are always in range.
    /// </summary>
    public virtual void GameHints(string roomName)
    {
        string[] hints = null;

        switch (roomName)
        {
            //--- Lighthouse

            case "LighthouseLibrary":
                hints = new string[]
                {
                    "Have you explored upstairs?",
                    "Try bringing two matching symbols together.",
                    "Push the throne to the wall, then stand on the symbol\ndownstairs."
                };
                break;


            //--- Garden

            case "AnimatedBridge":
                hints = new string[]
                {
                    "Have you noticed how objects react to your\nmovement?",
                    "Look for a visual clue on the floor.",
                    "Walk around the ramp clockwise to raise the bridge."
                };
                break;

            case "FourLampsV2":
                hints = new string[]
                {
                    "Try to focus all the lamps in one place.",
                    "Can you clog up the broken gears somehow?",
                    "Push the column into the gears to fix the\n4th lamp."
                };
                break;

            case "InvisibleMaze":
                hints = new string[]
                {
                    "You simply need to reach the middle of the room.",
                    "The maze shouldn't be too complicated to navigate.",
                    "Follow the walls to the left and you should reach the goal."
                };
                break;

            case "WaterRoom":
                hints = new string[]
                {
                    "Have you looked up?",
                    "You need the correct set of 4 symbols to release\nthe water.",
                    "The symbol you're trying to make should be just\noutside the room."
                };
                break;


            case "DarkeningV4":
                hints = new string[]
                {
                    "Touch the symbol to start the pilot light.",
                    "You need to find the correct sequence to stand on the\nfour pads and do it quickly.",
                    "The audio cues should help you determine the correct\norder."
                };
                break;

            case "MusicRoom":
                hints = new string[]
                {
                    "Have you tried walking over the floor panels?",
                    "Not everything is an obstacle to overcome.",
                    "The music room is just here for you play with... mostly."
                };
                break;

            case "HubRoom":
                hints = new string[]
                {
                    "When this room has purpose it should become obvious.",
                    "You must solve four key puzzles and return here.",
                    "Once you've solved the puzzle stand on the glowing\nsymbol to descend."
                };
                break;

            case "LensRoom":
                hints = new string[]
                {
                    "A simple push will begin this process.",
                    "Can you find the symbols on the back wall elsewhere?",
                    "Find the two correct symbols to align the lens with the\nchimney."
                };
                break;

            //--- Tower


            case "TowerThrone":
                hints = new string[]
                {
                    "Find something that reacts to your movement.",
                    "You're looking for two convergance points.",
                    "The two monoliths in the back rooms will activate at\nspecific points on the floor, then touch the throne."
                };
                break;

            case "TowerPowerBall":
                hints = new string[]
                {
                    "Start by activating the room's monolith.",
                    "You need to find a four button sequence and\nthen press the trigger button.",
                    "You're looking for the sequence to darken\nthe power ball from bottom to top."
                };
                break;

            case "TowerMine":
                hints = new string[]
                {
                    "Activate the room's monolith and push the\nball into the center column.",
                    "Raise the ball by rotating the column and\nfind two positions that make a difference.",
                    "When the ball is inside the pyramid or sphere\nthe buttons on the middle floor will work."
                };
                break;

            case "TowerFactory":
                hints = new string[]
                {
                    "Activate the room's monolith and see what\nthe ball does.",
                    "Find where to send the ball and figure\nout how to redirect it.",
                    "You need to position the cubes so the ball bounces\nof each once and hits the hole in the wall."
                };
                break;

            case "TowerMainLift":

                hints = new string[]
                {
                    "The path forward is sealed.",
                    "As you make progress in the rest\nof this area the seal will break.",
                    "Once you've solved the three puzzles\nin this section the dome will open up."
                };
                break;

            case "TowerUpperLabour":
                hints = new string[]
                {
                    "This room begins with a simple push and then\ncontinues with four not so simple runs.",
                    "The four strange platforms are treadmills\nthat you need to spin up.",
                    "Get all four treadmills lit up to the top and\nthen touch the glowing light that appears."
                };
                break;

            case "TowerUpperLogic":
                hints = new string[]
                {
                    "You need to align the four symbols to make logical\nsequences.",
                    "Think of the symbol as numbers. Each side of the\nspinner has a symbol clue to the current sequence..",
                    "Line: 4 4 4 4, Ramp: 1 2 3 4, Waves: 3 6 3 6, Pi: 3 1 4 2"
                };
                break;

            case "TowerUpperLuck":
                hints = new string[]
                {
                    "Persistance will see you through.",
                    "There's one thing you can do. Keep doing it.",
                    "The sequence is total luck, eventually you will win."
                };
                break;

            case "TowerUpperSkill":
                hints = new string[]
                {
                    "Start in the middle and follow the light panels.",
                    "You have a time limit to reach the next light panel.",
                    "Black panels reset the whole sequence. This is a skill game."
                };
                break;

			case "TowerSkyLab":
			hints = new string[]
			{
				"Have you tried walking near the objects then seeing\nhow they affect the stars?",
				"Not everything is an obstacle to overcome.",
				"The sky lab is just here for you play with... mostly."
			};
			break;

            //--- Easter Island

            case "GardenWaterTempleV2":
				hints = new string[]
				{
					"The orbits seem out of place.",
					"Activate the central globe then\nexperiment with the outer monoliths.",
					"Use the three outer monoliths to center\nthe three orbits around the globe."
				};
				break;
			
            case "GardenLifeTempleV2":
                hints = new string[]
				{
					"All you need to do here is cross the bridge.",
					"A nearby pedestal contains a clue to the path.",
					"Once you've crossed the bridge activate the globe."
				};
				break;

			case "GardenEarthTemple":
				hints = new string[]
				{
					"Once the room is powered, focus on getting\nthe chute open and the fan running.",
					"The markings on the cave wall should\nshow you how to restart the machine.",
					"Each pedestal is marked by a number of\nmarks, switch off pedestals 2, 3 and 5."
				};
				break;

			case "GardenHexPlayfield":
				hints = new string[]
				{
					"Have you tried walking on the floor and seeing\nhow it affects the wall?",
					"Not everything is an obstacle to overcome.",
					"The hex field is just here for you play with... mostly."
				};
				break;
			
			case "GardenGatewayEarth":
				hints = new string[]
				{
					"Have you noticed how the nine\nmonoliths affect the doorway?",
					"There's a pad on the floor for when you\nthink you've found the solution.",
					"Use the monoliths to draw the shape from the pedestal\nnear the doorway then press the floor pad."
				};
				break;
			
			case "GardenGatewayWater":
				hints = new string[]
				{
					"Have you noticed how the nine\nmonoliths affect the doorway?",
					"There's a pad on the floor for when you\nthink you've found the solution.",
					"Use the monoliths to draw the shape from the broken pedestal\nnear the doorway then press the floor pad."
				};
				break;
			
			case "GardenGatewayLife":
				hints = new string[]
				{
					"Have you noticed how the nine\nmonoliths affect the doorway?",
					"There's a pad on the floor for when you\nthink you've found the solution.",
					"The pedestal with the solution is shattered,\nexplore to find the broken pieces."
				};
				break;

            case "GUITEST":
                hints = new string[]
				{
					"Have you noticed how the nine\nmonoliths affect the doorway?",
					"There's a pad on the floor for when you\nthink you've found the solution.",
					"The answer to this door is not found here, you\nwill need to explore some more."
				};
                break;


    

            // Only this branch writes the labels directly, which clears hints left from a previous
            // level. For every matched level the labels keep their old text until a ShowHint call.
            default:
                hints = new string[]
                {
                    "No hints available for this area.",
                    string.Empty,
                    string.Empty
                };

                guiCallbackHint1.text = "No hints available for this area.";
                guiCallbackHint2.text = string.Empty;
                guiCallbackHint3.text = string.Empty;
                break;

        }

        // The three hints are only stored here; each is revealed separately by its ShowHint
        // method.
        hint1 = hints[0];
        hint2 = hints[1];
        hint3 = hints[2];

    }

    public virtual void ShowHint1()
    {
        // Copies the stored hint into its label. ShowHint2 and ShowHint3 do the same for the
        // second and third hints, so each can be revealed on its own.
        guiCallbackHint1.text = hint1;
    }

    public virtual void ShowHint2()
    {
        guiCallbackHint2.text = hint2;
    }

    public virtual void ShowHint3()
    {
        guiCallbackHint3.text = hint3;
    }
}
