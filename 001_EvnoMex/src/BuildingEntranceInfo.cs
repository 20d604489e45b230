/*
 * Stores a building's entrance positions on its Unity object as a plain array.
 */
using UnityEngine;
public class BuildingEntranceInfo : MonoBehaviour {
    public	Vector3[]	EntrancePositions;
}
