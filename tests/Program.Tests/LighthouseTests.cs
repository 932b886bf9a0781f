using UnityEngine;
using Xunit;

public class LighthouseTests : GameTest
{
	/// <summary>
	/// Looked up by name on every access, so after a second Room call it returns whichever object
	/// is then named Player.
	/// </summary>
	static GameObject Me { get { return GameObject.Find("Player"); } }

	[Fact]
	public void OverworldSpawnsByLastLevelShowsTowerOnceBeamLockedAndExits()
	{
		// These prefs are set before Room so the room's start-up code reads them: coming from
		// LensRoom with the beam locked and the tower not yet shown.
		PlayerPrefs.SetString("globalLastLevel", "LensRoom");
		PlayerPrefs.SetInt("globalBeamLocked", 1);
		PlayerPrefs.SetInt("globalTowerVisible", 0);
		RenderSettings.fogDensity = 0.01f;
		overworldLogic world = Room<overworldLogic>("Overworld", null, "TowerWall", "TowerMesh", "ParticleCloud", "ParticleStream", "particleTeleporter", "LogoPoint");
		Assert.Equal(new Vector3(2, 2, 2), Me.transform.position);
		Assert.False(world.showTitle);
		Assert.Null(GameObject.Find("TowerWall"));
		Assert.True(world.animateFog);
		// Seeing the tower once writes the flag back, so a later load with these prefs would not
		// show it again.
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerVisible"));
		Host.Run(10);
		// The fog starts at 0.01 and must have animated down to 0.001 within the 10 seconds run.
		Assert.Equal(0.001f, RenderSettings.fogDensity);
		Assert.Equal("Overworld", PlayerPrefs.GetString("globalLastLevel"));

		// An empty result is expected here, while the next test, with globalTeleporter at 1,
		// expects TowerTeleport from the same trigger.
		Assert.Equal("", ExitTo(Me, "triggerTeleport"));
		Assert.Equal("TowerEntranceV4", ExitTo(Me, "triggerEnterTower"));
		Assert.Equal("LighthouseLibrary", ExitTo(Me, "triggerLighthouseEntrance"));
	}

	[Fact]
	public void OverworldNewGameShowsHelpCardLogoAndUnlockedTeleporter()
	{
		PlayerPrefs.SetInt("globalBeamLocked", 0);
		PlayerPrefs.SetInt("globalTeleporter", 1);
		// The help card gets a GUITexture in setup because the test reads its enabled flag.
		overworldLogic world = Room<overworldLogic>("Overworld", w => w.helpCard.AddComponent<GUITexture>(), "TowerWall", "particleTeleporter");
		overworldLogo logo = Add<overworldLogo>("LogoPoint");
		logo.transform.position = new Vector3(0, 0, 10);
		Assert.True(world.helpCard.guiTexture.enabled);
		Assert.True(world.helpCard.animation.IsPlaying("HelpCard"));
		Assert.NotNull(GameObject.Find("TowerWall"));
		Assert.True(GameObject.Find("particleTeleporter").particleEmitter.emit);
		Enter(Me, "triggerLogoArea");
		Host.Frame();
		Assert.True(logo.logo.enabled);
		// Moving the logo from z 10 to z -10 must turn it off on the next frame; only the sign of
		// z changes.
		logo.transform.position = new Vector3(0, 0, -10);
		Host.Frame();
		Assert.False(logo.logo.enabled);
		Assert.Equal("TowerTeleport", ExitTo(Me, "triggerTeleport"));
	}

	[Fact]
	public void LibraryThroneAtBackWallUnlocksFloorLogoWhichOpensTheDoor()
	{
		PlayerPrefs.SetInt("DemoMode", 0);
		// A static field keeps its value from earlier tests, so it is reset here.
		libraryLogic.globalLibraryDoorState = 0;
		libraryLogic library = Room<libraryLogic>("LighthouseLibrary", l => l.LibraryDoor.animation.clip = "DoorOpen", "SpellBall", "soundHit2", "soundRockDrag2", "HiddenGlyph", "triggerSecretGlyph", "RuneQuest");
		libraryChairLogic throne = Add<libraryChairLogic>("ThroneMesh");
		throne.gameObject.AddComponent<Rigidbody>();
		// Before the throne reaches the back wall, stepping on the floor logo must leave
		// globalThroneState at 0.
		Enter(Me, "triggerFloorLogo");
		Assert.Equal(0, PlayerPrefs.GetInt("globalThroneState"));
		// The throne object, not the player, enters the back wall trigger; that locks it in place
		// and lights both logos.
		Enter(throne.gameObject, "triggerBackWall");
		Assert.True(throne.glowingLogo.renderer.enabled);
		Assert.False(throne.movable);
		Assert.True(library.floorLogo.renderer.enabled);
		Enter(Me, "triggerFloorLogo");
		Assert.Equal(1, PlayerPrefs.GetInt("globalThroneState"));
		Assert.True(library.LibraryDoor.animation.IsPlaying("DoorOpen"));
		Enter(Me, "triggerSecretGlyph");
		Assert.Equal(1, PlayerPrefs.GetInt("globalLighthouseSecret1"));
		Assert.False(GameObject.Find("HiddenGlyph").renderer.enabled);
		Assert.Equal("AnimatedBridge", ExitTo(Me, "triggerDoorInwards"));
		Assert.Equal("Overworld", ExitTo(Me, "triggerExit"));
	}

	[Fact]
	public void AnimatedBridgeRampScrubsTheBridgeAndPiecesFollowTheCamera()
	{
		PlayerPrefs.SetInt("DemoMode", 0);
		PlayerPrefs.SetInt("globalBridgeSize", 3);
		// With lowerStartZ 10 and lowerEndZ 0, z 5 is halfway, so the 4 second clip is at 2. z -1
		// is past the end, so time stops at the full 4.
		animatedBridgeLogic bridge = Room<animatedBridgeLogic>("AnimatedBridge", b => { b.lowerStartZ = 10; b.lowerEndZ = 0; });
		Assert.False(bridge.bridgeBlocks[0].activeSelf || bridge.bridgeBlocks[1].activeSelf || bridge.bridgeBlocks[2].activeSelf);
		// globalBridgeSize 3 hides blocks 0 to 2 and leaves block 3 active.
		Assert.True(bridge.bridgeBlocks[3].activeSelf);
		AnimationState state = bridge.newBridge.animation["NewBridge"];
		state.length = 4;
		Me.transform.position = new Vector3(0, 0, 5);
		Host.Enter(Me, Prop("triggerBridgeLower"));
		Frames(2);
		Assert.Equal(2, state.time, 3);
		Me.transform.position = new Vector3(0, 0, -1);
		Host.Frame();
		Assert.Equal(4, state.time, 3);

		animatedBridgeGate gate = Add<animatedBridgeGate>("Gate");
		gate.animation["BridgeGate"].length = 2;
		gate.transform.position = new Vector3(0, 0, 5.5f);
		Host.Frame();
		// The gate at z 5.5 is expected to sit at half of its 2 second clip.
		Assert.Equal(1, gate.animation["BridgeGate"].time, 3);
		gardenBridge pieces = Add<gardenBridge>("Bridge");
		Camera.main.transform.position = new Vector3(0, 0, 119);
		Host.Frame();
		// With the camera at z 119, piece 16 has dropped to y -3 while piece 0 stays at 0.
		Assert.Equal(-3, pieces.bridgePieces[16].transform.localPosition.y);
		Assert.Equal(0, pieces.bridgePieces[0].transform.localPosition.y);
		Assert.Equal("HubRoom", ExitTo(Me, "triggerHub"));
		Assert.Equal("LighthouseLibrary", ExitTo(Me, "triggerLibrary"));
	}

	[Fact]
	public void HubRoomWithAllFourKeysBreaksTheRingAndTheCoreLeadsDown()
	{
		// Only three of the four keys are set here. The fourth, globalRingActive, is set after the
		// first pass.
		foreach (string key in new[] { "globalWaterPuzzle", "globalDiamondState", "globalMazeKeyState" }) PlayerPrefs.SetInt(key, 1);
		string[] props = { "LightSpike1", "LightSpike2", "LightSystem", "soundBeam", "KeySymbol", "KeySymbolLight", "Ring", "Ring2", "soundSpinning", "Water1", "Water2", "Water3", "Water4", "soundWater", "SpellBall", "HiddenGlyph", "triggerSecretGlyph", "soundWhiteFlash", "RingBroken", "ParticleCart", "centerBlock", "RuneQuest" };
		hubroomLogic hub = Room<hubroomLogic>("HubRoom", null, props);
		Assert.True(hub.glowPieces[0].renderer.enabled && hub.glowPieces[1].renderer.enabled && hub.glowPieces[2].renderer.enabled);
		Assert.False(GameObject.Find("SpellBall").particleEmitter.emit);
		// Without the fourth key the symbol leaves the ring whole and the core exit yields no
		// level.
		Enter(Me, "triggerSymbol");
		Assert.NotNull(GameObject.Find("Ring"));
		Assert.Equal("", ExitTo(Me, "triggerEnterCore"));

		PlayerPrefs.SetInt("globalRingActive", 1);
		// The room is built again so its start-up code reads the new globalRingActive.
		hub = Room<hubroomLogic>("HubRoom", null, props);
		Assert.True(hub.glowPieces[3].renderer.enabled);
		Assert.True(GameObject.Find("SpellBall").particleEmitter.emit);
		// The broken ring must appear at the intact ring's height, so the ring is placed at y 7
		// first.
		GameObject.Find("Ring").transform.position = new Vector3(0, 7, 0);
		Enter(Me, "triggerSymbol");
		Assert.Null(GameObject.Find("Ring"));
		Assert.Equal(7, GameObject.Find("RingBroken").transform.position.y);
		// Leaving and re-entering after the ring is destroyed must not throw, because the ring
		// object no longer exists.
		Host.Exit(Me, GameObject.Find("triggerSymbol"));
		Enter(Me, "triggerSymbol");
		AssertNoExceptions();
		Assert.Equal("BasementTowers", ExitTo(Me, "triggerEnterCore"));
		Enter(Me, "triggerSecretGlyph");
		Assert.Equal(1, PlayerPrefs.GetInt("globalLighthouseSecret2"));
		Assert.Equal("MusicRoom", ExitTo(Me, "triggerExitAnimatedBridge"));
	}

	[Fact]
	public void InvisibleMazeRaisesWallsNearAndTheKeySolvesIt()
	{
		PlayerPrefs.SetInt("DemoMode", 0);
		string[] props = { "triggerKey", "backSymbol", "soundHit2", "particleSparks", "HiddenGlyph", "triggerSecretGlyph", "RuneQuest", "soundWallGrow", "soundWallShrink" };
		invisibleMazeLogic maze = Room<invisibleMazeLogic>("InvisibleMaze", null, props);
		LighthouseSymbol symbol = Add<LighthouseSymbol>("LighthouseSymbol");
		invisibleMazeWallLogic wall = Add<invisibleMazeWallLogic>("Wall");
		wall.tag = "Walls";
		AnimationState drop = wall.animation["WallDrop"];
		GameObject volume = Prop("TriggerVolume", wall.transform);
		Host.Enter(Me, volume);
		Host.Run(0.5f);
		// The wall clip runs while the player is inside the volume: 0.5 s in gives 0.5.
		Assert.Equal(0.5f, drop.time, 2);
		Host.Exit(Me, volume);
		Host.Run(0.2f);
		// Leaving does not reverse the clip straight away. 0.2 s later it is at 0.8, not below
		// 0.5.
		Assert.Equal(0.8f, drop.time, 2);

		Enter(Me, "triggerKey");
		Assert.False(maze.keyObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("globalMazeKeyState"));
		// Taking the key plays the drop forward, and after 3 s it is playing in reverse.
		Assert.True(drop.enabled && drop.speed == 1);
		Host.Run(3);
		Assert.True(drop.speed == -1);
		Assert.True(symbol.pieces[2].enabled);
		Assert.Null(GameObject.Find("triggerKey"));
		Enter(Me, "triggerSecretGlyph");
		Assert.Equal(1, PlayerPrefs.GetInt("globalLighthouseSecret4"));
		Assert.Equal("SidePath", ExitTo(Me, "triggerExitSideRoom"));
		Assert.Equal("PlatformStairs", ExitTo(Me, "triggerExitPlatformStairs"));
	}

	[Fact]
	public void PitExitsGlyphAndGrainZone()
	{
		PlayerPrefs.SetString("globalLastLevel", "FourLampsV2");
		Room<pitLogic>("Pit", null, "HiddenGlyph", "triggerSecretGlyph", "RuneQuest");
		Assert.Equal(new Vector3(1, 1, 1), Me.transform.position);
		NoiseEffect grain = Camera.main.GetComponent<NoiseEffect>();
		grain.enabled = false;
		Enter(Me, "triggerGrain");
		Assert.True(grain.enabled);
		Host.Exit(Me, GameObject.Find("triggerGrain"));
		Host.Frame();
		Assert.False(grain.enabled);
		Enter(Me, "triggerSecretGlyph");
		Assert.Equal(1, PlayerPrefs.GetInt("globalLighthouseSecret6"));
		Assert.Equal("FourLampsV2", ExitTo(Me, "triggerExitFourLamps"));
		Assert.Equal("HubRoom", ExitTo(Me, "triggerExitHubRoom"));
	}

	[Fact]
	public void PlatformStairsMusicByHeightTvScreensExitsAndFallRespawn()
	{
		Host.levels.AddRange(new[] { "HubRoom", "PlatformStairs" });
		platformStairsLogic stairs = Room<platformStairsLogic>("PlatformStairs", null, "soundStatic");
		Me.transform.position = new Vector3(0, 30, 0);
		Host.Frame();
		Assert.Equal(new[] { 1f, 1f, 0.5f, 0f, 0f }, System.Array.ConvertAll(stairs.musicClips[0..5], c => c.volume));
		Enter(Me, "triggerRoom");
		Assert.True(stairs.staticScreens[7].renderer.enabled);
		// Entering lights screen 7 at once. Screen 6 is expected on only after about 2 s inside.
		Host.Run(2.1f);
		Assert.True(stairs.staticScreens[6].renderer.enabled);
		Host.Exit(Me, GameObject.Find("triggerRoom"));
		Host.Frame();
		Assert.False(stairs.staticScreens[6].renderer.enabled);
		Enter(Me, "triggerRoom");
		// Leaving after 0.6 s must cancel the pending screen, so it is still off 2 s later.
		Host.Run(0.6f);
		Host.Exit(Me, GameObject.Find("triggerRoom"));
		Host.Run(2);
		Assert.False(stairs.staticScreens[6].renderer.enabled);
		Assert.Equal("SidePath", ExitTo(Me, "triggerExitSidePath"));
		Enter(Me, "triggerSpawnPlane");
		// One entry comes from Room and one from the spawn plane reloading the same level.
		Assert.Equal(new[] { "PlatformStairs", "PlatformStairs" }, Host.loaded.ToArray());
	}

	[Fact]
	public void PathsAndSideRoomsSpawnByLastLevelAndExit()
	{
		PlayerPrefs.SetString("globalLastLevel", "WaterRoom");
		Room<rampedPathLogic>("RampedPath", null, "HiddenGlyph", "triggerSecretGlyph", "RuneQuest");
		Assert.Equal(new Vector3(1, 1, 1), Me.transform.position);
		Enter(Me, "triggerSecretGlyph");
		Assert.Equal(1, PlayerPrefs.GetInt("globalLighthouseSecret3"));
		Assert.Equal("WaterRoom", ExitTo(Me, "triggerExitWaterRoom"));

		Room<sideRoomLogic>("SideRoom", null);
		// WaterRoom as last level gives no spawn point in SideRoom, so the player stays at the
		// origin.
		Assert.Equal(Vector3.zero, Me.transform.position);
		Assert.Equal("WaterRoom", ExitTo(Me, "triggerExitInvisibleMaze"));

		PlayerPrefs.SetString("globalLastLevel", "DarkeningV4");
		Room<sidePathLogic>("SidePath", null);
		Assert.Equal(new Vector3(1, 1, 1), Me.transform.position);
		Assert.Equal("InvisibleMaze", ExitTo(Me, "triggerExitHubRoom"));

		PlayerPrefs.SetString("globalLastLevel", "DarkeningV4");
		Room<blockyPathLogic>("BlockyPath", null);
		Assert.Equal(new Vector3(1, 1, 1), Me.transform.position);
		Assert.Equal("DarkeningV4", ExitTo(Me, "triggerExitDarkening"));
		blockyPathDisplayLogic display = Add<blockyPathDisplayLogic>("Display");
		display.displayObject.animation["BlockyPathDisplay"].length = 13;
		display.transform.position = new Vector3(0, 0, 1 - 10);
		Host.Frame();
		Assert.Equal(7, display.displayObject.animation["BlockyPathDisplay"].time, 3);

		Room<secretRoomLogic>("SecretRoom", null);
		// SecretRoom records itself as last level while loading.
		Assert.Equal("SecretRoom", PlayerPrefs.GetString("globalLastLevel"));
		Assert.Equal("MusicRoom", ExitTo(Me, "triggerExit"));
	}
}
