/// <summary>
/// Callback signature receiving the BuildingState of a room as construction starts.
/// </summary>
public delegate void ConstructionStarted(BuildingState room);
