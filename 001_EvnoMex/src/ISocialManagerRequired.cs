/// <summary>
/// Contract for objects that receive an ISocialManager through a setter call.
/// </summary>
public interface ISocialManagerRequired
{
	void SetSocialManager(ISocialManager socialManager);
}
