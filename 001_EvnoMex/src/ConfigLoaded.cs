/// <summary>
/// Parameterless callback type used by IConfig's OnConfigLoaded event.
/// </summary>
public delegate void ConfigLoaded();
