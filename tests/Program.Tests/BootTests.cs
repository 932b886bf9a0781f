/*
 * Drives the boot scenes (pre-splash card, intro cameras, splash, attract mode and demo card) with
 * the host's clock and key presses. Each test checks which level the scene loads and which
 * PlayerPrefs values it leaves behind.
 */
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void PreSplashCardFadesUpThenDownAndLoadsNewIntroAfter20Seconds()
	{
		GUITexture card = Add<presplashLogic>(new GameObject("Card").AddComponent<GUITexture>().gameObject).guiTexture;
		// Alpha is sampled at 10, 14 and 16 seconds. It is expected at 0.3, then 0.5, then 0.5 -
		// 0.15 * 2 = 0.2 to one decimal place. No level is loaded until the clock passes 20
		// seconds, at 20.1.
		Host.Run(10);
		Assert.Equal(0.3f, card.color.a, 2);
		Host.Run(4);
		Assert.Equal(0.5f, card.color.a, 2);
		Host.Run(2);
		Assert.Equal(0.5f - 0.15f * 2, card.color.a, 1);
		Assert.Equal("", Level);
		Host.Run(4.1f);
		Assert.Equal("NewIntro", Level);
	}

	[Fact]
	public void PreSplashSpaceSkipsToNewIntro()
	{
		Add<presplashLogic>("Card");
		Tap(KeyCode.Space);
		Assert.Equal("NewIntro", Level);
	}

	[Fact]
	public void IntroSwitchesCamerasAndAnyKeyResetsAndFadesWhiteToOverworld()
	{
		faderScript faders = Faders();
		introCameras intro = Add<introCameras>("Intro", i => i.cameraList = new[] { Prop("c1").AddComponent<Camera>(), Prop("c2").AddComponent<Camera>(), Prop("c3").AddComponent<Camera>(), Prop("c4").AddComponent<Camera>() });
		Host.Frame();
		Assert.False(intro.kairoLogo.renderer.enabled);
		// The camera switches are triggered directly by message. After showCamera2, only the
		// second of the four cameras is enabled.
		intro.SendMessage("showCamera2");
		Assert.Equal(new[] { false, true, false, false }, System.Array.ConvertAll(intro.cameraList, c => c.enabled));
		intro.SendMessage("showCamera4");
		Assert.True(intro.kairoLogo.renderer.enabled);
		Assert.False(intro.perrin.renderer.enabled);
		Assert.True(intro.cameraList[3].enabled);

		// The key press must reset the stored diamond state of 1 to 0, store a bridge size of 2
		// and start the white fade, which reaches Overworld within one more second.
		PlayerPrefs.SetInt("globalDiamondState", 1);
		Host.Press(KeyCode.A);
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("globalDiamondState"));
		Assert.Equal(2, PlayerPrefs.GetInt("globalBridgeSize"));
		Assert.True(faders.whiteFadeOut);
		Host.Release(KeyCode.A);
		Host.Run(1);
		Assert.Equal("Overworld", Level);
	}

	[Fact]
	public void SplashStartsANewGameWithDefaultPrefsAndKeys()
	{
		PlayerPrefs.SetInt("globalTowerPower", 1);
		Add<splashLogic>("Splash");
		Host.Frame();
		Assert.Equal("Overworld", Level);
		Assert.Equal(2, PlayerPrefs.GetInt("globalBridgeSize"));
		Assert.Equal(0, PlayerPrefs.GetInt("globalTowerPower"));
		Assert.Equal(6, PlayerPrefs.GetInt("optionsMouseLook"));
		Assert.True(cInput.IsKeyDefined("Debug Console"));
		Host.Press(KeyCode.LeftArrow);
		Assert.Equal(-1, cInput.GetAxis("Horizontal Movement Keys"));
	}

	[Fact]
	public void SplashResumesASavedLevelWithoutResetting()
	{
		// With a saved last level, the splash loads that level, keeps the tower flag and leaves
		// the Left key undefined in cInput.
		PlayerPrefs.SetString("globalLastLevel", "TowerPower");
		PlayerPrefs.SetInt("globalTowerPower", 1);
		Add<splashLogic>("Splash");
		Host.Frame();
		Assert.Equal("TowerPower", Level);
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerPower"));
		Assert.False(cInput.IsKeyDefined("Left"));
	}

	[Fact]
	public void AttractModeAnyKeyStartsDemoGameAndTriggerLevelFadesToNextLevel()
	{
		attractModeLevelJump jump = Add<attractModeLevelJump>("Attract", a => a.nextLevel = "AttractGarden");
		jump.SendMessage("TriggerLevel");
		Host.Frame();
		Assert.True(jump.blackFade.enabled);
		Assert.Equal("", Level);
		// The fade reaches the next level within 0.4 seconds. The second script has no next level
		// set, and Return from it starts demo mode in Overworld.
		Host.Run(0.4f);
		Assert.Equal("AttractGarden", Level);

		jump = Add<attractModeLevelJump>("Attract");
		Host.Press(KeyCode.Return);
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("globalDemoMode"));
		Assert.Equal("Overworld", Level);
	}

	[Fact]
	public void DemoCardReturnsToNewIntroAndForgetsTheLevel()
	{
		Controls();
		PlayerPrefs.SetString("globalLastLevel", "Overworld");
		Add<demoCardLogic>("Card");
		Tap(KeyCode.Space);
		Assert.Equal("NewIntro", Level);
		Assert.Equal("", PlayerPrefs.GetString("globalLastLevel"));
	}
}
