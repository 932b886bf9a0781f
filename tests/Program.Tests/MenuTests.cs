using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	GameObject player, menu;
	OptionsScript options;

	/// <summary>
	/// Builds the player and the options object with its console. The single frame lets their
	/// start-up code run before the test acts.
	/// </summary>
	OptionsScript Menu()
	{
		player = Player();
		menu = Prop("Options");
		Add<SimpleConsole>(menu);
		options = Add<OptionsScript>(menu, o => { o.playerObject = player; o.mapPlugin = null; });
		Host.Frame();
		return options;
	}

	T Item<T>(int element) where T : MonoBehaviour
	{
		GameObject go = options.guiTextElements[element].gameObject;
		// Type.GetField without flags finds only public fields. Item types without a public
		// optionsParent are left as they are.
		return Add<T>(go, s => { var f = typeof(T).GetField("optionsParent"); if (f != null) f.SetValue(s, menu); });
	}

	static int OptionItem { get { return PlayerPrefs.GetInt("globalOptionItem"); } }

	[Fact]
	public void GuiTextMenuShowsMovesWrapsChangesStateAndHides()
	{
		Menu();
		Item<optionsReturn>(0);
		Item<optionsOptions>(1);
		Tap(KeyCode.O);
		Assert.True(options.optionsShowing);
		Assert.True(options.blackTint.enabled);
		Assert.False(((Behaviour)player.GetComponent("MouseLook")).enabled);
		// Six menu items outside demo mode. Demo mode hides New Game and gives 5.
		Assert.Equal(6, PlayerPrefs.GetInt("globalOptionMax"));

		Host.SetAxis("Vertical Movement", 1);
		Host.Frame();
		Host.SetAxis("Vertical Movement", 0);
		// Up at the top wraps to item 6, and down from 6 wraps back to 1. Each move is followed by
		// 0.3 s before the next one.
		Assert.Equal(6, OptionItem);
		Host.Run(0.3f);
		Host.SetAxis("Vertical Movement", -1);
		Host.Frame();
		Host.SetAxis("Vertical Movement", 0);
		Assert.Equal(1, OptionItem);
		Host.Run(0.3f);
		Host.SetAxis("Vertical Movement", -1);
		Host.Frame();
		Host.SetAxis("Vertical Movement", 0);
		Assert.Equal(2, OptionItem);

		// Jump on item 2 opens state 2. That resets the item to 1, shows element 13 and hides
		// element 1.
		Button("Jump");
		Assert.Equal(2, PlayerPrefs.GetInt("globalOptionState"));
		Assert.Equal(1, OptionItem);
		Assert.True(options.guiTextElements[13].enabled);
		Assert.False(options.guiTextElements[1].enabled);

		// Back in state 1, element 0 closes the menu and gives mouse look back to the player.
		options.ChangeState(1);
		Host.Click(options.guiTextElements[0].gameObject);
		Host.Frame();
		Assert.False(options.optionsShowing);
		Assert.True(((Behaviour)player.GetComponent("MouseLook")).enabled);
	}

	[Fact]
	public void GuiTextMenuDemoModeHidesNewGameAndWrapsAtFive()
	{
		PlayerPrefs.SetInt("globalDemoMode", 1);
		Menu();
		Tap(KeyCode.O);
		Assert.False(options.guiTextElements[2].enabled);
		Assert.Equal(5, PlayerPrefs.GetInt("globalOptionMax"));
	}

	[Fact]
	public void GuiTextMenuHotkeys()
	{
		Menu();
		Application.LoadLevel("HubRoom");
		Host.Frame();
		// The menu is rebuilt after the load so the screenshot is named after HubRoom.
		Menu();
		NoiseEffect grain = Camera.main.GetComponent<NoiseEffect>();
		Tap(KeyCode.G);
		Assert.False(grain.enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("globalGrain"));
		Tap(KeyCode.F);
		Assert.True(Screen.fullScreen);
		// Deleted first so the check reads a file written by this key press.
		File.Delete("KairoHubRoom.png");
		Tap(KeyCode.P);
		// These four bytes are the start of the PNG file signature.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes("KairoHubRoom.png")[0..4]);

		Tap(KeyCode.R);
		// R reloads the current level, so the load list holds HubRoom twice.
		Assert.Equal(new[] { "HubRoom", "HubRoom" }, Host.loaded.ToArray());
		Menu();
		Button("AttractMode");
		Assert.Equal("AttractIntro", Level);
		Menu();
		PlayerPrefs.SetString("globalLastLevel", "HubRoom");
		Tap(KeyCode.N);
		Assert.Equal("PreSplash", Level);
		// Starting a new game clears the saved last level.
		Assert.Equal("", PlayerPrefs.GetString("globalLastLevel"));
	}

	[Fact]
	public void SettingsItemsToggleAndCycleOnClickOrJump()
	{
		Menu();
		optionsGrain grain = Item<optionsGrain>(5);
		optionsMouseInvert invert = Item<optionsMouseInvert>(6);
		optionsMouseLook look = Item<optionsMouseLook>(7);
		optionsMouseSmooth smooth = Item<optionsMouseSmooth>(8);
		look.playerObject = player;
		Host.Frame();
		MouseLook cameraLook = Camera.main.GetComponent<MouseLook>();
		Assert.Equal(6, PlayerPrefs.GetInt("optionsMouseLook"));
		// One frame in, sensitivity 6 has been saved and applied to the camera's vertical look.
		Assert.Equal(6, cameraLook.sensitivityY);

		Host.Click(grain.gameObject);
		Host.Frame();
		Assert.False(Camera.main.GetComponent<NoiseEffect>().enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("globalGrain"));

		Host.Click(invert.gameObject);
		Host.Frame();
		Assert.True(cameraLook.inverted);
		Assert.Equal(1, PlayerPrefs.GetInt("globalInvert"));

		options.ChangeState(2);
		Host.Hover(look.gameObject);
		Host.Frame();
		// Jump on the hovered sensitivity item steps it from 6 to 8, labelled high.
		Button("Jump");
		Assert.Equal("Mouse Sensitivity [high]", look.guiText.text);
		Assert.Equal(8, player.GetComponent<MouseLook>().sensitivityX);
		Assert.Equal(8, PlayerPrefs.GetInt("optionsMouseLook"));

		Host.Click(smooth.gameObject);
		Host.Frame();
		Assert.Equal("Mouse Smoothing [off]", smooth.guiText.text);
		Assert.Equal(0, PlayerPrefs.GetInt("optionsMouseSmooth"));
		Controls();
		Host.SetAxis("Mouse X", 1);
		Host.Frame();
		// With smoothing off and sensitivity 8, one frame of Mouse X at 1 turns the body 8
		// degrees.
		Assert.Equal(8, player.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void HintsRevealOneAtATimeAndUnknownRoomHasNone()
	{
		Application.LoadLevel("HubRoom");
		Host.Frame();
		Menu();
		optionsHintsReveal hints = Item<optionsHintsReveal>(11);
		Item<optionsHints>(3);
		Tap(KeyCode.O);
		// The item index is set directly so that Jump lands on Hints, which opens state 4.
		PlayerPrefs.SetInt("globalOptionItem", 3);
		Button("Jump");
		Assert.Equal(4, PlayerPrefs.GetInt("globalOptionState"));
		Assert.Equal("Click to reveal hint 1", hints.guiText.text);
		Host.Click(hints.gameObject);
		Host.Frame();
		Host.Click(hints.gameObject);
		Host.Frame();
		// Two clicks reveal hints 1 and 2 in order, and the label then offers hint 3.
		Assert.Equal("When this room has purpose it should become obvious.\n\nYou must solve four key puzzles and return here.\n\nClick to reveal hint 3", hints.guiText.text);

		options.GameHints("NoSuchRoom");
		Assert.Equal("No hints available for this room", hints.guiText.text);
	}

	[Fact]
	public void NewGameGoesToPreSplashOrAttractIntroAndQuitSavesTheLevel()
	{
		Application.LoadLevel("TowerMine");
		Host.Frame();
		Menu();
		optionsQuit quit = Item<optionsQuit>(4);
		Host.Click(quit.gameObject);
		Host.Frame();
		Assert.True(Host.quit);
		// Quitting saves the current level so it can be resumed.
		Assert.Equal("TowerMine", PlayerPrefs.GetString("globalLastLevel"));

		optionsNewGame newGame = Item<optionsNewGame>(3);
		Host.Click(newGame.gameObject);
		Host.Frame();
		Assert.Equal("PreSplash", Level);
		Assert.Equal("", PlayerPrefs.GetString("globalLastLevel"));

		Menu();
		PlayerPrefs.SetInt("globalDemoMode", 1);
		newGame = Item<optionsNewGame>(3);
		Host.Click(newGame.gameObject);
		Host.Frame();
		// In demo mode New Game goes to AttractIntro instead of PreSplash.
		Assert.Equal("AttractIntro", Level);
	}
}
