/// <summary>
/// Callback signature taking a building uid and an integer level.
/// </summary>
public delegate void BuildingUnlocked(string uid, int level);
