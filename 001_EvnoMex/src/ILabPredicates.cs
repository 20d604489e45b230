/*
 * Lab queries by uid for camera upgrade levels, full camera upgrade, vehicle availability, and
 * overall camera upgrade availability.
 */
using UnityEngine;

public interface ILabPredicates {
		
	bool IsCameraFullyUpgraded(string uid);

	bool IsVehicleAvailable (string uid);

	int GetCameraZoomUpgradeLevel (string uid);

	int GetCameraCapacityUpgradeLevel (string uid);

	bool CameraUpgradeAvailable ();
}
