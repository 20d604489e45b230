/// <summary>
/// Results for Host object starting a lab upgrade
/// </summary>
public enum StartUpgradeResult
{
	/// <summary>
	/// Zero means success; every other value is a reason the upgrade did not start.
	/// </summary>
	STARTED = 0,
	NOT_ENOUGH_MONEY = 1,
	NO_WORKERS_AVAILABLE = 2,
	INVALID = 3,
	OK = STARTED
}

/// <summary>
/// Results for Host object starting a camera lab upgrade
/// </summary>
public enum StartCameraUpgradeResult
{
	/// <summary>
	/// Same numbering as StartUpgradeResult except value 2, which refers to the lab rather than
	/// workers.
	/// </summary>
	STARTED = 0,
	NOT_ENOUGH_MONEY = 1,
	LAB_NOT_AVAILABLE = 2,
	INVALID = 3,
	SUCCESS = STARTED
}
