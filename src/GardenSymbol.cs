/*
 * Shows a symbol made of a base piece plus one piece for each saved temple flag, and fades a newly
 * earned piece in. Start loads the flags; revealSymbol, run as a coroutine, shows the pieces and
 * passes one to Update's fade through fading and fadeObject, then hides all pieces.
 */
using UnityEngine;
using System.Collections;

public class GardenSymbol : MonoBehaviour {
	public GUITexture[] pieces;
	/// <summary>
	/// activePieces[i] decides whether pieces[i+1] is shown, so pieces needs at least four entries.
	/// </summary>
	private bool[] activePieces = new bool[3];
	
	private bool fading = false;
	private int fadeObject;
	

	// Use this for initialization
	public virtual void  Start (){
	
		// A missing key reads as 0, which leaves that piece hidden.
		if(PlayerPrefs.GetInt("globalGardenTempleWater",0) == 1)
			activePieces[0] = true;
		else
			activePieces[0] = false;
		
		
		if(PlayerPrefs.GetInt("globalGardenTempleEarth",0) == 1)
			activePieces[1] = true;
		else
			activePieces[1] = false;
		
		if(PlayerPrefs.GetInt("globalGardenTempleLife",0) == 1)
			activePieces[2] = true;
		else
			activePieces[2] = false;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if(true == fading)
		{
			Color pieceColor = pieces[fadeObject].guiTexture.color;
			// Alpha rises by one sixth per second, so the fade from 0 to the 0.5 cap takes 3
			// seconds.
			pieceColor.a += (Time.deltaTime/6);
			pieces[fadeObject].guiTexture.color = pieceColor;
			if(pieces[fadeObject].guiTexture.color.a >= .5f)
			{
				fading = false;
				pieceColor = pieces[fadeObject].guiTexture.color;
				pieceColor.a = .5f;
				pieces[fadeObject].guiTexture.color = pieceColor;
			}
		}

	}

	
	public virtual IEnumerator revealSymbol (int  newSymbol ){
		showSymbol();
		
		yield return new WaitForSeconds(1);
		fading = true;
		fadeObject = newSymbol;
		pieces[fadeObject].enabled = true;
		Color pieceColor = pieces[fadeObject].guiTexture.color;
		pieceColor.a = 0;
		pieces[fadeObject].guiTexture.color = pieceColor;
		
		// newSymbol is a pieces index from 1 to 3, so its flag sits one lower: for example, 2 sets
		// activePieces[1].
		activePieces[fadeObject-1] = true;
		
		// The fade runs from second 1 to second 4, so the full piece stays visible about one more
		// second before everything hides.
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
	}
	
	public virtual void hideSymbols (){
		pieces[0].enabled = false;
		pieces[1].enabled = false;
		pieces[2].enabled = false;
		pieces[3].enabled = false;
	}
}
