/*
 * Connects the player to social services: it loads and holds incoming friend requests, shares
 * pictures and invites through the native sharing plugin, caches leaderboards, links platform
 * accounts and pushes album statistics. SetPlayer, SetPlayerObjectivesManager and SetLuaManager
 * supply collaborators that later calls dereference, and Init must run before
 * ShouldShowSocialButton because it loads socialConfig. Init subscribes to notifications, and once
 * the social user loads, the friend requests, friends and statistics are requested. Picture
 * scoring and new-request events keep stats and the request list current from then on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static MinoVo.Social;
using static MinoVo.Social.Inbox;
using PBConfig;
using Singleton;
using UnityEngine;
using UnityEngine.Events;
using VoxelBusters.NativePlugins;

public class SocialManager : IPlayerRequired, ISocialManager, ISocialManagerPredicates
{
	public event PictureShared OnPictureShared;
	
	public event FriendsRequestLoaded OnFriendsRequestLoaded;
	public event FriendsRequestFailed OnFriendsRequestFailed;

	private IPlayer player;
	/// <summary>
	/// Null means not loaded yet: it starts null, is reset to null when new requests arrive, and
	/// becomes an empty list on a failed fetch.
	/// </summary>
	private List<FriendRequest> friendRequestReceived;
	private PlayerObjectivesManager playerObjectivesManager;
	private LuaManager luaManager;
	private SocialConfig socialConfig;

	/// <summary>
	/// Removes two of the handlers Init adds; OnSocialUserLoaded removes its own subscription when
	/// it runs.
	/// </summary>
	~SocialManager()
	{
		Inbox.OnNewFriendRequests -= OnNewFriendRequests;
		NotificationCenter.OnTutorialBeginnerEnded -= OnTutorialBeginnerEnded;
	}

	public List<FriendRequest> FriendRequests
	{
		get { return friendRequestReceived; }
	}

	public void SetLuaManager(LuaManager luaManager)
	{
		this.luaManager = luaManager;
	}

	public void SetPlayer(IPlayer player)
	{
		this.player = player;
	}

	public void SetPlayerObjectivesManager(PlayerObjectivesManager playerObjectivesManager)
	{
		this.playerObjectivesManager = playerObjectivesManager;
	}

	/// <summary>
	/// Filled only by the load callbacks; each successful load overwrites the entry for its type,
	/// and entries are never removed.
	/// </summary>
	private Dictionary<LeaderboardType, List<LeaderboardPlayerStats>> _cachedLeaderboards = new Dictionary<LeaderboardType, List<LeaderboardPlayerStats>>();

	/// <summary>
	/// Returns null for any type whose leaderboard has not yet loaded successfully.
	/// </summary>
	public List<LeaderboardPlayerStats> GetLeaderboard(LeaderboardType type)
	{
		List<LeaderboardPlayerStats> leaderboard;
		if (_cachedLeaderboards.TryGetValue(type, out leaderboard))
		{
			return leaderboard;
		}
		return null;
	}

	/// <summary>
	/// Both config lookups cast with "as", so a missing or mistyped "Museum" entry surfaces here as
	/// a null dereference on the next line.
	/// </summary>
	public void Init()
	{
		IConfig config = ConfigProvider.GetConfig();

		MuseumConfig museumConfig = config.Get<MuseumConfig>()["Museum"] as MuseumConfig;
		Platform.pushServerURL = museumConfig.PushServerURL;
		Debug.Log(Platform.pushServerURL);

		socialConfig = config.Get<SocialConfig>()["Social"] as SocialConfig;

		NotificationCenter.OnSocialUserLoaded += OnSocialUserLoaded;
		Inbox.OnNewFriendRequests += OnNewFriendRequests;
		NotificationCenter.OnPictureScored += OnPictureScored;
		NotificationCenter.OnTutorialBeginnerEnded += OnTutorialBeginnerEnded;
	}

	/// <summary>
	/// Does nothing while the list is unloaded (null); otherwise removes the request locally before
	/// accepting it and counts it for objectives and player stats.
	/// </summary>
	public void AcceptFriendRequest(FriendRequest friendRequest)
	{
		if (friendRequestReceived != null)
		{
			friendRequestReceived.Remove(friendRequest);
			friendRequest.accept();
			playerObjectivesManager.TrackProgress(ObjectiveMessages.ACCEPT_FRIEND_REQUEST, 1f, null);
			player.NumFriendRequestAccepted++;
		}
	}

	/// <summary>
	/// Mirrors AcceptFriendRequest but bumps only the rejected counter; no objective progress is
	/// tracked.
	/// </summary>
	public void RejectFriendRequest(FriendRequest friendRequest)
	{
		if (friendRequestReceived != null)
		{
			friendRequestReceived.Remove(friendRequest);
			friendRequest.reject();
			player.NumFriendRequestRejected++;
		}
	}

	public int FriendRequestsCount()
	{
		int count = 0;

		if (friendRequestReceived != null)
		{
			count = friendRequestReceived.Count;
		}

		return count;
	}

	public bool HasFriendRequest()
	{
		return friendRequestReceived != null && friendRequestReceived.Count > 0;
	}

	public bool HasLoadedFriendRequest()
	{
		return friendRequestReceived != null;
	}

	public bool HasCreatedSocialProfile()
	{
		return MinoVo.Social.localUser != null && MinoVo.Social.localUser.IsLinkedWithAnyPlatform() && MinoVo.Social.localUser.HasSetupProfile();
	}

	public bool ShouldShowSocialButton()
	{
		// An empty or missing predicate shows the button; otherwise the cached Lua evaluation
		// decides.
		bool result = true;

		if (!string.IsNullOrEmpty(socialConfig.HUDPredicate))
		{
			result = luaManager.CachedEvaluateExpression(socialConfig.HUDPredicate);
		}

		return result;
	}

	public void SharePicture(Texture2D picture, string shareScreen = "")
	{
		// Only one pending share is remembered, so a second share started before the first
		// finishes overwrites the screen name used when the first completes.
		lastShareScreen = shareScreen;
		string tweet = Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("SHARE_MESSAGE");
		NPBinding.UI.SetPopoverPointAtLastTouchPosition();
		NPBinding.Sharing.ShareImageOnSocialNetwork(tweet, picture, FinishedSharing);
	}

	public void SharePicture(string path, string shareScreen = "")
	{
		lastShareScreen = shareScreen;
		string tweet = Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("SHARE_MESSAGE");
		NPBinding.UI.SetPopoverPointAtLastTouchPosition();
		NPBinding.Sharing.ShareImageOnSocialNetwork(tweet, path, FinishedSharing);
	}

	private string lastShareScreen = string.Empty;

	private void FinishedSharing(eShareResult _result)
	{
		// Values are wrapped in single quotes, so a shareScreen of "Album" is sent as "'Album'".
		Dictionary<string, object> props = new Dictionary<string, object>();
		props["ShareScren"] = string.Format("'{0}'", lastShareScreen);
		props["Channel"] = string.Format("'{0}'", _result.ToString());
		playerObjectivesManager.TrackProgress(ObjectiveMessages.PICTURE_SHARED, 1f, props);
		player.IncSharingCounter();

		if (OnPictureShared != null)
		{
			OnPictureShared.Invoke();
		}
	}

	private string lastInviteScreen = string.Empty;
	
	public void SendInvite(string inviteScreen = "")
	{
		// Loaded from Resources on every call rather than kept.
		Texture2D inviteImage = Resources.Load<Texture2D>("app_icon");

		lastInviteScreen = inviteScreen;
		string tweet = Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("INVITE_MESSAGE");
		NPBinding.UI.SetPopoverPointAtLastTouchPosition();
		NPBinding.Sharing.ShareImageOnSocialNetwork(tweet, inviteImage, FinishedInvite);
	}

	/// <summary>
	/// The notification fires even when the result is null, in which case the cache keeps any
	/// earlier leaderboard for that type.
	/// </summary>
	public void LoadLeaderboard(LeaderboardType type)
	{
		Leaderboard.GetLeaderboard(type, "AlbumScore",
			(leaderboard) =>
			{
				if (leaderboard != null)
				{
					_cachedLeaderboards[type] = leaderboard;
				}

				NotificationCenter.TriggerOnLeaderboardLoaded(type);
			});
	}

	public void LoadLeaderboards()
	{
		// Shared by both callbacks. If Global arrives first the counter goes to 1, and Friends
		// takes it to 2 and fires the combined notification once. If either callback gets null,
		// the counter never reaches 2 and the notification never fires.
		int numLeaderboardsLoaded = 0;

		Leaderboard.GetLeaderboard(LeaderboardType.Global, "AlbumScore",
			(leaderboard) =>
			{
				if (leaderboard != null)
				{
					_cachedLeaderboards[LeaderboardType.Global] = leaderboard;
					if (++numLeaderboardsLoaded >= 2)
					{
						NotificationCenter.TriggerOnLeaderboardsLoaded();
					}
				}
			});

		Leaderboard.GetLeaderboard(LeaderboardType.Friends, "AlbumScore",
			(leaderboard) =>
			{
				if (leaderboard != null)
				{
					_cachedLeaderboards[LeaderboardType.Friends] = leaderboard;
					if (++numLeaderboardsLoaded >= 2)
					{
						NotificationCenter.TriggerOnLeaderboardsLoaded();
					}
				}
			});
	}

	/// <summary>
	/// onAlreadyLinked receives the button index pressed in the already-linked modal. Unlike the
	/// other two link methods, success here also triggers the Google Play login notification.
	/// </summary>
	public void LinkGoogleAccount(Action onSuccess = null, Action<int> onAlreadyLinked = null, Action onFailed = null)
	{
		MinoVo.Social.localUser.LinkGoogleAccount(
			() =>
			{
				ActivityDimmer.Hide();
				PicSync.EnableFeature();
				if (onSuccess != null) onSuccess();
				LogLinkAccount("Google");
				NotificationCenter.TriggerOnGooglePlayLogin();
			}, 
			error =>
			{
				HandleLinkAccountFailed("Google", error, onAlreadyLinked, onFailed);
			},
			false,
			false);
	}

	public void LinkGameCenterAccount(Action onSuccess = null, Action<int> onAlreadyLinked = null, Action onFailed = null)
	{
		MinoVo.Social.localUser.LinkGameCenterAccount(
			() =>
			{
				ActivityDimmer.Hide();
				PicSync.EnableFeature();
				if (onSuccess != null) onSuccess();
				LogLinkAccount("GameCenter");
			}, 
			error =>
			{
				HandleLinkAccountFailed("GameCenter", error, onAlreadyLinked, onFailed);
			});
	}

	public void LinkFacebookAccount(Action onSuccess = null, Action<int> onAlreadyLinked = null, Action onFailed = null)
	{
		MinoVo.Social.localUser.LinkFacebookAccount(
			() =>
			{
				ActivityDimmer.Hide();
				PicSync.EnableFeature();
				if (onSuccess != null) onSuccess();
				LogLinkAccount("FB");
			}, 
			error =>
			{
				HandleLinkAccountFailed("Facebook", error, onAlreadyLinked, onFailed);
			},
			false);
	}

	/// <summary>
	/// Hides the dimmer before any modal. For a claimed account the body text key is built from the
	/// upper-cased platform, e.g. "GameCenter" gives SETTINGS_GAMECENTER_ALREADYLINKED. Any other
	/// error shows a single-button modal whose callback runs onFailed regardless of the button.
	/// </summary>
	private void HandleLinkAccountFailed(string platform, Error error, Action<int> onAlreadyLinked, Action onFailed)
	{
		ActivityDimmer.Hide();
		if (error.code == ErrorCode.LinkedAccountAlreadyClaimed)
		{
			GenericModalController.CreateTemporary(
				texId1: "SETTINGS_ACCOUNT_LINK_FAILED",
				texId2: string.Format("SETTINGS_{0}_ALREADYLINKED", platform.ToUpper()),
				callback: (int button) =>
				{
					if (onAlreadyLinked != null)
					{
						onAlreadyLinked(button);
					}
				}, 
				button1: "SETTINGS_ALREADYLINKED_OK", 
				button2: "SETTINGS_ALREADYLINKED_CANCEL", 
				autoDestroy: false);
		}
		else
		{
			GenericModalController.CreateTemporary(
				texId1: "SETTINGS_ACCOUNT_LINK_FAILED",
				texId2: "SETTINGS_ACCOUNT_LINK_FAILED_DESC",
				callback: (int button) =>
				{
					if (onFailed != null)
					{
						onFailed();
					}
				},
				button1: "OK",
				button2: null,
				autoDestroy: false);
		}
	}

	/// <summary>
	/// Records objective progress only; unlike FinishedSharing it touches no player counter and
	/// raises no event.
	/// </summary>
	private void FinishedInvite(eShareResult _result)
	{
		Dictionary<string, object> props = new Dictionary<string, object>();
		props["InviteScreen"] = string.Format("'{0}'", lastInviteScreen);
		props["Channel"] = string.Format("'{0}'", _result.ToString());
		playerObjectivesManager.TrackProgress(ObjectiveMessages.INVITE_SENT, 1f, props);
	}
	
	/// <summary>
	/// Replaces the whole list, discarding any local removals made since the last fetch. Cast
	/// throws if an inbox item is not a FriendRequest.
	/// </summary>
	private void OnFriendRequestReady(List<Inbox.InboxItem> friendRequests)
	{
		friendRequestReceived = friendRequests.Cast<FriendRequest>().ToList();
		
		if (OnFriendsRequestLoaded != null)
		{
			OnFriendsRequestLoaded(friendRequestReceived);
		}
	}

	/// <summary>
	/// An empty list marks the requests as loaded, so counts read zero and Accept/Reject work on it
	/// instead of no-oping.
	/// </summary>
	private void OnFriendRequestFail(Error error)
	{
		friendRequestReceived = new List<FriendRequest>();
		
		if (OnFriendsRequestFailed != null)
		{
			OnFriendsRequestFailed(error);
		}
	}

	/// <summary>
	/// Unsubscribes first so this runs only once. The three loads are independent and may finish in
	/// any order.
	/// </summary>
	private void OnSocialUserLoaded()
	{
		NotificationCenter.OnSocialUserLoaded -= OnSocialUserLoaded;

		Inbox.GetInboxItems(Inbox.InboxItem.Type.FriendRequest, OnFriendRequestReady, OnFriendRequestFail);
		MinoVo.Social.localUser.LoadFriends(OnFriendsLoaded);
		MinoVo.Social.localUser.LoadStatistics(loaded =>
		{
			if (loaded)
			{
				UpdateUserStats();
			}
		});
	}

	/// <summary>
	/// The friend count is left unchanged when loading fails.
	/// </summary>
	private void OnFriendsLoaded(bool success)
	{
		if (success)
		{
			player.NumFriends = MinoVo.Social.localUser.friends.Count;
		}
	}

	private void OnNewFriendRequests()
	{
		// Cleared before refetching, so until the reply arrives HasLoadedFriendRequest is false
		// and Accept/Reject do nothing.
		friendRequestReceived = null;
		Inbox.GetInboxItems(Inbox.InboxItem.Type.FriendRequest, OnFriendRequestReady, OnFriendRequestFail);
	}

	private void OnPictureScored(PictureScoreData psd, PictureScoredInfo info)
	{
		// UpdateUserStats dereferences localUser, so scoring before the social user exists is
		// skipped.
		if (MinoVo.Social.localUser == null)
		{
			return;
		}
		UpdateUserStats();
	}

	private void UpdateUserStats()
	{
		// Stats are only pushed for users linked to a platform with a profile set up.
		if (MinoVo.Social.localUser.IsLinkedWithAnyPlatform() && MinoVo.Social.localUser.HasSetupProfile())
		{
			// Update stats
			IConfig config = ConfigProvider.GetConfig();
			IDictionary exhibitDictionary = config.Get<ExhibitConfig>();
			GeneralManager generalManager = Singleton<GeneralManager>.Instance;
			CollectionManager collectionManager = generalManager.CollectionManager;
			int totalNumPictures = 0;
			// Sums the picture counts for every exhibit config's Uid.
			foreach (ExhibitConfig eveExhibitConfig in exhibitDictionary.Values)
			{
				string eveRegionID = eveExhibitConfig.Uid;
				totalNumPictures += collectionManager.NumOfPicturesPerRegion(eveRegionID);
			}
			// The three counts are added, so a slot counted at levels 1, 2 and 3 contributes 3.
			int numMasteries = collectionManager.TotalSlotsWithMinMastery(1) + collectionManager.TotalSlotsWithMinMastery(2) + collectionManager.TotalSlotsWithMinMastery(3);
			MinoVo.Social.localUser.SetStatValue("TotalCaptainPictures", totalNumPictures);
			MinoVo.Social.localUser.SetStatValue("TotalMasteries", numMasteries);
			// "AlbumScore" is the same stat name the leaderboard loads rank by.
			MinoVo.Social.localUser.SetStatValue("AlbumScore", calculateAlbumScore(totalNumPictures, numMasteries));
		}
	}

	private int calculateAlbumScore(int numCaptainPictures, int numMasteries)
	{
		// For example, 10 pictures and 4 masteries give 14.
		return numCaptainPictures + numMasteries;
	}

	private void OnTutorialBeginnerEnded()
	{
		// Only the already-linked path is handled: pressing button 1 in that modal opens the
		// account info dialog; success and other failures pass no callback.
		LinkGoogleAccount(null, button => { if (button == 1) DialogModalManager.instance.ShowAccountInfo(); });
	}

	private void LogLinkAccount(string platform)
	{
	}
}
