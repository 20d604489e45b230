/// <summary>
/// Contract for objects that receive an IMuseum through a setter call.
/// </summary>
public interface IMuseumRequired {
	void SetMuseum(IMuseum museum);
}
