/*
 * Declares social features: friend requests with loaded and failed events, picture sharing from a
 * Texture2D or a file path, invites, leaderboards by LeaderboardType, and linking Google, Facebook
 * and Game Center accounts.
 */
using UnityEngine;
using System.Collections.Generic;
using static MinoVo.Social.Inbox;
using static MinoVo.Social;

public interface ISocialManager
{
	event PictureShared OnPictureShared;
	event FriendsRequestLoaded OnFriendsRequestLoaded;
	event FriendsRequestFailed OnFriendsRequestFailed;
	List<FriendRequest> FriendRequests { get; }

	void Init ();
	bool HasFriendRequest ();
	bool HasLoadedFriendRequest ();
	/// <summary>
	/// Share screen defaults to an empty string in both SharePicture overloads, and the invite
	/// screen does the same in SendInvite.
	/// </summary>
	void SharePicture (Texture2D picture, string shareScreen= "");
    void SharePicture(string path, string shareScreen = "");
    void SendInvite(string inviteScreen = "");
	void AcceptFriendRequest (FriendRequest friendRequest);
	void RejectFriendRequest (FriendRequest friendRequest);
    void LoadLeaderboards();
    void LoadLeaderboard(LeaderboardType type);
    List<LeaderboardPlayerStats> GetLeaderboard(LeaderboardType type);
    /// <summary>
    /// Each link method takes three optional callbacks, for success, already linked (with an int
    /// argument) and failure, so callers may pass none of them.
    /// </summary>
    void LinkGoogleAccount(System.Action onSuccess = null, System.Action<int> onAlreadyLinked = null, System.Action onFailed = null);
    void LinkFacebookAccount(System.Action onSuccess = null, System.Action<int> onAlreadyLinked = null, System.Action onFailed = null);
    void LinkGameCenterAccount(System.Action onSuccess = null, System.Action<int> onAlreadyLinked = null, System.Action onFailed = null);
    bool ShouldShowSocialButton();
}
