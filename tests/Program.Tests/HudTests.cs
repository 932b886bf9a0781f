using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
	static void Load(string level)
	{
		Application.LoadLevel(level);
		Host.Frame();
	}

	[Fact]
	public void MapsRecordTheRoomShowVisitedPiecesAndTheMarkerThenHide()
	{
		PlayerPrefs.SetInt("globalGardenMap1", 1);
		Load("GardenEarthTemple");
		gardenMaps garden = Add<gardenMaps>("Maps");
		foreach (GameObject piece in garden.gardenMapPieces) piece.AddComponent<GUITexture>().enabled = false;
		garden.SendMessage("ProcessMap");
		Assert.Equal(1, PlayerPrefs.GetInt("globalGardenMap5"));
		Assert.True(garden.gardenMapPieces[0].guiTexture.enabled);
		Assert.True(garden.gardenMapPieces[4].guiTexture.enabled);
		Assert.False(garden.gardenMapPieces[1].guiTexture.enabled);
		Assert.True(garden.mapMarker.enabled);
		Assert.Equal(new Rect(-70, -175, 18, 16), garden.mapMarker.pixelInset);
		garden.SendMessage("HideMaps");
		Assert.False(garden.gardenMapPieces[4].guiTexture.enabled);
		Assert.False(garden.mapMarker.enabled);

		Load("TowerThrone");
		towerMaps tower = Add<towerMaps>("Maps");
		foreach (GameObject piece in tower.towerMapPieces) piece.AddComponent<GUITexture>();
		tower.ProcessMap();
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerMap2"));
		Assert.True(tower.towerMapPieces[1].guiTexture.enabled);
		Assert.Equal(new Rect(-325, -123, 18, 16), tower.mapMarker.pixelInset);

		Load("TowerStaircase");
		towerUpperMaps upper = Add<towerUpperMaps>("Maps");
		foreach (GameObject piece in upper.towerMapPieces) piece.AddComponent<GUITexture>();
		upper.ProcessMap();
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerUpperMap1"));
		Assert.True(upper.towerMapPieces[0].guiTexture.enabled);
		upper.SendMessage("HideMaps");
		Assert.False(upper.mapMarker.enabled);
	}

	// Each area's symbol: earned pieces show, the new piece fades in to half alpha, all hide after 5 s.
	void CheckSymbol<T>(string earnedFlag, int newPiece) where T : MonoBehaviour
	{
		Host.Reset();
		PlayerPrefs.SetInt(earnedFlag, 1);
		T symbol = Add<T>("Symbol");
		GUITexture[] pieces = (GUITexture[])typeof(T).GetField("pieces").GetValue(symbol);
		foreach (GUITexture p in pieces) p.enabled = false;
		Host.Frame();
		symbol.SendMessage("revealSymbol", newPiece);
		Assert.True(pieces[0].enabled);
		Assert.True(pieces[1].enabled);
		Assert.False(pieces[newPiece].enabled);
		Host.Run(1);
		Assert.True(pieces[newPiece].enabled);
		Host.Run(1.5f);
		Assert.Equal(0.25f, pieces[newPiece].color.a, 1);
		Host.Run(2);
		Assert.Equal(0.5f, pieces[newPiece].color.a);
		Host.Run(0.6f);
		Assert.False(pieces[0].enabled || pieces[1].enabled || pieces[newPiece].enabled);
	}

	[Fact]
	public void SymbolsShowEarnedPiecesFadeInTheNewOneAndHide()
	{
		CheckSymbol<GardenSymbol>("globalGardenTempleWater", 3);
		CheckSymbol<TowerLowerSymbol>("globalTowerPower", 2);
		CheckSymbol<TowerBrainSymbol>("globalTowerLuck", 4);
		CheckSymbol<LighthouseSymbol>("globalWaterPuzzle", 2);

		PlayerPrefs.SetInt("globalLighthouseSecret1", 1);
		RuneQuest runes = Add<RuneQuest>("RuneQuest");
		foreach (GUITexture light in runes.questLights) light.enabled = false;
		runes.SendMessage("ShowLights", 3);
		Assert.True(runes.questLine.enabled);
		Assert.True(runes.questLights[0].enabled);
		Assert.False(runes.questLights[1].enabled);
		Host.Run(5.1f);
		Assert.Equal(1, runes.questLights[3].color.a, 3);
		Host.Run(3);
		Assert.False(runes.questLine.enabled || runes.questLights[0].enabled || runes.questLights[3].enabled);
	}

	[Fact]
	public void FadersFadeOutThenLoadFadeInThenDisableAndHardHolds()
	{
		Player();
		faderScript faders = Faders();
		faders.SendMessage("fadeoutBlack", "HubRoom");
		Assert.False(((Behaviour)GameObject.Find("Player").GetComponent("FPSInputController")).enabled);
		Host.Run(0.3f);
		Assert.Equal("", Level);
		Host.Run(0.04f);
		Assert.Equal("HubRoom", Level);

		faders = Faders();
		faders.SendMessage("fadeinWhite");
		Assert.True(faders.whiteFade.enabled);
		Host.Run(1.02f);
		Assert.False(faders.whiteFade.enabled);
		Assert.False(faders.whiteFadeIn);

		faders.SendMessage("fadeoutWhiteHard");
		Host.Run(1);
		Assert.Equal(0.5f, faders.whiteFade.color.a);
		Assert.False(faders.whiteFadeHard);
		Assert.Equal("HubRoom", Level);
		Assert.Single(Host.loaded);
	}
}
