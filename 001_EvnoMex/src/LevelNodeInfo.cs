/*
 * Serializable record pairing a level node's name with an enabled flag.
 */
using UnityEngine;

[System.Serializable]
public class LevelNodeInfo {

	public LevelNodeInfo() {
		
	}

	public string name;
	public bool enabled;
}
