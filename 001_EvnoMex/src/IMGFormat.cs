/// <summary>
/// Tga at 32 bits carries an alpha channel that Jpg at 24 bits drops.
/// </summary>
public enum IMGFormat {
  Tga, // 32-bit format
  Jpg // 24-bit format
}
