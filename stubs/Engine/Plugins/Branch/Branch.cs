// Stand-in for the Branch.io Unity SDK (deep links): accepts the calls and records nothing. There is
// no link service here, so session start and short-URL requests answer with an error.
using System.Collections.Generic;

public static class Branch
{
	public delegate void BranchCallbackWithParams(Dictionary<string, object> parameters, string error);
	public delegate void BranchCallbackWithUrl(string url, string error);

	const string Unavailable = "Branch is not available";

	public static void initSession(BranchCallbackWithParams callback)
	{
		if (callback != null) callback(null, Unavailable);
	}

	public static void setIdentity(string userId) { }

	public static void getShortURL(Dictionary<string, object> parameters, string channel, string feature, string stage, BranchCallbackWithUrl callback)
	{
		if (callback != null) callback(null, Unavailable);
	}
}
