/*
 * Boots the game and checks that push registration and analytics reach their services. The first
 * test waits for the server's notification token map to hold the player's uid, then compares that
 * token with the push registration id. The second test checks the analytics user ids and the
 * Platform property. It then feeds two raptor pictures and looks for an Objective_Completed event
 * among those sent after a saved count.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Cloud.Analytics;
using Xunit;

// The plug-in services that are not rebuilt (push, analytics) answer the game from their stand-ins' state.
public class PluginTests
{
	[Fact]
	public void TheStartRegistersForPushAndTheTokenReachesTheGameServer()
	{
		using (GameBoot boot = new GameBoot()) {
			Assert.True(boot.Start());
			string uid = RPCService.GetUID();
			Dictionary<string, string> tokens = boot.Server.NotificationTokens;
			// Frames run until the map holds the uid or the limit of 10 is reached; a false result
			// fails the test.
			Assert.True(boot.RunUntil(() => { lock (tokens) return tokens.ContainsKey(uid); }, 10));
			Assert.Equal(GoogleCloudMessageService.instance.registrationId, tokens[uid]);
			Assert.NotEmpty(tokens[uid]);
		}
	}

	[Fact]
	public void AnalyticsKeepThePlayerAndTheEventsTheGameSends()
	{
		using (GameBoot boot = new GameBoot()) {
			Assert.True(boot.Start());
			string uid = RPCService.GetUID();
			Assert.Equal(uid, Amplitude.Instance.UserId);
			Assert.Equal(uid, UnityAnalytics.UserId);
			Assert.Equal(PlatformUtil.GetPlatform(), Amplitude.Instance.UserProperties.Last()["Platform"]);
			// Counting first lets Skip(sent) see only events the pictures cause, not those the
			// start sent.
			int sent = UnityAnalytics.Events.Count;

			// Two good pictures of the raptor complete the first objective of its achievement.
			for (int shot = 0; shot < 2; shot++)
				boot.Game.PlayerObjectivesManager.TrackProgress("picture-Raptor", 1, new Dictionary<string, object> { ["score"] = 9f });

			Assert.True(boot.RunUntil(() => UnityAnalytics.Events.Skip(sent).Any(e => e.Key == "Objective_Completed"), 10));
			IDictionary<string, object> completed = UnityAnalytics.Events.Skip(sent).First(e => e.Key == "Objective_Completed").Value;
			Assert.Equal("ach_raptor", completed["Achievement_Uid"]);
			Assert.Equal("ach_raptor_1", completed["Objective_Uid"]);
		}
	}
}
