/// <summary>
/// Delegate that takes a single uid string and returns nothing.
/// </summary>
public delegate void LevelItemUnlocked(string uid);
