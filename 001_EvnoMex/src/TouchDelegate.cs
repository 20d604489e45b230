/// <summary>
/// Callback delegate for touch events that takes no parameters and returns nothing.
/// </summary>
public delegate void TouchDelegate();
