// Stand-in for the PlayFab SDK's request/result models (PlayFab.ClientModels, 2015-era API):
// plain data holders with the fields the game sets and reads.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
	/// <summary>
	/// Only Public exists here, while PlayFab's enum puts Private first, so a default value
	/// differs.
	/// </summary>
	public enum UserDataPermission { Public }

	public class UserDataRecord { public string Value { get; set; } public DateTime LastUpdated { get; set; } public UserDataPermission? Permission { get; set; } }
	public class UserCustomIdInfo { public string CustomId { get; set; } }
	public class UserFacebookInfo { public string FacebookId { get; set; } }
	public class UserGoogleInfo { public string GoogleId { get; set; } }
	public class UserGameCenterInfo { public string GameCenterId { get; set; } }
	public class UserSteamInfo { public string SteamId { get; set; } }
	public class UserPrivateAccountInfo { public string Email { get; set; } }
	public class UserAccountInfo
	{
		public string PlayFabId { get; set; }
		public string Username { get; set; }
		public UserCustomIdInfo CustomIdInfo { get; set; }
		public UserFacebookInfo FacebookInfo { get; set; }
		public UserGoogleInfo GoogleInfo { get; set; }
		public UserGameCenterInfo GameCenterInfo { get; set; }
		public UserSteamInfo SteamInfo { get; set; }
		public UserPrivateAccountInfo PrivateInfo { get; set; }
	}
	public class PlayerLeaderboardEntry { public string PlayFabId { get; set; } public int StatValue { get; set; } public int Position { get; set; } }
	public class FriendInfo { public string FriendPlayFabId { get; set; } }
	public class FacebookPlayFabIdPair { public string FacebookId { get; set; } public string PlayFabId { get; set; } }
	public class GameCenterPlayFabIdPair { public string GameCenterId { get; set; } public string PlayFabId { get; set; } }
	public class GooglePlayFabIdPair { public string GoogleId { get; set; } public string PlayFabId { get; set; } }

	public class LoginResult { public string PlayFabId { get; set; } public string SessionTicket { get; set; } }
	public class LoginWithCustomIDRequest { public string TitleId { get; set; } public string CustomId { get; set; } public bool CreateAccount { get; set; } }
	public class LoginWithFacebookRequest { public string TitleId { get; set; } public string AccessToken { get; set; } public bool CreateAccount { get; set; } }
	public class LoginWithGoogleAccountRequest { public string TitleId { get; set; } public string AccessToken { get; set; } public bool CreateAccount { get; set; } }
	public class LoginWithPlayFabRequest { public string TitleId { get; set; } public string Username { get; set; } public string Password { get; set; } }
	public class RegisterPlayFabUserRequest { public string TitleId { get; set; } public string Username { get; set; } public string Email { get; set; } public string Password { get; set; } }
	public class RegisterPlayFabUserResult { public string PlayFabId { get; set; } public string Username { get; set; } }
	public class GetAccountInfoRequest { public string PlayFabId { get; set; } }
	public class GetAccountInfoResult { public UserAccountInfo AccountInfo { get; set; } }
	public class GetUserDataRequest { public string PlayFabId { get; set; } public List<string> Keys { get; set; } }
	public class GetUserDataResult { public Dictionary<string, UserDataRecord> Data { get; set; } }
	public class UpdateUserDataRequest { public Dictionary<string, string> Data { get; set; } public UserDataPermission? Permission { get; set; } }
	public class UpdateUserDataResult { }
	public class GetUserStatisticsRequest { }
	public class GetUserStatisticsResult { public Dictionary<string, int> UserStatistics { get; set; } }
	public class UpdateUserStatisticsRequest { public Dictionary<string, int> UserStatistics { get; set; } }
	public class UpdateUserStatisticsResult { }
	public class GetLeaderboardRequest { public string StatisticName { get; set; } public int StartPosition { get; set; } public int MaxResultsCount { get; set; } }
	public class GetFriendLeaderboardRequest { public string StatisticName { get; set; } public int StartPosition { get; set; } public int MaxResultsCount { get; set; } public bool IncludeFacebookFriends { get; set; } }
	public class GetLeaderboardResult { public List<PlayerLeaderboardEntry> Leaderboard { get; set; } }
	public class GetFriendsListRequest { public bool IncludeFacebookFriends { get; set; } public bool IncludeSteamFriends { get; set; } }
	public class GetFriendsListResult { public List<FriendInfo> Friends { get; set; } }
	public class AddFriendRequest { public string FriendPlayFabId { get; set; } }
	public class AddFriendResult { }
	public class GetPlayFabIDsFromFacebookIDsRequest { public List<string> FacebookIDs { get; set; } }
	public class GetPlayFabIDsFromFacebookIDsResult { public List<FacebookPlayFabIdPair> Data { get; set; } }
	public class GetPlayFabIDsFromGameCenterIDsRequest { public List<string> GameCenterIDs { get; set; } }
	public class GetPlayFabIDsFromGameCenterIDsResult { public List<GameCenterPlayFabIdPair> Data { get; set; } }
	public class GetPlayFabIDsFromGoogleIDsRequest { public List<string> GoogleIDs { get; set; } }
	public class GetPlayFabIDsFromGoogleIDsResult { public List<GooglePlayFabIdPair> Data { get; set; } }
	public class LinkFacebookAccountRequest { public string AccessToken { get; set; } public bool ForceLink { get; set; } }
	public class LinkFacebookAccountResult { }
	public class LinkGoogleAccountRequest { public string AccessToken { get; set; } }
	public class LinkGoogleAccountResult { }
	public class UnlinkFacebookAccountRequest { }
	public class UnlinkFacebookAccountResult { }
	public class UnlinkGameCenterAccountRequest { }
	public class UnlinkGameCenterAccountResult { }
	public class UnlinkGoogleAccountRequest { }
	public class UnlinkGoogleAccountResult { }
	public class GetCloudScriptUrlRequest { public int Version { get; set; } }
	public class GetCloudScriptUrlResult { }
	public class RunCloudScriptRequest { public string ActionId { get; set; } public object Params { get; set; } }
	public class RunCloudScriptResult { public string ResultsEncoded { get; set; } public string ActionLog { get; set; } }
}
