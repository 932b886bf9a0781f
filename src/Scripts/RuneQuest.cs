/*
 * Shows a quest line with one light for each collected secret, driven by PlayerPrefs flags.
 * ShowLights is a coroutine, so it only runs when started with StartCoroutine. It first shows the
 * lights already earned, then fades in the light at the given index over 5 seconds, waits 8
 * seconds, and finally hides the line and every light. SetupLights maps eighteen flags (six
 * lighthouse, six tower, six garden) to light indices 0–17.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RuneQuest : MonoBehaviour {

	public GUITexture questLine;
	/// <summary>
	/// Needs at least 18 entries, because SetupLights indexes up to 17.
	/// </summary>
	public GUITexture[] questLights;

	public virtual void  Start (){

	}

	public virtual void  Update (){

	}

	//Show one light per rune found player
	public virtual IEnumerator ShowLights (int currentRune  ){
		// Earned lights are enabled first so the new light fades in beside them. If the flag for
		// currentRune is already set, that light is turned transparent again just below.
		SetupLights();

		// Get the texture's initial color and set alpha to zero
		var newColor = questLights[currentRune].color;
		newColor.a = 0;

		// Apply the transparent color.
		questLights[currentRune].color = newColor;

		// Fade the lights in
		questLights[currentRune].enabled = true;
		// iTween animates the light's alpha from 0 to 1 linearly over 5 seconds.
		iTween.FadeTo(questLights[currentRune].gameObject, new Hashtable { { "time", 5 }, { "alpha", 1 }, { "easetype", iTween.EaseType.linear } });
		// The 8-second wait (6+2) covers the 5-second fade plus a 3-second hold before everything
		// is hidden.
		yield return new WaitForSeconds(6+2);

		questLine.enabled = false;

		foreach (var element in questLights) {
			element.enabled = false;
		}
	}

	// Control which lights show on the questline from the global prefs
	public virtual void  SetupLights (){

		// The line is shown even when no flags are set. Any nonzero flag counts as found.
		questLine.enabled = true;

		if (PlayerPrefs.GetInt("globalLighthouseSecret1",0) != 0) {
			questLights[0].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalLighthouseSecret2",0) != 0) {
			questLights[1].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalLighthouseSecret3",0) != 0) {
			questLights[2].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalLighthouseSecret4",0) != 0) {
			questLights[3].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalLighthouseSecret5",0) != 0) {
			questLights[4].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalLighthouseSecret6",0) != 0) {
			questLights[5].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalTowerSecret1",0) != 0) {
			questLights[6].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalTowerSecret2",0) != 0) {
			questLights[7].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalTowerSecret3",0) != 0) {
			questLights[8].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalTowerSecret4",0) != 0) {
			questLights[9].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalTowerSecret5",0) != 0) {
			questLights[10].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalTowerSecret6",0) != 0) {
			questLights[11].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalGardenSecret1",0) != 0) {
			questLights[12].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalGardenSecret2",0) != 0) {
			questLights[13].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalGardenSecret3",0) != 0) {
			questLights[14].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalGardenSecret4",0) != 0) {
			questLights[15].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalGardenSecret5",0) != 0) {
			questLights[16].enabled = true;
		}
		if (PlayerPrefs.GetInt("globalGardenSecret6",0) != 0) {
			questLights[17].enabled = true;
		}
	}
}
