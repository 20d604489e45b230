/*
 * Holds data set in the Inspector for one encounter: its id, animals, main animal, tag, and flags
 * for pose checks and matching.
 */
using UnityEngine;
using RalraNia;

public class Encounter : MonoBehaviour
{
    public string encounterId;
    public GameObject[] animals;
    public string specialTag;
    public bool evaluatePose;
    public GameObject mainAnimal;
    public bool isHappening = true;
    public bool matchAll = true;

    // Use this for initialization
    void Awake()
    {
    }
}
