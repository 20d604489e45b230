/*
 * Island unlock states, with three aliases that reuse earlier values, plus a handler delegate that
 * takes an island uid.
 */
using UnityEngine;

public enum IslandStatus
{
    LOCKED,
    UNLOCKING,
    UNLOCK_READY,
    UNLOCKED,
    BARREN = LOCKED,
    NEW_UNLOCKED = UNLOCK_READY,
    UNLOCKED_FACTS = UNLOCKED
}

public delegate void IslandUnlockedHandler(string uid);
