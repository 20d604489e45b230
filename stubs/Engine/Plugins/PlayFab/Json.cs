// Stand-in for PlayFab.Json (the PlayFab SDK's bundled JSON serializer): hands on to Newtonsoft.Json.
namespace PlayFab.Json
{
	public static class JsonConvert
	{
		public static T DeserializeObject<T>(string value)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(value);
		}
	}
}
