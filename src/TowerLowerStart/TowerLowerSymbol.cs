/*
 * Shows a symbol built from a base piece plus up to three parts, each lit by a saved progress
 * flag, and fades in one newly earned part. Start copies the three flags into activePieces.
 * revealSymbol shows the lit parts, then after one second starts the new part at zero alpha for
 * Update to fade in, and hides every piece four seconds after that.
 */
using UnityEngine;
using System.Collections;

public class TowerLowerSymbol : MonoBehaviour 
{	
	public GUITexture[] pieces;
	/// <summary>
	/// Slot i records whether pieces[i + 1] is lit, so revealSymbol's index, which counts from 1,
	/// is shifted down by one here; pieces[0] is the base and is always shown.
	/// </summary>
	private bool[] activePieces = new bool[3];	
	private bool fading;
	private int fadeObject;
	
	public void Start ()
	{
	
		if (PlayerPrefs.GetInt("globalTowerPower", 0) == 1)	{activePieces[0] = true;}
		else {activePieces[0] = false;}
		
		if (PlayerPrefs.GetInt("globalTowerFactory", 0) == 1)	{activePieces[1] = true;}
		else {activePieces[1] = false;}
		
		if (PlayerPrefs.GetInt("globalTowerMine", 0) == 1) {activePieces[2] = true;}
		else {activePieces[2] = false;}		
			
	}
	
	public void Update ()
	{
		if (fading == true)
		{
			Color pieceColor = pieces[fadeObject].guiTexture.color;
			// At one sixth per second, alpha reaches the 0.5 cap in about three seconds, before
			// the four-second wait ends and the symbol is hidden.
			pieceColor.a += Time.deltaTime / 6;
			pieces[fadeObject].guiTexture.color = pieceColor;
			
			if (pieces[fadeObject].guiTexture.color.a >= 0.5f)
			{
				fading = false;
				pieceColor = pieces[fadeObject].guiTexture.color;
				pieceColor.a = 0.5f;
				pieces[fadeObject].guiTexture.color = pieceColor;
			}			
		}				
	}
	
	
	public IEnumerator revealSymbol (int newSymbol)
	{
		showSymbol();	
		yield return new WaitForSeconds(1);
		
		fading = true;
		fadeObject = newSymbol;
		pieces[fadeObject].enabled = true;
		Color pieceColor = pieces[fadeObject].guiTexture.color;
		pieceColor.a = 0;
		pieces[fadeObject].guiTexture.color = pieceColor;
		
		activePieces[fadeObject-1] = true;
		yield return new WaitForSeconds(4);
		hideSymbols();
		
	}
	
	public void showSymbol ()
	{
		pieces[0].enabled = true;
		if (activePieces[0] == true)
			{pieces[1].enabled = true;}	
				
		if (activePieces[1] == true)
			{pieces[2].enabled = true;}	
				
		if (activePieces[2] == true)
			{pieces[3].enabled = true;}	
	}	
		
		
	public void hideSymbols ()
	{
		pieces[0].enabled = false;
		pieces[1].enabled = false;
		pieces[2].enabled = false;
		pieces[3].enabled = false;	
	}		
		
}
