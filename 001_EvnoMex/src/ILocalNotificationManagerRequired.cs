/// <summary>
/// Lets an ILocalNotificationManager be injected into an implementing object through a setter.
/// </summary>
public interface ILocalNotificationManagerRequired
{
	void SetLocalNotificationManager(ILocalNotificationManager localNotificationManager);
}
