/*
 * Serializable data holders only. `Zone` holds a `nodes` object and runs in edit mode.
 * `ZoneConfigInternal` keeps a list of `Variation` entries, each carrying integer settings and a
 * list of `AnimalProbability` records with name, weight, max and a side flag.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Zone : MonoBehaviour {

	public GameObject nodes;

	/// <summary>
	/// Stays serialized but is not drawn in the Inspector.
	/// </summary>
	[HideInInspector]
	public bool useStandardHandles;

}

[System.Serializable]
public class AnimalProbability
{
    public string name;
    public int weight;
    public int max;
    public bool useBothSides;
}

[System.Serializable]
public class Variation
{
    public int PlayerLevel;
    public int MuseumValue;
    public int NumberPlays;
    public int Priority;
    public int MinAnimals;
    public int MaxAnimals;
    public int SpawnPointMax;
    public int WaypointsMax;
    public System.Collections.Generic.List<AnimalProbability> Animals;
}

public class ZoneConfigInternal : MonoBehaviour
{
    public System.Collections.Generic.List<Variation> variations;
}
