/*
 * Serializable scenario data: a name, a prefab, numeric settings and weighted variant objects. The
 * component holding it reads LevelUid from the first LevelSession in the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class ScenarioInfo{
	public int weight;
	public GameObject gameObject;
}

[Serializable]
public class ScenarioInternalInput {
	public string name;
	public string prefab;
	public int chance;
	public int playerLevel;
	public int museumValue;
	public int numberOfPlays;
	public List<ScenarioInfo> variants;
}

public class Scenario : MonoBehaviour {
	public ScenarioInternalInput scenario;

	public string LevelUid {
		get {
			// Searches the scene on every access and throws if no LevelSession exists.
			return (FindObjectOfType(typeof(LevelSession)) as LevelSession).levelUid;
		}
	}
}
