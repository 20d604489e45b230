/*
 * Local notifications keyed by an id together with a NotificationType. It covers scheduling,
 * cancelling, badge clearing, lookup of the current message, and checks on whether the app
 * launched from a notification or action.
 */
using System.Collections.Generic;
using PBGame;

public interface ILocalNotificationManager
{
	/// <summary>
	/// The time is an int, and both parameters and userInfo default to null when left out.
	/// </summary>
	void ScheduleNotification(string notificationId, NotificationType type, int time, IDictionary<string, object> parameters = null, Dictionary<string, string> userInfo = null);

	void CancelNotification(string notificationId, NotificationType type);

	void ClearNotificationBadges();

	void Update(PassTime passTime);

	string GetCurrentNotification(NotificationType type);

	string GetCurrentNotificationMessage(NotificationType type, IDictionary<string, object> parameters);

	void ScheduleNotifications();

	void CancelAllNotifications();

	PBLocalNotification GetScheduledNotification(string notificationId, NotificationType type);

	bool DidLaunchWithLocalNotification();

	bool DidLaunchWithAction(string action);
}
