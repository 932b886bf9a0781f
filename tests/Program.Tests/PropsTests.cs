/*
 * These tests check props that react to the camera distance, props driven by messages, and the
 * cube floor and circle room. The first test fixes the camera at z 7.5 so that every
 * distance-based value can be checked against one position. It then moves the camera closer and
 * back to toggle fading.
 */
using UnityEngine;
using Xunit;

public class PropsTests : GameTest
{
	[Fact]
	public void PropsReactToTheCameraDistanceSendMessagesSwitchScreensAndDropCubes()
	{
		Player();
		// At z 7.5 the camera sits halfway between autoAnimate's start distance 10 and end
		// distance 5.
		Camera.main.transform.position = new Vector3(0, 0, 7.5f);
		poemLogic poem = Add<poemLogic>("Poem");
		fadeOnApproach fade = Add<fadeOnApproach>("Fade");
		fade.renderer.enabled = true;
		distanceStatic grain = Add<distanceStatic>("Static", d => d.destinationObject = Camera.main.gameObject);
		autoAnimate auto = Add<autoAnimate>("Auto", a =>
		{
			a.animationName = "Rise";
			a.triggerEvent = a.monolithHack = true;
			a.triggerDistance = 8;
			a.triggerMessage = "ShowMe";
			a.triggerObject = Add<showHideSecret>("Hidden").gameObject;
			a.startDistance = 10;
			a.endDistance = 5;
		});
		auto.objectToAnimate.animation["Rise"].length = 2;
		auto.transform.position = new Vector3(0, 0, 0);
		Host.Frame();
		Assert.Equal(0.5f, poem.distortedText.renderer.material.color.a, 3);
		Assert.Equal(0.5f, poem.actualText.renderer.material.color.a, 3);
		Assert.Equal(0.25f, fade.renderer.material.color.a, 3);
		// The expected grain intensity is Lerp(10, 0.2, 6.5/19).
		Assert.Equal(Mathf.Lerp(10, 0.2f, 6.5f / 19), Camera.main.GetComponent<NoiseEffect>().grainIntensityMax, 3);
		// Halfway between start and end distance maps to halfway through the 2-second clip, so the
		// clip time is 1.
		Assert.Equal(1, auto.objectToAnimate.animation["Rise"].time, 3);
		Host.Run(2.1f);
		// Once the clip is done, the trigger message has shown the hidden object, animating is
		// false and monolithHack has sent the object to y -1000.
		Assert.True(GameObject.Find("Hidden").renderer.enabled);
		Assert.False(auto.animating);
		Assert.Equal(-1000, auto.objectToAnimate.transform.position.y);
		Camera.main.transform.position = new Vector3(0, 0, 2);
		Host.Frame();
		// At distance 2 the fading prop's renderer is off, and back at 7.5 it is on again.
		Assert.False(fade.renderer.enabled);
		Camera.main.transform.position = new Vector3(0, 0, 7.5f);
		Host.Frame();
		Assert.True(fade.renderer.enabled);

		screenController screens = Add<screenController>("Screens");
		screens.offScreens[0].renderer.enabled = true;
		// TurnOnScreens swaps each pair: the on-screen renderer is enabled and the off-screen one
		// disabled.
		screens.SendMessage("TurnOnScreens");
		Assert.True(screens.onScreens[0].renderer.enabled && !screens.offScreens[0].renderer.enabled);
		terrainHack hack = Add<terrainHack>(new GameObject("Terrain").AddComponent<Terrain>().gameObject);
		Host.Frame();
		// One frame after it is added, terrainHack has set the terrain's detail distance to 300.
		Assert.Equal(300, hack.GetComponent<Terrain>().detailObjectDistance);
	}

	[Fact]
	public void CubeFloorDropsTouchedCubesAndCircleRoomLoopsSpinDown()
	{
		GameObject walker = Prop("Walker");
		GameObject prime = new GameObject("CubeTrigger");
		Add<cubeWalkerLogic>(walker, c => c.cubePrime = prime);
		Host.Frame();
		// The walker clones the prime cube and destroys it, so the Unity null check reads false.
		Assert.False(prime);
		GameObject[] cubes = GameObject.FindGameObjectsWithTag("Untagged");
		// The clones form a 49 × 49 grid, that is 2401 cubes.
		Assert.Equal(49 * 49, System.Array.FindAll(cubes, c => c.name == "CubeTrigger(Clone)").Length);
		GameObject touched = GameObject.Find("CubeTrigger(Clone)");
		Host.Enter(walker, touched);
		Host.Frame();
		// A touched cube drops to y -5.7.
		Assert.Equal(-5.7f, touched.transform.position.y);

		Prop("soundRockScrape").audio.clip = new AudioClip { length = 10 };
		// Only the first loop spins, for 0.5 seconds, and it swaps to the single supplied
		// material.
		circleRoomLogic circle = Add<circleRoomLogic>("Circle", c => { c.spinTime = new[] { 0.5f, 0, 0, 0 }; c.matList = new[] { new Material() }; });
		circle.particleRings[0].particleEmitter.emit = true;
		Host.Frame();
		Assert.True(GameObject.Find("soundRockScrape").audio.isPlaying);
		// In the first frame the scrape sound starts and loop 0 turns 4 degrees.
		Assert.Equal(4, circle.loops[0].transform.localEulerAngles.y, 3);
		Host.Run(0.5f);
		Assert.Same(circle.matList[0], circle.loops[0].renderer.material);
		Assert.False(circle.particleRings[0].particleEmitter.emit);
		Host.Frame();
		// The clip is 10 seconds long, so its stopping one frame after the spin ends shows it was
		// stopped and did not simply run out.
		Assert.False(GameObject.Find("soundRockScrape").audio.isPlaying);
	}
}
