// Stand-in for the Unity engine (Screen, SystemInfo, Input, Touch, KeyCode, AndroidJava*, Social, Unity Analytics,
// iOS ReplayKit): a desktop screen with no input device; Java (but the game's utility plug-in, AndroidUtilPlugin) and Game Center
// are not there. Unity Analytics sends nothing and keeps its app id, user id and each custom event (Events) for a host to
// read. ReplayKit keeps its recording state (isRecording, recordingAvailable, Previews) and makes no video.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class SystemInfo
	{
		// A device is its persistent-data folder: a host's next device (another folder) has its own id.
		static string id, idFolder;
		public static string deviceUniqueIdentifier => idFolder == Application.persistentDataPath ? id : (id = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + (idFolder = Application.persistentDataPath)))).ToLowerInvariant());
		public static string deviceModel => "PC";
		public static string deviceName => Environment.MachineName;
		public static string operatingSystem => Environment.OSVersion.ToString();
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
		public static int processorCount => Environment.ProcessorCount;
		public static string processorType => System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString();
		public static int graphicsMemorySize => 0;
		public static string graphicsDeviceName => "Null Device";
		public static string graphicsDeviceVendor => "";
		public static string graphicsDeviceVersion => "NULL";
		public static int graphicsDeviceID => 0;
		public static int graphicsDeviceVendorID => 0;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}
	public enum KeyCode { None = 0, Escape = 27, B = 98, H = 104, R = 114 }

	public static class Input
	{
		public static int touchCount => 0;
		public static bool multiTouchEnabled = true;
		public static Vector3 mousePosition => Vector3.zero;
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
		public static bool GetMouseButton(int button) => false;
		public static bool GetKey(KeyCode key) => false;
		public static bool GetKeyDown(KeyCode key) => false;
		public static bool GetKeyUp(KeyCode key) => false;
		public static float GetAxis(string axisName) => 0f;
	}

	public class AndroidJavaObject : IDisposable
	{
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		protected AndroidJavaObject() { }
		public void Call(string method, params object[] args) { }
		public T Call<T>(string method, params object[] args) => default(T);
		public void CallStatic(string method, params object[] args) { }
		// The one Java class with a stand-in is the game's own utility plug-in (AndroidUtilPlugin).
		public T CallStatic<T>(string method, params object[] args) => className == AndroidUtilPlugin.ClassName && AndroidUtilPlugin.Call(method) is T t ? t : default(T);
		public T GetStatic<T>(string field) => default(T);
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class Social
	{
		public static ILocalUser localUser { get; } = new GameCenterUser();
		class GameCenterUser : ILocalUser
		{
			public string id => "";
			public string userName => "";
			public bool authenticated => false;
			public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }
		string userName { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.Cloud.Analytics
{
	public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled, TooManyItems, SizeLimitReached, TooManyRequests, InvalidData, UnsupportedPlatform }
	public static class UnityAnalytics
	{
		public static string AppId { get; private set; }
		public static string UserId { get; private set; }
		public static readonly List<KeyValuePair<string, IDictionary<string, object>>> Events = new List<KeyValuePair<string, IDictionary<string, object>>>();
		public static AnalyticsResult StartSDK(string appId) { AppId = appId; return AnalyticsResult.Ok; }
		public static void SetUserId(string userId) { UserId = userId; }
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Events.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
			return AnalyticsResult.Ok;
		}
	}
}

namespace UnityEngine.iOS
{
	public static class ReplayKit
	{
		public static bool APIAvailable => true;
		public static bool recordingAvailable { get; private set; }
		public static bool isRecording { get; private set; }
		/// <summary>How many times a recording's preview was shown.</summary>
		public static int Previews { get; private set; }
		public static bool IsReplayKitAvailable() => APIAvailable;
		/// <summary>A new process has no recording (EngineLoop.Reset).</summary>
		internal static void Reset() { isRecording = recordingAvailable = false; }
		public static bool StartRecording(bool enableMicrophone = false)
		{
			if (isRecording) return false;
			recordingAvailable = false;
			return isRecording = true;
		}
		public static bool StopRecording()
		{
			if (!isRecording) return false;
			isRecording = false;
			return recordingAvailable = true;
		}
		public static bool Discard()
		{
			if (!recordingAvailable) return false;
			recordingAvailable = false;
			return true;
		}
		public static bool Preview()
		{
			if (!recordingAvailable) return false;
			Previews++;
			return true;
		}
	}
}
