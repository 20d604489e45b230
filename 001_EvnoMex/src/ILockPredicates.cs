/*
 * Single check of whether an id at a given level is locked.
 */
using UnityEngine;

public interface ILockPredicates {

	bool IsLocked(string Id, int Level);
}
