/// <summary>
/// Six quaternion interpolation modes, including NoFlip, Average, Shortest and Longest.
/// </summary>
public enum QuaternionInterpolationMode
{
    NoFlip,
    Average,
    Shortest,
    Longest,
    Cached,
    Slime
}
