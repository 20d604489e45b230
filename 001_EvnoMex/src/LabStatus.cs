/// <summary>
/// Values start at 10, so they are distinct from the other zero-based status enums in this file
/// set.
/// </summary>
public enum LabStatus
{
	WORKING = 10,
	WORK_COMPLETE = 11,
	NORMAL = (int)BuildingStatus.FINISHED // built and idle, left to the base building
}
