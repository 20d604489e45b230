/*
 * Window for an explorer building. It shows how many visits a journey makes at the current upgrade
 * level, starts a journey, offers an upgrade with per-currency prices, and lists reward icons for
 * the level. The ExplorerBuilding and ExplorerState setters must run before OnShow, which reads
 * the building's data and config and the state's upgrade price. Prices and icons are instantiated
 * as child objects and destroyed again each time the window is shown.
 */
using UnityEngine;
using PBConfig;
using MinoVo;

using PBGame;
using UnityEngine.UI;

public class ExplorerVisitController : WindowController {
	public Text visitText;
	public Text nextLevelVisitText;
	public Text nextLevelPlusVisitText;
	public Text upgradeTimeLabel;
	public Button goButton;
	public Button upgradeButton;
	public GameObject cellPrefab;
	public GameObject grid;
	public GameObject upgradePanel;
	public GameObject noMoreUpgradePanel;
	public GameObject rewardIconsPanel;
	
	PBExplorerBuilding explorerDO;
	ExplorerState explorerState;
	ExplorerBuilding explorerBuilding;
	IExplorerBuildingConfig explorerConfig;
	int numVisits;
	
	IPlayerManager playerManager;
	
	public ExplorerBuilding ExplorerBuilding {
		set {
			explorerBuilding = value;
			// Caches the building's data object and config so OnShow can index visit counts by
			// UpgradeLevel.
			explorerDO = explorerBuilding.ExplorerDO;
			explorerConfig = (IExplorerBuildingConfig)explorerBuilding.BuildingConfig;
		}
	}
	
	public ExplorerState ExplorerState {
		set {
			explorerState = value;
		}
	}
	
	void Awake ()
	{
		playerManager = Singleton<GeneralManager>.Instance.PlayerManager;
	}

	void Start ()
	{
	}


	public override void OnShow ()
	{
		numVisits = explorerConfig.NumberOfVisits[explorerDO.UpgradeLevel];
		visitText.text = numVisits.ToString();

		bool isTraveling = explorerBuilding.IsTraveling();
		goButton.interactable = !isTraveling;

		bool isLocked = explorerBuilding.IsNextLevelLocked();
		bool upgradeAvailable = explorerBuilding.UpgradeAvailable;
		// Upgrading needs both an available upgrade and an unlocked next level. Otherwise the
		// button stays visible but disabled.
		upgradeButton.interactable = !isLocked && upgradeAvailable;
		
		upgradePanel.SetActive(upgradeAvailable);
		noMoreUpgradePanel.SetActive(!upgradeAvailable);

		if(upgradeAvailable) {
			RefreshPrices();
			// Only read when an upgrade exists, so the level + 1 entry is expected to be present.
			// For example, 3 visits now and 5 next shows "+2".
			int nextVisits = explorerConfig.NumberOfVisits[explorerDO.UpgradeLevel + 1];
			nextLevelVisitText.text = visitText.text;
			nextLevelPlusVisitText.text = "+" + (nextVisits - numVisits).ToString();
						
			upgradeTimeLabel.text = Util.SecondsToStringFormat(explorerBuilding.UpgradeTime, TimeStringFormatType.ALL, 3);
		}
		
		
		UpdateRewardIcons();
	}
	
	public void GoButtonClicked() {
		// The journey uses the visit count that OnShow computed for the current level.
		explorerBuilding.StartJourney(numVisits);
		Close();
	}

	public void OnUpgradeButtonClicked() {
		explorerState.Upgrade();
		Close();
	}
	
	void UpdateRewardIcons() {
		CleanRewardIcons();
		if(HasRewards()) {
			string rewards = GetRewardIcons();
			// The config entry for the level is a comma-separated list of prefab names, one icon
			// per name.
			string[] iconsName = rewards.Split(new char[]{','});
			foreach(string iconName in iconsName) {
				GameObject rewardIcon = Instantiate(Util.LoadPrefab(iconName)) as GameObject;
				rewardIcon.transform.SetParent(rewardIconsPanel.transform, false);
			}
		}
	}
	
	bool HasRewards() {
		// The icons are indexed by UpgradeLevel - 1. For example, level 2 uses entry 1, which
		// needs at least 2 entries.
		return explorerConfig.RewardIcons != null && explorerConfig.RewardIcons.Count > explorerDO.UpgradeLevel - 1;
	}
	
	string GetRewardIcons() {
		return explorerConfig.RewardIcons[explorerDO.UpgradeLevel - 1];
	}
	
	void CleanRewardIcons() {
		foreach(Transform child in rewardIconsPanel.transform) {
			Destroy(child.gameObject);
		}
	}
	
	void RefreshPrices() {
		ClearPrices();
		
		Price upgradePrice = explorerState.UpgradePrice;
		foreach(string currency in upgradePrice.Currencies.Keys) {
			GameObject cell = Instantiate(cellPrefab) as GameObject;
			cell.SetActive(true);
			cell.transform.SetParent(grid.transform, false);
			
			UpgradePriceCellController ctrl = cell.GetComponent<UpgradePriceCellController>();
			
			long requiredAmount = upgradePrice.Currencies[currency];
			long currentAmount = playerManager.CurrencyAmount(currency);
			// The last argument is the premium cost of the shortfall, the required amount minus
			// what the player holds in that currency.
			ctrl.Init(currency, requiredAmount, currentAmount, playerManager.GetResourceCostInPremium(currency, requiredAmount - currentAmount));
		}
	}
	
	void ClearPrices() {
		foreach(Transform child in grid.transform) {
			Destroy(child.gameObject);
		}
	}
}
