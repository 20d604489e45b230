/// <summary>
/// Lets an IConfig be injected into an implementing object through a setter.
/// </summary>
public interface IConfigRequired
{
	void SetConfig(IConfig config);
}
