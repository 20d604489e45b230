// Stand-in for the Facebook Unity SDK (6.x API: FB, FBResult, Facebook.*). Nothing goes over the
// network. Login signs in the person the host chose for this device (LocalIdentity: UNITY_SIGN_IN_PERSON, else
// the device's own user), on this device only: id and token are made from the person's id, so one person has the
// same user on every device; no user has friends. The Graph API answers "me" with the user's id and name (first
// and last, split at the first space) and "?ids=" with each named user signed in during the run; any other query
// gets an error. An app request is sent to the users the call names, else to the other users signed in during the
// run, and answers its request id and recipients (cancelled when there is no one to send to). Login, Graph and
// request dialogs answer on a later engine frame.
using System;
using System.Collections.Generic;
using System.Linq;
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

	static string loggedInDevice;
	static string[] person;
	// Each user signed in during the run: id and name.
	static readonly Dictionary<string, string> users = new Dictionary<string, string>();
	static int requestsSent;

	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get { return loggedInDevice == SystemInfo.deviceUniqueIdentifier; } }
	public static string UserId { get { return IsLoggedIn ? LocalIdentity.Hex("facebook:" + person[0], 16) : ""; } }
	public static string AccessToken { get { return IsLoggedIn ? "local-" + LocalIdentity.Hex("facebook-token:" + person[0], 32) : ""; } }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
	{
		IsInitialized = true;
		if (onInitComplete != null) onInitComplete();
	}

	public static void ActivateApp() { }

	public static void Login(string scope = "", FacebookDelegate callback = null)
	{
		loggedInDevice = SystemInfo.deviceUniqueIdentifier;
		person = LocalIdentity.Person();
		users[UserId] = person[1];
		Answer(callback, new FBResult("{}"));
	}

	public static void Logout() { loggedInDevice = null; }

	static void Answer(FacebookDelegate callback, FBResult result)
	{
		if (callback != null) EngineLoop.Answer(() => callback(result));
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback = null)
	{
		FBResult result;
		if (IsLoggedIn && method == HttpMethod.GET && (query == "me" || query.StartsWith("me?")))
			result = new FBResult(Facebook.MiniJSON.Json.Serialize(User(UserId)));
		else if (IsLoggedIn && method == HttpMethod.GET && query.StartsWith("?ids="))
			result = new FBResult(Facebook.MiniJSON.Json.Serialize(query.Substring(5).Split('&')[0].Split(',').Where(users.ContainsKey).Distinct().ToDictionary(id => id, id => (object)User(id))));
		else
			result = new FBResult("{}", "The Graph API is not available");
		Answer(callback, result);
	}

	static Dictionary<string, object> User(string id)
	{
		string[] name = users[id].Split(' ', 2);
		return new Dictionary<string, object> { { "id", id }, { "first_name", name[0] }, { "last_name", name.Length > 1 ? name[1] : "" } };
	}

	public static void AppRequest(string message, string actionType = null, string objectId = null, string[] to = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		List<string> recipients = to != null ? new List<string>(to) : users.Keys.Where(user => user != UserId).ToList();
		if (!IsLoggedIn || recipients.Count == 0) { Answer(callback, new FBResult("{\"cancelled\":true}")); return; }
		var sent = new Dictionary<string, object> { { "request", (++requestsSent).ToString() }, { "to", recipients } };
		Answer(callback, new FBResult(Facebook.MiniJSON.Json.Serialize(sent)));
	}
}
