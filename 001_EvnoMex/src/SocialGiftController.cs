/*
 * Drives one social gift card: it shows a greeting built from a dialog step, accepts one gift or
 * all gifts, sends thank-you gifts and animates the rewards. SocialGiftStackController supplies
 * the manager, itself and the gift, then calls UpdateInfo to reset and fill the card. Accepting
 * starts ShowFlyingRewards, which credits the wallet and spawns icons kept in rewardIcons.
 * NextButtonClicked and OnClose destroy those icons, and the next and accept-all actions are
 * reported upward through the OnNextClicked and OnAcceptedAll events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using Convert = System.Convert;

using PBGame;

using Social = MinoVo.Social;


public class SocialGiftController : WindowController
{
	public Text greetingText;
	public Text messageText;
	public Text cheersText;
	public Button acceptButton;
	public Button acceptAllButton;
	public Button thankyouButton;
	public Button thankyouAllButton;
	public AsyncImage thumbnailImage;
	public Animator giftBoxAnimator;
	public GameObject giftBoundingBox;

	public delegate void NextClicked();
	public event NextClicked OnNextClicked;
	public event NextClicked OnAcceptedAll;
	
	private PBWorldDrop gift;
	private IPlayer player;
	private ISocialGiftManager socialGiftManager;
	private DialogManager dialogManager;
	private IWalletManager wallet;
    private SocialGiftStackController socialGiftStackController;
	
	private bool accepted = false;
	private bool acceptedAll = false;
	/// <summary>
	/// Holds the senders captured at accept-all time, read before AcceptAllRewards runs. It stays
	/// null until then, in which case thank-you-all only advances.
	/// </summary>
	private List<string> thankYouAllFriends;
	private UIAudioSource uiAudioSource;

	/// <summary>
	/// Created only by CleanScreen, so UpdateInfo must run before any accept, because
	/// ShowFlyingRewards adds to this list.
	/// </summary>
	private List<GameObject> rewardIcons;
	
	private void Awake()
	{
		player = GeneralManager.Instance.Player;
		wallet = player.Wallet;
		dialogManager = new DialogManager(ConfigProvider.GetConfig(), GeneralManager.Instance.LuaManager, player);
		uiAudioSource = gameObject.AddComponent<UIAudioSource>();
	}

	private void Start ()
	{

	}
	
	public void SetSocialGiftManager(ISocialGiftManager socialGiftManager)
	{
		this.socialGiftManager = socialGiftManager;
	}

    public void SetSocialGiftStackController(SocialGiftStackController socialGiftStackController)
    {
        this.socialGiftStackController = socialGiftStackController;
    }
	
	public void Init(PBWorldDrop gift)
	{
		this.gift = gift;
	}
	
	public void ThankyouButtonClicked()
	{
		// Disabling the button stops a second tap from sending another thank-you; CleanScreen
		// enables it again for the next gift.
		thankyouButton.interactable = false;
		socialGiftManager.SendThankYouGift(gift.Data ["from"]);
		NextButtonClicked();
		uiAudioSource.Play("Send_Thanks_Gift_SFX");
	}
	
	public void ThankyouAllButtonClicked()
	{
		if(thankYouAllFriends != null)
		{
			foreach(string f in thankYouAllFriends)
			{
				socialGiftManager.SendThankYouGift(f);
			}
		}
		
		NextButtonClicked();
        uiAudioSource.Play("Send_Thanks_Gift_SFX");
	}
	
	public void AcceptAllButtonClicked()
	{
		thankYouAllFriends = socialGiftManager.GetThankYouAllFriends();
		Dictionary<string, int> reward = socialGiftManager.AcceptAllRewards();
		StartCoroutine(ShowFlyingRewards(reward));
		
		giftBoxAnimator.SetTrigger("Open");
		
		NotificationCenter.TriggerOnAcceptAllGifts();
		acceptedAll = true;
		// With acceptedAll now true, only the thank-you-all button stays visible.
		acceptAllButton.gameObject.SetActive(!acceptedAll);
		acceptButton.gameObject.SetActive(!acceptedAll);
		thankyouButton.gameObject.SetActive(!acceptedAll);
		thankyouAllButton.gameObject.SetActive(acceptedAll);
		
		if(OnAcceptedAll != null)
		{
			OnAcceptedAll.Invoke();
		}
		uiAudioSource.Play("Open_Gift_SFX");
	}
	
	public void AcceptButtonClicked()
	{
		// Stops a repeated tap from crediting the same gift twice; OnClose and CleanScreen clear
		// the flag.
		if(accepted)
		{
			return;
		}
		
		accepted = true;
		var rewards = socialGiftManager.AcceptGift(gift.Data ["from"]);
		StartCoroutine(ShowFlyingRewards(rewards));
		
		NotificationCenter.TriggerOnAcceptGift(gift);
		
		giftBoxAnimator.SetTrigger("Open");
		// Once a single gift is taken, accept-all is disabled and the accept button gives way to
		// the thank-you button.
		acceptAllButton.interactable = false;
		acceptButton.gameObject.SetActive(!accepted);
		thankyouButton.gameObject.SetActive(accepted);
		uiAudioSource.Play("Open_Gift_SFX");
	}
	
	public void NextButtonClicked()
	{
		CleanRewardIcons();
		
		if(OnNextClicked != null)
		{
			OnNextClicked.Invoke();
		}
	}
	
	public void UpdateInfo()
	{
		CleanScreen();
		UpdateScreen();
	}
	
	public override void OnClose ()
	{
		if(accepted || acceptedAll)
		{
			giftBoxAnimator.SetTrigger("Reset");
		}
		CleanRewardIcons();
		// Steps the animator half a second at once, so the Reset trigger is processed without
		// waiting for rendered frames.
		giftBoxAnimator.Update(0.5f);
		accepted = false;
	}
	
	protected override void CreateBackground () {}
	
	protected override bool ShouldCloseWhenTouchingOutside()
	{
		return false;
	}
	
	private IEnumerator ShowFlyingRewards(Dictionary<string, int> reward)
	{
		// The first reward appears after 0.8 seconds, and each later icon 0.1 seconds after the
		// one before.
		yield return new WaitForSeconds(0.8f);
		
		if(reward != null && reward.Count > 0)
		{
			RectTransform boundig = giftBoundingBox.transform as RectTransform;
			Vector2 startPos = boundig.rect.center;
			startPos.y += 20;
			startPos.x += 20;

			List<float> uiBoxSizes = new List<float>();
			float totalWidth = 0;
			foreach(int amount in reward.Values)
			{
				// The box width grows with the digit count: for 250, Log10 gives about 2.4, adding
				// one and flooring gives 3, so the width is 3*20+50+10 = 120.
				float size = Convert.ToSingle(Math.Floor(Math.Log10(amount) + 1) * 20 + 50 + 10);
				totalWidth += size;
				uiBoxSizes.Add(size);
			}
			// Shifting left by half the summed widths centres the row of icons on the bounding
			// box.
			startPos.x -= totalWidth/2f;
			
			int i = 0;
			foreach(string key in reward.Keys)
			{
				Vector3 pos = new Vector3(startPos.x, startPos.y, 0);
				pos = boundig.transform.TransformPoint(pos);
				var controller = HUDCollectEffectManager.Create(pos, key, reward[key] , false, true);
				rewardIcons.Add(controller.gameObject);
				// Each reward's HUD ticker is delayed 1.5 seconds, and the amount is added to the
				// wallet's earned amount.
				MuseumHUDTickersController.DelayTicker(key, reward[key], 1.5f);
				wallet.IncEarnedAmount(key, reward[key]);
				
				// uiBoxSizes[i] belongs to this key because a Dictionary enumerates Keys and
				// Values in the same order.
				startPos.x += uiBoxSizes[i];
				
				i++;
				yield return new WaitForSeconds(0.1f);
			}
			
			uiAudioSource.Play("Open_Gift_Coins_SFX");
		}
	}
	
	private void CleanScreen()
	{
		if(accepted || acceptedAll)
		{
			giftBoxAnimator.SetTrigger("Reset");
		}
		accepted = false;
		acceptedAll = false;
		
		acceptAllButton.interactable = true;
		acceptAllButton.gameObject.SetActive(true);
		acceptButton.gameObject.SetActive(false);
		thankyouButton.gameObject.SetActive(false);
		thankyouAllButton.gameObject.SetActive(false);
		
		thankyouButton.interactable = true;
		
		messageText.text = string.Empty;
		cheersText.text = string.Empty;
		
		CleanRewardIcons();
		rewardIcons = new List<GameObject>();
	}
	
	private void CleanRewardIcons()
	{
		if(rewardIcons != null)
		{
			foreach(GameObject go in rewardIcons)
			{
				Destroy(go);
			}
		}
	}
	
	private void UpdateScreen()
	{
		// The dialog step yields three lines in turn: a greeting formatted with the local user's
		// display name, a message, and cheers formatted with the sender's name from the gift data.
		DialogStep step = dialogManager.GetDialog("Social", DialogCategory.GENERAL);
		
		if(step != null)
		{
			string greetings = step.NextLine();
			string message = step.NextLine();
			string cheers = step.NextLine();
			
			greetingText.text = string.Format(greetings, Social.localUser.displayName);
			messageText.text = message;
			cheersText.text = string.Format(cheers, gift.Data["from_name"]);
		}
		
		thumbnailImage.Clear();
		thumbnailImage.Load(gift.Data["from_thumbnail"], false);
		
		acceptButton.gameObject.SetActive(!accepted);
		thankyouButton.gameObject.SetActive(accepted);
		
		
	}
	
	public override void OnShow ()
	{
		
	}

	public override bool OnBackButtonPressed()
	{
		// Back closes the whole stack, not just this card, and then returns true.
		socialGiftStackController.Close();
		return true;
	}
}
