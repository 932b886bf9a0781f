/*
 * Each test builds a tower room with Room, which takes a level name, an optional initializer and
 * the names of sound props. It then moves the player through named triggers with Enter and
 * Host.Exit and runs timed steps. The checks cover puzzle order, the progress prefs and positions
 * reached after animations. A trigger reacts again only after the player exits and re-enters it,
 * so many tests exit before entering once more.
 */
using UnityEngine;
using Xunit;

public class TowerTests : GameTest
{
	/// <summary>
	/// Looks the player up by name on each access, so it follows the player of whichever room was
	/// built last.
	/// </summary>
	static GameObject Me { get { return GameObject.Find("Player"); } }

	[Fact]
	public void EntranceThirdLightShowsTheLevelMesh()
	{
		towerEntranceLogic room = Room<towerEntranceLogic>("TowerEntranceV4", null, "soundSwitch", "soundAppear");
		Assert.False(room.levelMesh.renderer.enabled);
		// Light 2 lights plane 2, and light 3 shows the level mesh and stores globalTowerEntrance.
		Enter(Me, "triggerLight2");
		Assert.True(room.lightPlane[2].renderer.enabled);
		Enter(Me, "triggerLight3");
		Assert.True(room.levelMesh.renderer.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerEntrance"));
	}

	[Fact]
	public void ThroneRisesAfterBothMonolithsAndLightRoomSetsPedestal()
	{
		string[] props = { "sndMonolith", "sndFire1", "sndFire2", "sndRockDrag", "sndGlow", "sndRadio" };
		towerThroneLogic room = Room<towerThroneLogic>("TowerThrone", null, props);
		room.SendMessage("Monolith1");
		Enter(Me, "triggerThrone");
		// One monolith is not enough to finish the throne room, and both are.
		Assert.Equal(0, PlayerPrefs.GetInt("globalTowerThrone"));
		room.SendMessage("Monolith2");
		Host.Exit(Me, GameObject.Find("triggerThrone"));
		Enter(Me, "triggerThrone");
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerThrone"));
		Host.Run(4);
		// Four seconds after the win the throne piece sits at local y 6.21.
		Assert.Equal(6.21f, room.thronePiece.transform.localPosition.y);

		// The light room sets the first pedestal pref, reaches light intensity 3 by 3.1 s, and by
		// 5 s in all shows the screens and lowers the lock to -1.
		Enter(Me, "triggerLightRoom");
		Assert.Equal(1, PlayerPrefs.GetInt("globalSecretPedestal1"));
		Host.Run(3.1f);
		Assert.Equal(3, room.screenLight.light.intensity);
		Host.Run(1.9f);
		Assert.True(room.screenSet[0].renderer.enabled);
		Assert.Equal(-1, room.screenLock.transform.position.y, 3);
		Enter(Me, "triggerOuterDoor");
		Host.Run(1.1f);
		// The outer door lowers the door blocks to y -2 within 1.1 seconds.
		Assert.Equal(-2, room.doorBlocks[0].transform.position.y, 3);
	}

	/// <summary>
	/// Enters the given pads in order, then the fire pad, and waits 8.1 seconds; it never exits
	/// them, so a caller must exit the pads before pressing the same ones again.
	/// </summary>
	void PressPads(params int[] pads)
	{
		foreach (int pad in pads) Enter(Me, "triggerPad" + pad);
		Enter(Me, "triggerPadFire");
		Host.Run(8.1f);
	}

	[Fact]
	public void PowerBallPads3214ThenFireWinsAndAWrongOrderResets()
	{
		string[] props = { "sndMonolith", "sndMysticGrow", "sndSwitch", "sndYes", "sndNo", "sndNoBig", "sndYesBig" };
		towerPowerLogic room = Room<towerPowerLogic>("TowerPowerBall", r => r.ballMaterials = new[] { new Material(), new Material(), new Material(), new Material() }, props);
		TowerLowerSymbol symbol = Add<TowerLowerSymbol>("TowerLowerSymbol");
		// The right order 3, 2, 1, 4 does not count before PowerOn.
		PressPads(3, 2, 1, 4);
		Assert.Equal(0, PlayerPrefs.GetInt("globalTowerPower"));
		room.SendMessage("PowerOn");
		Host.Run(6.1f);
		// Six seconds after PowerOn the ball light's spot angle is 90.
		Assert.Equal(90, room.ballLight.light.spotAngle, 1);

		// A wrong order, 1 to 4, and then firing again with no pads must not throw and must reset
		// things: ball material white, pedestal piece black.
		foreach (int pad in new[] { 1, 2, 3, 4 }) Enter(Me, "triggerPad" + pad);
		Enter(Me, "triggerPadFire");
		Host.Run(3);
		Host.Exit(Me, GameObject.Find("triggerPadFire"));
		PressPads();
		AssertNoExceptions();
		Assert.Equal(0, PlayerPrefs.GetInt("globalTowerPower"));
		Assert.Equal(Color.white, room.ballMaterials[0].color);
		Assert.Equal(new Color(0, 0, 0, 1), room.pedestalPieces[0].renderer.material.color);
		foreach (int pad in new[] { 1, 2, 3, 4 }) Host.Exit(Me, GameObject.Find("triggerPad" + pad));
		Host.Exit(Me, GameObject.Find("triggerPadFire"));
		// After all pads are exited, the right order wins, shows the screen and lights symbol
		// piece 1 one second later.
		PressPads(3, 2, 1, 4);
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerPower"));
		Assert.True(room.screenDisplay.renderer.enabled);
		Host.Run(1);
		Assert.True(symbol.pieces[1].enabled);
	}

	[Fact]
	public void FactoryOrbTurnsOnBlocksWinHoleWinsAndCubeMachineRunsThroughTheTunnel()
	{
		towerFactoryLogic room = Room<towerFactoryLogic>("TowerFactory", f =>
		{
			// Only one spawn point is kept, and the tunnel points are placed at y 50, z 10 and z
			// 20, which fixes the path the cube positions are checked against.
			f.spawnPoints = new[] { f.spawnPoints[0] };
			f.tunnelPoints[0].transform.position = new Vector3(0, 50, 10);
			f.tunnelPoints[1].transform.position = new Vector3(0, 50, 20);
		}, "sndMonolith", "sndFireBall", "sndBounce", "sndFail", "sndMachine");
		TowerLowerSymbol symbol = Add<TowerLowerSymbol>("TowerLowerSymbol");
		// The symbol pieces start disabled, so an enabled piece later can only come from the room.
		foreach (GUITexture piece in symbol.pieces) piece.enabled = false;
		factoryOrb orb = Add<factoryOrb>(room.powerOrb, o => o.playerObject = Me);
		Rigidbody body = room.powerOrb.AddComponent<Rigidbody>();
		factoryFlashLogic flash = Add<factoryFlashLogic>("triggerFlash");
		Host.Frame();
		room.SendMessage("ShowBall");
		Host.Run(6.1f);
		Assert.True(room.powerOrb.renderer.enabled);
		Enter(Me, "triggerFireBall");
		// The fire-ball trigger launches the orb at -8 on x, and blockBelow turns it to +8 on z.
		Assert.Equal(new Vector3(-8, 0, 0), body.velocity);
		Enter(room.powerOrb, "blockBelow");
		Assert.Equal(new Vector3(0, 0, 8), body.velocity);
		Host.Enter(room.powerOrb, flash.gameObject);
		Frames(2);
		// The flash plane reaches alpha 1 within two frames and fades to 0 within 1.1 s.
		Assert.Equal(1, flash.parentPlane.renderer.material.color.a, 1);
		Host.Run(1.1f);
		Assert.Equal(0, flash.parentPlane.renderer.material.color.a);
		Enter(room.powerOrb, "triggerWin");
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerFactory"));
		Assert.False(room.powerOrb.renderer.enabled);

		Host.Run(1.1f);
		// After the win Cube0 is scaled to 7 by 1.1 s, runs at tunnel height 50 between z 0.1 and
		// 10 about 1 s later, and is destroyed 0.5 s after that.
		GameObject cube = GameObject.Find("Cube0");
		Assert.Equal(new Vector3(7, 7, 7), cube.transform.localScale);
		Host.Run(1.05f);
		Assert.Equal(50, cube.transform.position.y);
		Assert.InRange(cube.transform.position.z, 0.1f, 10);
		Host.Run(0.5f);
		Assert.False(cube);
		Host.Run(1.2f);
		// Factory success lights symbol piece 2 and leaves piece 3, the mine's piece, off.
		Assert.True(symbol.pieces[2].enabled && !symbol.pieces[3].enabled);
	}

	[Fact]
	public void MineBallInABeamLetsThePadsLowerTheRigsThenRigTheBeams()
	{
		towerMineLogic room = Room<towerMineLogic>("TowerMine", null, "sndMonolith", "MachineSparks", "sndSparking", "sndElevator", "sndYes", "sndBeam");
		// Two beams, at y 10 and y 20 with scale 4, give the ball known spots to sit in.
		room.beams = new[] { room.beams[0], room.beams[1] };
		room.beams[0].transform.position = new Vector3(0, 10, 0);
		room.beams[1].transform.position = new Vector3(0, 20, 0);
		room.beams[0].transform.localScale = room.beams[1].transform.localScale = new Vector3(4, 4, 4);
		room.lowerBall.AddComponent<Rigidbody>();
		TowerLowerSymbol symbol = Add<TowerLowerSymbol>("TowerLowerSymbol");
		foreach (GUITexture piece in symbol.pieces) piece.enabled = false;
		room.SendMessage("ShowUpperBall");
		Host.Run(5.6f);
		Assert.True(room.lowerBall.renderer.enabled);
		// With the ball outside both beams, the left pad does nothing.
		Enter(Me, "triggerPressureLeft");
		Assert.False(GameObject.Find("MachineSparks").particleEmitter.emit);
		Host.Exit(Me, GameObject.Find("triggerPressureLeft"));

		// At y 21 the ball is inside beam 1, the left pad starts the sparks, and within 10 s rig
		// 19 reaches local y 30.
		room.lowerBall.transform.position = new Vector3(0, 21, 0);
		Host.Frame();
		Enter(Me, "triggerPressureLeft");
		Assert.True(GameObject.Find("MachineSparks").particleEmitter.emit);
		Host.Run(10);
		Assert.Equal(30, room.rigs[19].transform.localPosition.y, 3);
		Enter(Me, "triggerPressureRight");
		// The right pad does not win with the ball in beam 1, but it wins with the ball at y 9,
		// inside beam 0.
		Assert.Equal(0, PlayerPrefs.GetInt("globalTowerMine"));
		Host.Exit(Me, GameObject.Find("triggerPressureRight"));
		room.lowerBall.transform.position = new Vector3(0, 9, 0);
		Host.Frame();
		Enter(Me, "triggerPressureRight");
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerMine"));
		Assert.True(room.staticScreen.renderer.enabled);
		Host.Run(2);
		Assert.True(symbol.pieces[3].enabled && !symbol.pieces[2].enabled);
	}

	[Fact]
	public void LiftsRideAndDoorsOpen()
	{
		// With this last level set, the mine lift's exit leads to TowerMine.
		PlayerPrefs.SetString("globalLastLevel", "TowerLowerHub");
		towerMineLiftLogic mineLift = Room<towerMineLiftLogic>("TowerMineLift", null, "sndTrigger", "sndElevator");
		Enter(Me, "triggerPanel");
		Assert.True(mineLift.particleSets[1].particleEmitter.emit);
		Host.Run(9);
		Assert.False(mineLift.particleSets[1].particleEmitter.emit);
		Assert.Equal(0.18f, mineLift.screenCube.transform.localPosition.x, 3);
		Assert.True(mineLift.doorPlates[1].renderer.enabled);
		Assert.Equal("TowerMine", ExitTo(Me, "triggerExit"));

		Room<towerOfficeLiftLogic>("TowerOfficeLift", null);
		// The office lift loads TowerOffice by itself within 6.4 s, and Room with a null level
		// builds the office without loading a level.
		Host.Run(6.4f);
		Assert.Equal("TowerOffice", Level);
		Room<towerOfficeLogic>(null, null);
		Assert.Equal("TowerTeleport", ExitTo(Me, "triggerBackExit"));

		PlayerPrefs.SetInt("globalTowerPower", 1);
		towerLowerHubLogic hub = Room<towerLowerHubLogic>("TowerLowerHub", null);
		// A stored power win shows the hub marker segment as white.
		Assert.Equal(Color.white, hub.puzzleMarkerSegments[0].renderer.material.color);
		Enter(Me, "doorLiftTrigger");
		Host.Run(1.1f);
		// The lift door rises to y 13 while the player is inside and returns to 3 after the exit.
		Assert.Equal(13, hub.doorSet[1].transform.position.y, 3);
		Host.Exit(Me, GameObject.Find("doorLiftTrigger"));
		Host.Run(1.1f);
		Assert.Equal(3, hub.doorSet[1].transform.position.y, 3);
	}

	[Fact]
	public void MainLiftRidesAndItsDomeOpensOnlyWithPowerFactoryAndMine()
	{
		towerMainLiftLogic lift = Room<towerMainLiftLogic>("TowerMainLift", null, "sndGlow", "sndYes", "sndElevator");
		basicRotaton ring = Add<basicRotaton>(lift.pedestalRing);
		PlayerPrefs.SetInt("globalTowerPower", 1);
		PlayerPrefs.SetInt("globalTowerFactory", 1);
		Enter(Me, "triggerOpenDome");
		// The dome needs the power, factory and mine prefs; with only two set, entering leaves
		// globalTowerDome at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("globalTowerDome"));
		PlayerPrefs.SetInt("globalTowerMine", 1);
		Host.Exit(Me, GameObject.Find("triggerOpenDome"));
		Enter(Me, "triggerOpenDome");
		Host.Run(6.5f);
		// When it opens, the dome shader's _d rises into the range 1 to 1.1 and the collider is
		// switched off.
		Assert.InRange(lift.Dome.renderer.material.GetFloat("_d"), 1, 1.1f);
		Assert.False(lift.Dome.collider.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerDome"));

		Enter(Me, "triggerTriggerLift");
		// Riding spins the ring at 70 per second on y, the lift stops at local y 121 after 45.1 s,
		// the ring stops, and re-entering reverses the ring to -70.
		Assert.Equal(new Vector3(0, 70, 0), ring.speed);
		Host.Run(45.1f);
		Assert.Equal(121, lift.liftObject.transform.localPosition.y, 1);
		Assert.Equal(Vector3.zero, ring.speed);
		Host.Exit(Me, GameObject.Find("triggerTriggerLift"));
		Enter(Me, "triggerTriggerLift");
		Assert.Equal(new Vector3(0, -70, 0), ring.speed);
	}

	[Fact]
	public void PassageCubesStreamAndAreRemovedAndJetsFire()
	{
		// The passage needs the factory pref, and Start is called again after the path blocks move
		// so the cubes follow the new path.
		PlayerPrefs.SetInt("globalTowerFactory", 1);
		towerPassageLogic passage = Room<towerPassageLogic>("TowerPassage", null, "sndSpray1", "sndSpray2", "sndSpray3");
		passage.pathBlocks[1].transform.position = new Vector3(0, 0, 5);
		passage.pathBlocks[2].transform.position = new Vector3(0, 0, 10);
		passage.Start();
		// A cube appears by 0.35 s at scale 6, has moved toward +z by 0.45 s and is gone by 0.65
		// s.
		Host.Run(0.35f);
		GameObject cube = GameObject.Find("spawnCube(Clone)");
		Assert.Equal(new Vector3(6, 6, 6), cube.transform.localScale);
		Host.Run(0.1f);
		Assert.True(cube.transform.position.z > 0);
		Host.Run(0.2f);
		Assert.False(cube);
		Enter(Me, "triggerJets2");
		// The jets in jets[3] fire only while the player is inside triggerJets2, and they stop a
		// frame after the exit.
		Assert.True(passage.jets[3].particleEmitter.emit);
		Host.Exit(Me, GameObject.Find("triggerJets2"));
		Host.Frame();
		Assert.False(passage.jets[3].particleEmitter.emit);
	}
}
