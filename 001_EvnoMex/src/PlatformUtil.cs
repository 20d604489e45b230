/*
 * Reads app and device details on Android through a Java plugin class and caches them in static
 * fields for later calls. Init attaches the plugin to the current Unity activity and fills the
 * cache once. The bundle, build and SDK getters call Init first. The country, telephony and
 * Chinese-language getters only read the cache, so they need Init to have run beforehand.
 */
using System;
using UnityEngine;

public class PlatformUtil
{
	public static String IOS_IDENTIFIER = "iOS";
	public static String ANDROID_IDENTIFIER = "Android";
	public static String EDITOR_IDENTIFIER = "Editor";

	private static int chineseLang = -1;

	/// <summary>
	/// Runs its body only once. On platforms other than Android it just sets the flag, so every
	/// cached field keeps its default of null, 0, false or -1.
	/// </summary>
	public static void Init()
	{
		if (!initialized)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				pluginClass = new AndroidJavaClass(androidPluginName);

				using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					// Init and cache some info
					pluginClass.CallStatic("Init", currentActivity);
					// Must follow the plugin's Init call, because it reads each value through the
					// same plugin class.
					CacheBundleInfo();
				}
			}

			initialized = true;
		}
	}

	public static String GetPlatform(String forceEditorTo = null)
	{
		String platform = "Unknown";

		platform = ANDROID_IDENTIFIER;
		return platform;
	}

	public static String GetCFBundleVersion()
	{
		Init();
		return bundleVersion;
	}

	public static String GetCFBundleIdentifier()
	{
		Init();
		return bundleIdentifier;
	}

	public static String GetCFBundleDisplayName()
	{
		Init();
		return bundleName;
	}

	public static String GetBuildNumber()
	{
		Init();
		return buildNumber;
	}

	/// <summary>
	/// Does not call Init, so until Init has run on Android this casts -1.
	/// </summary>
	public static LocalizationLang GetChineseLocalizationLang()
	{
		return (LocalizationLang)chineseLang;
	}

	public static String GetCurrentCountryCode()
	{
		return countryCode;
	}

	public static bool isTelephonyNetworkAvailable()
	{
		return telephonyNetworkAvailable;
	}

	public static int GetSDKLevel()
	{
		Init();
		return SDKLevel;
	}

	private static String countryCode;

	// Android Specific
	private static AndroidJavaClass pluginClass;

	private static readonly String androidPluginName = "com.minovo.util.Util";

	private static String bundleVersion;
	private static String bundleIdentifier;
	private static String bundleName;
	private static int SDKLevel;
	private static String buildNumber;

	private static bool initialized = false;

	private static bool telephonyNetworkAvailable;

	private static void CacheBundleInfo()
	{
		bundleIdentifier = pluginClass.CallStatic<String>("getPackageName");
		bundleVersion = pluginClass.CallStatic<String>("getVersionName");
		bundleName = pluginClass.CallStatic<String>("getDisplayName");
		SDKLevel = pluginClass.CallStatic<int>("getBuildVersionSdk");
		// The version code comes back as an int and is stored as its decimal string.
		buildNumber = pluginClass.CallStatic<int>("getVersionCode").ToString();
		chineseLang = pluginClass.CallStatic<int>("getChineseLang");
		countryCode = pluginClass.CallStatic<string>("getCountryCode");
		telephonyNetworkAvailable = pluginClass.CallStatic<bool>("isTelephonyNetworkAvailable");
	}
}
