/*
 * Sets the inherited activePieces flags once at Start from four saved PlayerPrefs integers, one
 * per piece, where only a stored value of 1 counts as active.
 */
using UnityEngine;

public class LighthouseSymbol : TowerBrainSymbol 
{	
	private string[] pieceFlags = { "globalWaterPuzzle", "globalMazeKeyState", "globalDiamondState", "globalRingActive" };
	
	public override void Start ()
	{
		// Pieces are matched to pieceFlags by index, so activePieces must hold no more than four
		// entries.
		for (int i = 0; i < activePieces.Length; i++)
			activePieces[i] = (PlayerPrefs.GetInt(pieceFlags[i], 0) == 1);
	}
}
