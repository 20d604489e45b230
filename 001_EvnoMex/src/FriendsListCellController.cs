/*
 * One row of a friends list in one of two modes: a pending request, shown on the invite panel once
 * the sender's profile loads, or a friend, shown on the gift panel with a give button and a
 * cooldown bar. UpdateData picks the mode by whether friendRequest is set, so accepting a request
 * clears it and the same cell switches to gift mode. Init must run before SetFriend or
 * SetFriendRequest because it supplies the managers and the next-gift format.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Scripting;
using UnityEngine.UI;

using MinoVo;
using static MinoVo.Social;
using static MinoVo.Social.Inbox;

public class FriendsListCellController : MonoBehaviour
{
	public AsyncImage thumbnail;
	public Text nameText;
	public Text nextGiftText;
	public Text giveSentText;
	public GameObject invitePanel;
	public GameObject giftPanel;
	public Button giveSentButton;
	public Image progressBarFront;
	public Image progressBarBack;
	public Image progressBarMask;
	public Animator tapAnimator;

	private FriendRequest friendRequest;
	private User friend;
	private User friendToBe;
	private ISocialGiftManager socialGiftManager;
	private ILocalizationManager localizationManager;
	private ISocialManager socialManager;

	private string nextGiftFormat;

	private int infoRequestRetry;

	private UIAudioSource uiAudioSource;

	// Use this for initialization
	void Awake()
	{
		this.uiAudioSource = gameObject.AddComponent<UIAudioSource>();
	}

	void Start ()
	{
				
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	public void Init(ISocialGiftManager socialGiftManager, ILocalizationManager localizationManager, ISocialManager socialManager)
	{
		this.socialGiftManager = socialGiftManager;
		this.localizationManager = localizationManager;
		this.socialManager = socialManager;
		this.nextGiftFormat = localizationManager.getLocalizedText("FRIENDS_CELL_NEXT_GIFT");
	}

	public void SetFriend(User friend)
	{
		this.friend = friend;

		if(!string.IsNullOrEmpty(friend.displayName))
			this.nameText.text = friend.displayName.ToUpper();
		else
			this.nameText.text = string.Empty;

		this.thumbnail.Load(friend.thumbnail);

		UpdateData();
	}

	public void SetFriendRequest(FriendRequest request)
	{
		this.friendRequest = request;
		infoRequestRetry = 0;
		// Name and panels stay cleared until OnUserInfoLoaded fills them from the loaded profile.
		User.LoadUserFromPlayFabId(friendRequest.fromPlayerId, OnUserInfoLoaded, OnUserInfoFailed);
		this.nameText.text = string.Empty;
		this.nextGiftText.text = string.Empty;
		this.invitePanel.SetActive(true);
		this.giftPanel.SetActive(false);
	}

	public void OnAcceptClicked()
	{
		// Accept is ignored until the sender's profile has loaded, because the friend entry is
		// taken from it.
		if(friendToBe == null)
			return;
		socialManager.AcceptFriendRequest(friendRequest);
		friend = friendToBe;
		friendRequest = null;
		UpdateData();
	}

	public void OnDenyClicked()
	{
		socialManager.RejectFriendRequest(friendRequest);
		Destroy(gameObject);
	}

	public void OnGiveSentClicked()
	{
		socialGiftManager.SendGift(friend);
		// Refreshing after SendGift shows the sent state and starts the cooldown once the gift
		// manager reports that sending is blocked.
		UpdateData();
		tapAnimator.SetTrigger("tapped");
		uiAudioSource.Play("Send_Gift_SFX");
	}

	void OnUserInfoLoaded(User user)
	{
		if(gameObject != null)
		{
			friendToBe = user;
			UpdateData();
		}
	}

	void OnUserInfoFailed(Error error)
	{
		// Counts failures: the first two trigger another load and the third stops, so at most
		// three attempts are made.
		infoRequestRetry++;

		if(infoRequestRetry < 3)
			User.LoadUserFromPlayFabId(friendRequest.fromPlayerId, OnUserInfoLoaded, OnUserInfoFailed);
	}

	private void UpdateData()
	{
		if(friendRequest != null)
			UpdateFriendRequestData();
		else
			UpdateFriendData();
	}

	private void UpdateFriendRequestData()
	{
		invitePanel.SetActive(true);
		giftPanel.SetActive(false);

		if(!string.IsNullOrEmpty(friendToBe.displayName))
			this.nameText.text = friendToBe.displayName.ToUpper();
		else
			this.nameText.text = string.Empty;

		this.thumbnail.Load(friendToBe.thumbnail);
	}

	private void UpdateFriendData()
	{
		invitePanel.SetActive(false);
		giftPanel.SetActive(true);

		// While a gift cannot be sent, the button is disabled and the cooldown coroutine keeps the
		// bar and countdown current.
		if(!socialGiftManager.CanSendGiftTo(friend.playFabId))
		{
			this.giveSentText.text = localizationManager.getLocalizedText("FRIENDS_CELL_SENT");
			this.giveSentButton.interactable = false;
			StartCoroutine(UpdateGiftCooldown());
		}
		else
		{
			this.giveSentText.text = localizationManager.getLocalizedText("FRIENDS_CELL_GIVE");
			this.nextGiftText.text = string.Empty;
			this.giveSentButton.interactable = true;
			this.progressBarBack.fillAmount = 1;
			this.progressBarFront.fillAmount = 1;
			this.progressBarMask.fillAmount = 1;
		}
	}

	private IEnumerator UpdateGiftCooldown()
	{
		while(!socialGiftManager.CanSendGiftTo(friend.playFabId))
		{
			float percent = socialGiftManager.GetGiftCooldownPercent(friend.playFabId);
			this.progressBarBack.fillAmount = percent;
			this.progressBarFront.fillAmount = percent;
			this.progressBarMask.fillAmount = percent;

			int remainingSeconds = socialGiftManager.GetCooldownRemainingTime(friend.playFabId);
			// nextGiftFormat is the localized FRIENDS_CELL_NEXT_GIFT text, with the remaining time
			// inserted at its {0} placeholder.
			this.nextGiftText.text = string.Format(nextGiftFormat, Util.SecondsToStringFormat(remainingSeconds));

			// Polls once a second; when sending is allowed again, UpdateFriendData re-enables the
			// button and fills the bars.
			yield return new WaitForSeconds(1);
		}

		UpdateFriendData();

		yield return null;
	}
}
