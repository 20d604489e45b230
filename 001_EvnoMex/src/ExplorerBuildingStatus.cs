using PBConfig;

public enum ExplorerBuildingStatus
{
	/// <summary>
	/// Values run from 10 to 12, so default(ExplorerBuildingStatus), which is 0, matches no member.
	/// </summary>
	TRAVELING = 10,
	GENERATING_GIFTS = 11, // gifts will be ready soon
	COOLDOWN = 12,
	WAITING = (int)BuildingStatus.FINISHED // built and idle, left to the base building
}
