// Stand-in for the Google Play Games plugin for Unity. Nothing goes over the network: Authenticate
// signs in one local user (id and token derived from the device id, name from the local account)
// with no friends. There is no achievement catalogue here, so GetAchievement answers null and
// progress reports answer failure; the achievements UI shows nothing.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
		}
	}

	public class Achievement
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public bool IsIncremental { get; set; }
		public bool IsRevealed { get; set; }
		public bool IsUnlocked { get; set; }
		public int CurrentSteps { get; set; }
		public int TotalSteps { get; set; }
	}
}

namespace GooglePlayGames
{
	public class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get; internal set; }
		public string id { get { return authenticated ? LocalIdentity.DeviceHex("google", 20) : "0"; } }
		public string userName { get { return authenticated ? LocalIdentity.UserName : ""; } }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			if (callback != null) callback(true);
		}
	}

	public class PlayGamesPlatform
	{
		static PlayGamesPlatform instance;
		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

		public static void InitializeInstance(PlayGamesClientConfiguration configuration) { instance = new PlayGamesPlatform(); }

		public ILocalUser localUser { get { return user; } }
		public void Authenticate(Action<bool> callback) { user.Authenticate(callback); }
		public bool IsAuthenticated() { return user.authenticated; }
		public void SignOut() { user.authenticated = false; }
		public string GetUserId() { return user.id; }
		public string GetUserDisplayName() { return user.userName; }
		public string GetUserImageUrl() { return null; }
		public string GetAccessToken() { return user.authenticated ? "local-" + LocalIdentity.DeviceHex("google-token", 32) : null; }
		public Achievement GetAchievement(string achievementId) { return null; }

		public void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			if (callback != null) callback(false);
		}

		public void ShowAchievementsUI() { }
	}
}
