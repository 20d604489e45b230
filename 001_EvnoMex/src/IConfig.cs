/*
 * Keyed store of IDictionary records, with Load, LoadLocally and loaded and failed events.
 */
using System.Collections;

public interface IConfig
{
	event ConfigLoaded OnConfigLoaded;

	event ConfigFailed OnConfigFailed;

	void Add(string key, IDictionary records);

	IDictionary Get(string key);

	IDictionary Get<T>() where T : class;

	void Load();

	void LoadLocally();
}
