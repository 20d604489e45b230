// Stand-in for the Google Play Games plugin for Unity. Nothing goes over the network: Authenticate
// signs in the person the host chose for this device (LocalIdentity: UNITY_SIGN_IN_PERSON, else the device's own
// user), with no friends: id and token are made from the person's id, the name is the person's. Achievements are kept in memory for the ids the host registers (RegisterAchievement, as
// the game's Play Console entries would be): progress 0 reveals, a percentage of an incremental one sets its
// steps (100 unlocks), 100 unlocks a standard one; each report answers on a later frame. An id not registered
// answers null and failure. ShowAchievementsUI counts that it was asked (AchievementsUIShown) and shows nothing.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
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
		internal string[] person;
		public bool authenticated { get; internal set; }
		public string id { get { return authenticated ? LocalIdentity.Hex("google:" + person[0], 20) : "0"; } }
		public string userName { get { return authenticated ? person[1] : ""; } }

		public void Authenticate(Action<bool> callback)
		{
			person = LocalIdentity.Person();
			authenticated = true;
			if (callback != null) callback(true);
		}
	}

	public class PlayGamesPlatform
	{
		static PlayGamesPlatform instance;
		static readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();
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
		public string GetAccessToken() { return user.authenticated ? "local-" + LocalIdentity.Hex("google-token:" + user.person[0], 32) : null; }
		public static int AchievementsUIShown { get; private set; }

		/// <summary>For hosts: an achievement of the game's catalogue, hidden and locked; more than one step makes it incremental.</summary>
		public static void RegisterAchievement(string achievementId, string name, int totalSteps)
		{
			achievements[achievementId] = new Achievement { Id = achievementId, Name = name, IsIncremental = totalSteps > 1, TotalSteps = totalSteps > 1 ? totalSteps : 0 };
		}

		public Achievement GetAchievement(string achievementId)
		{
			Achievement achievement;
			return achievements.TryGetValue(achievementId, out achievement) ? achievement : null;
		}

		public void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			Achievement achievement = GetAchievement(achievementId);
			bool known = achievement != null && user.authenticated;
			EngineLoop.Answer(() => {
				if (known) {
					achievement.IsRevealed = true;
					if (achievement.IsIncremental)
						achievement.CurrentSteps = Math.Min(achievement.TotalSteps, Math.Max(achievement.CurrentSteps, (int)Math.Round(progress / 100 * achievement.TotalSteps)));
					achievement.IsUnlocked |= achievement.IsIncremental ? achievement.CurrentSteps == achievement.TotalSteps : progress >= 100;
				}
				if (callback != null) callback(known);
			});
		}

		public void ShowAchievementsUI() { AchievementsUIShown++; }
	}
}
