using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace MinoVo
{
	/// <summary>
	/// Shared helpers: Unix time stamps, time and number formats, picture files and small
	/// collection helpers.
	/// </summary>
	public static class Util
	{
		public const int SECONDS_IN_AN_HOUR = 3600;
		public const int SECONDS_IN_A_DAY = 24 * SECONDS_IN_AN_HOUR;

		private const string HD_SUFFIX = "@2x";
		private const string THUMBNAIL_SUFFIX = "@sq";
		private const string PICTURES_FOLDER = "Pictures";

		private static readonly DateTime EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		private static readonly TimeStringFormatType[] TIME_UNITS = { TimeStringFormatType.DAYS, TimeStringFormatType.HOURS, TimeStringFormatType.MINUTES, TimeStringFormatType.SECONDS };
		private static readonly int[] TIME_UNIT_SECONDS = { SECONDS_IN_A_DAY, SECONDS_IN_AN_HOUR, 60, 1 };
		private static readonly string[] TIME_UNIT_NAMES = { "d", "h", "m", "s" };

		private static ITimeManager timeManager;

		/// <summary>
		/// The game clock that HoursSince measures against.
		/// </summary>
		public static void SetTimeManager(ITimeManager manager)
		{
			timeManager = manager;
		}

		#region Time

		/// <summary>
		/// Seconds since 1970 of the device's local wall clock, so a DateTime made from it shows
		/// local hours.
		/// </summary>
		public static long UnixLocalTimestamp()
		{
			return (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
		}

		public static long UnixUTCTimestamp()
		{
			return (long)(DateTime.UtcNow - EPOCH).TotalSeconds;
		}

		public static DateTime UnixTimeStampToDateTime(this double timestamp)
		{
			return EPOCH.AddSeconds(timestamp);
		}

		public static DateTime UnixTimeStampToDateTime(this int timestamp)
		{
			return EPOCH.AddSeconds(timestamp);
		}

		public static double UnixDateTimeToTimeStamp(DateTime dateTime)
		{
			return (dateTime - EPOCH).TotalSeconds;
		}

		/// <summary>
		/// Whole hours from moment to the game clock's now; 90 minutes gives 1.
		/// </summary>
		public static uint HoursSince(DateTime moment)
		{
			return (uint)(timeManager.GetCurrentDateTime() - moment).TotalHours;
		}

		public static string GetTimeZone()
		{
			return TimeZoneInfo.Local.Id;
		}

		/// <summary>
		/// Up to maxUnits units of the format, largest first, e.g. 93784 s with ALL and 3 gives
		/// "1d 2h 3m". Leading zero units are skipped, a unit left out of the format rolls into the
		/// next smaller one, and part seconds round up.
		/// </summary>
		public static string SecondsToStringFormat(double seconds, TimeStringFormatType format = TimeStringFormatType.ALL, int maxUnits = 4)
		{
			long remaining = (long)Math.Ceiling(Math.Max(0.0, seconds));
			StringBuilder text = new StringBuilder();
			int units = 0;
			string smallestUnit = TIME_UNIT_NAMES[TIME_UNIT_NAMES.Length - 1];
			for (int i = 0; i < TIME_UNITS.Length && units < maxUnits; i++)
			{
				if ((format & TIME_UNITS[i]) == 0)
				{
					continue;
				}
				smallestUnit = TIME_UNIT_NAMES[i];
				long value = remaining / TIME_UNIT_SECONDS[i];
				remaining -= value * TIME_UNIT_SECONDS[i];
				if (value == 0 && units == 0)
				{
					continue;
				}
				if (units > 0)
				{
					text.Append(' ');
				}
				text.Append(value).Append(TIME_UNIT_NAMES[i]);
				units++;
			}
			return units > 0 ? text.ToString() : "0" + smallestUnit;
		}

		#endregion

		#region Numbers and text

		public static string FormatCurrency(long amount)
		{
			return amount.ToString("#,##0");
		}

		/// <summary>
		/// 999 stays "999", 1500 gives "1.5K", 2000000 gives "2M" and 3100000000 gives "3.1B".
		/// </summary>
		public static string NumberToShortNotationFormat(long number)
		{
			long size = Math.Abs(number);
			if (size >= 1000000000L)
			{
				return (number / 1000000000.0).ToString("0.#") + "B";
			}
			if (size >= 1000000L)
			{
				return (number / 1000000.0).ToString("0.#") + "M";
			}
			if (size >= 1000L)
			{
				return (number / 1000.0).ToString("0.#") + "K";
			}
			return number.ToString();
		}

		/// <summary>
		/// Turns the two characters \n of a localized text into line breaks.
		/// </summary>
		public static string BreakLines(string text)
		{
			return text.Replace("\\n", "\n");
		}

		/// <summary>
		/// Wallet currencies have their own icons; any other currency is named by its own icon.
		/// </summary>
		public static string GetIconForCurrency(string currencyType)
		{
			switch (currencyType)
			{
			case "premium":
				return "Generic_Gem_Icon";
			case "regular":
				return "Generic_Coin_Icon";
			case "tickets":
			case "tickets_gen":
			case "social_tickets":
				return "Generic_CameraRoll_Icon";
			}
			return currencyType;
		}

		#endregion

		#region Device

		/// <summary>
		/// The Android API level read from the system description ("... API-21 ..."); 0 elsewhere.
		/// </summary>
		public static int GetSDKLevel()
		{
			string os = SystemInfo.operatingSystem;
			int index = os.IndexOf("API-");
			int level = 0;
			if (index >= 0)
			{
				for (index += 4; index < os.Length && char.IsDigit(os[index]); index++)
				{
					level = level * 10 + (os[index] - '0');
				}
			}
			return level;
		}

		/// <summary>
		/// High resolution images are for screens of at least 2048 pixels on the long side.
		/// </summary>
		public static bool SupportsHD()
		{
			return Mathf.Max(Screen.width, Screen.height) >= 2048;
		}

		/// <summary>
		/// The HD variant of an image: "@2x" goes before a file's extension ("a.jpg" gives
		/// "a@2x.jpg"); sprite names have no extension and get it at the end.
		/// </summary>
		public static string HDImageName(string name, bool spriteName = false)
		{
			string extension = spriteName ? string.Empty : Path.GetExtension(name);
			return name.Substring(0, name.Length - extension.Length) + HD_SUFFIX + extension;
		}

		#endregion

		#region Files and resources

		/// <summary>
		/// The pictures folder in the persistent data path, created on first use.
		/// </summary>
		public static string GetPicturesDirectory()
		{
			string directory = Path.Combine(Application.persistentDataPath, PICTURES_FOLDER);
			Directory.CreateDirectory(directory);
			return directory;
		}

		public static string GetPicturePath(string filename)
		{
			return Path.Combine(GetPicturesDirectory(), filename);
		}

		/// <summary>
		/// A picture's square thumbnail, named like Capture.ThumbnailFilename ("id.jpg" gives
		/// "id@sq.jpg").
		/// </summary>
		public static string GetPictureThumbnailPath(this string filename)
		{
			return GetPicturePath(Path.GetFileNameWithoutExtension(filename) + THUMBNAIL_SUFFIX + Path.GetExtension(filename));
		}

		/// <summary>
		/// Reads an image file into a new texture; null when the file is missing. A cached file is
		/// named relative to the temporary cache path, where SaveMode.CACHE downloads are kept.
		/// </summary>
		public static Texture2D LoadImage(string fileName, bool cached, bool mipmap)
		{
			string path = cached ? string.Format("{0}/{1}", Application.temporaryCachePath, fileName) : fileName;
			if (!File.Exists(path))
			{
				return null;
			}
			Texture2D texture = new Texture2D(2, 2, TextureFormat.RGB24, mipmap);
			texture.LoadImage(File.ReadAllBytes(path));
			return texture;
		}

		public static Texture2D LoadPicture(this string filename, bool thumbnail = false, bool mipmap = false)
		{
			return LoadImage(thumbnail ? GetPictureThumbnailPath(filename) : GetPicturePath(filename), false, mipmap);
		}

		public static GameObject LoadPrefab(string name)
		{
			return Resources.Load<GameObject>(name);
		}

		/// <summary>
		/// Instantiates the prefab under parent, keeping the prefab's local layout.
		/// </summary>
		public static GameObject AddChild(GameObject parent, GameObject prefab)
		{
			GameObject child = UnityEngine.Object.Instantiate(prefab) as GameObject;
			child.transform.SetParent(parent.transform, false);
			return child;
		}

		#endregion

		#region Collections

		/// <summary>
		/// The value itself, or a new one when it is null.
		/// </summary>
		public static T GET<T>(this T value) where T : new()
		{
			return value == null ? new T() : value;
		}

		/// <summary>
		/// The stored value, or a new one when the key is missing or null. The dictionary is not
		/// changed; callers store the result themselves.
		/// </summary>
		public static T GET<T>(IDictionary<string, T> dictionary, string key) where T : new()
		{
			T value;
			return dictionary.TryGetValue(key, out value) && value != null ? value : new T();
		}

		/// <summary>
		/// Shuffles in place (Fisher-Yates).
		/// </summary>
		public static void ShuffleList<T>(IList<T> list)
		{
			for (int i = list.Count - 1; i > 0; i--)
			{
				int j = UnityEngine.Random.Range(0, i + 1);
				T swap = list[i];
				list[i] = list[j];
				list[j] = swap;
			}
		}

		#endregion
	}
}
