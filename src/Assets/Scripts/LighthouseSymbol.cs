using UnityEngine;
using System.Collections;

public class LighthouseSymbol : MonoBehaviour 
{	
	public GUITexture[] pieces;
	private string[] pieceFlags = { "globalWaterPuzzle", "globalMazeKeyState", "globalDiamondState", "globalRingActive" };
	private bool[] activePieces = new bool[4];	
	private bool fading;
	private int fadeObject;
	
	public void Start ()
	{
		for (int i = 0; i < activePieces.Length; i++)
			activePieces[i] = (PlayerPrefs.GetInt(pieceFlags[i], 0) == 1);
	}
	
	public void Update ()
	{
		if (fading == true)
		{
			Color pieceColor = pieces[fadeObject].guiTexture.color;
			pieceColor.a = Mathf.Min(pieceColor.a + Time.deltaTime / 6, 0.5f);
			pieces[fadeObject].guiTexture.color = pieceColor;
			fading = (pieceColor.a < 0.5f);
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
		for (int i = 0; i < activePieces.Length; i++)
			if (activePieces[i] == true)
				pieces[i + 1].enabled = true;
	}	
		
	public void hideSymbols ()
	{
		foreach (GUITexture piece in pieces)
			piece.enabled = false;
	}		
}
