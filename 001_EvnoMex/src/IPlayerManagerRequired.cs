/// <summary>
/// Contract for objects that receive an IPlayerManager through a setter call.
/// </summary>
public interface IPlayerManagerRequired
{
	void SetPlayerManager(IPlayerManager playerManager);
}
