// Stand-in for the game's own Android Java plug-in (the utility class PlatformUtil calls through AndroidJavaClass):
// answers the device facts it is asked for from environment variables, with plain defaults; there is no telephony.
using System;

internal static class AndroidUtilPlugin
{
	public const string ClassName = "com.minovo.util.Util";

	static string Env(string name, string fallback)
	{
		string value = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(value) ? fallback : value;
	}

	public static object Call(string method)
	{
		switch (method)
		{
			case "getPackageName": return Env("UNITY_APP_IDENTIFIER", "");
			case "getVersionName": return Env("UNITY_APP_VERSION", "1.0");
			case "getDisplayName": return Env("UNITY_APP_NAME", "");
			case "getVersionCode": return int.Parse(Env("UNITY_APP_VERSION_CODE", "1"));
			case "getBuildVersionSdk": return int.Parse(Env("UNITY_ANDROID_SDK", "0"));
			// Neither Chinese script: the engine stand-in's system language is English.
			case "getChineseLang": return -1;
			case "getCountryCode": return Env("UNITY_COUNTRY_CODE", "");
			case "isTelephonyNetworkAvailable": return false;
			default: return null;
		}
	}
}
