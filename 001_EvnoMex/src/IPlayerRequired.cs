/// <summary>
/// Contract for objects that receive an IPlayer through a setter call.
/// </summary>
public interface IPlayerRequired
{
	void SetPlayer(IPlayer player);
}
