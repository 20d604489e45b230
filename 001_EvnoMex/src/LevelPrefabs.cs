/*
 * Holds inspector references to the LevelHUDPrefab and LevelTouchscriptPrefab objects.
 */
using UnityEngine;

public class LevelPrefabs : MonoBehaviour
{
    public GameObject LevelHUDPrefab;

    public GameObject LevelTouchscriptPrefab;
}
