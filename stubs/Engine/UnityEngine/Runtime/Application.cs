// Stand-in for the Unity engine (UnityEngine.Application, Debug, PlayerPrefs): paths from environment variables,
// level loading without scenes, console logging, PlayerPrefs kept as JSON under persistentDataPath, OpenURL reaching loopback only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Italian = 21, Japanese = 22, Korean = 23, Portuguese = 28, Russian = 30, Spanish = 34, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback _log;
		static string _persistent, _streaming, _cache;

		internal static void ResetState() { _log = null; _persistent = _streaming = _cache = null; }

		static string Dir(string env, string fallback)
		{
			var d = Environment.GetEnvironmentVariable(env);
			if (string.IsNullOrEmpty(d)) d = fallback;
			Directory.CreateDirectory(d);
			return d;
		}
		/// <summary>
		/// Taken from UNITY_PERSISTENT_DATA_PATH, or else a folder under the system temp path, and
		/// created on first read, whereas Unity gives a fixed folder for each application.
		/// </summary>
		public static string persistentDataPath => _persistent ??= Dir("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "unity-persistent-data"));
		public static string temporaryCachePath => _cache ??= Dir("UNITY_TEMPORARY_CACHE_PATH", Path.Combine(Path.GetTempPath(), "unity-cache"));
		public static string streamingAssetsPath
		{
			get
			{
				if (_streaming != null) return _streaming;
				var d = Environment.GetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH");
				for (var dir = new DirectoryInfo(AppContext.BaseDirectory); string.IsNullOrEmpty(d) && dir != null; dir = dir.Parent)
					if (Directory.Exists(Path.Combine(dir.FullName, "001_EvnoMex", "StreamingAssets"))) d = Path.Combine(dir.FullName, "001_EvnoMex", "StreamingAssets");
				return _streaming = string.IsNullOrEmpty(d) ? Path.Combine(AppContext.BaseDirectory, "StreamingAssets") : d;
			}
		}

		/// <summary>
		/// Reads UNITY_PLATFORM by enum name and falls back to Android, whereas Unity reports the
		/// platform that is actually running.
		/// </summary>
		public static RuntimePlatform platform => Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.Android;
		public static bool isEditor => false;
		public static bool isPlaying => true;
		/// <summary>
		/// Always English here, and the next line always reports a local network, whereas Unity
		/// reports the device's language and connection.
		/// </summary>
		public static SystemLanguage systemLanguage => SystemLanguage.English;
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; } = -1;
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
		// As a browser opens it: an http URL on this machine gets its GET, answered to no one; any other is only printed.
		public static void OpenURL(string url)
		{
			Console.Error.WriteLine("[OpenURL] " + url);
			if (Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.Scheme == Uri.UriSchemeHttp && uri.IsLoopback) new WWW(url);
		}
		/// <summary>
		/// Only prints here, whereas Unity closes the player.
		/// </summary>
		public static void Quit() => Console.Error.WriteLine("[Quit]");
		public static void RegisterLogCallback(LogCallback handler) => _log = handler;

		public static string loadedLevelName => EngineLoop.loadedLevel;
		public static bool isLoadingLevel => EngineLoop.levelOps.Count > 0;
		/// <summary>
		/// Always true here, whereas Unity gives false for a level it cannot load.
		/// </summary>
		public static bool CanStreamedLevelBeLoaded(string levelName) => true;
		public static void LoadLevel(string name) => EngineLoop.LoadLevel(name, false, true);
		public static AsyncOperation LoadLevelAsync(string levelName) => EngineLoop.LoadLevel(levelName, false, false);
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName) => EngineLoop.LoadLevel(levelName, true, false);
	}

	public static class Debug
	{
		[ThreadStatic] static bool _inCallback;
		static readonly string[] prefix = { "[Error] ", "[Assert] ", "[Warning] ", "[Log] ", "[Exception] " };

		internal static void Write(LogType type, string message, string stack)
		{
			(type == LogType.Log ? Console.Out : Console.Error).WriteLine(prefix[(int)type] + message);
			var cb = Application._log;
			if (cb == null || _inCallback) return;
			_inCallback = true;
			try { cb(message, stack ?? new System.Diagnostics.StackTrace(2, false).ToString(), type); }
			finally { _inCallback = false; }
		}
		static string Str(object m) => m?.ToString() ?? "Null";

		public static void Log(object message) => Write(LogType.Log, Str(message), null);
		public static void Log(object message, Object context) => Write(LogType.Log, Str(message), null);
		public static void LogWarning(object message) => Write(LogType.Warning, Str(message), null);
		public static void LogWarning(object message, Object context) => Write(LogType.Warning, Str(message), null);
		public static void LogError(object message) => Write(LogType.Error, Str(message), null);
		public static void LogError(object message, Object context) => Write(LogType.Error, Str(message), null);
		public static void LogException(Exception exception) => Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
		public static void LogException(Exception exception, Object context) => LogException(exception);
		public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", null); }
		public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, Str(message), null); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0f) { }
	}

	public static class PlayerPrefs
	{
		internal class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}
		internal static Store _store;
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
		static Store S => _store ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();

		static void Remove(string key) { S.Ints.Remove(key); S.Strings.Remove(key); }
		public static void SetInt(string key, int value) { Remove(key); S.Ints[key] = value; }
		public static void SetString(string key, string value) { Remove(key); S.Strings[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) => S.Ints.TryGetValue(key, out var v) ? v : defaultValue;
		public static string GetString(string key, string defaultValue = "") => S.Strings.TryGetValue(key, out var v) ? v : defaultValue;
		public static void DeleteKey(string key) => Remove(key);
		/// <summary>
		/// Prefs are kept as JSON under persistentDataPath instead of the platform store Unity
		/// uses, and in this stub only Save writes them to disk.
		/// </summary>
		public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(S));
	}
}
