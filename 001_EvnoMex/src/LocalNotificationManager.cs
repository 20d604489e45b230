/*
 * Keeps the player's pending local notifications, at most one per notification type, and turns
 * them into Android notifications. ScheduleNotification and CancelNotification edit
 * player.LocalNotifications and a time-sorted list of the same entries. Update counts their
 * remaining seconds down and drops the expired ones. ScheduleNotifications then groups the stored
 * entries into time buckets, keeps one per bucket by configured priority, and hands them to the
 * Android manager; this only happens for types that isTypeEnabled accepts. Messages are localized
 * text with placeholders filled in, wrapped in a JSON-shaped string.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using PBGame;

/// <summary>
/// The LocalNotificationManager schedules local notifications on the device.
/// </summary>
public class LocalNotificationManager : ILocalNotificationManager
{
	/// <summary>
	/// Keyed by the int value of the NotificationType, so it holds at most one entry per type.
	/// </summary>
	private IPlayer player = null;
	private GameSettings.NotificationSettings settings = null;
	private ILocalizationManager localizationManager = null;
	/// <summary>
	/// The same entries in ascending Time order. ScheduleNotifications treats element 0 as the
	/// earliest, so every add re-sorts this list and every removal from the player dictionary is
	/// mirrored here.
	/// </summary>
	private List<PBLocalNotification> notificationsSorted = null;
	/// <summary>
	/// Maps a NotificationType name to a LocalNotificationConfig whose Priority decides which of
	/// two notifications sharing a bucket survives.
	/// </summary>
	private IDictionary notificationsConfig = null;
	private MuseumConfig museumConfig = null;

	// Use this for initialization
	public LocalNotificationManager(IConfig config, IPlayer player, GameSettings.NotificationSettings settings, ILocalizationManager localizationManager)
	{
		this.player = player;
		this.settings = settings;
		this.localizationManager = localizationManager;

		this.museumConfig = config.Get<MuseumConfig>()["Museum"] as MuseumConfig;
		this.notificationsConfig = config.Get<LocalNotificationConfig>();
		this.notificationsSorted = new List<PBLocalNotification>(player.LocalNotifications.Count);

		// store the notifications for the player sorted by date.
		this.notificationsSorted.AddRange(player.LocalNotifications.Values.ToList<PBLocalNotification>());
		this.notificationsSorted.Sort((x, y) => x.Time.CompareTo(y.Time));
	}

	/// <summary>
	/// Only records the notification; nothing reaches the device until ScheduleNotifications runs.
	/// time is in seconds from now.
	/// </summary>
	public void ScheduleNotification(string notificationId, NotificationType type, int time, IDictionary<string, object> parameters = null, Dictionary<string, string> userInfo = null)
	{
		PBLocalNotification localNotification = null;

		// Types at or below DAILY_SNAP_REMINDER in numeric enum order get the RETENTION_D3 stack
		// title. The platform methods choose the stack id the same way.
		string message = this.GetMessage_Android(notificationId, type, (type <= NotificationType.DAILY_SNAP_REMINDER) ? NotificationType.RETENTION_D3 : type, parameters);

		// An existing entry is overwritten only for an earlier time: with 3600 stored, a new 1800
		// replaces it, while a new 7200 leaves it as it is.
		if (player.LocalNotifications.TryGetValue((int)type, out localNotification) && localNotification.Time > time)
		{
			localNotification.NotificationId = notificationId;
			localNotification.Time = time;
			localNotification.Message = message;
			localNotification.NotificationType = (int)type;
			localNotification.UserInfo = userInfo;
		}
		else if (localNotification == null)
		{
			localNotification = new PBLocalNotification
			{
				NotificationId = notificationId,
				Time = time,
				Message = message,
				NotificationType = (int)type,
				UserInfo = userInfo
			};

			player.LocalNotifications[(int)type] = localNotification;

			// store the notifications for the player sorted by date.
			this.notificationsSorted.Add(localNotification);
			this.notificationsSorted.Sort((x, y) => x.Time.CompareTo(y.Time));
		}
	}

	/// <summary>
	/// The stored entry is removed only when its id matches, but the platform cancel runs either
	/// way for the id given.
	/// </summary>
	public void CancelNotification(string notificationId, NotificationType type)
	{
		PBLocalNotification localNotification = null;
		if (player.LocalNotifications.TryGetValue((int)type, out localNotification) && localNotification.NotificationId.Equals(notificationId))
		{
			player.LocalNotifications.Remove((int)type);
			// store the notifications for the player sorted by date.
			this.notificationsSorted.Remove(localNotification);
		}

		CancelNotificationOnPlatform(notificationId, type);
	}

	public void ClearNotificationBadges()
	{
	}

	private void ScheduleNotificationOnPlatform(string notificationId, int time, string  message, bool sound, int badges, NotificationType type, Dictionary<string, string> userInfo = null)
	{
		if (isTypeEnabled(type))
		{
			// The Android id is the absolute hash of the string id. CancelNotificationOnPlatform
			// computes it the same way, so both calls must use the same notificationId to match.
			int androidNotificationId = Math.Abs(notificationId.GetHashCode());
			int stackId = (type <= NotificationType.DAILY_SNAP_REMINDER) ? (int)NotificationType.RETENTION_D3 : (int)type;
			AndroidNotificationBuilder builder = new AndroidNotificationBuilder(androidNotificationId, "Snapimals", message, time, stackId.ToString());
			if (!sound) builder.SetSilentNotification();
			builder.SetIconName(MinoVo.Util.GetSDKLevel() >= 21 ? "ic_icon_sil" : string.Empty);
			
			AndroidNotificationManager.instance.ScheduleLocalNotification(builder);
		}
	}

	private void CancelNotificationOnPlatform(string notificationId, NotificationType type, bool force = false)
	{
		// force skips the enabled-type check; otherwise disabled types, which are never scheduled
		// on the platform, are not cancelled there either.
		if (force || isTypeEnabled(type))
		{
			int androidNotificationId = Math.Abs(notificationId.GetHashCode());
			int stackId = (type <= NotificationType.DAILY_SNAP_REMINDER) ? (int)NotificationType.RETENTION_D3 : (int)type;
			AndroidNotificationManager.instance.CancelLocalNotification(androidNotificationId, stackId.ToString(), true);
		}
	}

	/// <summary>
	/// Packs title, message, stack title, first parameter value, id and numeric type into one
	/// JSON-shaped string; the doubled braces are string.Format escapes.
	/// </summary>
	private string GetMessage_Android(string notificationId, NotificationType type, NotificationType stackType, IDictionary<string, object> parameters)
	{
		const string title = "Snapimals";
		string message = GetMessage(type, parameters);

		string stackKey = string.Format("NOTIFICATION_STACK_{0}", stackType.ToString());
		string stackMessage = localizationManager.getLocalizedText(stackKey);

		string itemName = string.Empty;

		if (null != parameters && parameters.Count > 0)
		{
			itemName = parameters.Values.First().ToString();
		}

		return string.Format("{{\"Title\": \"{0}\", \"Message\" : \"{1}\", \"StackTitle\" : \"{2}\", \"ItemName\": \"{3}\", \"Id\":\"{4}\", \"Type\":\"{5}\" }}", title, message, stackMessage, itemName, notificationId, (int)type);
	}

	private string GetMessage(NotificationType type, IDictionary<string, object> parameters)
	{
		string message = GetLocalizedMessage(type);
		if (null != parameters)
		{
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				// Each parameter fills every <Key> placeholder, so {"count": 3} turns "Take
				// <count> photos" into "Take 3 photos".
				message = message.Replace(string.Format("<{0}>", parameter.Key), parameter.Value.ToString());
			}
		}
		return message;
	}

	private string GetLocalizedMessage(NotificationType type)
	{
		string key = string.Format("NOTIFICATION_{0}", type.ToString());
		return localizationManager.getLocalizedText(key);
	}
	public void  Update(PassTime passTime)
	{
		List<KeyValuePair<int,PBLocalNotification>> removableNotifications = null;

		// update notifications as soon we receive a new time-pass
		// Get all notifications that are expired
		foreach (KeyValuePair<int, PBLocalNotification> notificationItem in player.LocalNotifications)
		{
			PBLocalNotification notification = notificationItem.Value;
			// Counts down in place: a Time of 120 with a pass of 150 becomes -30 and, being at or
			// below zero, is collected for removal.
			notification.Time -= passTime.Time;
			if (notification.Time <= 0)
			{
				if(removableNotifications==null)
				{
					removableNotifications = new List<KeyValuePair<int,PBLocalNotification>>();
				}
				removableNotifications.Add(notificationItem);
			}
		}

		// Remove the notifications
		if (null != removableNotifications)
		{
			// Removal waits for this second loop so the collection is not changed while the first
			// loop enumerates it. Expired entries are also cancelled on the platform.
			foreach(KeyValuePair<int,PBLocalNotification> item in removableNotifications)
			{
				PBLocalNotification notification = item.Value;
				CancelNotificationOnPlatform(notification.NotificationId, (NotificationType)notification.NotificationType);
				player.LocalNotifications.Remove(item);
				// store the notifications for the player sorted by date.
				this.notificationsSorted.Remove(notification);
			}
		}
	}

	public PBLocalNotification GetScheduledNotification(string notificationId, NotificationType type)
	{
		PBLocalNotification localNotification = null;

		if (player.LocalNotifications.TryGetValue((int)type, out localNotification) && localNotification.NotificationId.Equals(notificationId))
		{
			return localNotification;
		}

		return null;
	}

	/// <summary>
	/// Only RETENTION_D1, RETENTION_D3 and RETENTION_D7 are enabled; every other type, listed or
	/// not, returns false.
	/// </summary>
	private bool isTypeEnabled(NotificationType type)
	{
		bool isEnabled = false;
		switch (type)
		{
			case NotificationType.CONSTRUCTION:
			case NotificationType.UPGRADE:
			case NotificationType.COLLECT:
			case NotificationType.TICKETS_READY:
			case NotificationType.CAMERA_READY:
			case NotificationType.DAILY_SNAP_D3:
			case NotificationType.DAILY_SNAP_D6:
			case NotificationType.DAILY_SNAP_D9:
			case NotificationType.DAILY_SNAP_REMINDER:
				isEnabled = false;
				break;
			case NotificationType.RETENTION_D1:
			case NotificationType.RETENTION_D3:
			case NotificationType.RETENTION_D7:
				isEnabled = true;
				break;
			default:
				isEnabled = false;
				break;
		}

		return isEnabled;
	}

	public string GetCurrentNotification(NotificationType type)
	{
		PBLocalNotification localNotification = null;
		if (player.LocalNotifications.TryGetValue((int)type, out localNotification))
		{
			return localNotification.NotificationId;
		}
		return null;
	}

	// Get current notification message
	public string GetCurrentNotificationMessage(NotificationType type, IDictionary<string, object> parameters)
	{
		PBLocalNotification localNotification = null;
		if (player.LocalNotifications.TryGetValue((int)type, out localNotification))
		{
			return GetMessage(type, parameters);
		}

		return null;
	}

	public void ScheduleNotifications()
	{
		// do not bucket the 1st notification.
		float staticBucketOffset = 0;
		// The earliest entry sets the offset, so it always lands in bucket 0 and bucket edges
		// start at its time rather than at zero.
		if(notificationsSorted.Count > 0)
		{
			staticBucketOffset = notificationsSorted[0].Time;
		}

		// bucket each notification into buckets ordered by time.
		// override same bucket if the priority is higher using the LocalNotificationConfig
		Dictionary<int, PBLocalNotification> notificationBuckets = new Dictionary<int, PBLocalNotification>();
		foreach (PBLocalNotification notification in notificationsSorted)
		{
			// With an interval of 3600 and times 100, 2000 and 3800, the shifted times 0, 1900 and
			// 3700 give buckets 0, 0 and 1.
			int notificationIndex = Convert.ToInt32(Math.Floor((notification.Time - staticBucketOffset) / museumConfig.NotificationsBucketInterval));
			PBLocalNotification oldNotification = null;
			// Iteration is in time order, so the earliest entry claims a bucket. A later one
			// replaces it only when both types are in the config and its Priority is strictly
			// higher.
			if (notificationBuckets.TryGetValue(notificationIndex, out oldNotification))
			{
				// same bucket check overridability
				if (notificationsConfig.Contains(((NotificationType)notification.NotificationType).ToString()) && notificationsConfig.Contains(((NotificationType)oldNotification.NotificationType).ToString()))
				{
					LocalNotificationConfig notificationConfig = notificationsConfig[((NotificationType)notification.NotificationType).ToString()] as LocalNotificationConfig;
					LocalNotificationConfig oldNotificationConfig = notificationsConfig[((NotificationType)oldNotification.NotificationType).ToString()] as LocalNotificationConfig;

					// replace the old one if the new one is more important
					if(notificationConfig.Priority > oldNotificationConfig.Priority)
					{
						notificationBuckets[notificationIndex] = notification;
					}
				}
			}
			else
			{
				notificationBuckets[notificationIndex] = notification;
			}
		}

		// schedule all non overriden notifications.
		foreach (KeyValuePair<int, PBLocalNotification> item in notificationBuckets)
		{
			PBLocalNotification notification = item.Value;
			
			// prepare the sound param on.
			int minHour = 22;
			int minMinutes = 9;
			DateTime currentDateTime = DateTime.Now.AddSeconds(notification.Time);
			bool sound = currentDateTime.Hour < minHour && !(currentDateTime.Hour < minMinutes);

			this.ScheduleNotificationOnPlatform(notification.NotificationId, Convert.ToInt32(notification.Time), notification.Message, sound, 1, (NotificationType)notification.NotificationType, notification.UserInfo);
		}
	}

	public void CancelAllNotifications()
	{
		// Leaves player.LocalNotifications and the sorted list untouched, so a later
		// ScheduleNotifications can send the same entries again.
		foreach (KeyValuePair<int, PBLocalNotification> notificationItem in player.LocalNotifications)
		{
			PBLocalNotification notification = notificationItem.Value;
			CancelNotificationOnPlatform(notification.NotificationId, (NotificationType)notification.NotificationType);
		}
	}

	public bool DidLaunchWithLocalNotification()
	{
		return false;
	}

	public bool DidLaunchWithAction(string action)
	{
		bool lanchedWith = false;
		return lanchedWith;
	}
}
