/*
 * Island lookups by uid or exhibit, the next and the unlocking island, notification scheduling and
 * cancelling, and a debug time skip.
 */
using PBConfig;

public interface IIslandManager
{
	IslandConfig GetNextIsland();

	IslandConfig getIslandWithThisExhibit(string exhibitId);

	int getTotalNumberOfIslands();

	Island GetIsland(string uid);

	void DebugSkipTime(float seconds);

	void ScheduleNotifications(ILocalNotificationManager notificationsManager, ILocalizationManager localizationManager);

	void CancelNotifications(ILocalNotificationManager lnm);

	Island GetUnlockingIsland();
}
