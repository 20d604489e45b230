// Stand-in for the Amplitude Unity SDK (analytics): nothing is sent; the key, the user id and each call's user
// properties are kept (UserProperties) for a host to read. It has no device id of its own, so callers fall
// back to theirs.
using System.Collections.Generic;

public class Amplitude
{
	static Amplitude instance;

	public static Amplitude Instance { get { return instance ?? (instance = new Amplitude()); } }

	public string ApiKey { get; private set; }
	public string UserId { get; private set; }
	public readonly List<IDictionary<string, object>> UserProperties = new List<IDictionary<string, object>>();

	public void init(string apiKey) { ApiKey = apiKey; }
	public void setUserId(string userId) { UserId = userId; }
	public void setUserProperties(IDictionary<string, object> properties) { UserProperties.Add(properties); }
	public string getDeviceId() { return null; }
}
