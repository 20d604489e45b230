// Stand-in for the PlayFab client SDK (PlayFab.PlayFabClientAPI, 2015-era callback API). Nothing goes
// over the network: accounts live in memory, shared by every account of the run. A login finds (or, when
// asked to, creates) the account for its custom id / Facebook / Google identity; user data, statistics,
// links and friends (added for both players) are stored and read back; leaderboards list every account's
// statistic (the friend leaderboard the caller and its friends), highest first. The title's cloud scripts
// that the game runs are answered from the same state: gifts (one per sender), friend requests and the
// inviter's invites, and other players' statistics. Each call is answered on a later engine frame.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab.ClientModels;

namespace PlayFab
{
	public enum PlayFabErrorCode
	{
		Success = 0,
		InvalidParams = 1000,
		AccountNotFound = 1001,
		UsernameNotAvailable = 1009,
		LinkedAccountAlreadyClaimed = 1012,
		InvalidFacebookToken = 1013,
		ServiceUnavailable = 1123,
		CloudScriptNotFound = 1184,
	}

	public class PlayFabError
	{
		public PlayFabErrorCode Error;
		public string ErrorMessage;
		public Dictionary<string, List<string>> ErrorDetails;
	}

	public static class PlayFabSettings
	{
		public static string TitleId;
	}

	public static class PlayFabClientAPI
	{
		class Account
		{
			public string Id, CustomId, FacebookId, GoogleId, GameCenterId, Username, Email, Password;
			public Dictionary<string, UserDataRecord> Data = new Dictionary<string, UserDataRecord>();
			public Dictionary<string, int> Stats = new Dictionary<string, int>();
			public HashSet<string> Friends = new HashSet<string>();
			// The cloud scripts' records: gifts by sender, friend requests by sender, invites by the other player.
			public Dictionary<string, UserDataRecord> Gifts = new Dictionary<string, UserDataRecord>();
			public Dictionary<string, UserDataRecord> Requests = new Dictionary<string, UserDataRecord>();
			public Dictionary<string, UserDataRecord> Invites = new Dictionary<string, UserDataRecord>();
			public List<string> GiftsDelivered = new List<string>();
		}

		static readonly List<Account> accounts = new List<Account>();
		static Account current;

		static void Reply<T>(Action<T> callback, T result)
		{
			if (callback != null) UnityEngine.EngineLoop.Answer(() => callback(result));
		}

		static void Fail(Action<PlayFabError> onError, PlayFabErrorCode code, string message)
		{
			Reply(onError, new PlayFabError { Error = code, ErrorMessage = message });
		}

		static bool LoggedIn(Action<PlayFabError> onError)
		{
			if (current == null) Fail(onError, PlayFabErrorCode.AccountNotFound, "Not logged in");
			return current != null;
		}

		static void Login(Predicate<Account> match, bool create, string seed, Action<Account> init, Action<LoginResult> onSuccess, Action<PlayFabError> onError)
		{
			Account a = accounts.Find(match);
			if (a == null && create)
			{
				a = new Account { Id = LocalIdentity.Hex(seed, 16) };
				init(a);
				accounts.Add(a);
			}
			if (a == null) { Fail(onError, PlayFabErrorCode.AccountNotFound, "User not found"); return; }
			current = a;
			Reply(onSuccess, new LoginResult { PlayFabId = a.Id, SessionTicket = "local-" + a.Id });
		}

		static string FacebookIdFor(string token) { return FB.IsLoggedIn && token == FB.AccessToken ? FB.UserId : null; }

		static string GoogleIdFor(string token)
		{
			var p = GooglePlayGames.PlayGamesPlatform.Instance;
			return p.IsAuthenticated() && token == p.GetAccessToken() ? p.GetUserId() : null;
		}

		public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> onSuccess, Action<PlayFabError> onError)
		{
			Login(a => a.CustomId == request.CustomId, request.CreateAccount, "custom:" + request.CustomId, a => a.CustomId = request.CustomId, onSuccess, onError);
		}

		public static void LoginWithFacebook(LoginWithFacebookRequest request, Action<LoginResult> onSuccess, Action<PlayFabError> onError)
		{
			string id = FacebookIdFor(request.AccessToken);
			if (id == null) { Fail(onError, PlayFabErrorCode.InvalidFacebookToken, "Invalid Facebook token"); return; }
			Login(a => a.FacebookId == id, request.CreateAccount, "facebook:" + id, a => a.FacebookId = id, onSuccess, onError);
		}

		public static void LoginWithGoogleAccount(LoginWithGoogleAccountRequest request, Action<LoginResult> onSuccess, Action<PlayFabError> onError)
		{
			string id = GoogleIdFor(request.AccessToken);
			if (id == null) { Fail(onError, PlayFabErrorCode.InvalidParams, "Invalid Google token"); return; }
			Login(a => a.GoogleId == id, request.CreateAccount, "google:" + id, a => a.GoogleId = id, onSuccess, onError);
		}

		public static void LoginWithPlayFab(LoginWithPlayFabRequest request, Action<LoginResult> onSuccess, Action<PlayFabError> onError)
		{
			Login(a => a.Username == request.Username && a.Password == request.Password, false, null, null, onSuccess, onError);
		}

		public static void RegisterPlayFabUser(RegisterPlayFabUserRequest request, Action<RegisterPlayFabUserResult> onSuccess, Action<PlayFabError> onError)
		{
			// Only a taken username is refused here, while PlayFab also rejects usernames outside
			// 3 to 20 characters and passwords shorter than 6.
			if (accounts.Exists(a => a.Username == request.Username)) { Fail(onError, PlayFabErrorCode.UsernameNotAvailable, "Username not available"); return; }
			current = new Account { Id = LocalIdentity.Hex("user:" + request.Username, 16), Username = request.Username, Email = request.Email, Password = request.Password };
			accounts.Add(current);
			Reply(onSuccess, new RegisterPlayFabUserResult { PlayFabId = current.Id, Username = current.Username });
		}

		public static void GetAccountInfo(GetAccountInfoRequest request, Action<GetAccountInfoResult> onSuccess, Action<PlayFabError> onError)
		{
			// Without a PlayFabId this reads the logged-in account, and with one it reads any
			// account; either way no login is needed, unlike PlayFab, which requires a session for
			// this call.
			Account a = request.PlayFabId == null ? current : accounts.Find(x => x.Id == request.PlayFabId);
			if (a == null) { Fail(onError, PlayFabErrorCode.AccountNotFound, "User not found"); return; }
			var info = new UserAccountInfo { PlayFabId = a.Id, Username = a.Username };
			if (a.CustomId != null) info.CustomIdInfo = new UserCustomIdInfo { CustomId = a.CustomId };
			if (a.FacebookId != null) info.FacebookInfo = new UserFacebookInfo { FacebookId = a.FacebookId };
			if (a.GoogleId != null) info.GoogleInfo = new UserGoogleInfo { GoogleId = a.GoogleId };
			if (a.GameCenterId != null) info.GameCenterInfo = new UserGameCenterInfo { GameCenterId = a.GameCenterId };
			if (a.Email != null) info.PrivateInfo = new UserPrivateAccountInfo { Email = a.Email };
			Reply(onSuccess, new GetAccountInfoResult { AccountInfo = info });
		}

		public static void GetUserPublisherData(GetUserDataRequest request, Action<GetUserDataResult> onSuccess, Action<PlayFabError> onError)
		{
			Account a = request.PlayFabId == null ? current : accounts.Find(x => x.Id == request.PlayFabId);
			if (a == null) { Fail(onError, PlayFabErrorCode.AccountNotFound, "User not found"); return; }
			var data = new Dictionary<string, UserDataRecord>();
			foreach (var kv in a.Data)
				if (request.Keys == null || request.Keys.Contains(kv.Key)) data[kv.Key] = kv.Value;
			Reply(onSuccess, new GetUserDataResult { Data = data });
		}

		public static void UpdateUserPublisherData(UpdateUserDataRequest request, Action<UpdateUserDataResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			if (request.Data != null)
				foreach (var kv in request.Data)
					current.Data[kv.Key] = new UserDataRecord { Value = kv.Value, LastUpdated = DateTime.UtcNow, Permission = request.Permission };
			Reply(onSuccess, new UpdateUserDataResult());
		}

		public static void GetUserStatistics(GetUserStatisticsRequest request, Action<GetUserStatisticsResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			Reply(onSuccess, new GetUserStatisticsResult { UserStatistics = new Dictionary<string, int>(current.Stats) });
		}

		public static void UpdateUserStatistics(UpdateUserStatisticsRequest request, Action<UpdateUserStatisticsResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			if (request.UserStatistics != null)
				foreach (var kv in request.UserStatistics) current.Stats[kv.Key] = kv.Value;
			Reply(onSuccess, new UpdateUserStatisticsResult());
		}

		static void Leaderboard(IEnumerable<Account> players, string statistic, int start, int max, Action<GetLeaderboardResult> onSuccess)
		{
			var list = new List<PlayerLeaderboardEntry>();
			int position = 0;
			foreach (Account a in players.Where(a => a.Stats.ContainsKey(statistic)).OrderByDescending(a => a.Stats[statistic]))
			{
				if (position >= start && list.Count < max) list.Add(new PlayerLeaderboardEntry { PlayFabId = a.Id, StatValue = a.Stats[statistic], Position = position });
				position++;
			}
			Reply(onSuccess, new GetLeaderboardResult { Leaderboard = list });
		}

		public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			// StartPosition and MaxResultsCount are used as given, with no upper limit, whereas
			// PlayFab returns at most 100 entries per call.
			Leaderboard(accounts, request.StatisticName, request.StartPosition, request.MaxResultsCount, onSuccess);
		}

		public static void GetFriendLeaderboard(GetFriendLeaderboardRequest request, Action<GetLeaderboardResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			Leaderboard(accounts.Where(a => a == current || current.Friends.Contains(a.Id)), request.StatisticName, request.StartPosition, request.MaxResultsCount, onSuccess);
		}

		public static void GetFriendsList(GetFriendsListRequest request, Action<GetFriendsListResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			// Only FriendPlayFabId is set for each friend, whereas PlayFab also fills in the
			// friend's names and linked-account details.
			Reply(onSuccess, new GetFriendsListResult { Friends = current.Friends.Select(id => new FriendInfo { FriendPlayFabId = id }).ToList() });
		}

		public static void AddFriend(AddFriendRequest request, Action<AddFriendResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			Account friend = accounts.Find(a => a.Id == request.FriendPlayFabId);
			if (friend == null || friend == current) { Fail(onError, PlayFabErrorCode.AccountNotFound, "User not found"); return; }
			current.Friends.Add(friend.Id);
			// The caller is also put on the friend's list, unlike PlayFab, whose friend lists are
			// one-way and leave the added player's list unchanged.
			friend.Friends.Add(current.Id);
			Reply(onSuccess, new AddFriendResult());
		}

		static string PlayFabIdWhere(Predicate<Account> match)
		{
			Account a = accounts.Find(match);
			return a == null ? null : a.Id;
		}

		public static void GetPlayFabIDsFromFacebookIDs(GetPlayFabIDsFromFacebookIDsRequest request, Action<GetPlayFabIDsFromFacebookIDsResult> onSuccess, Action<PlayFabError> onError)
		{
			// No login is needed here, though PlayFab requires a logged-in session for this
			// lookup.
			var data = new List<FacebookPlayFabIdPair>();
			foreach (string id in request.FacebookIDs) data.Add(new FacebookPlayFabIdPair { FacebookId = id, PlayFabId = PlayFabIdWhere(a => a.FacebookId == id) });
			Reply(onSuccess, new GetPlayFabIDsFromFacebookIDsResult { Data = data });
		}

		public static void GetPlayFabIDsFromGameCenterIDs(GetPlayFabIDsFromGameCenterIDsRequest request, Action<GetPlayFabIDsFromGameCenterIDsResult> onSuccess, Action<PlayFabError> onError)
		{
			var data = new List<GameCenterPlayFabIdPair>();
			foreach (string id in request.GameCenterIDs) data.Add(new GameCenterPlayFabIdPair { GameCenterId = id, PlayFabId = PlayFabIdWhere(a => a.GameCenterId == id) });
			Reply(onSuccess, new GetPlayFabIDsFromGameCenterIDsResult { Data = data });
		}

		public static void GetPlayFabIDsFromGoogleIDs(GetPlayFabIDsFromGoogleIDsRequest request, Action<GetPlayFabIDsFromGoogleIDsResult> onSuccess, Action<PlayFabError> onError)
		{
			var data = new List<GooglePlayFabIdPair>();
			foreach (string id in request.GoogleIDs) data.Add(new GooglePlayFabIdPair { GoogleId = id, PlayFabId = PlayFabIdWhere(a => a.GoogleId == id) });
			Reply(onSuccess, new GetPlayFabIDsFromGoogleIDsResult { Data = data });
		}

		public static void LinkFacebookAccount(LinkFacebookAccountRequest request, Action<LinkFacebookAccountResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			string id = FacebookIdFor(request.AccessToken);
			if (id == null) { Fail(onError, PlayFabErrorCode.InvalidFacebookToken, "Invalid Facebook token"); return; }
			Account other = accounts.Find(a => a != current && a.FacebookId == id);
			if (other != null && !request.ForceLink) { Fail(onError, PlayFabErrorCode.LinkedAccountAlreadyClaimed, "Facebook account already linked to another player"); return; }
			if (other != null) other.FacebookId = null;
			current.FacebookId = id;
			Reply(onSuccess, new LinkFacebookAccountResult());
		}

		public static void LinkGoogleAccount(LinkGoogleAccountRequest request, Action<LinkGoogleAccountResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			string id = GoogleIdFor(request.AccessToken);
			if (id == null) { Fail(onError, PlayFabErrorCode.InvalidParams, "Invalid Google token"); return; }
			if (accounts.Exists(a => a != current && a.GoogleId == id)) { Fail(onError, PlayFabErrorCode.LinkedAccountAlreadyClaimed, "Google account already linked to another player"); return; }
			current.GoogleId = id;
			Reply(onSuccess, new LinkGoogleAccountResult());
		}

		public static void UnlinkFacebookAccount(UnlinkFacebookAccountRequest request, Action<UnlinkFacebookAccountResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			// This succeeds even when no Facebook account is linked, where PlayFab answers with an
			// account-not-linked error.
			current.FacebookId = null;
			Reply(onSuccess, new UnlinkFacebookAccountResult());
		}

		public static void UnlinkGameCenterAccount(UnlinkGameCenterAccountRequest request, Action<UnlinkGameCenterAccountResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			current.GameCenterId = null;
			Reply(onSuccess, new UnlinkGameCenterAccountResult());
		}

		public static void UnlinkGoogleAccount(UnlinkGoogleAccountRequest request, Action<UnlinkGoogleAccountResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			current.GoogleId = null;
			Reply(onSuccess, new UnlinkGoogleAccountResult());
		}

		public static void GetCloudScriptUrl(GetCloudScriptUrlRequest request, Action<GetCloudScriptUrlResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			// The result carries no Url, whereas PlayFab returns the address of the title's cloud
			// script endpoint.
			Reply(onSuccess, new GetCloudScriptUrlResult());
		}

		static UserDataRecord Record(string value) { return new UserDataRecord { Value = value, LastUpdated = DateTime.UtcNow }; }

		public static void RunCloudScript(RunCloudScriptRequest request, Action<RunCloudScriptResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			var args = request.Params as IDictionary<string, object> ?? new Dictionary<string, object>();
			object value;
			string otherId = args.TryGetValue(args.ContainsKey("toPlayerId") ? "toPlayerId" : "fromPlayerId", out value) ? value as string : null;
			Account other = accounts.Find(a => a.Id == otherId);
			if (otherId != null && other == null) { Fail(onError, PlayFabErrorCode.AccountNotFound, "User not found"); return; }
			object result = new Dictionary<string, object>();
			switch (request.ActionId)
			{
				case "onLogin": break;
				case "sendGift": other.Gifts[current.Id] = Record(args["gift"] as string); break;
				case "getGifts": result = new Dictionary<string, UserDataRecord>(current.Gifts); current.GiftsDelivered = current.Gifts.Keys.ToList(); break;
				case "getGiftsAck":
					result = current.GiftsDelivered.Where(key => current.Gifts.Remove(key)).ToList();
					current.GiftsDelivered = new List<string>();
					break;
				case "sendFriendRequest":
					other.Requests[current.Id] = Record(args["message"] as string);
					current.Invites[other.Id] = Record("sent");
					break;
				case "addFriendRequest":
					current.Requests[other.Id] = Record("");
					other.Invites[current.Id] = Record("sent");
					break;
				case "getFriendRequests": result = current.Requests; break;
				case "acceptFriendRequest":
					current.Requests.Remove(other.Id);
					other.Invites[current.Id] = Record("accepted");
					break;
				case "rejectFriendRequest": current.Requests.Remove(other.Id); break;
				case "getFriendInvites": result = current.Invites; break;
				case "friendInviteProcessed": current.Invites.Remove(other.Id); break;
				case "getStatsForPlayers":
					var stats = new Dictionary<string, Dictionary<string, int>>();
					foreach (object id in (IEnumerable<object>)args["playFabIds"])
					{
						Account a = accounts.Find(x => x.Id == (string)id);
						stats[(string)id] = a == null ? new Dictionary<string, int>() : new Dictionary<string, int>(a.Stats);
					}
					result = stats;
					break;
				default: Fail(onError, PlayFabErrorCode.CloudScriptNotFound, "Cloud script action not found: " + request.ActionId); return;
			}
			string encoded = Newtonsoft.Json.JsonConvert.SerializeObject(result, new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore });
			Reply(onSuccess, new RunCloudScriptResult { ResultsEncoded = encoded, ActionLog = "" });
		}
	}
}
