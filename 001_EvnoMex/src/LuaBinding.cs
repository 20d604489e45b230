/// <summary>
/// Static helpers that return the current player's level from the GeneralManager singleton and the
/// platform's current country code.
/// </summary>
public class LuaBinding
{
    public LuaBinding() { }

    public static int GetPlayerLevel() {
      IPlayer player = Singleton<GeneralManager>.Instance.Player;
      return player.CurrentLevel;
    }

    public static string CountryCode() {
      return PlatformUtil.GetCurrentCountryCode();
    }
}
