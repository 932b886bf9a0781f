/*
 * Draws an in-game developer console with Unity's immediate-mode GUI and runs typed commands
 * against the loaded scene, its object hierarchy and PlayerPrefs. Update opens the console when
 * the Debug Console input goes down. OnGUI draws the log and the text field, and hands the entered
 * line to ExecuteCommand when Return is released. ExecuteCommand splits the line into words and
 * appends every result to one shared log string. The cd command stores a current hierarchy object
 * in sceneNav, and dir, del, info and cd itself resolve names relative to it through GetObject.
 */
using UnityEngine;

[System.Serializable]
public class SimpleConsole : MonoBehaviour {

	public KeyCode consoleKey = KeyCode.BackQuote;
	public bool showing;
	/// <summary>
	/// Static, so this scroll position and the log below are shared by every instance and survive
	/// scene loads made by the scene and restart commands.
	/// </summary>
	static Vector2 scrollViewVector;

	/// <summary>
	/// Each command appends to this string and nothing here trims it, so the log keeps growing for
	/// the whole session.
	/// </summary>
	static string consoleText = "Type help for a command list.\n\n";
	
	string editString = string.Empty;

	/// <summary>
	/// Set when the console opens so that the next OnGUI pass moves keyboard focus into the text
	/// field, once per opening.
	/// </summary>
	bool awake;

	/// <summary>
	/// Current location for cd and dir; null means the top level of the scene, where name searches
	/// cover root objects only.
	/// </summary>
	GameObject sceneNav;
	
	public virtual void Start () {}
	
	public virtual void Update () {

		// Opening also clears the input line and adds 5000 to the vertical scroll offset so the
		// view lands on the newest output.
		if(cInput.GetKeyDown("Debug Console")){
			this.showing = true;
			scrollViewVector += Vector2.up * 5000.0f;
			this.editString = string.Empty;
			awake = true;
		}
	}
	
	public virtual void OnGUI () {

		if(!showing){
			return;
		}
		
		// The box is 220 pixels tall and the layout area starts 20 pixels lower, leaving room for
		// the title; the log scroll view takes 160 of the area's 200 pixels and the text field
		// sits below it.
		GUI.Box (new Rect (10,10,Screen.width - 20,220), "Developer Console");
		GUILayout.BeginArea (new Rect(10,30,Screen.width - 20,200));
		scrollViewVector = GUILayout.BeginScrollView (scrollViewVector, GUILayout.Height(160));
		GUILayout.Label(consoleText);
		GUILayout.EndScrollView();
		GUILayout.BeginHorizontal();
		// The name lets the focus call at the end of this method target the text field.
		GUI.SetNextControlName("TextEntry");
		editString = GUILayout.TextField(editString);
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		
		// OnGUI runs once per GUI event, so both keys are matched only on KeyUp to act once per
		// key release.
		if(Event.current != null){
			if(Event.current.keyCode == KeyCode.Escape && Event.current.type == EventType.KeyUp)	
				this.showing = false;
			// Return on an empty line still runs ExecuteCommand: splitting an empty string yields
			// one empty word, no branch matches, and only the echoed prompt is logged.
			if(Event.current.keyCode == KeyCode.Return && Event.current.type == EventType.KeyUp){
				this.ExecuteCommand(this.editString);
				scrollViewVector += Vector2.up * 5000.0f;
				this.editString = string.Empty;
			}
		}
		
		if(awake){
			GUI.FocusControl("TextEntry");
			awake = false;
		}
	}
	
	public virtual void ExecuteCommand(string commandString) {
		string[] splitCommand = SplitCommand(commandString);
		GameObject[] objectList = null;
		// The raw line is echoed before any branch runs, so an unknown command leaves just this
		// echo.
		consoleText += "> "+commandString+"\n";
		
		if(splitCommand[0] == "help" || splitCommand[0] == "man" || splitCommand[0] == "?"){
			consoleText += "help               - Display command list\n";
			consoleText += "index              - List of all game scenes\n";
			consoleText += "scene [number]     - Load a different scene\n";
			consoleText += "mute               - Toggle mute for the current scene\n";
			consoleText += "dir                - List objects in the scene hierarchy\n";
			consoleText += "cd [object name]   - Navigate down into scene hierarchy\n";
			consoleText += "del [object name]  - Delete object from scene hierarchy\n";
			consoleText += "info [object name] - Information about object from scene hierarchy\n";
			consoleText += "flags              - List game flags and their current setting\n";
			consoleText += "set [flag name] [true/false] - Change a flag setting\n";
			consoleText += "forceres [width] [height] - Force a screen resolution\n";
			consoleText += "quit               - Quit game\n";
			consoleText += "restart            - Restart current scene\n";
		}
		
		else if(splitCommand[0] == "scene"){
			// Only the second word is used; a non-numeric value gets the same message as a missing
			// one.
			if(splitCommand.Length <2){
				consoleText += "You must supply a scene number.\n";
			}
			else {
				int level=0;
				if(int.TryParse(splitCommand[1], out level)){
					consoleText += "Loading Scene "+splitCommand[1]+"\n";
					// The parsed number is passed to Application.LoadLevel as a build index.
					Application.LoadLevel(level);
				}
				else {
					consoleText += "You must supply a scene number.\n";
				}
			}
		}

		else if(splitCommand[0] == "index"){
			// Looks up a ReadSceneNames component on this same GameObject and prints each entry of
			// its scenes array beside its array position.
			ReadSceneNames indexComponent = (ReadSceneNames)this.GetComponent("ReadSceneNames");
			consoleText+="SCENE COUNT : "+indexComponent.scenes.Length+"\n\n";
			for (var i=0; i<indexComponent.scenes.Length; i++) {
				consoleText+=""+i+" - "+indexComponent.scenes[i]+"\n";
			}
		}

		else if(splitCommand[0] == "mute"){
			// Toggles the AudioListener on the camera tagged as main, so a second mute turns sound
			// back on.
			AudioListener listener = Camera.main.gameObject.GetComponent(typeof(AudioListener)) as AudioListener;
			listener.enabled = !listener.enabled;
		}
		
		else if(splitCommand[0] == "quit"){
			Application.Quit();
		}
		
		else if(splitCommand[0] == "restart"){
			// Reloads the active scene by its name.
			Application.LoadLevel(Application.loadedLevelName);
		}

		else if(splitCommand[0] == "dir" || splitCommand[0] == "ls"){
			// Inside a cd location only direct children are listed; at the top level root objects
			// are taken from FindObjectsOfType, which returns active objects only.
			if(sceneNav){
				foreach(Transform child in sceneNav.transform){
					consoleText += child.gameObject.name+"\n";
				}
			}
			else {
				objectList = (FindObjectsOfType(typeof(GameObject))as GameObject[]);
				for(var i=0; i<objectList.Length; i++){
					if(objectList[i].transform.parent == null)
						consoleText += objectList[i].name+"\n";
				}
			}
		}
	
		else if(splitCommand[0] == "cd"){
			if(splitCommand.Length <2){
				consoleText += "You must supply an object name.\n";
			}
			else {
				var foundsomething = false;
				// A matching child of the current location, or a matching root object at the top
				// level, becomes the new location.
				GameObject foundObject = GetObject(splitCommand[1]);
				if(foundObject){
					sceneNav = foundObject;
					foundsomething = true;
				}
				// .. steps to the parent, or back to the top level when the current object is a
				// root; at the top level .. matches nothing and reports not found.
				if(sceneNav && splitCommand[1] == ".."){
					if(sceneNav.transform.parent == null){
						sceneNav = null;
						foundsomething = true;
					}
					else {
						sceneNav = sceneNav.transform.parent.gameObject;
						foundsomething = true;
					}
				}
				if(!foundsomething){
					consoleText += "Object not found\n";
				}
			}
		}

		else if(splitCommand[0] == "del"){
			if(splitCommand.Length <2){
				consoleText += "You must supply an object name.\n";
			}
			else {	
				GameObject foundObject = GetObject(splitCommand[1]);
				if(foundObject){
					consoleText += splitCommand[1]+" Deleted\n";
					// Destroy removes the object at the end of the current frame, after the
					// message is logged.
					Destroy(foundObject);
				}
				else {
					consoleText += "Object not found\n";
				}
			}
		}

		else if(splitCommand[0] == "info"){
			if(splitCommand.Length <2){
				consoleText += "You must supply an object name.\n";
			}
			else {	
				GameObject foundObject = GetObject(splitCommand[1]);
				if(foundObject){
					consoleText += "Name - "+foundObject.name+"\n";
					consoleText += "Position - ";
					// Position and rotation are local, relative to the object's parent, with
					// rotation given as Euler angles in degrees.
					consoleText += "X: "+foundObject.transform.localPosition.x+" ";
					consoleText += "Y: "+foundObject.transform.localPosition.y+" ";
					consoleText += "Z: "+foundObject.transform.localPosition.z+"\n";
					consoleText += "Rotation - ";
					consoleText += "X: "+foundObject.transform.localEulerAngles.x+" ";
					consoleText += "Y: "+foundObject.transform.localEulerAngles.y+" ";
					consoleText += "Z: "+foundObject.transform.localEulerAngles.z+"\n";
				}
				else {
					consoleText += "Object not found\n";
				}
			}
		}

		else if(splitCommand[0] == "flags"){
			var flags = FlagList();
			// PlayerPrefs.GetInt returns 0 for a key never stored, so unset flags print FALSE and
			// any nonzero value prints TRUE.
			foreach(string flag in flags){
				consoleText += flag;
				if(PlayerPrefs.GetInt(flag) == 0){
					consoleText += " FALSE\n";
				}
				else {
					consoleText += " TRUE\n";
				}
			}
		}

		else if(splitCommand[0] == "set"){
			if(splitCommand.Length <3){
				consoleText += "You must supply a flag name and setting.\n";
			}
			else {
				// Any flag name is accepted, not only those from FlagList; the value must be
				// exactly true, TRUE, false or FALSE, and anything else stores and prints nothing.
				if(splitCommand[2] == "true" || splitCommand[2] == "TRUE"){
					PlayerPrefs.SetInt(splitCommand[1],1);
					consoleText += splitCommand[1]+" set to TRUE\n";
				}
				if(splitCommand[2] == "false" || splitCommand[2] == "FALSE"){
					PlayerPrefs.SetInt(splitCommand[1],0);
					consoleText += splitCommand[1]+" set to FALSE\n";
				}
			}
		}
		
		else if(splitCommand[0] == "forceres"){
			if(splitCommand.Length <3){
				consoleText += "You must supply a width and height\n";
			}
			else {
				int width=0, height=0;
				// Both values must parse or nothing is applied or printed; on success the size is
				// also stored in PlayerPrefs with globalForceRes set to 1.
				if(int.TryParse(splitCommand[1], out width) && int.TryParse(splitCommand[2], out height)){
					Screen.SetResolution (width, height, Screen.fullScreen);
					PlayerPrefs.SetInt("globalForceRes", 1);
					PlayerPrefs.SetInt("globalForceResWidth", width);
					PlayerPrefs.SetInt("globalForceResHeight", height);
					consoleText += "Resolution forcing enabled\n";
				}
			}
		}
		
		else if(splitCommand[0] == "clearres"){
			// Only the enable key is reset; the stored width and height keys stay in PlayerPrefs.
			PlayerPrefs.SetInt("globalForceRes", 0);
			consoleText += "Resolution forcing disabled\n";
		}

	}
	
	/// <summary>
	/// Searches the children of sceneNav, or root objects when no location is set, by exact name.
	/// The loops do not stop at a hit, so with duplicate names the last match in iteration order is
	/// returned; null means nothing matched.
	/// </summary>
	public virtual GameObject GetObject(string objectName){

		var foundObject = false;	
		GameObject returnObject = null;		
		
		if(sceneNav){
			foreach(Transform child in sceneNav.transform){
				if(child.gameObject.name == objectName){
					returnObject = child.gameObject;
					foundObject = true;
				}
			}
		}
		else {
			var objectSearch = (FindObjectsOfType(typeof(GameObject))as GameObject[]);
			for(var i=0; i<objectSearch.Length; i++){
				if(objectSearch[i].transform.parent == null && objectSearch[i].name == objectName){
					returnObject = objectSearch[i];
					foundObject = true;
				}
			}
		}
		
		return foundObject ? returnObject : null;
	}
	
	public virtual string[] FlagList (){
		// A new array is built on each call; the strings are the PlayerPrefs keys printed by the
		// flags command.
		return new string[] {
			// Game state flags
			"globalThroneState",
			"globalDiamondState",
			"globalMazeKeyState",
			"globalRingActive",
			"globalWaterPuzzle",
			"globalBeamLocked",
			"globalTowerVisible",
			
			"globalTowerEntrance",
			"globalTowerThrone",
			"globalTowerPower",
			"globalTowerFactory",
			"globalTowerMine",
			"globalTowerDome",
			// Logic symbol
			"globalTowerLogic",
			// Labour symbol
			"globalTowerLabour",
			// Luck symbol
			"globalTowerLuck",
			// Skill symbol
			"globalTowerSkill",
			
			// Upper doorway
			"globalTowerUpperDoorway",
			
			// Teleporter
			"globalTeleporter",
			
			"globalGardenGatewayEarth",
			"globalGardenGatewayLife",
			"globalGardenGatewayWater",
			"globalGardenTempleEarth",
			"globalGardenTempleWater",
			"globalGardenTempleLife",
			"globalGardenKairo",
			
			"globalLighthouseSecret1",
			"globalLighthouseSecret2",
			"globalLighthouseSecret3",
			"globalLighthouseSecret4",
			"globalLighthouseSecret5",
			"globalLighthouseSecret6",
			"globalLighthouseSecretDoor",
			"globalLighthouseSecretRoom",
			
			"globalTowerSecret1",
			"globalTowerSecret2",
			"globalTowerSecret3",
			"globalTowerSecret4",
			"globalTowerSecret5",
			"globalTowerSecret6",
			"globalTowerSecretRoom",
			
			"globalGardenSecret1",
			"globalGardenSecret2",
			"globalGardenSecret3",
			"globalGardenSecret4",
			"globalGardenSecret5",
			"globalGardenSecret6",
			"globalGardenSecretRoom",
			
			// Seal pedestals
			"globalSecretPedestal1",
			"globalSecretSeal1",
			"globalSecretPedestal2",
			"globalSecretSeal2",
			"globalSecretPedestal3",
			"globalSecretSeal3",
			"globalFinalSeal",
			
			"globalLighthouseMap1",
			"globalLighthouseMap2",
			"globalLighthouseMap3",
			"globalLighthouseMap4",
			"globalLighthouseMap5",
			"globalLighthouseMap6",
			"globalLighthouseMap7",
			"globalLighthouseMap8",
			"globalLighthouseMap9",
			"globalLighthouseMap10",
			"globalLighthouseMap11",
			"globalLighthouseMap12",
			"globalLighthouseMap13",
			"globalLighthouseMap14",
			
			"globalTowerMap1",
			"globalTowerMap2",
			"globalTowerMap3",
			"globalTowerMap4",
			"globalTowerMap5",
			"globalTowerMap6",
			"globalTowerMap7",
			"globalTowerMap8",
			"globalTowerMap9",
			"globalTowerMap10",
			
			"globalTowerUpperMap1",
			"globalTowerUpperMap2",
			"globalTowerUpperMap3",
			"globalTowerUpperMap4",
			"globalTowerUpperMap5",
			"globalTowerUpperMap6",
			"globalTowerUpperMap7",
			"globalTowerUpperMap8",
			
			"globalGardenMap1",
			"globalGardenMap2",
			"globalGardenMap3",
			"globalGardenMap4",
			"globalGardenMap5",
			"globalGardenMap6",
			"globalGardenMap7",
			"globalGardenMap8",
			"globalGardenMap9",
			"globalGardenMap10",
			"globalGardenMap11",
			"globalGardenMap12",
			"globalGardenMap13"
		};
	}
	
	/// <summary>
	/// Splits on single spaces, so names containing spaces cannot be passed and doubled spaces
	/// create empty words: "cd  Player" yields cd, an empty word, then Player, and cd looks up an
	/// empty name.
	/// </summary>
	public virtual string[] SplitCommand(string commandString){
		return commandString.Split(' ');
	}
}
