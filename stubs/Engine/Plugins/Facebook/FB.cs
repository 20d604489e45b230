// Stand-in for the Facebook Unity SDK (6.x API: FB, FBResult, Facebook.*). Nothing goes over the
// network. Login signs in one local user (id and token derived from the device id, name from the
// local account) with no friends; the Graph API answers "me" with that user's id and name only and
// any other query with an error; app requests answer that the dialog was cancelled.
using System;
using System.Collections.Generic;
using Facebook;
using UnityEngine;

namespace Facebook
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate(FBResult result);

	public enum HttpMethod { GET, POST, DELETE }

	public interface IFacebook { }

	public class IOSFacebook : MonoBehaviour, IFacebook { }

	public static class FBComponentFactory
	{
		public static T GetComponent<T>() where T : MonoBehaviour
		{
			GameObject go = GameObject.Find("UnityFacebookSDKPlugin");
			if (go == null)
			{
				go = new GameObject("UnityFacebookSDKPlugin");
				UnityEngine.Object.DontDestroyOnLoad(go);
			}
			T component = go.GetComponent<T>();
			return component != null ? component : go.AddComponent<T>();
		}
	}
}

public class FBResult
{
	public FBResult(string text, string error = null) { Text = text; Error = error; }
	public string Text { get; private set; }
	public string Error { get; private set; }
}

public static class FB
{
	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		protected abstract IFacebook fb { get; }
	}

	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get { return IsLoggedIn ? LocalIdentity.DeviceHex("facebook", 16) : ""; } }
	public static string AccessToken { get { return IsLoggedIn ? "local-" + LocalIdentity.DeviceHex("facebook-token", 32) : ""; } }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
	{
		IsInitialized = true;
		if (onInitComplete != null) onInitComplete();
	}

	public static void ActivateApp() { }

	public static void Login(string scope = "", FacebookDelegate callback = null)
	{
		IsLoggedIn = true;
		if (callback != null) callback(new FBResult("{}"));
	}

	public static void Logout() { IsLoggedIn = false; }

	public static void API(string query, HttpMethod method, FacebookDelegate callback = null)
	{
		FBResult result;
		if (IsLoggedIn && method == HttpMethod.GET && (query == "me" || query.StartsWith("me?")))
			result = new FBResult(Facebook.MiniJSON.Json.Serialize(new Dictionary<string, object> { { "id", UserId }, { "first_name", LocalIdentity.UserName }, { "last_name", "" } }));
		else
			result = new FBResult("{}", "The Graph API is not available");
		if (callback != null) callback(result);
	}

	public static void AppRequest(string message, string actionType = null, string objectId = null, string[] to = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		if (callback != null) callback(new FBResult("{\"cancelled\":true}"));
	}
}
