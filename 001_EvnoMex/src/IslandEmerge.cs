/// <summary>
/// Timing and height of an island rising from the sea.
/// </summary>
public static class IslandEmerge
{
	/// <summary>
	/// Height above the island's origin where a sunk ruin breaks the surface.
	/// </summary>
	public const float RUIN_EMERGE_HEIGHT = 0f;

	/// <summary>
	/// Seconds the emerge effects last.
	/// </summary>
	public const float EMERGE_TIME = 2f;
}
