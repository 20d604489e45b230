/*
 * Tracks which buildings, mini levels, album slots, level items and islands are still held back by
 * configured conditions, and answers lock queries and localized reason texts. Init groups every
 * LockItemConfig under a key built from its target type, target id and level. EvaluateAllLocks, or
 * its coroutine form, then tests each still-locked condition against the player, museum,
 * collection, building and Lua services and latches the ones that pass in unlockStatus. Queries
 * read only that latched state, so they show the last evaluation rather than live values. The
 * constructor, the Set* injectors and Init must all run before evaluation, and each newly passed
 * condition is announced through events or calls into the museum and collection services.
 */
using System.Collections.Generic;
using System.Collections;

using PBConfig;

public class LockManager : 
	IBuildingManagerRequired, 
	ICollectionManagerRequired, 
	ILockManager,
	IMuseumRequired, 
	IPlayerRequired,
	ILockPredicates
{
	#region DELEGATES

	/// <summary>
	/// Raised from EvaluateBuildingLocks and UnlockEverything with the target id and its level, a
	/// blank config level being passed as 0.
	/// </summary>
	public event BuildingUnlocked OnBuildingUnlocked;
	/// <summary>
	/// Raised only from EvaluateBuildingLocks; UnlockEverything does not raise this or
	/// OnIslandUnlocked.
	/// </summary>
	public event LevelItemUnlocked OnLevelItemUnlocked;
	public event IslandUnlockedHandler OnIslandUnlocked;

	#endregion

	#region PRIVATE_SERVICES

	/// <summary>
	/// Locks grouped by GetKeyHash of target, type and level; each list keeps the order in which
	/// the config enumeration produced them, and that order decides which lock ImmediateLockReason
	/// reports first.
	/// </summary>
	private Dictionary<string, List<LockItemConfig>> items;
	/// <summary>
	/// Latched result per lock: a missing entry reads as false (locked), and an entry only moves
	/// from false to true, because evaluation skips locks that are already true.
	/// </summary>
	private Dictionary<LockItemConfig, bool> unlockStatus;

	#endregion

	#region PUBLIC_SERVICES

	private IDictionary configItems;
	private IDictionary levelUnlockedItemsConfigs;
	private IDictionary buildingUnlockedItemsConfigs;

	private IMuseum museum;
	private IPlayer player;

	private ICollectionManager collectionManager;
	private IBuildingManager buildingManager;
	private LuaManager luaManager;

	/// <summary>
	/// Raw reason table; Init turns it into reasonByType, which GetReason uses.
	/// </summary>
	private IDictionary configLockReasons;
	private Dictionary<LockItemType, string> reasonByType;

	// needed to know the exhibit name referenced by a lock
	private IDictionary exhibitsConfig;

	#endregion

	/// <summary>
	/// Bound for the chain walk in LockedReason; the loop runs from 0 to this value inclusive, so
	/// at most 21 lookups, which also ends a cyclic chain of building locks.
	/// </summary>
	private int MAX_LOCK_CHAIN_ITERATION = 20;

	/// <summary>
	/// Only reads the config tables; items and reasonByType stay null until Init.
	/// </summary>
	public LockManager(IConfig config)
	{
		configItems = config.Get<LockItemConfig>();
		configLockReasons = config.Get<LockReasonConfig>();
		exhibitsConfig = config.Get<ExhibitConfig>();

		levelUnlockedItemsConfigs = config.Get<LevelUnlockedItemsConfig>();
		buildingUnlockedItemsConfigs = config.Get<BuildingUnlockedItemsConfig>();

		unlockStatus = new Dictionary<LockItemConfig, bool>();
	}

	public void SetMuseum(IMuseum museum)
	{
		this.museum = museum;
	}

	public void SetPlayer(IPlayer player)
	{
		this.player = player;
	}

	public void SetCollection(ICollectionManager collectionManager)
	{
		this.collectionManager = collectionManager;
	}

	public void SetBuildingManager(IBuildingManager buildingManager)
	{
		this.buildingManager = buildingManager;
	}

	public void SetLuaManager(LuaManager luaManager)
	{
		this.luaManager = luaManager;
	}

	/// <summary>
	/// Rebuilds items and reasonByType from the config tables; unlockStatus is not cleared, so
	/// results from earlier evaluations survive a second call.
	/// </summary>
	public void Init()
	{
		items = new Dictionary<string, List<LockItemConfig>>();

		// Create Dictionary by key hash
		if (configItems != null)
		{
			foreach (LockItemConfig lItem in configItems.Values)
			{
				// Config levels are strings and take the string overload, where a blank level
				// becomes "0", the key a query with int level 0 builds: a Building target "hall"
				// with blank level gives "B_hall_0". Other levels must match the query's int text
				// exactly.
				string keyHash = GetKeyHash(lItem.Target, (LockTargetType)lItem.TargetType, lItem.Level);

				if (!items.ContainsKey(keyHash))
				{
					items[keyHash] = new List<LockItemConfig>();
				}

				items[keyHash].Add(lItem);
			}
		}

		// Create Dictionary with Lock reasons by type
		reasonByType = new Dictionary<LockItemType, string>();

		if (configLockReasons != null)
		{
			foreach (LockReasonConfig lReason in configLockReasons.Values)
			{
				LockItemType type = (LockItemType)lReason.Type;

				// Only the first reason config met for a type is kept; later ones of the same type
				// are ignored.
				if (!reasonByType.ContainsKey(type))
				{
					reasonByType[type] = "LOCKREASON_" + lReason.Uid + "_DESC";
				}
			}
		}

		// Each call to Init adds another subscription.
		NotificationCenter.OnPlayerLevelUp += OnPlayerLevelUp;
	}

	#region ILOCKMANAGER

	/// <summary>
	/// Mini levels and level items are looked up at level 0 only, so only config entries with blank
	/// or "0" level can lock them.
	/// </summary>
	public bool IsMiniLevelLocked(string levelUid)
	{
		return IsLocked(levelUid, LockTargetType.MiniLevel, 0);
	}

	/// <summary>
	/// Shallow lookup: reports the mini level's own first open lock without following building
	/// chains.
	/// </summary>
	public string MiniLevelLockedReasonText(string levelUid)
	{
		return LockedReasonText(levelUid, LockTargetType.MiniLevel, 0, false);
	}

	public bool IsLevelItemLocked(string itemUid)
	{
		return IsLocked(itemUid, LockTargetType.LevelItem, 0);
	}

	public bool IsAlbumSlotLocked(string collectionUid, int slot)
	{
		return IsLocked(collectionUid, LockTargetType.AlbumSlot, slot);
	}

	public string AlbumSlotLockReasonText(string collectionUid, int slot)
	{
		return LockedReasonText(collectionUid, LockTargetType.AlbumSlot, slot, false);
	}

	/// <summary>
	/// Returns the first still-locked config for the slot itself, without following building
	/// chains; null when the slot is open.
	/// </summary>
	public LockItemConfig AlbumSlotLockReason(string collectionUid, int slot)
	{
		return ImmediateLockReason(collectionUid, LockTargetType.AlbumSlot, slot);
	}

	/// <summary>
	/// Building overload; Level 0 is the key of entries whose config level is blank or "0".
	/// </summary>
	public bool IsLocked(string Id, int Level = 0)
	{
		return IsLocked(Id, LockTargetType.Building, Level);
	}

	/// <summary>
	/// True while any lock under the key has not latched to true; a key with no configured locks
	/// counts as unlocked.
	/// </summary>
	public bool IsLocked(string Id, LockTargetType targetType, int Level = 0)
	{
		return ImmediateLockReason(Id, targetType, Level) != null;
	}

	/// <summary>
	/// Spreads the same work as EvaluateAllLocks over frames, then raises the all-locks-evaluated
	/// notification once.
	/// </summary>
	public IEnumerator EvaluateAllLocksRoutine()
	{
		int locks = items.Keys.Count;
		// Integer division: 250 keys give 1 per frame (250 yields), 700 keys give 2 per frame (350
		// yields).
		int locksPerFrame = UnityEngine.Mathf.Max(1, locks / 300);

		int i = 1;

		foreach (string key in items.Keys)
		{
			EvaluateBuildingLocks(key);

			// After locksPerFrame keys the counter restarts and the routine waits one frame.
			if (i == locksPerFrame)
			{
				i = 1;
				yield return null;
			}
			else
			{
				++i;
			}
		}

		// Reached only once every key is done; a routine stopped early never raises it.
		NotificationCenter.TriggerOnAllLocksEvaluated();
		yield break;
	}

	/// <summary>
	/// Synchronous pass over every key, with no completion notification.
	/// </summary>
	public void EvaluateAllLocks()
	{
		foreach (string key in items.Keys)
		{
			EvaluateBuildingLocks(key);
		}
	}

	public void OnPlayerLevelUp(PlayerLevelConfig playerLevelConfig)
	{

	}

	public void OnBuildingUpgraded(string Uid, int Level)
	{

	}

	public void OnBuildingPurchased(string Uid)
	{

	}

	public LockItemConfig LockedReason(string Uid, LockTargetType targetType = LockTargetType.Building, int Level = 0)
	{
		int depth;
		return LockedReason(MAX_LOCK_CHAIN_ITERATION, out depth, Uid, targetType, Level);
	}

	/// <summary>
	/// Walks building chains to the root cause. Example: building A at level 0 held by a
	/// BuildingLevel lock {Value_1 = B, Value_2 = 3}, and B at level 3 held by a Player lock,
	/// returns the Player lock with resultDepth 1. If B at level 3 is open, the BuildingLevel lock
	/// comes back with depth 0. Nothing locked gives null and -1.
	/// </summary>
	public LockItemConfig LockedReason(int maxDepth, out int resultDepth, string Uid, LockTargetType targetType = LockTargetType.Building, int Level = 0)
	{
		LockItemConfig lastLockItemConfig = null;
		resultDepth = -1;

		for (int i = 0; i <= maxDepth; ++i)
		{
			LockItemConfig currentLockItemConfig = ImmediateLockReason(Uid, targetType, Level);

			if (currentLockItemConfig == null)
			{
				break;
			}

			lastLockItemConfig = currentLockItemConfig;
			resultDepth = i;

			// A non-building lock names no building to follow, so it ends the chain.
			if (!LockItemIsBuildingType(lastLockItemConfig))
			{
				break;
			}

			// search previous building if it's a building lock
			// (support deep chain lock evaluation)
			Uid = lastLockItemConfig.Value_1;
			targetType = LockTargetType.Building;
			// The next lookup uses the required level Value_2 for BuildingLevel locks (int.Parse
			// throws on non-numeric text) and level 1 for plain Building locks.
			Level = lastLockItemConfig.Type == (int)LockItemType.BuildingLevel ? int.Parse(lastLockItemConfig.Value_2) : 1;
		}

		return lastLockItemConfig;
	}

	/// <summary>
	/// Returns the first lock under the key that has not latched to true, or null when the key is
	/// absent or every lock is open.
	/// </summary>
	private LockItemConfig ImmediateLockReason(string Uid, LockTargetType targetType = LockTargetType.Building, int Level = 0)
	{
		// Any exception, such as items still being null before Init, is swallowed and reported as
		// null, meaning unlocked.
		try
		{
			// search immediate in LockManagerService
			string keyHash = GetKeyHash(Uid, targetType, Level);

			if (!items.ContainsKey(keyHash))
			{
				return null;
			}

			List<LockItemConfig> lItems = items[keyHash];

			foreach (LockItemConfig lItem in lItems)
			{
				bool unlockValue;
				unlockStatus.TryGetValue(lItem, out unlockValue);

				if (!unlockValue) // true means unlocked
				{
					return lItem;
				}
			}
		}
		catch
		{
			// not configurated
		}

		return null;
	}

	private bool LockItemIsBuildingType(LockItemConfig lItem)
	{
		return (lItem.Type == (int)LockItemType.Building) || (lItem.Type == (int)LockItemType.BuildingLevel);
	}

	/// <summary>
	/// Empty string when nothing is locked. A deep search reports the chain's root lock, but
	/// GetReason still receives the Uid and Level passed in here.
	/// </summary>
	public string LockedReasonText(string Uid, LockTargetType targetType = LockTargetType.Building, int Level = 0, bool deepSearch = true)
	{
		LockItemConfig lItem = deepSearch ? LockedReason(Uid, targetType, Level) : ImmediateLockReason(Uid, targetType, Level);

		if (lItem != null)
		{
			return GetReason(lItem, Uid, Level);
		}

		return string.Empty;
	}

	public string LockedReasonText(PBConfig.LockItemConfig lItem)
	{
		return GetReason(lItem, string.Empty, 0);
	}

	/// <summary>
	/// Returns the stored list itself, null when none, including locks already unlocked; changing
	/// it changes what later queries see.
	/// </summary>
	public List<LockItemConfig> GetAllLocksFor(string Uid, LockTargetType targetType = LockTargetType.Building, int Level = 0)
	{
		List<LockItemConfig> allLockItems = null;
		string keyHash = GetKeyHash(Uid, targetType, Level);
		items.TryGetValue(keyHash, out allLockItems);

		return allLockItems;
	}

	/// <summary>
	/// Builds the text from the localized reason format for the lock's type, filled with values
	/// that depend on the type.
	/// </summary>
	private string GetReason(LockItemConfig lItem, string Uid, int Level = 0)
	{
		string reason = string.Empty;
		string baseReason = string.Empty;

		// Localization
		ILocalizationManager localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;

		LockItemType type = (LockItemType)lItem.Type;

		// Without a reason config for the type, baseReason stays empty and string.Format returns
		// empty for every type that uses it.
		if (reasonByType.ContainsKey(type))
		{
			string key = reasonByType[type];
			baseReason = localizationManager.getLocalizedText(key);
		}

		switch (type)
		{
			case LockItemType.Player:
			case LockItemType.Museum:
				reason = string.Format(baseReason, lItem.Value_1);
				break;
			case LockItemType.PicsPerRegion:
				// Value_1 names the exhibit whose LevelName supplies the region text; Value_2 is
				// the picture count.
				ExhibitConfig picPerRegionConfig = (ExhibitConfig)exhibitsConfig[lItem.Value_1];
				string picPerRegionExhibitName = string.Empty;

				if (picPerRegionConfig != null)
				{
					picPerRegionExhibitName = localizationManager.getLocalizedText(picPerRegionConfig.LevelName);
				}

				reason = string.Format(baseReason, picPerRegionExhibitName, lItem.Value_2);
				break;
			case LockItemType.TotalPics:

				string individualCollectionName = string.Empty;

				// Value_2 is an optional localization key for a collection name; Value_1 is the
				// picture count.
				if (!string.IsNullOrEmpty(lItem.Value_2))
				{
					individualCollectionName = localizationManager.getLocalizedText(lItem.Value_2);
				}

				reason = string.Format(baseReason, lItem.Value_1, individualCollectionName);
				break;
			case LockItemType.Building:
				
				// Value_1 is the building whose ownership is tested; Value_2, when set, is
				// localized directly as the second name.
				IBuildingConfig lockedBuildingConfig = buildingManager.GetBuildingConfig(lItem.Value_1); 
				string localizedLockedBuildingName = string.Empty;
				
				if (lockedBuildingConfig != null) {
					localizedLockedBuildingName = localizationManager.getLocalizedText(lockedBuildingConfig.Name);
				}

				string lockerBuildingName = string.Empty;
				
				if (!string.IsNullOrEmpty(lItem.Value_2)) {
					lockerBuildingName = localizationManager.getLocalizedText(lItem.Value_2);
				}

				reason = string.Format(baseReason, localizedLockedBuildingName, lockerBuildingName);
				break;
			case LockItemType.BuildingLevel:
				
				IBuildingConfig buildingConfig = buildingManager.GetBuildingConfig(lItem.Value_1); 
				string localizedBuildingName = string.Empty;
				
				if (buildingConfig != null) {
					localizedBuildingName = localizationManager.getLocalizedText(buildingConfig.Name);
				}

				reason = string.Format(baseReason, localizedBuildingName, lItem.Value_2);
				break;
			case LockItemType.BuildingsType:
				// Value_1 must parse as an int building type; Value_2 is the required count.
				string buildingTypeName = buildingManager.GetBuildingTypeName(int.Parse(lItem.Value_1));

				reason = string.Format(baseReason, buildingTypeName, lItem.Value_2);
				break;
			case LockItemType.TotalScore:
				ExhibitConfig config = (ExhibitConfig)exhibitsConfig[lItem.Value_1];
				string exhibitName = string.Empty;

				if (config != null)
				{
					exhibitName = localizationManager.getLocalizedText(config.LevelName);
				}

				reason = string.Format(baseReason, exhibitName, lItem.Value_2);
				break;
			case LockItemType.Predicate:
				// Predicate locks skip the type format: Value_2 is the full localization key and
				// Value_1 holds the Lua expression.
				reason = localizationManager.getLocalizedText(lItem.Value_2);
				break;
			case LockItemType.TotalMasterySlots:
				reason = string.Format(baseReason, lItem.Value_1);
				break;
			case LockItemType.TotalMasteryLevel:
				reason = string.Format(baseReason, lItem.Value_1);
				break;
			case LockItemType.MasterySlotsExhibit:

				// Here Value_2 names the building or exhibit and Value_1 the slot count, the
				// reverse of the other types.
				IBuildingConfig buildingConfigMastery = buildingManager.GetBuildingConfig(lItem.Value_2); 
				string localizedBuildingNameMastery = string.Empty;
				
				if (buildingConfigMastery != null) {
					localizedBuildingNameMastery = localizationManager.getLocalizedText(buildingConfigMastery.Name);
				}

				reason = string.Format(baseReason, lItem.Value_1, localizedBuildingNameMastery);
				break;
			case LockItemType.KeysRequired:
				// A non-empty Value_2 replaces the localized format and is used as a literal
				// format string.
				if (!string.IsNullOrEmpty(lItem.Value_2))
				{
					baseReason = lItem.Value_2;
				}
				reason = string.Format(baseReason, lItem.Value_1);
				break;
		}

		// Types not listed here return an empty string.
		return reason;
	}

	private string GetKeyHash(string Uid, LockTargetType targetType, int Level = 0) {
		return GetKeyHash(Uid, targetType, Level.ToString());
	}

	/// <summary>
	/// Building, MiniLevel, Camera and AlbumSlot get a prefix; LevelItem and Island get none, so a
	/// level item "x" at level 0 is keyed "x_0".
	/// </summary>
	private string GetKeyHash(string Uid, LockTargetType targetType, string Level)
	{
		string targetPrefix = string.Empty;

		switch (targetType)
		{
			case LockTargetType.Building:
				targetPrefix = "B_";
				break;
			case LockTargetType.MiniLevel:
				targetPrefix = "L_";
				break;
			case LockTargetType.Camera:
				targetPrefix = "C_";
				break;
			case LockTargetType.AlbumSlot:
				targetPrefix = "A_";
				break;
		}

		// levels are never strictly overriden
		if (string.IsNullOrEmpty(Level))
		{
			return targetPrefix + Uid + "_" + 0;
		}

		return targetPrefix + Uid + "_" + Level;
	}

	/// <summary>
	/// Tests every still-locked condition under the key, latches the result and announces each lock
	/// that turns true; parse errors in Value_1 or Value_2 propagate to the caller.
	/// </summary>
	private void EvaluateBuildingLocks(string key)
	{
		if (!items.ContainsKey(key))
		{
			return;
		}

		List<LockItemConfig> locks = items[key];


		foreach (LockItemConfig lItem in locks)
		{
			bool currentUnlockStatus;

			unlockStatus.TryGetValue(lItem, out currentUnlockStatus);

			if (!currentUnlockStatus)
			{
				// Each case compares a live value with thresholds from Value_1 or Value_2; a type
				// with no case leaves the lock false and announces nothing.
				switch ((LockItemType)lItem.Type)
				{
					case LockItemType.Player:
					unlockStatus[lItem] = currentUnlockStatus = (player.CurrentLevel >= int.Parse(lItem.Value_1));
					break;
					case LockItemType.Museum:
					unlockStatus[lItem] = currentUnlockStatus = (museum.Value >= long.Parse(lItem.Value_1));
					break;
					case LockItemType.PicsPerRegion:
					unlockStatus[lItem] = currentUnlockStatus = (collectionManager.NumOfPicturesPerRegion(lItem.Value_1) >= int.Parse(lItem.Value_2));
					break;
					case LockItemType.TotalPics:
					unlockStatus[lItem] = currentUnlockStatus = (collectionManager.TotalPictures() >= int.Parse(lItem.Value_1));
					break;
					case LockItemType.Building:
					unlockStatus[lItem] = currentUnlockStatus = buildingManager.HasBuilding(lItem.Value_1);
					break;
					case LockItemType.BuildingLevel:
					// Example: Value_1 = "B", Value_2 = "3" passes once building B reaches level
					// 3.
					unlockStatus[lItem] = currentUnlockStatus = (buildingManager.GetBuildingLevel(lItem.Value_1) >= int.Parse(lItem.Value_2));
					break;
					case LockItemType.BuildingsType:
					unlockStatus[lItem] = currentUnlockStatus = (buildingManager.GetAmountBuildingsByType(int.Parse(lItem.Value_1)) >= int.Parse(lItem.Value_2));
					break;
					case LockItemType.TotalScore:
					// locked region : > (score)
					unlockStatus[lItem] = currentUnlockStatus = (collectionManager.GetTotalScoreByRegion(lItem.Value_1) >= float.Parse(lItem.Value_2, System.Globalization.CultureInfo.InvariantCulture));
					break;
					case LockItemType.Predicate:
					unlockStatus[lItem] = currentUnlockStatus = luaManager.CachedEvaluateExpression(lItem.Value_1);
					break;
					case LockItemType.TotalMasterySlots:
					unlockStatus[lItem] = currentUnlockStatus = (collectionManager.TotalSlotsWithMinMastery(CollectionManager.MASTERY_MEDAL_LEVEL) >= int.Parse(lItem.Value_1));
					break;
					case LockItemType.MasterySlotsExhibit:
					unlockStatus[lItem] = currentUnlockStatus = (collectionManager.SlotsByExhibitAndMinMastery(lItem.Value_2, CollectionManager.MASTERY_MEDAL_LEVEL) >= int.Parse(lItem.Value_1));
					break;
					case LockItemType.TotalMasteryLevel:
					// Value_2 is the minimum mastery level and Value_1 the number of slots that
					// must reach it.
					unlockStatus[lItem] = currentUnlockStatus = (collectionManager.TotalSlotsWithMinMastery(int.Parse(lItem.Value_2)) >= int.Parse(lItem.Value_1));
					break;
					case LockItemType.KeysRequired:
					unlockStatus[lItem] = currentUnlockStatus = (player.Wallet.GetAmount("social_keys") >= int.Parse(lItem.Value_1));
					break;
				}

				LockTargetType type = (LockTargetType)lItem.TargetType;

				// Announcements fire per lock, not per target: a target with Player and Museum
				// locks is announced when each passes, the first while the other may still hold
				// it.
				if (currentUnlockStatus)
				{
					if (type == LockTargetType.Island && OnIslandUnlocked != null)
					{
						OnIslandUnlocked(lItem.Target);
					}

					if (type == LockTargetType.LevelItem && OnLevelItemUnlocked != null)
					{
						OnLevelItemUnlocked(lItem.Target);
					}

					if (type == LockTargetType.Building && OnBuildingUnlocked != null)
					{
						// A blank Level counts as 0 for Building targets; otherwise Level must parse
						// as an int for Building and AlbumSlot targets.
						OnBuildingUnlocked(lItem.Target, string.IsNullOrEmpty(lItem.Level) ? 0 : int.Parse(lItem.Level));
					}

					if (type == LockTargetType.MiniLevel)
					{
						museum.AddMiniLevelUnlocked(lItem.Target);
					}

					if (type == LockTargetType.AlbumSlot)
					{
						// AlbumSlot entries need a numeric Level, because int.Parse throws on
						// blank text.
						collectionManager.UnlockSlot(lItem.Target, int.Parse(lItem.Level));
					}
				}

			}
		}
	}

	#endregion

	#region ILOCKPREDICATES

	/// <summary>
	/// Looks up by the level's decimal text; null when no entry exists. Lock state is not
	/// consulted.
	/// </summary>
	public IList<string> GetLevelUnlockedItems(int level)
	{
		if (levelUnlockedItemsConfigs.Contains(level.ToString()))
		{
			return ((LevelUnlockedItemsConfig)levelUnlockedItemsConfigs[level.ToString()]).Items;
		}

		return null;
	}

	public IList<string> GetBuildingUnlockedItems(string Uid, int level)
	{
		// Key is uid and level joined by an underscore, e.g. "hall_2".
		string key = string.Format("{0}_{1}", Uid, level);

		if (buildingUnlockedItemsConfigs.Contains(key))
		{
			return ((BuildingUnlockedItemsConfig)buildingUnlockedItemsConfigs[key]).Items;
		}

		return null;
	}

	#endregion

	/// <summary>
	/// Same test as LockItemIsBuildingType, offered publicly.
	/// </summary>
	public bool IsBuildingLock(LockItemConfig lItem)
	{
		return (lItem.Type == (int)LockItemType.Building) || (lItem.Type == (int)LockItemType.BuildingLevel);
	}

	#region CHEATS

	/// <summary>
	/// Latches every lock open and announces building, mini level and album slot targets; island
	/// and level item events and the all-locks notification are not raised.
	/// </summary>
	public void UnlockEverything()
	{
		foreach (KeyValuePair<string, List<LockItemConfig>> pair in items )
		{
			foreach (LockItemConfig lockConfig in pair.Value)
			{
				unlockStatus[lockConfig] = true;

				if (lockConfig.TargetType == (int)LockTargetType.Building && OnBuildingUnlocked != null)
				{
					OnBuildingUnlocked( lockConfig.Target, string.IsNullOrEmpty(lockConfig.Level) ? 0 : int.Parse(lockConfig.Level) );
				}

				if (lockConfig.TargetType == (int)LockTargetType.MiniLevel)
				{
					museum.AddMiniLevelUnlocked(lockConfig.Target);
				}

				if (lockConfig.TargetType == (int)LockTargetType.AlbumSlot)
				{
					collectionManager.UnlockSlot(lockConfig.Target, int.Parse(lockConfig.Level) );
				}
			}
		}
	}

	#endregion

}
