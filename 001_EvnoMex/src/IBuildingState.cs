/*
 * Runtime state of one building, wrapping a PBBuilding record and its IBuildingConfig. It reports
 * construction and upgrade progress, upgrade and fast-finish prices, and screen positions for
 * tooltips, the tutorial hand and the context menu. Construction and touch events let other code
 * react to changes. Init, Update and SetLocalizationManager are the entry points through which its
 * owner drives it.
 */
using UnityEngine;
using PBConfig;
using PBGame;

public interface IBuildingState
{
	event ConstructionFinished OnConstructionFinished;

	event ConstructionStarted OnConstructionStarted;

	event TouchDelegate OnTouch;

	/// <summary>
	/// Settable both through this property and through SetBuildingDO, and both take a PBBuilding.
	/// </summary>
	PBBuilding BuildingDO { get; set; }

	IBuildingConfig BuildingConfig { get; }

	BuildingType BuildingType { get; }

	int UpgradeLevel { get; }

	long MuseumValue { get; }

	bool IsEmpty();

	bool IsFinished();

	bool IsUpgrading();

	bool IsUnderConstructionOrUpgrading();

	bool HasCompletedConstructionOrUpgrading();

	bool HasCompletedConstruction();

	bool HasCompletedUpgrading();

	float ConstructionRemainingTime();

	float ConstructionPercentage();

	void UpdatePrefab(string prefabName);

	void TriggerOnConstructionFinished();

	void Upgrade();

	void StartFixingRuins();

	void FastFinish();

	void DirectFastFinish();

	Vector3 GetTooltipPosition();

	Vector3 GetTutorialHandPosition();

	Vector3 GetContextMenuPosition();

	void ShowFootprint();

	ITimeManager GetTimeManager();

	bool UpgradeAvailable { get; }

	/// <summary>
	/// UpgradeTime is unsigned, while both fast-finish prices are plain longs rather than a Price
	/// like UpgradePrice.
	/// </summary>
	ulong UpgradeTime { get; }

	Price UpgradePrice { get; }

	long FastFinishPrice { get; }

	long DirectFastFinishPrice { get; }

	int GetPlayerXP();

	void Update();

	void SetBuildingDO(PBBuilding building);

	void ForceShowContextMenu();

	void CompleteConstruction();

	void CompleteUpgrade();

	void UpdateCompleted();

	string GetRegionImage();

	bool IsNextLevelLocked();

	LockItemConfig NextLevelLockReason();

	bool HasTooltip();

	void SetShowCollectTooltip(bool value);

	void Init();

	void SetLocalizationManager(ILocalizationManager manager);

	/// <summary>
	/// The member name is spelled CurrenTooltipType, so callers must use that exact name.
	/// </summary>
	TooltipType CurrenTooltipType { get; }

	GameObject GetCurrentTooltip();
}
