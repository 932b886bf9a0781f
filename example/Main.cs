// The host's part of the start: builds the boot scene in code, runs frames until the game loads its next level,
// then the splash scene, and prints each level the game loads.
using System;
using UnityEngine;

public static class Start
{
	static void RunUntilLoad()
	{
		int seen = Host.loaded.Count;
		for (int frame = 0; frame < 5000 && Host.loaded.Count == seen; frame++) Host.Frame(0.02f);
		Console.WriteLine("loaded level: " + Application.loadedLevelName);
	}

	public static void Main()
	{
		Console.WriteLine("PlayerPrefs file: " + PlayerPrefs.path);

		GameObject card = new GameObject("PreSplashCard");
		card.AddComponent<GUITexture>();
		card.AddComponent<presplashLogic>();
		RunUntilLoad();

		new GameObject("Splash").AddComponent<splashLogic>();
		RunUntilLoad();
	}
}
