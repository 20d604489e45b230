/*
 * Serializable player progress values: level, museum value and play count.
 */
using UnityEngine;

[System.Serializable]
public class PlayerConfigInternal {
	
	public int Level;
	public int MuseumValue;
	public int NumberOfPlays;

}
