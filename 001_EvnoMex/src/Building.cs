/*
 * Models one building as a state machine over a persisted PBBuilding record: SetBuildingDO binds
 * the record, Update counts down construction or upgrade time, and CompleteConstruction or
 * CompleteUpgrade raise the level and notify the managers. Starting work through StartFixingRuins,
 * StartUpgrade or FastFinish spends currency, takes a worker and marks the building as the
 * manager's building with workers. When the timer reaches zero, Update returns the worker and
 * moves the state to a COMPLETE_ value. LoadBuildingConfig must run before members that read
 * buildingConfig, and SetBuildingDO before those that read buildingDO.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using PBGame;
using MinoVo;
using UnityEngine;

public abstract class Building : IBuildingPredicates {
	protected string uid;
	protected string uniqueId;
	protected BuildingType buildingType;
	protected IConfig config;
	protected IMuseum museum;
	protected IPlayer player;
	protected IBuildingConfig buildingConfig;
	protected PBBuilding buildingDO;
	protected IBuildingState buildingState;
	protected IPlayerManager playerManager;
	protected ILockManager lockManager;
	protected IBuildingManager buildingManager;
	protected ILocalNotificationManager localNotificationManager;
	protected ILocalizationManager localizationManager;

	public Building(IConfig config, IMuseum museum, IPlayer player, string uid, string uniqueId, IBuildingState buildingState, IPlayerManager playerManager, ILockManager lockManager, IBuildingManager buildingManager, ILocalNotificationManager localNotificationManager, ILocalizationManager localizationManager, BuildingType buildingType=BuildingType.BUILDING) {
		this.config = config;
		this.museum = museum;
		this.player = player;
		this.uid = uid;
		this.uniqueId = uniqueId;
		this.buildingState = buildingState;
		this.playerManager = playerManager;
		this.lockManager = lockManager;
		this.buildingType = buildingType;
		this.buildingManager = buildingManager;
		this.localNotificationManager = localNotificationManager;
		this.localizationManager = localizationManager;
	}

	/// <summary>
	/// Returns the table, keyed by building uid, that LoadBuildingConfig looks up; each subclass
	/// chooses its own table.
	/// </summary>
	protected abstract IDictionary GetConfig();
	
	/// <summary>
	/// A uid missing from the table leaves buildingConfig as it was, so the result is false only if
	/// no config was ever set; the uid is the constructor's or the one from the last SetBuildingDO.
	/// </summary>
	public virtual bool LoadBuildingConfig () {
		IDictionary configCollection = GetConfig();
		if (configCollection.Contains(uid)) {
			buildingConfig = (IBuildingConfig)configCollection[uid];
		}
		return buildingConfig != null;
	}

	public virtual void SetBuildingDO(PBBuilding building) {
		buildingDO = building;
		uid = buildingDO.Uid;
		if (String.IsNullOrEmpty(buildingDO.UniqueId) == true) {
			// A blank UniqueId gets the first 8 characters of a new GUID's string form and is
			// written back to the record; this id keys the construction notifications.
			uniqueId = System.Guid.NewGuid().ToString().Substring(0, 8);
			buildingDO.UniqueId = uniqueId;
		}
		else {
			uniqueId = buildingDO.UniqueId;
		}

		// Replaces a null Data map with an empty one so the record always holds a map.
		if (buildingDO.Data == null) {
			buildingDO.Data = new Dictionary<string, string>();
		}

		// Registers the building with the manager when loaded as finished, upgrading, awaiting
		// upgrade completion, or with a state of 10 or more; a building loaded under construction
		// is only added later by CompleteConstruction.
		if (buildingDO.State == (int)BuildingStatus.FINISHED || 
			buildingDO.State == (int)BuildingStatus.UPGRADING ||
			buildingDO.State == (int)BuildingStatus.COMPLETE_UPGRADE || 
			buildingDO.State >= 10) {
			buildingManager.AddBuilding (buildingDO.Uid, this);
		}
		// A record loaded mid-work becomes the manager's building with workers, the same
		// assignment StartFixingRuins and StartUpgrade make when work begins.
		if (buildingDO.State == (int)BuildingStatus.UNDER_CONSTRUCTION || 
			buildingDO.State == (int)BuildingStatus.UPGRADING) {
			buildingManager.BuildingWithWorkers = this;
		}
	}

	public virtual void Init() {
	}

	public virtual void Update(PassTime passTime) {
		// Example: RemainingTime 30 with passTime.Time 45 leaves the timer at or below zero, so
		// the work ends on this tick.
		if (IsUnderConstructionOrUpgrading()) {
			buildingDO.RemainingTime -= passTime.Time;

			if (buildingDO.RemainingTime <= 0) {
				// The cancel is wrapped so that a failure is only logged and never blocks the
				// state change, worker return and UpdateCompleted below.
				try {
					localNotificationManager.CancelNotification(uniqueId, NotificationType.CONSTRUCTION);
				}
				catch (Exception ex) {
					Debug.LogError(ex.Message);
				}
				// Update only moves to a COMPLETE_ state; raising the level and updating the
				// managers wait for CompleteConstruction or CompleteUpgrade.
				buildingDO.State = (buildingDO.State == (int)BuildingStatus.UNDER_CONSTRUCTION ? (int)BuildingStatus.COMPLETE_CONSTRUCTION : (int)BuildingStatus.COMPLETE_UPGRADE);
				
				playerManager.ReturnWorker();
				buildingState.UpdateCompleted();
			}
		}
		// A collecting building's cycle counts down by museum time, the time away included.
		if (buildingDO.CollectState == PBBuilding.CollectStates.COLLECTING) {
			// Clamped at zero so a long pass cannot drive the collect timer negative.
			buildingDO.CollectRemainingTime = Mathf.Max(0, buildingDO.CollectRemainingTime - passTime.Time);
		}
	}

	/// <summary>
	/// Both completion paths call this after UpgradeLevel is incremented, so the logged level is
	/// the new one.
	/// </summary>
	void LogBuildingCompleted() {
		IDictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["Building_Uid"] = uid;
		parameters["Level"] = buildingDO.UpgradeLevel;
		Analytics.LogEvent("Building_Completed", parameters);
	}

	/// <summary>
	/// Only the construction path calls AddBuilding and OnBuildingPurchased; the upgrade path
	/// reports the new level through UpdateBuildingLevel and OnBuildingUpgraded instead.
	/// </summary>
	public virtual void CompleteConstruction () {
		// Raising the level before setting FINISHED makes UpdatePrefab pick FinishedPrefabs at the
		// new level, the same index the COMPLETE_ states showed as UpgradeLevel + 1.
		buildingDO.UpgradeLevel ++;
		buildingDO.State = (int)BuildingStatus.FINISHED;
		
		UpdatePrefab();
		LogBuildingCompleted();
		buildingManager.AddBuilding(buildingDO.Uid, this);
		buildingState.TriggerOnConstructionFinished();
		lockManager.OnBuildingPurchased (buildingDO.Uid);
		OnContructionFinished();
	}

	public virtual void CompleteUpgrade () {
		buildingDO.UpgradeLevel ++;
		buildingDO.State = (int)BuildingStatus.FINISHED;
		
		UpdatePrefab();
		LogBuildingCompleted();
		buildingState.TriggerOnConstructionFinished();
		buildingManager.UpdateBuildingLevel(buildingDO.Uid, buildingDO.UpgradeLevel);
		lockManager.OnBuildingUpgraded (buildingDO.Uid, buildingDO.UpgradeLevel);
		OnUpgradeFinished();
	}

	public virtual void UpdatePrefab() {
		// States with no case here leave the prefab unchanged.
		switch ((BuildingStatus)buildingDO.State) {
		case BuildingStatus.EMPTY:
			// An empty building shows its current-level prefab only when its island is unlocked
			// and the building itself is not locked.
			if ( ShouldDisplayFootprint() )
				buildingState.UpdatePrefab(buildingConfig.FinishedPrefabs[buildingDO.UpgradeLevel]);
			break;
		case BuildingStatus.FINISHED:
			buildingState.UpdatePrefab(buildingConfig.FinishedPrefabs[buildingDO.UpgradeLevel]);
			break;
		case BuildingStatus.COMPLETE_UPGRADE:
		case BuildingStatus.COMPLETE_CONSTRUCTION:
			// The level is not raised yet in these states, so the prefab of the level about to be
			// reached is shown; finishing an upgrade from level 1 shows index 2.
			buildingState.UpdatePrefab(buildingConfig.FinishedPrefabs[buildingDO.UpgradeLevel + 1]);
			break;
		case BuildingStatus.UNDER_CONSTRUCTION:
		case BuildingStatus.UPGRADING:
			// GetUnderConstructionPrefab returns the current level's finished prefab.
			buildingState.UpdatePrefab(GetUnderConstructionPrefab());
			break;
		}
	}
	
	public virtual bool ShouldDisplayFootprint() {
		return museum.IsIslandUnlocked( GetIslandUid() ) 
			&& !lockManager.IsLocked(uid, LockTargetType.Building, 0);
	}
	
	string GetUnderConstructionPrefab() {
		return buildingConfig.FinishedPrefabs[buildingDO.UpgradeLevel];
	}

	public int UpgradeLevel {
		get { return buildingDO.UpgradeLevel; }
	}

	/// <summary>
	/// Example: UpgradeTime 600 with RemainingTime 150 gives 1 - 150/600 = 0.75.
	/// </summary>
	public float ConstructionPercentage {
		get {
			float constructionTime = UpgradeTime;
			return 1f - (buildingDO.RemainingTime / constructionTime);
		}
	}

	public float ConstructionRemainingTime {
		get { return buildingDO.RemainingTime; }
	}

	public void StartConstruction() {
		// Callers set the manager's building with workers themselves; this method takes the
		// worker, sets the timer and schedules the notification.
		playerManager.TakeWorker();
		buildingDO.State = (int) BuildingStatus.UNDER_CONSTRUCTION;
		// Example: ConstructionTimes[0] of 5 gives RemainingTime 300, and the notification below
		// is scheduled with 300.
		buildingDO.RemainingTime = buildingConfig.ConstructionTimes[0] * 60f;
		UpdatePrefab();
		
		Dictionary<string, object> args = new Dictionary<string, object>() {
			{ "BUILDING_NAME", localizationManager.getLocalizedText( buildingConfig.Name ) }
		};
		localNotificationManager.ScheduleNotification( uniqueId, NotificationType.CONSTRUCTION, (int) buildingDO.RemainingTime, args, null );
	}

	public bool IsEmpty() {
		return buildingDO.State == (int)BuildingStatus.EMPTY;
	}

	public virtual bool IsFinished() {
		return buildingDO.State == (int)BuildingStatus.FINISHED;
	}

	public bool IsUnderConstructionOrUpgrading() {
		return buildingDO.State == (int)BuildingStatus.UNDER_CONSTRUCTION || buildingDO.State == (int)BuildingStatus.UPGRADING;
	}

	public bool IsUpgrading() {
		return buildingDO.State == (int)BuildingStatus.UPGRADING;
	}

    public bool IsUnderConstruction() {
        return buildingDO.State == (int)BuildingStatus.UNDER_CONSTRUCTION;
    }

	public bool HasCompletedConstructionOrUpgrading() {
		return buildingDO.State == (int)BuildingStatus.COMPLETE_UPGRADE || buildingDO.State == (int)BuildingStatus.COMPLETE_CONSTRUCTION;
	}

	public bool HasCompletedConstruction() {
		return buildingDO.State == (int)BuildingStatus.COMPLETE_CONSTRUCTION;
	}

	public bool HasCompletedUpgrading() {
		return buildingDO.State == (int)BuildingStatus.COMPLETE_UPGRADE;
	}

	/// <summary>
	/// Checks run in order: wrong state, then no free worker, then the spend; nothing is taken
	/// unless the spend succeeds, and only then does StartConstruction take the worker.
	/// </summary>
	public virtual StartUpgradeResult StartFixingRuins() {
		if (!IsEmpty()) {
			return StartUpgradeResult.INVALID;
		}

		if (!playerManager.CanConstructOrUpgrade()) {
			return StartUpgradeResult.NO_WORKERS_AVAILABLE;
		}

		Price price = buildingConfig.Prices[ 0 ];
		if ( playerManager.Spend( price ) ) {
			StartConstruction();
			LogUpgradeBuilding( price );
			buildingManager.BuildingWithWorkers = this;
			return StartUpgradeResult.STARTED;
		}
		else {
			return StartUpgradeResult.NOT_ENOUGH_MONEY;
		}
		
	}

	public virtual StartUpgradeResult StartUpgrade() {
		// An upgrade needs the FINISHED state and a Prices entry at the current level.
		if (!IsFinished() || !UpgradeAvailable) {
			return StartUpgradeResult.INVALID;
		}

		if (!playerManager.CanConstructOrUpgrade()) {
			return StartUpgradeResult.NO_WORKERS_AVAILABLE;
		}

		Price price = UpgradePrice;
		if (playerManager.Spend(price)) {
			playerManager.TakeWorker();
			buildingDO.RemainingTime = UpgradeTime;
			buildingDO.State = (int) BuildingStatus.UPGRADING;
			// LastUpgrade holds the start time that HoursSinceLastUpgrade measures from.
			buildingDO.LastUpgrade = buildingState.GetTimeManager().GetCurrentDateTime();
			
			Dictionary<string, object> args = new Dictionary<string, object>() {
				{ "BUILDING_NAME", localizationManager.getLocalizedText( buildingConfig.Name ) }
			};
			localNotificationManager.ScheduleNotification( uniqueId, NotificationType.CONSTRUCTION, (int) buildingDO.RemainingTime, args, null );
			
			UpdatePrefab();
			LogUpgradeBuilding(price);
            buildingManager.BuildingWithWorkers = this;
			return StartUpgradeResult.STARTED;
		}
		else {
			return StartUpgradeResult.NOT_ENOUGH_MONEY;
		}
	}
	
	private void LogUpgradeBuilding (Price price) {
	}
	
	/// <summary>
	/// Sets the same state, timer and worker as StartFixingRuins, but without spending, prefab
	/// update or notification; FastFinish calls it after its own premium payment.
	/// </summary>
	public void ChangeStateToFixingRuins() {
		buildingDO.State = (int) BuildingStatus.UNDER_CONSTRUCTION;
		buildingDO.RemainingTime = buildingConfig.ConstructionTimes[0] * 60f;
		playerManager.TakeWorker();
		buildingManager.BuildingWithWorkers = this;
	}
	
	/// <summary>
	/// Upgrade counterpart of ChangeStateToFixingRuins; it does not set LastUpgrade.
	/// </summary>
	public void ChangeStateToUpgrading() {
		buildingDO.State = (int) BuildingStatus.UPGRADING;
		buildingDO.RemainingTime = UpgradeTime;
		playerManager.TakeWorker();
		buildingManager.BuildingWithWorkers = this;
	}
	
	public long GetInstantFinishPrice () {
		return GeneralManager.Instance.InstantFinishPrices.GetPrice( buildingDO.RemainingTime );
	}
	
	/// <summary>
	/// Prices finishing a building not yet started: each currency in the current level's price is
	/// converted to premium and added to the premium price for the full UpgradeTime.
	/// </summary>
	public long GetDirectInstantFinishPrice () {
		var price = UpgradePrice;
		long priceInPremiums = 0;
		foreach (var entry in price.Currencies) {
			priceInPremiums += playerManager.GetResourceCostInPremium( entry.Key, entry.Value );
		}
		
		long buildingConstructionCost = GeneralManager.Instance.InstantFinishPrices.GetPrice(UpgradeTime);
		return buildingConstructionCost + priceInPremiums;
	}
	
	public bool CanDirectFastFinish() {
		long price = GetDirectInstantFinishPrice();
		return playerManager.CanSpend("premium", price);
	}
	
	public bool CanFastFinish () {
		long price = GetInstantFinishPrice();
		return playerManager.CanSpend("premium", price);
	}
	
	public bool FastFinish () {
		long price = 0;
		bool isDirectConstruction = false;
		// The price uses the current level's Prices and ConstructionTimes. At level 0 these are
		// Prices[0] and ConstructionTimes[0]. The state changes only once it is paid.
		if (IsEmpty() || IsFinished()) {
			price = GetDirectInstantFinishPrice();
			isDirectConstruction = true;
		}
		else if (IsUnderConstructionOrUpgrading()) {
			price = GetInstantFinishPrice();
		}
		if (playerManager.Spend("premium", price)) {
			if (IsEmpty()) {
				ChangeStateToFixingRuins();
			}
			else if (isDirectConstruction) {
				ChangeStateToUpgrading();
			}
			// With RemainingTime at 0, the next Update moves the building to a COMPLETE_ state,
			// returns the worker and calls UpdateCompleted.
			buildingDO.RemainingTime = 0;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Example: with 3 Prices entries, levels 0 to 2 can upgrade and level 3 cannot; UpgradePrice
	/// and UpgradeTime index by the same level.
	/// </summary>
	public bool UpgradeAvailable {
		get { return buildingDO.UpgradeLevel < buildingConfig.Prices.Count; }
	}

	public Price UpgradePrice {
		get { return buildingConfig.Prices[buildingDO.UpgradeLevel]; }
	}

	public ulong UpgradeTime {
		// The config value times 60 is converted to an unsigned whole number: 2.5 gives 150.
		get { return Convert.ToUInt64(buildingConfig.ConstructionTimes[buildingDO.UpgradeLevel]*60f); }
	}

	public IBuildingConfig BuildingConfig {
		get { return buildingConfig; }
	}

	public const int EMPTY = (int)BuildingStatus.EMPTY;

	public int State {
		get { return buildingDO.State; }
	}

	public PBBuilding BuildingDO {
		get { return buildingDO; }
		set { buildingDO = value; }
	}

	public long MuseumValue {
		get {
			// MuseumValues is read at UpgradeLevel - 1, so level 1 reads entry 0; with no table
			// the value is 0.
			return buildingConfig.MuseumValues != null ?
				buildingConfig.MuseumValues[UpgradeLevel-1] : 0;
		}
	}

	public BuildingType BuildingType {
		get {
			return buildingType;
		}
	}

	public uint HoursSinceLastUpgrade {
		get {
			return Util.HoursSince(buildingDO.LastUpgrade);
		}
	}
	
	protected virtual void OnContructionFinished () {
	}
	
	protected virtual void OnUpgradeFinished () {
	}
	
	public bool IsNextLevelLocked() {
		return lockManager.IsLocked(uid, buildingDO.UpgradeLevel+1 );
	}
	
	public LockItemConfig NextLevelLockReason() {
		return lockManager.LockedReason(buildingConfig.Uid, LockTargetType.Building, buildingState.UpgradeLevel+1);
	}
	
	/// <summary>
	/// Falls back to "Main" when the config names no exhibit or no island holds that exhibit.
	/// </summary>
	public string GetIslandUid() {
		string exhibitUid = BuildingConfig.ExhibitUid;
		if (exhibitUid == null) {
			return "Main";
		}
		
		IslandConfig island = GeneralManager.Instance.IslandManager.getIslandWithThisExhibit(exhibitUid);
		return (island == null) ? "Main" : island.Uid;
	}

    /// <summary>
    /// Empty buildings add nothing; the others defer to IncrementDropLimitsEx, which does nothing
    /// here and can be overridden.
    /// </summary>
    public void IncrementDropLimits(WorldDropsManager.DropTypeLimits dropTypeLimits) {
        if (!IsEmpty()) {
            IncrementDropLimitsEx(dropTypeLimits);
        }
    }

    public virtual void IncrementDropLimitsEx(WorldDropsManager.DropTypeLimits dropTypeLimits) {

    }
}
