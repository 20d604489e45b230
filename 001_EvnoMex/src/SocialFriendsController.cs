/*
 * Shows the player's pending friend requests and friends as list cells once both have loaded.
 * OnShow clears old cells, turns on a loading indicator and starts a coroutine that polls two
 * flags. OnSocialUserLoaded starts both loads, but if there is no local user yet it first waits
 * for a notification. The two callbacks store their lists and set the flags, and then WaitForData
 * builds the cells: requests first, then friends sorted by FriendsComparer. OnClose resets the
 * flags so the next OnShow waits for fresh data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.Events;



using Social = MinoVo.Social;

public class SocialFriendsController : WindowController
{
	
	public GameObject cellPrefab;
	public GameObject loadingActivityPrefab;
	public GameObject loadingActivity;
	public GameObject scrollContent;
	public GameObject inviteFriendsPanel;
	public GameObject noFriendsPanel;
	
	private GameObject loading;
	
	private ISocialManager socialManager;
	private ISocialGiftManager socialGiftManager;
	private IPlayer player;
	private ILocalizationManager localizationManager;
	
	private List<Social.Inbox.FriendRequest> friendRequests;
	private List<Social.User> friends;
	
	private bool friendsLoaded;
	private bool friendRequestLoaded;
	
	private void Awake() 
	{		
		socialManager = GeneralManager.Instance.SocialManager;
		socialGiftManager = GeneralManager.Instance.SocialGiftManager;
		player = GeneralManager.Instance.Player;
		localizationManager = GeneralManager.Instance.LocalizationManager;
		
		loading = Instantiate(loadingActivityPrefab) as GameObject;
		loading.transform.SetParent(loadingActivity.transform, false);
		loading.SetActive(false);
	}
	
	void OnDestroy ()
	{
		NotificationCenter.OnSocialUserLoaded -= OnSocialUserLoaded;
	}
	
	public override void OnShow ()
	{
		CleanCells();
		
		loading.SetActive(true);
		// StopAllCoroutines leaves at most one WaitForData poll running when the window is shown
		// again. StartCoroutine runs the first check at once, before the loads below are
		// requested. When the flags start false, the cells therefore appear no sooner than one
		// second later.
		StopAllCoroutines();
		StartCoroutine(WaitForData());

		if(Social.localUser == null)
		{
			NotificationCenter.OnSocialUserLoaded += OnSocialUserLoaded;
		}
		else
		{
			OnSocialUserLoaded();
		}
	}
	
	public override void OnClose ()
	{
		friendsLoaded = false;
		friendRequestLoaded = false;
		inviteFriendsPanel.SetActive(false);
		noFriendsPanel.SetActive(false);
		StopAllCoroutines();
	}
	
	public void OnInviteClicked()
	{
		Close();
		dialogModalManager.ShowSocialInviteFriendsModal();
	}

	public void OnSocialUserLoaded()
	{
		// Removing itself means the handler added in OnShow fires once, and removing a handler
		// that was never added does nothing.
		NotificationCenter.OnSocialUserLoaded -= OnSocialUserLoaded;
		
		// If the social manager already has the requests, they are used at once; otherwise the
		// handlers wait for its success or failure event.
		if(!socialManager.HasLoadedFriendRequest())
		{
			socialManager.OnFriendsRequestLoaded += OnFriendsRequestLoaded;
			socialManager.OnFriendsRequestFailed += OnFriendsRequestFailed;
		}
		else
		{
			OnFriendsRequestLoaded(socialManager.FriendRequests);
		}
		
		Social.localUser.LoadFriends(OnFriendsLoaded);
	}
	
	private void UpdateScreen()
	{
		// The invite panel shows when there is at least one request or friend; otherwise the
		// no-friends panel shows instead.
		bool showFriendsPanel = (friendRequests != null && friendRequests.Count > 0) || (friends != null && friends.Count > 0);
		inviteFriendsPanel.SetActive(showFriendsPanel);
		noFriendsPanel.SetActive(!showFriendsPanel);
	
		foreach(Social.Inbox.FriendRequest friendRequest in friendRequests)
		{
			GameObject go = Instantiate(cellPrefab) as GameObject;		
			FriendsListCellController script = go.GetComponent<FriendsListCellController>();
			script.Init(socialGiftManager, localizationManager, socialManager);
			script.SetFriendRequest(friendRequest);
			go.transform.SetParent(scrollContent.transform, false);
		}
		
		// The stored list is sorted in place, and its cells are added after all request cells.
		friends.Sort(new FriendsComparer(player));
		
		foreach(Social.User friend in friends)
		{
			GameObject go = Instantiate(cellPrefab) as GameObject;		
			FriendsListCellController script = go.GetComponent<FriendsListCellController>();
			script.Init(socialGiftManager, localizationManager, socialManager);
			script.SetFriend(friend);
			go.transform.SetParent(scrollContent.transform, false);
		}
	}

    private IEnumerator WaitForData()
	{
		while(friendsLoaded == false || friendRequestLoaded == false)
		{
			yield return new WaitForSeconds(1.0f);
		}
		
		loading.SetActive(false);
		UpdateScreen();
		yield return null;
	}
	
	private void OnFriendsLoaded(bool success)
	{
		friends = Social.localUser.friends;
		friendsLoaded = true;
	}
	
	private void OnFriendsRequestLoaded(List<Social.Inbox.FriendRequest> friendRequests)
	{
		socialManager.OnFriendsRequestLoaded -= OnFriendsRequestLoaded;
		socialManager.OnFriendsRequestFailed -= OnFriendsRequestFailed;
		
		this.friendRequests = friendRequests;
		friendRequestLoaded = true;
	}
	
	private void OnFriendsRequestFailed(Social.Error error)
	{
		socialManager.OnFriendsRequestLoaded -= OnFriendsRequestLoaded;
		socialManager.OnFriendsRequestFailed -= OnFriendsRequestFailed;
		
		// A failed request load counts as loaded with no requests, so WaitForData still finishes
		// and shows the friends.
		this.friendRequests = new List<Social.Inbox.FriendRequest>();
		friendRequestLoaded = true;
	}
	
	private void CleanCells()
	{
		foreach(Transform child in scrollContent.transform)
		{
			Destroy(child.gameObject);
		}
	}
		
	public class FriendsComparer : IComparer<Social.User>
	{
		private IPlayer player;
		
		public FriendsComparer(IPlayer player)
		{
			this.player = player;
		}
		
		public int Compare(Social.User left, Social.User right)
		{
			long leftLastGift = player.GetTimeSinceLastGift(left.playFabId);
			long rightLastGift = player.GetTimeSinceLastGift(right.playFabId);
			
			// Right is compared with left, so the order is descending: with 100 for left and 50
			// for right this returns a negative number and left comes first.
			return rightLastGift.CompareTo(leftLastGift);
		}
	}
}
