/*
 * Displays a symbol built from GUITexture pieces: pieces[0] is the base, and pieces[1] to
 * pieces[4] appear once the luck, skill, labour and logic PlayerPrefs flags are set. Start loads
 * those flags into activePieces, whose index is one less than the matching piece index.
 * revealSymbol, run as a coroutine, shows the current symbol and then fades in a new piece that
 * Update brightens each frame. Four seconds after the fade starts, it hides everything.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TowerBrainSymbol : MonoBehaviour {
	
	public GUITexture[] pieces;
	protected bool[] activePieces = new bool[4];
	bool fading;
	int fadeObject;
	
	public virtual void Start () {
		if(PlayerPrefs.GetInt("globalTowerLuck",0)==1)
			activePieces[0] = true;
		else
			activePieces[0] = false;
		
		if(PlayerPrefs.GetInt("globalTowerSkill",0)==1)
			activePieces[1] = true;
		else
			activePieces[1] = false;
			
		if(PlayerPrefs.GetInt("globalTowerLabour",0)==1)
			activePieces[2] = true;
		else
			activePieces[2] = false;			

		if(PlayerPrefs.GetInt("globalTowerLogic",0)==1)
			activePieces[3] = true;
		else
			activePieces[3] = false;
	}
	
	public virtual void Update () {
		
		if(fading == true){
			Color fadeColor = pieces[fadeObject].guiTexture.color;
			// Alpha rises by one sixth per second, so going from 0 to the 0.5 cap takes about
			// three seconds and finishes before hideSymbols runs four seconds in.
			fadeColor.a += (Time.deltaTime/6);
			pieces[fadeObject].guiTexture.color = fadeColor;
			if(pieces[fadeObject].guiTexture.color.a >= 0.5f){
				fading = false;
				Color endColor = pieces[fadeObject].guiTexture.color;
				endColor.a = 0.5f;
				pieces[fadeObject].guiTexture.color = endColor;
			}
		}
		
	}
	
	public virtual IEnumerator revealSymbol (int newSymbol){
		showSymbol();
		yield return new WaitForSeconds(1);
		fading = true;
		fadeObject = newSymbol;
		pieces[fadeObject].enabled = true;
		Color startColor = pieces[fadeObject].guiTexture.color;
		startColor.a = 0;
		pieces[fadeObject].guiTexture.color = startColor;
		activePieces[fadeObject-1] = true;
		yield return new WaitForSeconds(4);
		hideSymbols();
	}
	
	public virtual void showSymbol (){
		pieces[0].enabled = true;
		if(activePieces[0])
			pieces[1].enabled = true;
		
		if(activePieces[1])
			pieces[2].enabled = true;

		if(activePieces[2])
			pieces[3].enabled = true;

		if(activePieces[3])
			pieces[4].enabled = true;
	}
	
	public virtual void hideSymbols (){
		pieces[0].enabled = false;
		pieces[1].enabled = false;
		pieces[2].enabled = false;
		pieces[3].enabled = false;
		pieces[4].enabled = false;	
	}
}
