/*
 * Opens the developer console in a scene holding the player and a three-scene list, then types
 * commands through the host. The tests check the text the console prints, the scene changes and
 * the settings each command leaves behind.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ConsoleTests : GameTest
{
	SimpleConsole console;

	void Open()
	{
		Controls();
		Player();
		GameObject go = Prop("Console");
		Add<ReadSceneNames>(go, r => r.scenes = new[] { "PreSplash", "NewIntro", "Overworld" });
		console = Add<SimpleConsole>(go);
		// Registering the same three names with the host lets "scene 2" resolve to Overworld by
		// index.
		Host.levels.AddRange(new[] { "PreSplash", "NewIntro", "Overworld" });
		Tap(KeyCode.Z);
	}

	// Types a command and returns what the console printed for it.
	static string Run(string command)
	{
		Send(command);
		Host.Frame();
		// The console's output is the last Label drawn, with its six-character "Label " prefix
		// removed. The reply starts after the last echo of "> command" and its newline, so for
		// "help" the skip is 4 + 3 characters.
		string text = Host.gui.Last(g => g.StartsWith("Label ")).Substring(6);
		return text.Substring(text.LastIndexOf("> " + command + "\n") + command.Length + 3);
	}

	static void Send(string command)
	{
		Host.Type(command);
		Host.Frame();
		Tap(KeyCode.Return);
	}

	[Fact]
	public void ConsoleKeyOpensItAndCommandsRun()
	{
		Open();
		Assert.True(console.showing);
		Assert.Contains("Box Developer Console", Host.gui);
		Assert.StartsWith("help ", Run("help"));
		Assert.Equal("SCENE COUNT : 3\n\n0 - PreSplash\n1 - NewIntro\n2 - Overworld\n", Run("index"));
		Run("mute");
		Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
		Assert.Equal("globalTowerMine set to TRUE\n", Run("set globalTowerMine true"));
		Assert.Contains("globalTowerMine TRUE\n", Run("flags"));
		Run("forceres 800 600");
		Assert.Equal(800, Screen.width);
		Assert.Equal(1, PlayerPrefs.GetInt("globalForceRes"));
		Run("clearres");
		Assert.Equal(0, PlayerPrefs.GetInt("globalForceRes"));

		Prop("Lamp", GameObject.Find("Player").transform).transform.localPosition = new Vector3(1, 2, 3);
		Assert.Contains("Player\n", Run("ls"));
		Assert.DoesNotContain("Lamp", Run("ls"));
		Assert.Equal("", Run("cd Player"));
		Assert.Equal("Main Camera\nLamp\n", Run("dir"));
		Assert.StartsWith("Name - Lamp\nPosition - X: 1 Y: 2 Z: 3\nRotation - X: 0 Y: 0 Z: 0\n", Run("info Lamp"));
		Assert.Equal("", Run("cd .."));
		Assert.Equal("Object not found\n", Run("del Lamp"));
		Run("cd Player");
		Assert.Equal("Lamp Deleted\n", Run("del Lamp"));
		Assert.Null(GameObject.Find("Lamp"));
	}

	[Fact]
	public void ConsoleSceneRestartAndQuit()
	{
		Open();
		Send("scene 2");
		Assert.Equal("Overworld", Level);
		// A fresh Open follows each scene change. Restart is expected to leave Overworld in the
		// load list twice: once from "scene 2" and once from reloading it.
		Open();
		Send("restart");
		Assert.Equal(new[] { "Overworld", "Overworld" }, Host.loaded.ToArray());
		Open();
		Send("quit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void ConsoleAnswersBadInput()
	{
		Open();
		Assert.Equal("You must supply a scene number.\n", Run("scene abc"));
		Assert.Equal("You must supply a scene number.\n", Run("scene"));
		Assert.Equal("You must supply an object name.\n", Run("cd"));
		Assert.Equal("Object not found\n", Run("cd Nowhere"));
		Assert.Equal("Object not found\n", Run("del Nowhere"));
		Assert.Equal("Object not found\n", Run("info Nowhere"));
		Assert.Equal("You must supply a flag name and setting.\n", Run("set globalTowerMine"));
		Assert.Equal("You must supply a width and height\n", Run("forceres 800"));
		// An unknown command prints nothing, and Escape hides the console.
		Assert.Equal("", Run("bogus"));
		Tap(KeyCode.Escape);
		Assert.False(console.showing);
	}
}
