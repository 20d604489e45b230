/// <summary>
/// Callback signature receiving the state of a building whose construction finished.
/// </summary>
public delegate void ConstructionFinished(IBuildingState buildinState);
