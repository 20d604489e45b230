/// <summary>
/// Contract for objects that receive an ITimeManager through a setter call.
/// </summary>
public interface ITimeManagerRequired
{
	void SetTimeManager(ITimeManager timeManager);
}
