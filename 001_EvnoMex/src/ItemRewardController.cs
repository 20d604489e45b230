/*
 * Runs the reward screen shown after a level. Start picks a panel by how many rewards the level
 * has, gives each reward to a cell and counts how many are still unselected. Each selection
 * collects its currency at once, tracks objectives and adds artifacts or gift shop items to the
 * museum, while XP and museum value build up. They are handed out once, either when the last item
 * is picked or in Close, which first selects what is left. After the end, a short delay passes
 * before the archipelago button and, if a recording exists, the ReplayKit button appear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using PBGame;
using UnityEngine.iOS;

public class ItemRewardController : MonoBehaviour {

	public delegate void GotoWorldmap();
	public GotoWorldmap OnGotoWorldmap;

	public GameObject rewardButtonPrefab;
	public GameObject threeRewardsPanel;
	public GameObject fourRewardsPanel;
	public GameObject fiveRewardsPanel;
	public TourSummaryController tourSummary;

	public GameObject levelSelectButton;
	public GameObject archipelagoButton;
	public GameObject replaykitButton;

	private IPlayer player;
	private IPlayerManager playerManager;
	private LevelSession levelSession;
	/// <summary>
	/// Counts rewards not yet selected; it reaching 0 decides when the built-up XP and museum value
	/// are awarded.
	/// </summary>
	private int remainingItems;

	private GameObject panel;

	private PlayerObjectivesManager playerObjectivesManager;

	/// <summary>
	/// Set by Close so ItemSelected skips the final award; Close then awards the totals itself, so
	/// they are given only once.
	/// </summary>
	private bool closing;

	/// <summary>
	/// Seconds waited after the last pick before the end buttons appear.
	/// </summary>
	private float cellAnimationDelayToClose = 0.25f;

	private long museumValueEarned;
	private long playerXPEarned;
	private long coinsEarned;
	private long premiumEarned;
	private long resourcesEarned;
	private Dictionary<string, int> currencyRewards;


	// Use this for initialization
	void Start () {

		currencyRewards = new Dictionary<string, int>();

		player = GeneralManager.Instance.Player;
		playerManager = GeneralManager.Instance.PlayerManager;
		levelSession = GameObject.FindObjectOfType<LevelSession>();
		playerObjectivesManager = GeneralManager.Instance.PlayerObjectivesManager;

		closing = false;

		// The rewards belong to the level of the LevelSession found in the scene.
		IList<ItemRewardConfig> itemRewards = GeneralManager.Instance.ItemRewardManager.GetRewards(levelSession.levelUid);

		switch (itemRewards.Count) {
		case 3:
			panel = threeRewardsPanel;
			break;
		case 4:
			panel = fourRewardsPanel;
			break;
		case 5:
			panel = fiveRewardsPanel;
			break;
		// Any count other than 4 or 5 uses the three-reward panel.
		default:
			panel = threeRewardsPanel;
			break;
		}

		panel.SetActive(true);

		remainingItems = itemRewards.Count;

		if (remainingItems > 0) {
			PopulateCells(itemRewards);
		} else {
			// With no rewards the screen skips straight to the end buttons, and no XP or museum
			// value is awarded.
			StartCoroutine(CloseOnLastItemSelected());
		}

		Resources.UnloadUnusedAssets();
	}

	public void SetValuesEarned(long museumValueEarned, long playerXPEarned) {
	}

	public void Show() {
		gameObject.SetActive(true);
	}

	private void PopulateCells(IList<ItemRewardConfig> rewards) {
		int i = 0;
		foreach (var itemReward in rewards) {
			// The i-th reward goes to the panel's i-th child, so the panel's child order sets
			// where each reward appears.
			Transform child = panel.transform.GetChild(i);
			ItemRewardCellController cell = child.GetComponentInChildren<ItemRewardCellController>();
			cell.OnItemSelected += ItemSelected;
			cell.Init(itemReward);
			i++;
		}
	}

	private void ItemSelected(ItemRewardConfig itemReward, int currencyAmount, int museumValue, int playerXp) {

		// These totals build up across picks and are only applied at the end, unlike currency,
		// which is collected on each pick.
		museumValueEarned += museumValue;
		playerXPEarned += playerXp;

		ApplyCurrency(itemReward.CurrencyType, currencyAmount);

		playerObjectivesManager.TrackProgress(ObjectiveMessages.ITEMREWARDS_COLLECT, 1);

		if (IsArtifact(itemReward)) {
			player.Museum.AddArtifact(levelSession.exhibitUid, itemReward.Uid);
			NotificationCenter.TriggerOnArtifactFound(museumValue, playerXp);
		}

		if (IsGiftShopItem(itemReward)) {
			player.Museum.AddGiftShopItem(levelSession.exhibitUid, itemReward.Uid);
			NotificationCenter.TriggerOnGiftShopItemFound(museumValue, playerXp);
		}

		remainingItems--;

		// For example, with 3 rewards the third pick brings remainingItems to 0 and the summed XP
		// is added in one call.
		if (!closing && remainingItems == 0) {
			playerManager.AddXPToPlayer(playerXPEarned);

			NotificationCenter.TriggerOnMuseumValueIncreased(museumValueEarned);
			StartCoroutine(CloseOnLastItemSelected());
		}
	}

	IEnumerator CloseOnLastItemSelected(){

			yield return new WaitForSeconds(cellAnimationDelayToClose);

        archipelagoButton.SetActive(true);

        if (ReplayKit.recordingAvailable){
            replaykitButton.SetActive(true);
        }
	}

	private void ApplyCurrency(string currencyType, int currencyAmount) {
		playerManager.Collect(currencyType, currencyAmount);

		string islandUid = null;

		// The island is found from the session's exhibit so resource collection can be tracked per
		// island.
		IslandConfig island = GeneralManager.Instance.IslandManager.getIslandWithThisExhibit(levelSession.exhibitUid);
		islandUid = island.Uid;

		playerObjectivesManager.TrackProgress(ObjectiveMessages.CollectResourceInIslandMessage(currencyType, islandUid), currencyAmount);

		// "regular" counts as coins, "premium" as premium, and every other type as resources.
		switch (currencyType) {
		case "regular":
			coinsEarned += currencyAmount;
			break;
		case "premium":
			premiumEarned += currencyAmount;
			break;
		default:
			resourcesEarned += currencyAmount;
			break;
		}

		int value = 0;
		// TryGetValue leaves 0 for a new type, so 50 then 30 of "regular" gives a total of 80.
		currencyRewards.TryGetValue(currencyType, out value);
		currencyRewards[currencyType] = value + currencyAmount;

	}

	public void Close() {
		closing = true;

		// If nothing remained, the totals were already awarded in ItemSelected, so they are not
		// given again here.
		if (remainingItems > 0) {
			SelectAllItems ();
			playerManager.AddXPToPlayer(playerXPEarned);
			NotificationCenter.TriggerOnMuseumValueIncreased(museumValueEarned);
		}

		GeneralManager.Instance.LoadWorldmap();
	}

	public bool IsArtifact(ItemRewardConfig itemReward) {
		// An exact, case-sensitive match on the category uid.
		return itemReward.CategoryUid.Equals("Artifact");
	}

	public bool IsGiftShopItem(ItemRewardConfig itemReward) {
		return itemReward.CategoryUid.Equals("GiftShopItem");
	}

	private void SelectAllItems() {
		// Every child of the panel is visited, so each must contain an ItemRewardCellController.
		foreach (Transform child in panel.transform)
		{
			ItemRewardCellController cell = child.GetComponentInChildren<ItemRewardCellController>();
			cell.SelectItem();
		}
	}

	public void OnGoToWoldMap() {

        // A pending recording is thrown away before leaving.
        if (ReplayKit.recordingAvailable){
            ReplayKit.Discard();
        }

		GeneralManager.Instance.LoadWorldmap();

		if (OnGotoWorldmap != null) {
			OnGotoWorldmap();
		}

	}

	public void OnGoToLevelSelect() {

		GeneralManager.Instance.LoadWorldmap();

		if (OnGotoWorldmap != null) {
			OnGotoWorldmap();
		}
	}

    public void PreviewVideo() {

            // Music is stopped before the preview plays, and the button is hidden afterwards.
            GeneralManager.Instance.MusicManager.StopAllMusic();
            ReplayKit.Preview();
            replaykitButton.SetActive(false);

    }
}
