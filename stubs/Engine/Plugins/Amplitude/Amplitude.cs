// Stand-in for the Amplitude Unity SDK (analytics): accepts the calls and records nothing; it has no
// device id of its own, so callers fall back to theirs.
using System.Collections.Generic;

public class Amplitude
{
	static Amplitude instance;

	public static Amplitude Instance { get { return instance ?? (instance = new Amplitude()); } }

	public void init(string apiKey) { }
	public void setUserId(string userId) { }
	public void setUserProperties(IDictionary<string, object> properties) { }
	public string getDeviceId() { return null; }
}
