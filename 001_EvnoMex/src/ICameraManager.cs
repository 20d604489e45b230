/*
 * Camera inventory and upgrade contract keyed by camera uid. Zoom, stability and capacity each
 * have matching methods to apply an upgrade, get its price and time, check whether it is
 * available, check whether it is locked, and get the lock reason. The string-keyed attribute
 * methods return price and time for an attribute named at run time. Config lookups list camera
 * islands and the cameras for each island, and GetUpgradableCamera returns a single PhotoCamera.
 */
using System.Collections.Generic;
using PBConfig;

public interface ICameraManager {
	void AddCamera(string Uid);
	PhotoCamera GetCamera(string Uid);
	void UpgradeCameraZoom(string Uid);
	void UpgradeCameraStability(string Uid);
	void UpgradeCameraCapacity(string Uid);

	Price GetZoomUpgradePrice(string Uid);
	Price GetStabilityUpgradePrice(string Uid);
	Price GetCapacityUpgradePrice(string Uid);
	
	float GetZoomUpgradeTime(string Uid);
	float GetStabilityUpgradeTime(string Uid);
	float GetCapacityUpgradeTime(string Uid);

	bool IsZoomUpgradeAvailable(string Uid);
	bool IsStabilityUpgradeAvailable(string Uid);
	bool IsCapacityUpgradeAvailable(string Uid);

	float GetAttributeUpgradeTime(string Uid, string attribute);

	bool IsZoomUpgradeLocked(string Uid);
	bool IsCapacityUpgradeLocked(string Uid);
	bool IsStabilityUpgradeLocked(string Uid);

	string ZoomLockedReason(string Uid);
	string CapacityLockedReason(string Uid);
	string StabilityLockedReason(string Uid);

	Price GetAttributeUpgradePrice(string Uid, string attribute);

	List<CameraIslandConfig> GetCameraIslands();
	List<CameraConfig> GetCamerasForIslandUid(string islandUid);
	CameraConfig GetCameraConfig(string Uid);

	PhotoCamera GetUpgradableCamera();
}
