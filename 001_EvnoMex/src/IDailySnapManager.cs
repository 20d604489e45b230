/*
 * Daily snap manager with Init, Update taking a PassTime, config access and notification
 * scheduling.
 */
using PBConfig;

public interface IDailySnapManager
{
	float timeLeft { get; }

	int numSilsUnveiled { get; }

	int numSilsWithPicture { get; }

	DailySnapConfig GetConfig();

	void Init();

	void Update(PassTime passTime);

	void ScheduleDailySnapNotifications();
}
