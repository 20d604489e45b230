// Stand-in for the Branch.io Unity SDK (deep links). Nothing goes over the network: getShortURL makes a
// local link and keeps it with its parameters (and its ~channel, ~feature, ~stage); a host marks a link
// as opened on this device (OpenLink, as a tap on it would), and the next initSession delivers that
// link's parameters (no link: empty parameters). Answers come on a later engine frame.
using System.Collections.Generic;
using UnityEngine;

public static class Branch
{
	public delegate void BranchCallbackWithParams(Dictionary<string, object> parameters, string error);
	public delegate void BranchCallbackWithUrl(string url, string error);

	static readonly Dictionary<string, Dictionary<string, object>> links = new Dictionary<string, Dictionary<string, object>>();
	static Dictionary<string, object> opened;

	/// <summary>For hosts: the link was tapped, so the app's next session starts from it. False for a link never made.</summary>
	public static bool OpenLink(string url)
	{
		Dictionary<string, object> parameters;
		if (!links.TryGetValue(url, out parameters)) return false;
		opened = new Dictionary<string, object>(parameters) { { "+clicked_branch_link", true } };
		return true;
	}

	public static void initSession(BranchCallbackWithParams callback)
	{
		Dictionary<string, object> parameters = opened ?? new Dictionary<string, object> { { "+clicked_branch_link", false } };
		opened = null;
		if (callback != null) EngineLoop.Answer(() => callback(parameters, null));
	}

	public static void setIdentity(string userId) { }

	public static void getShortURL(Dictionary<string, object> parameters, string channel, string feature, string stage, BranchCallbackWithUrl callback)
	{
		string url = "https://127.0.0.1/branch/" + (links.Count + 1);
		links[url] = new Dictionary<string, object>(parameters) { { "~channel", channel }, { "~feature", feature }, { "~stage", stage } };
		if (callback != null) EngineLoop.Answer(() => callback(url, null));
	}
}
