/// <summary>
/// Parameterless callback type used by IConfig's OnConfigFailed event.
/// </summary>
public delegate void ConfigFailed();
