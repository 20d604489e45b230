/// <summary>
/// World camera states, where Normal is an alias of IslandView and both equal 0.
/// </summary>
public enum WorldCameraState
{
    IslandView = 0,
    ArchipelagoView = 1,
    MovingToTarget = 2,
    Normal = IslandView
}
