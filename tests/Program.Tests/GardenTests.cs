/*
 * Builds each garden room with GameTest's Room helper, then moves the player through triggers, key
 * presses and clock time. The tests check the flags saved to PlayerPrefs, which props are shown or
 * hidden, the positions reached and the levels loaded. When a script leaves an array field empty,
 * GameTest's Fill puts twenty generated props named after the field into it, so indexes such as
 * puzzleBalls[3] refer to those props. Gateway rebuilds the gateway room for a given version, and
 * Draw traces a shape through its markers.
 */
using UnityEngine;
using Xunit;

public class GardenTests : GameTest
{
	static GameObject Me { get { return GameObject.Find("Player"); } }

	[Fact]
	public void GardenExteriorShowsEarnedPlatformsRestoredWorldAndSealDoor()
	{
		// With these five flags set, the fourth ball, the sixth particle set, the water and the
		// third mountain are expected to show. The first ball, the secret door and the first
		// animal are expected to stay hidden.
		foreach (string secret in new[] { "globalTowerSecretRoom", "globalGardenSecretRoom", "globalGardenTempleWater", "globalGardenTempleEarth", "globalSecretPedestal3" }) PlayerPrefs.SetInt(secret, 1);
		gardenExternalLogic garden = Room<gardenExternalLogic>("GardenExternal", null);
		Assert.True(garden.puzzleBalls[3].renderer.enabled && garden.puzzleParticles[5].particleEmitter.emit);
		Assert.False(garden.puzzleBalls[0].renderer.enabled || garden.secretDoor.renderer.enabled);
		Assert.True(garden.waterPlane.renderer.enabled && garden.mountains[2].collider.enabled);
		Assert.False(garden.animals[0].renderer.enabled);
		Enter(Me, "triggerSealDoor");
		// 1.1 seconds after the seal-door trigger, the door should sit at a local y of -2.2.
		Host.Run(1.1f);
		Assert.Equal(-2.2f, garden.sealDoor.transform.localPosition.y, 3);

		secretCollect glyph = Add<secretCollect>(Me, g => g.globalVariable = "globalGardenSecret2");
		Props("HiddenGlyph");
		Add<RuneQuest>("RuneQuest");
		Enter(Me, "triggerSecretGlyph");
		Assert.Equal(1, PlayerPrefs.GetInt("globalGardenSecret2"));
		Assert.True(GameObject.Find("RuneQuest").GetComponent<RuneQuest>().questLights[13].enabled);
		// All eighteen glyph flags (three sets of six) are set, plus the lighthouse room and final
		// seal flags. After that, CollectGlyph must reveal the secret door and enable its trigger.
		foreach (string secret in new[] { "globalLighthouseSecret", "globalTowerSecret", "globalGardenSecret" })
			for (int i = 1; i <= 6; i++) PlayerPrefs.SetInt(secret + i, 1);
		PlayerPrefs.SetInt("globalLighthouseSecretRoom", 1);
		PlayerPrefs.SetInt("globalFinalSeal", 1);
		Me.SendMessage("CollectGlyph", "globalGardenSecret1");
		Assert.True(garden.secretDoor.renderer.enabled && garden.secretTrigger.collider.enabled);

		showHideSecret hidden = Add<showHideSecret>("Secret");
		Host.Frame();
		Assert.False(hidden.renderer.enabled);
		hidden.SendMessage("ShowMe");
		Assert.True(hidden.renderer.enabled);
	}

	[Fact]
	public void KairoEndingSequenceRunsWithTheMusicAndLoadsTheEnding()
	{
		PlayerPrefs.SetInt("globalGardenKairo", 1);
		gardenExternalLogic garden = Room<gardenExternalLogic>("GardenExternal", g =>
		{
			g.tau.clip = new AudioClip { length = 120 };
			GameObject.Find("SpawnMarker7").transform.position = new Vector3(5, 0, 5);
		}, "sndBGM", "SpawnMarker7");
		Assert.False(Me.GetComponent<CharacterMotor>().canControl);
		Assert.Equal(new Vector3(5, 0, 5), Me.transform.position);
		// The clip is 120 seconds long. Checks fall at 24.5, 70.5 and 114.5 seconds; at 114.5 the
		// white fade shows but GardenExternal is still loaded, and Ending is reached by 120.5.
		Host.Run(24.5f);
		Assert.True(garden.cityModels[0].renderer.enabled && garden.endingParticles[3].particleEmitter.emit);
		Host.Run(46);
		Assert.True(garden.endingParticles[4].particleEmitter.emit);
		Assert.StartsWith("Kairo\n\n\n\na game by", garden.creditText.text);
		Host.Run(44);
		Assert.Equal("GardenExternal", Level);
		Assert.True(GameObject.Find("Faders").GetComponent<faderScript>().whiteFade.enabled);
		Host.Run(6);
		Assert.Equal("Ending", Level);
	}

	[Fact]
	public void SecretEndingPlaysItsCamerasThenLoadsTheSecretRoom()
	{
		// Each camera position gets a Camera for the ending to enable. GardenSecretRoom is
		// expected after 8.1 + 3 + 11 = 22.1 seconds.
		secretEnding ending = Add<secretEnding>("Ending", e => { foreach (GameObject c in e.cameraPos) c.AddComponent<Camera>(); });
		Host.Run(8.1f);
		Assert.Equal(-110, ending.gardenObject.transform.position.z, 3);
		Assert.True(ending.cameraPos[1].camera.enabled && ending.coffee.particleEmitter.emit);
		Host.Run(3);
		Assert.True(ending.rexMesh.renderer.enabled);
		Host.Run(11);
		Assert.Equal("GardenSecretRoom", Level);
	}

	[Fact]
	public void ControlRoomShowsProgressAndOpensTheExitWithAllThreeTemples()
	{
		PlayerPrefs.SetInt("globalGardenTempleEarth", 1);
		gardenControlRoomLogic room = Room<gardenControlRoomLogic>("GardenControlRoom", null);
		// With only the earth temple done, the second progress piece is white and the exit stays
		// shut. The room is then rebuilt with all three temple flags, and the exit opens.
		Assert.Equal(Color.white, room.progressPieces[1].renderer.material.color);
		Assert.True(room.ground.renderer.enabled);
		Assert.False(room.exitTrigger.collider.enabled);
		PlayerPrefs.SetInt("globalGardenTempleWater", 1);
		PlayerPrefs.SetInt("globalGardenTempleLife", 1);
		room = Room<gardenControlRoomLogic>("GardenControlRoom", null);
		Assert.True(room.exitTrigger.collider.enabled && room.teleParts[1].particleEmitter.emit);
	}

	static gatewayEarthLogic Gateway(int version)
	{
		string[] props = { "sndYes", "sndNo", "sndBell02", "sndBell04", "sndBell06", "sndBell07", "sndBell08", "sndBell09" };
		// The line object gets a LineRenderer whose positions the test reads. They are empty again
		// after a correct shape.
		return Room<gatewayEarthLogic>("GardenGateway", g => { g.roomVersion = version; g.lineObject = Prop("Line").AddComponent<LineRenderer>(); }, props);
	}

	static void Draw(params int[] markers)
	{
		// Markers are entered in the given order, each followed by a frame. The fire pad is then
		// entered and left again.
		foreach (int marker in markers) Enter(Me, "triggerTetra" + marker);
		Enter(Me, "triggerFire");
		Host.Exit(Me, GameObject.Find("triggerFire"));
	}

	[Fact]
	public void GatewayOpensOnTheRightShapeAndFirePad()
	{
		gatewayEarthLogic gate = Gateway(1);
		Draw(2, 7, 9, 2);
		Assert.True(gate.exitTrigger.collider.enabled && gate.doorImage.renderer.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("globalGardenGatewayEarth"));
		Assert.Empty(gate.lineObject.positions);

		// Version 2 rejects the shape that opened version 1 (markers 2, 7, 9, 2). It opens for 2,
		// 4, 6, 8, 2, setting the water flag and not the life flag.
		gate = Gateway(2);
		Draw(2, 7, 9, 2);
		Assert.False(gate.exitTrigger.collider.enabled);
		Draw(2, 4, 6, 8, 2);
		Assert.Equal(1, PlayerPrefs.GetInt("globalGardenGatewayWater"));
		Assert.Equal(0, PlayerPrefs.GetInt("globalGardenGatewayLife"));
	}

	[Fact]
	public void EarthTempleFiresInOrderWithFanAndChuteWinAndChuteCubesRunTheirPaths()
	{
		string[] props = { "sndHit1", "sndMysticGrow", "sndElectric", "sndFlameIgnite", "sndFail" };
		gardenEarthTempleLogic temple = Room<gardenEarthTempleLogic>("GardenEarthTemple", t =>
		{
			// Path blocks 1 to 6 sit 50 apart along z. Rounding the cube's last z to a multiple of
			// 50 therefore names the block near its path's end: 100 or 150 means block 2 or 3.
			for (int i = 1; i <= 6; i++) t.pathBlocks[i].transform.position = new Vector3(0, 0, 50 * i);
		}, props);
		GardenSymbol symbol = Add<GardenSymbol>("GardenSymbol");
		Enter(Me, "triggerStartup");
		Enter(Me, "triggerPedestal2");
		Host.Exit(Me, GameObject.Find("triggerPedestal2"));
		Host.Run(11);
		Assert.True(temple.flames[5].particleEmitter.emit);
		// Stepping on pedestals 2, 3 and 5 lights the second and third flames but does not yet set
		// the earth flag.
		foreach (int pedestal in new[] { 2, 3, 5 }) Enter(Me, "triggerPedestal" + pedestal);
		Assert.Equal(0, PlayerPrefs.GetInt("globalGardenTempleEarth"));
		Assert.True(temple.flames[1].particleEmitter.emit && temple.flames[2].particleEmitter.emit);

		Enter(Me, "triggerMachineRing");
		Host.Run(1.1f);
		Assert.Equal(0.9f, temple.newPedestalRings[0].transform.localPosition.y, 3);
		Assert.False(temple.lightBridge.collider.enabled);
		Enter(Me, "triggerMachineChute");
		Host.Run(4.1f);
		Assert.Equal(-28, temple.chuteBlock.transform.position.y, 3);
		// After the ring and chute machines run, leaving and re-entering the same pedestals is
		// expected to set the flag.
		foreach (int pedestal in new[] { 2, 3, 5 })
		{
			Host.Exit(Me, GameObject.Find("triggerPedestal" + pedestal));
			Enter(Me, "triggerPedestal" + pedestal);
		}
		Assert.Equal(1, PlayerPrefs.GetInt("globalGardenTempleEarth"));
		Host.Run(1.1f);
		Assert.True(symbol.pieces[2].enabled);

		GameObject[] cubes = GameObject.FindGameObjectsWithTag("Untagged");
		GameObject cube = System.Array.Find(cubes, c => c.name == "spawnCube(Clone)");
		Assert.Equal(new Vector3(6, 6, 6), cube.transform.localScale);
		Vector3 end = cube.transform.position;
		// Frames run until the cube is destroyed, up to 100 of them, keeping its last position. A
		// destroyed cube tests false.
		for (int frame = 0; frame < 100 && cube; frame++, Host.Frame()) end = cube.transform.position;
		Assert.False(cube);
		Assert.Contains(Mathf.Round(end.z / 50) * 50, new[] { 100f, 150f });
	}

	[Fact]
	public void BlockWallSpawnersFloatCubesThatExpire()
	{
		PlayerPrefs.SetInt("globalGardenTempleEarth", 1);
		GameObject prefab = Prop("Floater");
		cubeFloater template = Add<cubeFloater>(prefab, f => f.life = 1000);
		// The spawn time is one second, the life is two seconds and there is no jitter. The
		// floater appears by 1.1 seconds, sits between y 14 and 17 at a scale of 0.7 to 1.3 one
		// second later, and is gone 1.1 seconds after that.
		cubeSpawner spawner = Add<cubeSpawner>("Spawner", s => { s.spawn = false; s.spawnObject = prefab; s.spawnTime = 1; s.objectLife = 2; s.jitterRange = 0; });
		Add<blockWallLogic>("Wall", w => w.spawnSet = new[] { spawner.gameObject, spawner.gameObject, spawner.gameObject, spawner.gameObject });
		Host.Run(1.1f);
		Assert.True(spawner.spawn);
		Transform floater = spawner.transform.GetChild(0);
		Host.Run(1);
		Assert.InRange(floater.localPosition.y, 14, 17);
		Assert.InRange(floater.localScale.x, 0.7f, 1.3f);
		Host.Run(1.1f);
		Assert.False(floater);
	}

	[Fact]
	public void WaterTempleOrbitsAlignedWinAndRainFallsOnThePagodaPath()
	{
		string[] props = { "sndHit1", "sndMysticGrow", "sndYes", "sndNo", "sndWater", "sndRockDrag" };
		gardenWaterTempleLogic temple = Room<gardenWaterTempleLogic>("GardenWaterTempleV2", null, props);
		gardenWaterPedestal pedestal = Add<gardenWaterPedestal>(temple.pedestals[0]);
		GardenSymbol symbol = Add<GardenSymbol>("GardenSymbol");
		Enter(Me, "triggerStarter");
		// Each pair is a pedestal number and the seconds the player stands on it. The iTween on
		// the eighth pedestal piece must exist during the first stay and be gone after the last.
		foreach (float[] stay in new[] { new[] { 1, 5f }, new[] { 2, 5.65f }, new[] { 3, 5f } })
		{
			GameObject trigger = Prop("triggerPedestal" + stay[0]);
			Host.Enter(Me, trigger);
			Host.Run(stay[1]);
			if (stay[0] == 1) Assert.True(pedestal.pedestalPiece[7].GetComponent<iTween>());
			Host.Exit(Me, trigger);
			Host.Frame();
		}
		Assert.Null(pedestal.pedestalPiece[7].GetComponent<iTween>());
		Assert.Equal(1, PlayerPrefs.GetInt("globalGardenTempleWater"));
		Assert.True(temple.streamParticles[0].particleEmitter.emit);
		Host.Run(1);
		Assert.True(symbol.pieces[1].enabled);

		Room<pagodaPathLogic>("GardenPagodaPath", null, "RainFallSystem", "particleWatersplashes1", "particleWatersplashes2", "RainTest-Splash", "RainTest-Ripples", "WaterMesh1", "WaterMesh2", "sndRainLoop");
		Assert.True(GameObject.Find("RainFallSystem").particleEmitter.emit && GameObject.Find("WaterMesh2").renderer.enabled);
	}

	[Fact]
	public void LifeTempleFloorLocksDropsRespawnsAndTheGlobeWins()
	{
		Controls();
		gardenLifeTempleLogic temple = Room<gardenLifeTempleLogic>("GardenLifeTempleV2", null, "sndWhiteFlash", "sndHit1", "sndMysticGrow", "sndBeam");
		GardenSymbol symbol = Add<GardenSymbol>("GardenSymbol");
		// Each floor piece gets its own floor script with a fall distance of 100. Holding Space
		// for 1.1 seconds is expected to drop the first piece to y -30.
		gardenLifeTempleFloor[] floors = System.Array.ConvertAll(temple.floorPieces, f => Add<gardenLifeTempleFloor>(f, p => p.fallDistance = 100));
		Host.Frame();
		Host.Press(KeyCode.Space);
		Host.Run(1.1f);
		Host.Release(KeyCode.Space);
		Assert.Equal(-30, floors[0].transform.position.y, 3);
		temple.repsawnPoint.transform.position = new Vector3(0, 0, 3);
		// The failure trigger restores the floor within 0.2 seconds and moves the player to the
		// respawn point's z of 3. After the crossing trigger, Space no longer drops the floor.
		Enter(Me, "triggerFailure");
		Host.Run(0.2f);
		Assert.Equal(0, floors[0].transform.position.y);
		Assert.Equal(3, Me.transform.position.z);
		Enter(Me, "triggerCrossing");
		Host.Press(KeyCode.Space);
		Host.Run(1.1f);
		Assert.Equal(0, floors[0].transform.position.y);

		Enter(Me, "triggerStartup");
		Assert.Equal(1, PlayerPrefs.GetInt("globalGardenTempleLife"));
		Host.Run(1.1f);
		Assert.True(symbol.pieces[3].enabled);
		Host.Run(5);
		Assert.True(temple.stream.particleEmitter.emit);

		gardenMonumentLogic monument = Add<gardenMonumentLogic>("Monument");
		Host.Frame();
		Assert.Equal(new Vector3(-35, 48, 0), GameObject.Find("seagullPrefab(Clone)").transform.position);
	}

	[Fact]
	public void HexFieldPatternOpensTheSecretDoor()
	{
		string[] bells = new string[16];
		for (int i = 0; i < 16; i++) bells[i] = "sndBell" + (i + 1).ToString("00");
		gardenHexLogic hex = Room<gardenHexLogic>("GardenHexPlayfield", h => h.hexState = new bool[16], bells);
		Props("sndMonolith");
		// Cylinder1 is already in this sequence, yet the secret room flag is set only after the
		// player leaves it and enters it again.
		foreach (int pillar in new[] { 4, 6, 7, 10, 11, 1, 13 }) Enter(Me, "Cylinder" + pillar);
		Assert.Equal(Color.white, hex.wallHex[0].renderer.material.color);
		Assert.Equal(0, PlayerPrefs.GetInt("globalGardenSecretRoom"));
		Host.Exit(Me, GameObject.Find("Cylinder1"));
		Enter(Me, "Cylinder1");
		Assert.Equal(1, PlayerPrefs.GetInt("globalGardenSecretRoom"));
		Host.Run(5.1f);
		Assert.Equal(1, hex.secretDoor.transform.localScale.y, 3);
	}

	[Fact]
	public void KairoChamberEndTriggerFreezesRunsTheSequenceAndReturnsToTheGarden()
	{
		// The chamber gets a 20-second clip and a single particle tower. Checks fall at 15.1, 25.1
		// and 36.1 seconds after the end trigger.
		gardenKairoChamberLogic chamber = Room<gardenKairoChamberLogic>("GardenKairoChamber", c => { c.tau.clip = new AudioClip { length = 20 }; c.particleTowers = new[] { c.particleTowers[0] }; }, "sndQuake");
		Enter(Me, "triggerEndGame");
		Assert.Equal(1, PlayerPrefs.GetInt("globalGardenKairo"));
		Assert.False(Me.GetComponent<FPSInputController>().enabled);
		Host.Run(15.1f);
		Assert.Equal(-7, chamber.tuube.transform.position.y, 3);
		Assert.True(chamber.tau.isPlaying);
		Host.Run(10);
		Assert.Equal(300, chamber.mainLight.light.range, 3);
		Assert.True(chamber.particleTowers[0].particleEmitter.emit);
		Host.Run(11);
		Assert.Equal("GardenExternal", Level);
	}

	[Fact]
	public void SecretPlacesCloseTheVignetteThenFadeToTheExitAndTheSealShatters()
	{
		secretPlacesLogic place = Room<secretPlacesLogic>("SecretPlace1", p => p.exitPoint = "LensRoom");
		// The vignette reaches 10 at 15 seconds, and LensRoom, the exit point set above, is loaded
		// by 30.5 seconds.
		Host.Run(15);
		Assert.Equal(10, place.borderObject.vignetteIntensity, 0);
		Host.Run(15.5f);
		Assert.Equal("LensRoom", Level);

		secretSealLogic seal = Room<secretSealLogic>("SecretSeal1", s => { s.sealVariable = "globalSecretSeal1"; s.exitRoom = "LensRoom"; }, "sndShatter");
		// Touching the seal sets its flag, removes the seal object and starts the shatter
		// particles.
		Enter(Me, "triggerSeal");
		Assert.Equal(1, PlayerPrefs.GetInt("globalSecretSeal1"));
		Assert.False(seal.sealObject);
		Assert.True(seal.particleShatter.particleEmitter.emit);
		Enter(Me, "triggerExit");
		Assert.Equal("LensRoom", Level);
	}
}
