/*
 * Shows one explorer gift and lets the player accept it for a random weighted reward, thank the
 * sender, or move on to the next unclaimed explorer gift. Awake caches the player, the museum's
 * gift list and the inventory manager. SetGift must supply the gift before OnShow, because
 * UpdateScreen reads its name, state and reward. Accepting runs AssignReward, marks the gift
 * ACCEPTED, redraws the screen so the reward text and thanks button appear, and only then raises
 * the gift-claimed notification.
 */
using UnityEngine;
using MinoVo;
using PBGame;
using PBConfig;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;

public class ExplorerGiftsController : WindowController {
	public Text nameLabel;
	public Text giftAmount;
	public Button acceptButton;
	public Button sendThanksButton;
	public Button nextButton;
	public Button previousButton;
	public Button fbButton;
	
	PBGift gift;
	/// <summary>
	/// Set by UpdateScreen. NextButtonClicked sends this gift to the camera-move notification.
	/// </summary>
	PBGift nextGift;
	
	/// <summary>
	/// The museum's gift list itself. UpdateScreen checks only whether it is empty.
	/// </summary>
	IList<PBGift> giftsWithInfo;
	
	IMuseum museum;
	IPlayer player;
	IInventoryManager inventoryManager;
	
	void Awake ()
	{
		player = Singleton<GeneralManager>.Instance.Player;
		museum = Singleton<GeneralManager>.Instance.Player.Museum;
		giftsWithInfo = museum.Gifts;
		inventoryManager = Singleton<GeneralManager>.Instance.InventoryManager;
	}

	void Start ()
	{
	}

	public void SetGift (PBGift gift)
	{
		this.gift = gift;
	}
	
	public void AcceptButtonClicked() {	
		AssignReward();
		this.gift.State = (int)GiftState.ACCEPTED;
		UpdateScreen();
		NotificationCenter.TriggerOnGiftClaimed(gift);
	}
	
	public void SendThanksButtonClicked() {
		RPCService rpcService = Singleton<GeneralManager>.Instance.GetComponent<RPCService>();
		rpcService.AddRequest(RPCFactory.SendThanks(gift.UserId, null));
		rpcService.ExecuteRequests();
	}
	
	public void FBLoginClicked() {
		this.fbButton.interactable = false;
	}

	public override void OnClose() {
		
	}
	
	void AssignReward() {
		// Of the configs whose PlayerLevel is at or below the player's level, the last one in
		// enumeration order wins. If none qualifies, no reward is given and gift.Reward is left
		// unchanged.
		IDictionary configs = ConfigProvider.GetConfig().Get<GiftRewardConfig>();
		GiftRewardConfig levelConfig = null;
		foreach(GiftRewardConfig config in configs.Values) {
			if(config.PlayerLevel <= player.CurrentLevel) {
				levelConfig = config;				
			}
		}
		
		if(levelConfig != null) {
			// Weighted pick across five reward kinds. For example, with weights 50, 10, 20, 15 and
			// 5 the total is 100, and the roll falls in 1..100. A roll of 57 is above 50, so 50 is
			// subtracted, leaving 7, which is at most 10, so premium is chosen.
			int maxRandom = levelConfig.RegularWeight + levelConfig.PremiumWeight + levelConfig.TicketsWeight + levelConfig.ResourceWeight + levelConfig.RareItemWeight;
			int selectedReward = UnityEngine.Random.Range(1, maxRandom + 1);
			bool assigned = false;
			
			if(selectedReward <= levelConfig.RegularWeight) {
				// Random.Range with int arguments excludes the upper bound, so Regular[1] itself
				// is never drawn. The same holds for the other amount ranges below.
				int regularAmount = UnityEngine.Random.Range((int)levelConfig.Regular[0] , (int)levelConfig.Regular[1]);
				player.Wallet.IncEarnedAmount("regular", regularAmount);
				gift.Reward = "Reward: " + regularAmount + "(Regular)";
				assigned = true;
			} else {
				selectedReward -= levelConfig.RegularWeight;
			}
			
			if(!assigned) {
				if(selectedReward <= levelConfig.PremiumWeight) {
					int premiumAmount = UnityEngine.Random.Range((int)levelConfig.Premium[0], (int)levelConfig.Premium[1]);
					player.Wallet.IncEarnedAmount("premium", premiumAmount);
					gift.Reward = "Reward: " + premiumAmount + "(Premium)";
					assigned = true;
				} else {
					selectedReward -= levelConfig.PremiumWeight;
				}
			}
			
			if(!assigned) {
				if(selectedReward <= levelConfig.TicketsWeight) {
					int ticketAmount = UnityEngine.Random.Range(levelConfig.Tickets[0], levelConfig.Tickets[1]);
					player.Wallet.IncEarnedAmount("tickets", ticketAmount);
					gift.Reward = "Reward: " + ticketAmount + "(Ticket)";
					assigned = true;
				} else {
					selectedReward -= levelConfig.TicketsWeight;
				}
			}
			
			if(!assigned) {
				if(selectedReward <= levelConfig.ResourceWeight) {
					int resourceAmount = UnityEngine.Random.Range((int)levelConfig.ResourceAmount[0], (int)levelConfig.ResourceAmount[1]);
					// The resource reward is collected as a currency (vault or wallet) and shown as text.
					Singleton<GeneralManager>.Instance.PlayerManager.Collect(levelConfig.ResourceUid, resourceAmount);
					gift.Reward = "Reward: " + resourceAmount + "(" + levelConfig.ResourceUid + ")";
					assigned = true;
				} else {
					selectedReward -= levelConfig.ResourceWeight;
				}
			}
			
			if(!assigned) {
				if(selectedReward <= levelConfig.RareItemWeight) {
					// The rare-item text shows only the item uid, not the amount added.
					gift.Reward = "Reward: " + levelConfig.RareItemUid;
					inventoryManager.AddItem(levelConfig.RareItemUid, levelConfig.RareItemAmount);
					assigned = true;
				} else {
					selectedReward -= levelConfig.RareItemWeight;
				}
			}
		}
	}
	
	void CleanScreen() {
		this.nextButton.gameObject.SetActive(false);
		this.previousButton.gameObject.SetActive(false);
		this.acceptButton.interactable = false;
		this.sendThanksButton.gameObject.SetActive(false);
		this.nameLabel.text = string.Empty;
		this.giftAmount.text = string.Empty;
	}
	
	void UpdateScreen( ) {
		// With no gifts at all, the screen is left cleared and the selected gift is not read.
		if(giftsWithInfo.Count == 0) {
			CleanScreen();
			return;
		}

		nextGift = museum.GetNextNotClaimedGift(GiftTypes.EXPLORER);		
		bool hasMoreGifts = (nextGift != null);
		this.nextButton.gameObject.SetActive( hasMoreGifts );
				
				
		this.nameLabel.text = "Explorer visited : " + gift.Name;
		
		// An available gift offers Accept. Any other state hides Accept and shows the stored
		// reward text and the thanks button.
		if(gift.State == (int)GiftState.AVAILABLE) {
			this.giftAmount.text = string.Empty;			
			this.acceptButton.gameObject.SetActive(true);
			this.acceptButton.interactable = true;
		}else {
			this.acceptButton.gameObject.SetActive(false);
			
			this.sendThanksButton.gameObject.SetActive(true);
			this.sendThanksButton.interactable = true;
			this.giftAmount.text = gift.Reward;
		}
	}
	
	public override void OnShow ()
	{
		CleanScreen();
		UpdateScreen();
	}
	
	void OnFBLoginCanceled()
	{
		this.fbButton.interactable = true;
	}
	
	void OnFBLoggedIn( IPlayer player )
	{
	}
	
	public void NextButtonClicked(){		
		NotificationCenter.TriggerOnMoveCameraToGift(nextGift);
		Close();
	}
	
	public void PreviousButtonClicked(){	
	}
}
