/*
 * Lets an ILockManager be injected into an implementing object through a setter.
 */
using UnityEngine;

public interface ILockManagerRequired {
	void SetLockManager(ILockManager lockManager);
}
