/// <summary>
/// Contract for objects that expose a readable and writable integer Id.
/// </summary>
public interface IAIIdentifier
{
	int Id
	{
		get;
		set;
	}
}
