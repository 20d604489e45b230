namespace PBConfig
{
	/// <summary>
	/// Achievement stat names; a name's text is the stat key.
	/// </summary>
	public class Achievement
	{
		public enum Type
		{
			C_ACH_PERSISTENTSTAT
		}
	}

	/// <summary>
	/// Named by the game's using aliases; no member is read.
	/// </summary>
	public static class Constants
	{
	}
}
