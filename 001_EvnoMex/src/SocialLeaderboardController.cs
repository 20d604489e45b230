/*
 * Drives a two-tab leaderboard window: a global tab and a friends tab, joined in one ToggleGroup
 * so that one tab is always on. Switching tabs clears the list, locks both tabs, shows a spinner
 * and asks the social manager to load that board. The loaded notification fills the scroll list
 * and the "me" row, and records the local player's rank for that board type. OnShow subscribes to
 * that notification and OnClose unsubscribes, so results arrive only while the window is shown.
 * OnClose writes any rank found to the player, and Init must supply that player before the window
 * closes.
 */
using MinoVo;
using LeaderboardType = MinoVo.Social.LeaderboardType;
using LeaderboardPlayerStats = MinoVo.Social.LeaderboardPlayerStats;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SocialLeaderboardController : WindowController
{
	/// <summary>
	/// Pairs a board type with the tab toggle that selects it.
	/// </summary>
	public class Leaderboard
	{
		public LeaderboardType type;

		public Toggle toggle;
	}

	public Toggle globalLeaderboardToggle;

	public Toggle friendsLeaderboardToggle;

	public LoopVerticalScrollRect loopVerticalScrollRect;

	public GameObject leaderboardUserStatPrefab;

	public GameObject meStats;

	public Text mePositionText;

	public AsyncImage meAvatarImage;

	public Text meNameText;

	public Text meCaptainsPicsText;

	public Text meMasteriesText;

	public Text meScoreText;

	public GameObject leaderboardLoadingActivity;

	[HideInInspector]
	public Dictionary<string, Sprite> picturesCache = new Dictionary<string, Sprite>();

	private List<Leaderboard> _leaderboards;

	private IPlayer player;

	private ToggleGroup toggleGroup;

	private LeaderboardType _activeLeaderboardType;

	/// <summary>
	/// -1 means the local player was not found on that board during this showing, and OnClose then
	/// leaves the stored value alone.
	/// </summary>
	private int positionInFriends = -1;

	private int positionInGlobal = -1;

	public LeaderboardType activeLeaderboardType
	{
		get
		{
			return _activeLeaderboardType;
		}
	}

	public void Init(IPlayer player)
	{
		this.player = player;
	}

	private void Awake()
	{
		// The global entry sets no type, so it keeps the enum's default value.
		_leaderboards = new List<Leaderboard>
		{
			new Leaderboard
			{
				toggle = globalLeaderboardToggle
			},
			new Leaderboard
			{
				type = LeaderboardType.Friends,
				toggle = friendsLeaderboardToggle
			}
		};
		toggleGroup = base.gameObject.AddComponent<ToggleGroup>();
		toggleGroup.allowSwitchOff = false;
		foreach (Leaderboard leaderboard in _leaderboards)
		{
			toggleGroup.RegisterToggle(leaderboard.toggle);
			leaderboard.toggle.group = toggleGroup;
			LeaderboardType type = leaderboard.type;
			// Each listener captures its own tab's type, so every toggle reports its own board.
			leaderboard.toggle.onValueChanged.AddListener(delegate(bool active)
			{
				onToggle(type, active);
			});
		}
	}

	public override void OnShow()
	{
		base.OnShow();
		NotificationCenter.OnLeaderboardLoaded += OnLeaderboardLoaded;
		// The active type is first set to the second tab's type and the first tab is turned off
		// and on again. onToggle then sees a type change and loads the first board on every show,
		// even if that toggle was already on.
		_activeLeaderboardType = _leaderboards[1].type;
		_leaderboards[0].toggle.isOn = false;
		_leaderboards[0].toggle.isOn = true;
	}

	private void onToggle(LeaderboardType type, bool active)
	{
		// Ignores toggle-off events and re-selection of the board already shown or loading.
		if (active && _activeLeaderboardType != type)
		{
			Clear();
			foreach (Leaderboard leaderboard in _leaderboards)
			{
				// Both tabs stay locked until OnLeaderboardLoaded unlocks them for this type.
				leaderboard.toggle.interactable = false;
			}
			leaderboardLoadingActivity.SetActive(true);
			_activeLeaderboardType = type;
			Singleton<GeneralManager>.Instance.SocialManager.LoadLeaderboard(type);
			Debug.Log(type.ToString());
		}
	}

	private void OnLeaderboardLoaded(LeaderboardType type)
	{
		// A load that finishes for a board no longer selected is dropped, and the tabs stay locked
		// until the active board arrives.
		if (type != _activeLeaderboardType)
		{
			return;
		}
		Clear();
		List<LeaderboardPlayerStats> leaderboard = Singleton<GeneralManager>.Instance.SocialManager.GetLeaderboard(type);
		loopVerticalScrollRect.totalCount = leaderboard.Count;
		loopVerticalScrollRect.RefillCells();
		for (int i = 0; i < leaderboard.Count; i++)
		{
			LeaderboardPlayerStats leaderboardPlayerStats = leaderboard[i];
			if (leaderboardPlayerStats.user.customId == MinoVo.Social.localUser.customId)
			{
				// Ranks are 1-based, so index 0 becomes rank 1. The loop stops at the first entry
				// matching the local user. If no entry matches, the me row stays hidden by Clear.
				int rank = i + 1;
				SetMeStats(leaderboardPlayerStats, rank);
				switch (type)
				{
				case LeaderboardType.Global:
					positionInGlobal = rank;
					break;
				case LeaderboardType.Friends:
					positionInFriends = rank;
					break;
				}
				break;
			}
		}
		foreach (Leaderboard tab in _leaderboards)
		{
			tab.toggle.interactable = true;
		}
		leaderboardLoadingActivity.SetActive(false);
	}

	private void Clear()
	{
		loopVerticalScrollRect.ClearCells();
		meStats.SetActive(false);
		picturesCache.Clear();
	}

	private void SetMeStats(LeaderboardPlayerStats stats, int position)
	{
		mePositionText.text = position.ToString();
		meNameText.text = string.Format(Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("LEADERBOARD_ME_NAME"), stats.user.displayName);
		// Each stat is read by key name, and all three keys must be present in the entry.
		meCaptainsPicsText.text = stats.stats["TotalCaptainPictures"].ToString();
		meMasteriesText.text = stats.stats["TotalMasteries"].ToString();
		meScoreText.text = stats.stats["AlbumScore"].ToString();
		meAvatarImage.Load(stats.user.thumbnail, false);
		meStats.SetActive(true);
	}

	public override void OnClose()
	{
		NotificationCenter.OnLeaderboardLoaded -= OnLeaderboardLoaded;
		if (positionInFriends != -1)
		{
			player.Leaderboard.LastPositionInFriends = positionInFriends;
		}
		if (positionInGlobal != -1)
		{
			player.Leaderboard.LastPositionInGlobal = positionInGlobal;
		}
		picturesCache.Clear();
		base.OnClose();
	}

	public void OnFriendsListBUtton()
	{
		dialogModalManager.ShowFriendsModal();
		// The friends modal is opened before this window closes.
		Close();
	}

	public void OnInviteMoreFriendsButton()
	{
		dialogModalManager.ShowSocialInviteFriendsModal();
		Close();
	}
}
