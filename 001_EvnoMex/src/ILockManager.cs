/*
 * Lock rules for buildings, level items, album slots and mini levels. It offers boolean lock
 * checks, the LockItemConfig reason behind a lock and its display text, and unlock events fed by
 * building upgrades and purchases.
 */
using System.Collections.Generic;
using PBConfig;

public interface ILockManager
{
	event BuildingUnlocked OnBuildingUnlocked;

	event LevelItemUnlocked OnLevelItemUnlocked;

	void OnBuildingUpgraded(string Uid, int Level);

	void OnBuildingPurchased(string Uid);

	bool IsLocked(string Id, int Level = 0);

	bool IsLocked(string Id, LockTargetType targetType, int Level = 0);

	/// <summary>
	/// deepSearch defaults to true, while targetType defaults to the enum default and Level to 0.
	/// </summary>
	string LockedReasonText(string Uid, LockTargetType targetType = default(LockTargetType), int Level = 0, bool deepSearch = true);

	string LockedReasonText(LockItemConfig lItem);

	IList<string> GetLevelUnlockedItems(int level);

	IList<string> GetBuildingUnlockedItems(string Uid, int level);

	bool IsAlbumSlotLocked(string collectionUid, int slot);

	bool IsLevelItemLocked(string itemUid);

	LockItemConfig LockedReason(string Uid, LockTargetType targetType = default(LockTargetType), int Level = 0);

	/// <summary>
	/// This reason lookup is limited by maxDepth and reports the depth it reached through
	/// resultDepth.
	/// </summary>
	LockItemConfig LockedReason(int maxDepth, out int resultDepth, string Uid, LockTargetType targetType = default(LockTargetType), int Level = 0);

	bool IsBuildingLock(LockItemConfig lItem);

	void UnlockEverything();

	string AlbumSlotLockReasonText(string collectionUid, int slot);

	string MiniLevelLockedReasonText(string levelUid);

	bool IsMiniLevelLocked(string levelUid);

	LockItemConfig AlbumSlotLockReason(string collectionUid, int slot);
}
