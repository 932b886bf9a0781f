/*
 * These tests cover the upper tower: the teleport clue and seals, two pedestals, the sky lab
 * markers, the upper hub, and the labour, logic, luck and skill puzzles. Rooms are built with Room
 * and driven through trigger enters, held keys and timed runs. Helper methods shared by several
 * tests place the treadmills, run them in order, set the logic blocks into poses and replay a
 * near-miss pose sequence. The last test solves all four brain puzzles in one room to open the
 * escape path.
 */
using UnityEngine;
using Xunit;

public class TowerUpperTests : GameTest
{
	static GameObject Me { get { return GameObject.Find("Player"); } }

	[Fact]
	public void TeleportMonolithUnlocksTheTeleporterClueFromDeviceNameAndSealsOpenTheDoor()
	{
		towerTeleportLogic room = Room<towerTeleportLogic>("TowerTeleport", null, "sndMonolith");
		Assert.False(room.exitTriggers[0].collider.enabled);
		int letter = SystemInfo.deviceName.ToUpper()[0];
		// Letter codes 65 to 90 are 'A' to 'Z', so the clue index is floor(InverseLerp · 4): 'A'
		// gives 0 and 'M' gives floor(12/25 · 4) = 1.
		int clue = Mathf.FloorToInt(Mathf.InverseLerp(65, 90, letter) * 4);
		Assert.True(room.cluePieces[clue].renderer.enabled);
		// Exactly one clue piece is shown.
		Assert.Single(System.Array.FindAll(room.cluePieces, c => c.renderer.enabled));
		room.SendMessage("Monolith1");
		// Monolith1 stores globalTeleporter and enables the exit trigger and its particles.
		Assert.Equal(1, PlayerPrefs.GetInt("globalTeleporter"));
		Assert.True(room.exitTriggers[0].collider.enabled && room.particleSet[0].particleEmitter.emit);

		foreach (string seal in new[] { "globalSecretSeal1", "globalSecretSeal2", "globalSecretSeal3" }) PlayerPrefs.SetInt(seal, 1);
		room = Room<towerTeleportLogic>("TowerTeleport", r => r.secretTrigger.collider.enabled = false);
		// With all three seals set, the secret trigger is enabled even though the initializer
		// turned it off.
		Assert.True(room.sealImages[2].renderer.enabled && room.secretDoor.renderer.enabled && room.secretTrigger.collider.enabled);
		Assert.Equal(-30, room.monolith.transform.position.y);

		foreach (string name in new[] { "Zed", "" })
		{
			Host.deviceName = name;
			room = Room<towerTeleportLogic>("TowerTeleport", r => System.Array.Resize(ref r.cluePieces, 4));
			// 'Z' gives index 4, but with four pieces the expected piece is 3; an empty name
			// expects piece 0.
			Assert.True(room.cluePieces[name == "" ? 0 : 3].renderer.enabled && room.sealImages[2].renderer.enabled);
		}
	}

	[Fact]
	public void BlackWhitePedestalSinksAndSetsThePref()
	{
		towerBlackWhiteLogic room = Room<towerBlackWhiteLogic>("TowerBlackWhite", null, "sndGlow", "sndShatter");
		// The particle count must be 7000 when the room is built.
		Assert.Equal(7000, room.particleSet.particleCount);
		Enter(Me, "triggerPedestal");
		Assert.Equal(1, PlayerPrefs.GetInt("globalSecretPedestal3"));
		Host.Run(4.1f);
		// After 4.1 s the pedestal has sunk to local y -0.6 and the particles are pushed upward
		// with force 10.
		Assert.Equal(-0.6f, room.pedestalPiece.transform.localPosition.y, 3);
		Assert.Equal(new Vector3(0, 10, 0), room.particleAnim.rndForce);
	}

	[Fact]
	public void SkyLabMarkers1_2_6_8_13OpenTheSecretDoorAndARepeatIsIgnored()
	{
		string[] props = { "sndMonolith", "sndBell01", "sndBell02", "sndBell06", "sndBell08", "sndBell13" };
		skyLabLogic lab = Room<skyLabLogic>("TowerSkyLab", s => s.lineObject = Prop("Line").AddComponent<LineRenderer>(), props);
		simpleOrbit orbit = Add<simpleOrbit>("Orbit", o => o.orbitSpeed = 90);
		Assert.Equal(0.001f, lab.secretDoor.transform.localScale.y);
		// The repeated 2 is ignored, so the four distinct markers give four line positions and no
		// win.
		foreach (int marker in new[] { 1, 2, 2, 6, 8 }) Enter(Me, "triggerMarker" + marker);
		Assert.Equal(4, lab.lineObject.positions.Length);
		Assert.Equal(0, PlayerPrefs.GetInt("globalTowerSecretRoom"));
		Enter(Me, "triggerMarker13");
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerSecretRoom"));
		Assert.True(lab.secretTrigger.collider.enabled);
		float angle = orbit.transform.eulerAngles.y;
		Host.Run(5.1f);
		// Marker 13 completes the sequence; the door grows from 0.001 to 1 on y within 5.1 s.
		Assert.Equal(1, lab.secretDoor.transform.localScale.y, 3);
		Assert.Single(orbit.gameObject.GetComponents<iTween>());
		// The orbit keeps turning at 90 per second with a single iTween: start + 459 ≡ start + 99
		// degrees, checked to 0 decimals.
		Assert.Equal((angle + 90 * 5.1f) % 360, orbit.transform.eulerAngles.y, 0);
	}

	[Fact]
	public void UpperHubOpensTheEscapePathWithAllFourBrainPiecesAndRaisesPedestal2()
	{
		PlayerPrefs.SetInt("globalTowerLuck", 1);
		towerUpperHubLogic hub = Room<towerUpperHubLogic>("TowerUpperHub", null, "sndGlow");
		// The luck pref alone shows brain piece 1 and keeps the escape platform hidden.
		Assert.True(hub.brainPieces[1].renderer.enabled);
		Assert.False(hub.escapePlatform.renderer.enabled);
		Enter(Me, "triggerPedestal");
		Assert.Equal(1, PlayerPrefs.GetInt("globalSecretPedestal2"));
		Host.Run(4.1f);
		// The pedestal trigger stores pedestal pref 2 and raises the cube to y 20.5 within 4.1 s.
		Assert.Equal(20.5f, hub.pedestalCube.transform.position.y, 3);

		foreach (string brain in new[] { "globalTowerLabour", "globalTowerSkill", "globalTowerLogic" }) PlayerPrefs.SetInt(brain, 1);
		hub = Room<towerUpperHubLogic>("TowerUpperHub", null);
		// Once all four brain prefs are set, the escape collider and platform are on and the
		// pedestal light is enabled.
		Assert.True(hub.escapeObjects[0].collider.enabled && hub.escapePlatform.renderer.enabled);
		Assert.True(hub.pedestalLight.enabled);
	}

	static void Treadmills()
	{
		for (int i = 1; i <= 4; i++) Add<towerUpperTreadmillLogic>("triggerTreadmill" + i);
	}

	/// <summary>
	/// Holds W while standing on treadmills 1 to 4 in turn, 5 seconds each, so one call takes 20
	/// seconds plus a frame.
	/// </summary>
	static void RunTreadmills()
	{
		Host.Press(KeyCode.W);
		for (int i = 1; i <= 4; i++)
		{
			GameObject treadmill = GameObject.Find("triggerTreadmill" + i);
			Host.Enter(Me, treadmill);
			Host.Run(5);
			Host.Exit(Me, treadmill);
		}
		Host.Release(KeyCode.W);
		Host.Frame();
	}

	[Fact]
	public void LabourCubePushedOffThenFourTreadmillsPastNineAndTheCoreWins()
	{
		Controls();
		Treadmills();
		TowerBrainSymbol brain = Add<TowerBrainSymbol>("TowerBrain");
		// The UV animator starts disabled, so an enabled animator at the end shows that the win
		// turned it on.
		towerUpperLabourLogic room = Room<towerUpperLabourLogic>(null, r => r.world.AddComponent<AnimatedUVs>().enabled = false, "sndGo", "sndWin");
		room.world.renderer.materials = new[] { new Material(), new Material(), new Material() };
		RunTreadmills();
		// The first run fails because the labour cube is still in place; at z -140 a second run
		// lights the flames.
		Assert.False(room.labourFlames[0].particleEmitter.emit);
		room.labourCube.transform.position = new Vector3(0, 0, -140);
		Host.Frame();
		RunTreadmills();
		Assert.True(room.labourFlames[0].particleEmitter.emit && room.labourFlames[3].particleEmitter.emit);
		Assert.True(room.spellBall[1].particleEmitter.emit);
		Enter(Me, "triggerCore");
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerLabour"));
		Host.Run(2.1f);
		// After the core win, spell ball 0 reaches y 4.8 within 2.1 s, material 2 takes the water
		// texture and brain piece 3 lights.
		Assert.Equal(4.8f, room.spellBall[0].transform.position.y, 3);
		Assert.Same(room.waterTexture, room.world.renderer.materials[2].mainTexture);
		Assert.True(room.world.GetComponent<AnimatedUVs>().enabled);
		Assert.True(brain.pieces[3].enabled);
	}

	/// <summary>
	/// Block 0 is placed at z 20·vertical and block 2 at x 20·horizontal, while blocks 1 and 3 stay
	/// at 10, then the pose is held; 0.5 puts a moving block level with its fixed one.
	/// </summary>
	static void Pose(GameObject[] blocks, float vertical, float horizontal, float seconds = 1.1f)
	{
		blocks[0].transform.position = new Vector3(0, 0, 20 * vertical);
		blocks[1].transform.position = new Vector3(0, 0, 10);
		blocks[2].transform.position = new Vector3(20 * horizontal, 0, 0);
		blocks[3].transform.position = new Vector3(10, 0, 0);
		Host.Run(seconds);
	}

	// Two brief passes through the first pose, then the other three: no steady hold, so no win.
	static void PassBrieflyThenPoseTheRest(GameObject[] blocks)
	{
		// Each pass holds the first pose 0.6 s and then 0,0 for 0.1 s.
		for (int i = 0; i < 2; i++) { Pose(blocks, 0.5f, 0.5f, 0.6f); Pose(blocks, 0, 0, 0.1f); }
		// The range [1..] skips the first pose, which was only passed briefly.
		foreach (float[] pose in LogicPoses[1..]) Pose(blocks, pose[0], pose[1]);
		Assert.Equal(0, PlayerPrefs.GetInt("globalTowerLogic"));
	}

	/// <summary>
	/// The four poses in winning order, shared by the logic tests.
	/// </summary>
	static readonly float[][] LogicPoses = { new[] { 0.5f, 0.5f }, new[] { 0f, 0.5f }, new[] { 2 / 3f, 1 / 6f }, new[] { 2 / 3f, 5 / 6f } };

	[Fact]
	public void LogicFourWheelPosesInOrderWin()
	{
		TowerBrainSymbol brain = Add<TowerBrainSymbol>("TowerBrain");
		towerUpperLogicLogic room = Room<towerUpperLogicLogic>(null, r => r.world.AddComponent<AnimatedUVs>(), "sndYes", "sndWin");
		// The last pose on its own does not win.
		Pose(room.logicBlocks, 2 / 3f, 5 / 6f);
		Assert.Equal(0, PlayerPrefs.GetInt("globalTowerLogic"));
		PassBrieflyThenPoseTheRest(room.logicBlocks);
		// All four poses held in order win, start the spell ball and set the water texture.
		foreach (float[] pose in LogicPoses) Pose(room.logicBlocks, pose[0], pose[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerLogic"));
		Assert.True(room.spellBall[0].particleEmitter.emit);
		Assert.Same(room.waterTexture, room.world.renderer.materials[0].mainTexture);
		Host.Run(1);
		Assert.True(brain.pieces[4].enabled);
	}

	[Fact]
	public void LuckEndingOn16Or17WinsAndOtherwiseResets()
	{
		TowerBrainSymbol brain = Add<TowerBrainSymbol>("TowerBrain");
		towerUpperLuckLogic room = Room<towerUpperLuckLogic>(null, r => r.world.AddComponent<AnimatedUVs>(), "sndStart", "sndSwitch", "sndFail", "sndWin");
		room.world.renderer.materials = new[] { new Material(), new Material(), new Material(), new Material() };
		GameObject drop = Prop("triggerRandomDrop");
		int attempts = 0;
		// The drop result is random, so up to 20 tries are allowed. Because of the post-increment,
		// a win on try n leaves attempts at n, and 20 failures leave 21; the range 2 to 20
		// therefore needs the first try to lose.
		while (PlayerPrefs.GetInt("globalTowerLuck") == 0 && attempts++ < 20)
		{
			Host.Enter(Me, drop);
			Host.Run(12);
			Host.Exit(Me, drop);
			Host.Frame();
		}
		Assert.InRange(attempts, 2, 20);
		Assert.True(room.staticScreen.renderer.enabled);
		Assert.Same(room.waterTexture, room.world.renderer.materials[3].mainTexture);
	}

	[Fact]
	public void LuckRunTableStepsThroughItsBandsAndEndsAfterRun12()
	{
		towerUpperLogic room = Room<towerUpperLogic>(null, null);
		int[][] bands = { new[] { 1, 2 }, new[] { 3, 4 }, new[] { 5, 6 }, new[] { 7, 8 }, new[] { 9, 10 }, new[] { 9, 10 }, new[] { 11, 12 }, new[] { 13, 14 }, new[] { 15, 16 }, new[] { 15, 16 }, new[] { 17, 18 }, new[] { 17, 18 }, new[] { 19, 20 } };
		// Each run index must always stay inside its band over 20 draws, for runs 0 to 12.
		for (int run = 0; run < bands.Length; run++)
			for (int i = 0; i < 20; i++) Assert.InRange(room.NextRun(run), bands[run][0], bands[run][1]);
		// Past the table, run 15 here and run 13 on the luck component return 0.
		Assert.Equal(0, room.NextRun(15));
		towerUpperLuckLogic luck = Add<towerUpperLuckLogic>("Luck");
		Assert.Equal(0, luck.NextRun(13));
	}

	[Fact]
	public void UpperTowerAllInOneSolvesLuckLabourSkillAndLogic()
	{
		Controls();
		Treadmills();
		TowerBrainSymbol brain = Add<TowerBrainSymbol>("TowerBrain");
		towerUpperLogic room = Room<towerUpperLogic>(null, null);
		Pose(room.logicBlocks, 2 / 3f, 5 / 6f);
		// ToString("00") gives two-digit names, so 6 becomes triggerSkill06.
		foreach (int panel in new[] { 10, 18, 6, 17, 2, 10, 18 }) Enter(Me, "triggerSkill" + panel.ToString("00"));
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerSkill"));
		Assert.True(room.brainPieces[2].renderer.enabled);

		room.labourCube.transform.position = new Vector3(0, 0, -140);
		Host.Frame();
		RunTreadmills();
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerLabour"));

		Me.transform.position = Vector3.zero;
		PassBrieflyThenPoseTheRest(room.logicBlocks);
		foreach (float[] pose in LogicPoses) Pose(room.logicBlocks, pose[0], pose[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerLogic"));

		GameObject drop = Prop("triggerRandomDrop");
		// The same random retry as the luck test, but here only the final win is required.
		for (int attempt = 0; attempt < 20 && PlayerPrefs.GetInt("globalTowerLuck") == 0; attempt++)
		{
			Host.Enter(Me, drop);
			Host.Run(12);
			Host.Exit(Me, drop);
			Host.Frame();
		}
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerLuck"));
		Assert.True(room.escapePlatform.renderer.enabled && room.escapeObjects[0].collider.enabled);
	}
}
