// Stand-in for the PlayFab client SDK (PlayFab.PlayFabClientAPI, 2015-era callback API). Nothing goes
// over the network: accounts live in memory for the run. A login finds (or, when asked to, creates)
// the account for its custom id / Facebook / Google identity; user data, statistics and links are
// stored and read back; leaderboards list only the logged-in player's own statistic; the friends list
// is empty. What needs other players or the title's cloud script answers through the error callback.
// Callbacks are called synchronously.
using System;
using System.Collections.Generic;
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
		}

		static readonly List<Account> accounts = new List<Account>();
		static Account current;

		static void Fail(Action<PlayFabError> onError, PlayFabErrorCode code, string message)
		{
			if (onError != null) onError(new PlayFabError { Error = code, ErrorMessage = message });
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
			if (onSuccess != null) onSuccess(new LoginResult { PlayFabId = a.Id, SessionTicket = "local-" + a.Id });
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
			if (accounts.Exists(a => a.Username == request.Username)) { Fail(onError, PlayFabErrorCode.UsernameNotAvailable, "Username not available"); return; }
			current = new Account { Id = LocalIdentity.Hex("user:" + request.Username, 16), Username = request.Username, Email = request.Email, Password = request.Password };
			accounts.Add(current);
			if (onSuccess != null) onSuccess(new RegisterPlayFabUserResult { PlayFabId = current.Id, Username = current.Username });
		}

		public static void GetAccountInfo(GetAccountInfoRequest request, Action<GetAccountInfoResult> onSuccess, Action<PlayFabError> onError)
		{
			Account a = request.PlayFabId == null ? current : accounts.Find(x => x.Id == request.PlayFabId);
			if (a == null) { Fail(onError, PlayFabErrorCode.AccountNotFound, "User not found"); return; }
			var info = new UserAccountInfo { PlayFabId = a.Id, Username = a.Username };
			if (a.CustomId != null) info.CustomIdInfo = new UserCustomIdInfo { CustomId = a.CustomId };
			if (a.FacebookId != null) info.FacebookInfo = new UserFacebookInfo { FacebookId = a.FacebookId };
			if (a.GoogleId != null) info.GoogleInfo = new UserGoogleInfo { GoogleId = a.GoogleId };
			if (a.GameCenterId != null) info.GameCenterInfo = new UserGameCenterInfo { GameCenterId = a.GameCenterId };
			if (a.Email != null) info.PrivateInfo = new UserPrivateAccountInfo { Email = a.Email };
			if (onSuccess != null) onSuccess(new GetAccountInfoResult { AccountInfo = info });
		}

		public static void GetUserPublisherData(GetUserDataRequest request, Action<GetUserDataResult> onSuccess, Action<PlayFabError> onError)
		{
			Account a = request.PlayFabId == null ? current : accounts.Find(x => x.Id == request.PlayFabId);
			if (a == null) { Fail(onError, PlayFabErrorCode.AccountNotFound, "User not found"); return; }
			var data = new Dictionary<string, UserDataRecord>();
			foreach (var kv in a.Data)
				if (request.Keys == null || request.Keys.Contains(kv.Key)) data[kv.Key] = kv.Value;
			if (onSuccess != null) onSuccess(new GetUserDataResult { Data = data });
		}

		public static void UpdateUserPublisherData(UpdateUserDataRequest request, Action<UpdateUserDataResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			if (request.Data != null)
				foreach (var kv in request.Data)
					current.Data[kv.Key] = new UserDataRecord { Value = kv.Value, LastUpdated = DateTime.UtcNow, Permission = request.Permission };
			if (onSuccess != null) onSuccess(new UpdateUserDataResult());
		}

		public static void GetUserStatistics(GetUserStatisticsRequest request, Action<GetUserStatisticsResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			if (onSuccess != null) onSuccess(new GetUserStatisticsResult { UserStatistics = new Dictionary<string, int>(current.Stats) });
		}

		public static void UpdateUserStatistics(UpdateUserStatisticsRequest request, Action<UpdateUserStatisticsResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			if (request.UserStatistics != null)
				foreach (var kv in request.UserStatistics) current.Stats[kv.Key] = kv.Value;
			if (onSuccess != null) onSuccess(new UpdateUserStatisticsResult());
		}

		static void Leaderboard(string statistic, int start, int max, Action<GetLeaderboardResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			var list = new List<PlayerLeaderboardEntry>();
			int value;
			if (start == 0 && max > 0 && current.Stats.TryGetValue(statistic, out value))
				list.Add(new PlayerLeaderboardEntry { PlayFabId = current.Id, StatValue = value, Position = 0 });
			if (onSuccess != null) onSuccess(new GetLeaderboardResult { Leaderboard = list });
		}

		public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> onSuccess, Action<PlayFabError> onError)
		{
			Leaderboard(request.StatisticName, request.StartPosition, request.MaxResultsCount, onSuccess, onError);
		}

		public static void GetFriendLeaderboard(GetFriendLeaderboardRequest request, Action<GetLeaderboardResult> onSuccess, Action<PlayFabError> onError)
		{
			Leaderboard(request.StatisticName, request.StartPosition, request.MaxResultsCount, onSuccess, onError);
		}

		public static void GetFriendsList(GetFriendsListRequest request, Action<GetFriendsListResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			if (onSuccess != null) onSuccess(new GetFriendsListResult { Friends = new List<FriendInfo>() });
		}

		public static void AddFriend(AddFriendRequest request, Action<AddFriendResult> onSuccess, Action<PlayFabError> onError)
		{
			Fail(onError, PlayFabErrorCode.AccountNotFound, "Other players are not available");
		}

		static string PlayFabIdWhere(Predicate<Account> match)
		{
			Account a = accounts.Find(match);
			return a == null ? null : a.Id;
		}

		public static void GetPlayFabIDsFromFacebookIDs(GetPlayFabIDsFromFacebookIDsRequest request, Action<GetPlayFabIDsFromFacebookIDsResult> onSuccess, Action<PlayFabError> onError)
		{
			var data = new List<FacebookPlayFabIdPair>();
			foreach (string id in request.FacebookIDs) data.Add(new FacebookPlayFabIdPair { FacebookId = id, PlayFabId = PlayFabIdWhere(a => a.FacebookId == id) });
			if (onSuccess != null) onSuccess(new GetPlayFabIDsFromFacebookIDsResult { Data = data });
		}

		public static void GetPlayFabIDsFromGameCenterIDs(GetPlayFabIDsFromGameCenterIDsRequest request, Action<GetPlayFabIDsFromGameCenterIDsResult> onSuccess, Action<PlayFabError> onError)
		{
			var data = new List<GameCenterPlayFabIdPair>();
			foreach (string id in request.GameCenterIDs) data.Add(new GameCenterPlayFabIdPair { GameCenterId = id, PlayFabId = PlayFabIdWhere(a => a.GameCenterId == id) });
			if (onSuccess != null) onSuccess(new GetPlayFabIDsFromGameCenterIDsResult { Data = data });
		}

		public static void GetPlayFabIDsFromGoogleIDs(GetPlayFabIDsFromGoogleIDsRequest request, Action<GetPlayFabIDsFromGoogleIDsResult> onSuccess, Action<PlayFabError> onError)
		{
			var data = new List<GooglePlayFabIdPair>();
			foreach (string id in request.GoogleIDs) data.Add(new GooglePlayFabIdPair { GoogleId = id, PlayFabId = PlayFabIdWhere(a => a.GoogleId == id) });
			if (onSuccess != null) onSuccess(new GetPlayFabIDsFromGoogleIDsResult { Data = data });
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
			if (onSuccess != null) onSuccess(new LinkFacebookAccountResult());
		}

		public static void LinkGoogleAccount(LinkGoogleAccountRequest request, Action<LinkGoogleAccountResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			string id = GoogleIdFor(request.AccessToken);
			if (id == null) { Fail(onError, PlayFabErrorCode.InvalidParams, "Invalid Google token"); return; }
			if (accounts.Exists(a => a != current && a.GoogleId == id)) { Fail(onError, PlayFabErrorCode.LinkedAccountAlreadyClaimed, "Google account already linked to another player"); return; }
			current.GoogleId = id;
			if (onSuccess != null) onSuccess(new LinkGoogleAccountResult());
		}

		public static void UnlinkFacebookAccount(UnlinkFacebookAccountRequest request, Action<UnlinkFacebookAccountResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			current.FacebookId = null;
			if (onSuccess != null) onSuccess(new UnlinkFacebookAccountResult());
		}

		public static void UnlinkGameCenterAccount(UnlinkGameCenterAccountRequest request, Action<UnlinkGameCenterAccountResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			current.GameCenterId = null;
			if (onSuccess != null) onSuccess(new UnlinkGameCenterAccountResult());
		}

		public static void UnlinkGoogleAccount(UnlinkGoogleAccountRequest request, Action<UnlinkGoogleAccountResult> onSuccess, Action<PlayFabError> onError)
		{
			if (!LoggedIn(onError)) return;
			current.GoogleId = null;
			if (onSuccess != null) onSuccess(new UnlinkGoogleAccountResult());
		}

		public static void GetCloudScriptUrl(GetCloudScriptUrlRequest request, Action<GetCloudScriptUrlResult> onSuccess, Action<PlayFabError> onError)
		{
			Fail(onError, PlayFabErrorCode.ServiceUnavailable, "Cloud script is not available");
		}

		public static void RunCloudScript(RunCloudScriptRequest request, Action<RunCloudScriptResult> onSuccess, Action<PlayFabError> onError)
		{
			Fail(onError, PlayFabErrorCode.ServiceUnavailable, "Cloud script is not available");
		}
	}
}
