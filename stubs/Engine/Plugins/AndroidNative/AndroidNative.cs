// Stand-in for the Android Native plug-in (push registration and local notifications). There is no
// push service here: registering a device answers on a later frame with a registration id made from the
// device id, dispatching "cloud_message_service_registration_received"; no message ever arrives.
// Local notifications are only kept in memory, in Scheduled and Cancelled, so the game's scheduling
// can be inspected.
using System;
using System.Collections.Generic;

public enum GP_GamesStatusCodes
{
	STATUS_OK = 0,
	STATUS_INTERNAL_ERROR = 1,
}

public class GoogleCloudMessageService
{
	static GoogleCloudMessageService _instance;
	readonly Dictionary<string, List<Action>> listeners = new Dictionary<string, List<Action>>();

	public static GoogleCloudMessageService instance { get { return _instance ?? (_instance = new GoogleCloudMessageService()); } }

	/// <summary>The plug-in's object, with the game's listeners, goes with the engine's objects on EngineLoop.Reset.</summary>
	internal static void Drop() { _instance = null; }

	public string registrationId { get; private set; }
	public string lastMessage { get; private set; }

	public void addEventListener(string eventName, Action handler)
	{
		List<Action> list;
		if (!listeners.TryGetValue(eventName, out list)) listeners[eventName] = list = new List<Action>();
		list.Add(handler);
	}

	public void removeEventListener(string eventName, Action handler)
	{
		List<Action> list;
		if (listeners.TryGetValue(eventName, out list)) list.Remove(handler);
	}

	public void InitPushNotifications() { }

	public void RegisterDevice()
	{
		UnityEngine.EngineLoop.Answer(() => {
			registrationId = LocalIdentity.DeviceHex("gcm", 32).ToLowerInvariant();
			List<Action> list;
			if (listeners.TryGetValue("cloud_message_service_registration_received", out list))
				foreach (Action handler in list.ToArray()) handler();
		});
	}
}

public class AndroidNotificationBuilder
{
	public AndroidNotificationBuilder(int id, string title, string message, int time, string stack)
	{
		Id = id;
		Title = title;
		Message = message;
		Time = time;
		Stack = stack;
	}

	public int Id { get; private set; }
	public string Title { get; private set; }
	public string Message { get; private set; }
	public int Time { get; private set; }
	public string Stack { get; private set; }
	public bool Silent { get; private set; }
	public string IconName { get; private set; }

	public void SetSilentNotification() { Silent = true; }
	public void SetIconName(string iconName) { IconName = iconName; }
}

public class AndroidNotificationManager
{
	static AndroidNotificationManager _instance;

	public static AndroidNotificationManager instance { get { return _instance ?? (_instance = new AndroidNotificationManager()); } }

	public readonly List<AndroidNotificationBuilder> Scheduled = new List<AndroidNotificationBuilder>();
	public readonly List<int> Cancelled = new List<int>();

	public void ScheduleLocalNotification(AndroidNotificationBuilder builder) { Scheduled.Add(builder); }

	public void CancelLocalNotification(int id, string stack, bool clearFromTray)
	{
		Scheduled.RemoveAll(b => b.Id == id);
		Cancelled.Add(id);
	}
}
