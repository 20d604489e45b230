/// <summary>
/// Contract for objects that receive a PlayerObjectivesManager through a setter call.
/// </summary>
public interface IPlayerObjectivesManagerRequired
{
	void SetPlayerObjectivesManager(PlayerObjectivesManager manager);
}
