/*
 * These tests drive the options menu component in a scene that Menu builds: a player, and an
 * "NGUI" prop that carries a console, the options component and eight widget callbacks aimed back
 * at that prop by method name. Each test does any pref or level setup it relies on, then calls
 * Menu. It then uses key taps, widget setters or direct calls, and checks panel visibility,
 * whether the player is frozen, Screen, audio and camera settings, and the PlayerPrefs keys that
 * get written.
 */
using UnityEngine;
using Xunit;

public class NOptionsTests : GameTest
{
	/// <summary>
	/// Set by Menu, so every test must call Menu before touching player or options.
	/// </summary>
	GameObject player;
	NOptions options;

	void Menu()
	{
		Controls();
		player = Player();
		GameObject go = Prop("NGUI");
		Add<SimpleConsole>(go);
		// The callback passed to Add sets mapPlugin to null on the new options component.
		options = Add<NOptions>(go, o => o.mapPlugin = null);
		// All eight widgets report to the same NGUI object, so each functionName below must name a
		// method that a component on that object handles.
		foreach (UIWidgetEvents widget in new UIWidgetEvents[] { options.guiCallbackGrain, options.guiCallbackInvert, options.guiCallbackSense, options.guiCallbackVolume, options.guiCallbackSmoothing, options.guiCallbackDOF, options.guiCallbackFullscreen, options.resolutionPanel })
			widget.eventReceiver = go;
		// The settings test sets widget values and then expects their effects, so each callback
		// name has to match its handler for that test to pass.
		options.guiCallbackGrain.functionName = "UpdateGrain";
		options.guiCallbackInvert.functionName = "UpdateInvert";
		options.guiCallbackSense.functionName = "UpdateSense";
		options.guiCallbackVolume.functionName = "UpdateVolume";
		options.guiCallbackSmoothing.functionName = "UpdateSmooth";
		options.guiCallbackDOF.functionName = "UpdateDOF";
		options.guiCallbackFullscreen.functionName = "UpdateFullscreen";
		options.resolutionPanel.functionName = "UpdateResolution";
		// One frame is stepped before any test checks the initial state, such as the hidden
		// background panel.
		Host.Frame();
	}

	[Fact]
	public void MenuKeyShowsAndHidesPanelsAndFreezesThePlayer()
	{
		Menu();
		Assert.False(options.globalBGPanel.activeSelf);
		// Escape toggles the menu: the first tap opens it on panel 0, and the second tap closes it
		// even while another panel is showing.
		Tap(KeyCode.Escape);
		Assert.True(options.optionsShowing);
		Assert.True(options.globalBGPanel.activeSelf);
		Assert.True(options.optionPanels[0].activeSelf);
		Assert.False(options.optionPanels[1].activeSelf);
		// While the menu is shown, both the movement controller and the camera's mouse look are
		// disabled.
		Assert.False(player.GetComponent<FPSInputController>().enabled);
		Assert.False(Camera.main.GetComponent<MouseLook>().enabled);
		options.ShowSettings();
		Assert.True(options.optionPanels[2].activeSelf);
		Assert.False(options.optionPanels[0].activeSelf);
		// Closing restores mouse look on the player body and locks the cursor again.
		Tap(KeyCode.Escape);
		Assert.False(options.optionsShowing);
		Assert.False(options.optionPanels[2].activeSelf);
		Assert.True(player.GetComponent<MouseLook>().enabled);
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void SettingsCallbacksApplyAndSave()
	{
		Menu();
		Assert.True(Screen.fullScreen);
		Assert.Equal(new[] { "1920x1080", "1280x720", "1024x768", "800x600" }, options.resolutionPanel.items.ToArray());
		// Each setter both applies its setting and stores it, for example fullscreen off gives
		// globalFullscreen 0.
		options.guiCallbackFullscreen.Set(false);
		Assert.False(Screen.fullScreen);
		Assert.Equal(0, PlayerPrefs.GetInt("globalFullscreen"));
		options.resolutionPanel.selection = "1280x720";
		Assert.Equal(1280, Screen.width);
		Assert.Equal("1280x720", PlayerPrefs.GetString("globalResolution"));
		options.guiCallbackGrain.Set(true);
		Assert.True(Camera.main.GetComponent<NoiseEffect>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("globalGrain"));
		options.guiCallbackInvert.Set(true);
		Assert.True(Camera.main.GetComponent<MouseLook>().inverted);
		options.guiCallbackVolume.sliderValue = 0.25f;
		Assert.Equal(0.25f, AudioListener.volume);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("optionsVolume"));
		// A slider value of 0.75 must give sensitivity 15 both on the body's X axis and on the
		// camera's Y axis.
		options.guiCallbackSense.sliderValue = 0.75f;
		Assert.Equal(15, player.GetComponent<MouseLook>().sensitivityX);
		Assert.Equal(15, Camera.main.GetComponent<MouseLook>().sensitivityY);
		options.guiCallbackSmoothing.Set(true);
		Assert.Equal(1, PlayerPrefs.GetInt("optionsMouseSmooth"));
		options.guiCallbackDOF.Set(true);
		Assert.True(Camera.main.GetComponent<DepthOfField>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("optionsDOF"));

		// With globalForceRes set, the forced width wins: picking 1920x1080 still leaves
		// Screen.width at 640.
		PlayerPrefs.SetInt("globalForceRes", 1);
		PlayerPrefs.SetInt("globalForceResWidth", 640);
		options.resolutionPanel.selection = "1920x1080";
		Assert.Equal(640, Screen.width);
	}

	[Fact]
	public void HintsRestartScreenshotNewGameAndQuit()
	{
		// TowerMine is loaded first, so the hints and the screenshot file name come from that
		// level.
		Application.LoadLevel("TowerMine");
		Host.Frame();
		Menu();
		options.ShowHint3();
		Assert.Equal("When the ball is inside the pyramid or sphere\nthe buttons on the middle floor will work.", options.guiCallbackHint3.text);
		options.GameHints("Nowhere");
		Assert.Equal("No hints available for this area.", options.guiCallbackHint1.text);

		Tap(KeyCode.N);
		Assert.True(options.optionsShowing);
		Assert.True(options.optionPanels[5].activeSelf);
		// Deleting the file first means the Exists check proves that the P key wrote it.
		System.IO.File.Delete("KairoTowerMine.png");
		Tap(KeyCode.P);
		Assert.True(System.IO.File.Exists("KairoTowerMine.png"));
		// Quitting also records the current level in globalLastLevel.
		options.QuitGame();
		Assert.True(Host.quit);
		Assert.Equal("TowerMine", PlayerPrefs.GetString("globalLastLevel"));
		// R reloads the current level, so the load list holds the first load plus one reload.
		Tap(KeyCode.R);
		Assert.Equal(new[] { "TowerMine", "TowerMine" }, Host.loaded.ToArray());
		Menu();
		// Starting a new game moves to PreSplash and clears globalLastLevel.
		options.StartNewGame();
		Host.Frame();
		Assert.Equal("PreSplash", Level);
		Assert.Equal("", PlayerPrefs.GetString("globalLastLevel"));
	}

	[Fact]
	public void DemoModeCountsDownInactivityToAttractIntroAndMovementResetsIt()
	{
		// Demo mode is switched on before Menu builds the component.
		PlayerPrefs.SetInt("globalDemoMode", 1);
		Menu();
		// After 41 idle seconds the inactivity warning is showing; pressing W hides it and
		// restarts the idle count.
		Host.Run(41);
		Assert.True(options.demoText.enabled);
		Assert.StartsWith("Inactivity Detected", options.demoText.text);
		Host.Press(KeyCode.W);
		Host.Frame();
		Host.Release(KeyCode.W);
		Assert.False(options.demoText.enabled);
		// 50 seconds after the reset no level has loaded yet, and 11 more (61 in all) bring
		// AttractIntro.
		Host.Run(50);
		Assert.Equal("", Level);
		Host.Run(11);
		Assert.Equal("AttractIntro", Level);
		// In demo mode QuitGame does not quit.
		options.QuitGame();
		Assert.False(Host.quit);
	}
}
