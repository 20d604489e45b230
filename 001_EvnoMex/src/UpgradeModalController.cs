using System.Collections.Generic;
using MinoVo;
using PBConfig;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Modal for one building's upgrade. SetBuildingState must be called before the modal is shown,
/// because OnShow reads both the state and its config. Every show rebuilds views, colours, stats,
/// prices and icons from that state.
/// </summary>
public class UpgradeModalController : WindowController
{
    /// <summary>
    /// Current label. Where the current level is displayed.
    /// The non current label should be updated prior to the call of this method
    /// </summary>
    public Text prevLevelLabel;

    /// <summary>
    /// Next level. Where the current level is displayed
    /// </summary>
    public Text nextLevelLabel;

    public Text incomePrevLabel_1;

    public Text incomeNextLabel_1;

    public Text incomePrevLabel_2;

    public Text incomeNextLabel_2;

    public Text incomePrevLabel_3;

    public Text incomeNextLabel_3;

    public Text picturesPrevLabel;

    public Text picturesNextLabel;

    public LocalizedText extraStatLabel;

    public Text extraStatPrevLabel;

    public Text extraStatNextLabel;



    public LocalizedText buildingNameLabel;

    /// <summary>
    /// Why this item is locked
    /// </summary>
    public Text lockItemReasonLabel;

    /// <summary>
    /// Is either "Make it" or "Upgrade it"
    /// </summary>
    public LocalizedText upgradeButtonText;

    /// <summary>
    /// How long the upgrade will take
    /// </summary>
    public Text upgradeTimeLabel;

    /// <summary>
    /// How long the upgrade will take
    /// </summary>
    public Text remainingTimeLabel;

    /// <summary>
    /// To change the income label when entering/exiting "UPGRADE_MAN_HOURS" mode
    /// </summary>
    public LocalizedText incomeTitleLabel;

    /// <summary>
    /// The thumbnail image
    /// </summary>
    public Image thumbnailImage;

    public AsyncImage thumbnailAsyncImage;
  

    /// <summary>
    /// 
    /// 
    /// STATES: Different panels 
    /// </summary>

    /// <summary>
    /// Show the normal modal for upgrade / buying
    /// </summary>
    public GameObject normalView;


    /// <summary>
    /// When the building is upgrading/ under construction
    /// </summary>
    public GameObject upgradingView;

    /// <summary>
    /// Shows is something is locking this item from upgrading
    /// </summary>
    public GameObject lockedView;

    /// <summary>
    /// For the last level of the building
    /// </summary>
    public GameObject lastLevelView;


    /// <summary>
    /// For after the building has been built / constructed , 
    /// Show some celebration
    /// </summary>
    public GameObject completeView;

    /// <summary>
    /// The number of visitors the the pictures
    /// </summary>
    public GameObject statsView_1;

    public GameObject statsView_2;



    /// <summary>
    /// Max income and income time as well as the number of poeple who spend the day in the park
    /// </summary>
    public GameObject statsView_3;

    /// <summary>
    /// The collectibles progress bar
    /// </summary>
    public GameObject statsView_4;


    /// <summary>
    /// Containers for the pictures under the informative panel
    /// </summary>
    public GameObject picturesPanel;

    /// <summary>
    /// Containers for the features unlocked under the informative panel
    /// </summary>
    public GameObject unlockIconsPanel;

    /// <summary>
    /// Containers for the features unlocked under the informative panel for Labs
    /// </summary>
    public GameObject labLocksPanel;

    /// <summary>
    /// The checkmark near to the tilte "Increases Visitors"
    /// </summary>
    public GameObject checkMark1_1;

    /// <summary>
    /// The checkmark near to the title  "Inceases Captain's Pics"
    /// </summary>
    public GameObject checkMark1_2;

    /// <summary>
    /// The checkmark near to the title "Increases your max income of "
    /// </summary>
    public GameObject checkMark1_3;

    /// <summary>
    /// FOr the Parking lot
    /// </summary>
    public GameObject checkMark2_1;

    public GameObject checkMark2_2;

    /// <summary>
    /// For all other buildings
    /// </summary>
    public GameObject checkMark3_1;

    /// <summary>
    /// Contains all the currency panels for the upgrade/build price
    /// </summary>
    public GameObject pricePanel;

    /// <summary>
    /// The panel where the currency building will be displayed
    /// </summary>
    public GameObject coinsPanel;

    /// <summary>
    /// The icon near the regular currency
    /// </summary>
    public Image coinsIcon;

    public Text coinsAmount;

    /// <summary>
    /// The specific locked build it needed
    /// </summary>
    public GameObject resourcePanel;

    /// <summary>
    /// The icon for the specific building needed
    /// </summary>
    public Image resourceIcon;

    public Text resourceAmount;



    public Color32 defaultLockedColor = new Color32(175, 165, 123, 255);

    /// <summary>
    /// The underline image under the locked title
    /// </summary>
    public Image titleUnderlineImage;



    /// <summary>
    /// The level separation image
    /// </summary>
    public Image levelSeparationUpImage;

    /// <summary>
    /// The level separation image
    /// </summary>
    public Image levelSeparationDownImage;

    /// <summary>
    /// The left level number
    /// </summary>
    public Text leftLevelLabel;

    /// <summary>
    /// The right level number
    /// </summary>
    public Text rightLevelLabel;

    /// <summary>
    /// The 'to' text in the middle
    /// </summary>
    public Text toLabel;


    public GameObject incomePanel;
    public GameObject incomePanel_3;


    // income full time
    public Text incomeFullTimeText_1;
    public Text incomeFullTimeText_3;


    private static Color32 DEFAULT_UNDERLINE_COLOR = new Color32 (168,158,131,255);
    private static Color32 LOCKED_UNDERLINE_COLOR = new Color32(235,228,195,255);


    private static Color32 DEFAULT_LEVEL_NUM_COLOR = new Color32(30,53,28,255);
    private static Color32 LOCKED_LEVEL_NUM_COLOR = new Color32(175,165,123,255);



    public LocalizedText completeBuildingName;

    /// <summary>
    /// The informative text at the complete time
    /// </summary>
    public Text completeFlavorText;

    /// <summary>
    /// The price to instant finish, this should be hidden when the upgrade/build is complete
    /// </summary>
    public Text instantFinishPrice;

    public Text normalInstantFinishPrice;

    /// <summary>
    /// The construction progress bar
    /// </summary>
    public Slider instantFinishProgressBar;

    /// <summary>
    /// The take me there button
    /// </summary>
    public GameObject takeMeThereButton;

    // The sepia material
    public Material sepiaMaterial;

    private IBuildingState buildingState = null;
    private PBConfig.IBuildingConfig buildingConfig = null;
    private float updateTime;


    private LockManager lockManager;
    private TakeMeThere takeMeThere;
    private PBConfig.LockItemConfig lockItem;
    private IPlayer player;

    // Values
    private bool hasUpgrade;
    private bool isLocked;
    private bool isUpgradingOrUnderConstruction;
    private bool hasCompletedUpgradeOrConstruction;

    private RemoteAssetLoader remoteAssetLoader;
    private UpgradeModalColorSwitcher[] colorSwitchers;


    private UnityEngine.GameObject currentLocksPanel;

    private ILocalizationManager localizationManager;


    // For cleanout
    private System.Collections.Generic.List<RemoteAssetLoader.IRequest<Sprite>>
    unlockIconsRequests = new System.Collections.Generic.List<RemoteAssetLoader.IRequest<Sprite>>();


    private string FREE_TEXT;
    private string FULL_IN;




    /// <summary>
    /// Set the building state, only this object only shows one of them
    /// at a time.
    /// </summary>
    /// <param name="buildingState"> The building state</param>
    public void SetBuildingState(IBuildingState buildingState)
    {
        // The config is cached here, so it always belongs to the state last passed in.
        this.buildingState = buildingState;
        this.buildingConfig = buildingState.BuildingConfig;
    }


    // Use this for initialization
    void Awake()
    {
        lockManager = GeneralManager.Instance.LockManager;
        takeMeThere = GeneralManager.Instance.TakeMeThere;

        localizationManager = GeneralManager.Instance.LocalizationManager;
        // Both strings are read once on wake, so a language change afterwards is not reflected in
        // them.
        FREE_TEXT = localizationManager.getLocalizedText("UPGRADE_FREE");
        FULL_IN = localizationManager.getLocalizedText("UPGRADE_FULLIN");

        player = GeneralManager.Instance.Player;

        remoteAssetLoader = GeneralManager.Instance.GetComponent<RemoteAssetLoader>();
        // Passing true includes inactive children, so switchers inside views that are hidden now
        // still get tinted or restored.
        colorSwitchers = GetComponentsInChildren<UpgradeModalColorSwitcher>(true);
    }


    public override void OnShow () {
        // This is paired with the unsubscribe in OnClose. Without that, each show would add
        // another handler and a world-map touch would call Close several times.
        WorldmapControls.OnWorldmapTouch += Close;

        buildingNameLabel.SetTextId(buildingConfig.Name);
        completeBuildingName.SetTextId(buildingConfig.Name);

        hasUpgrade = buildingState.UpgradeAvailable;
        isLocked = buildingState.IsNextLevelLocked ();
        isUpgradingOrUnderConstruction = buildingState.IsUnderConstructionOrUpgrading ();
        hasCompletedUpgradeOrConstruction = buildingState.HasCompletedConstructionOrUpgrading ();



        upgradingView.SetActive (isUpgradingOrUnderConstruction);
        // At most one of the normal, upgrading, locked and last-level views is meant to show.
        // Upgrading wins over locked, and a completed build hides the normal view so the complete
        // view can take over.
        normalView.SetActive (!isUpgradingOrUnderConstruction && hasUpgrade && !isLocked && !hasCompletedUpgradeOrConstruction);
        lockedView.SetActive (isLocked && !isUpgradingOrUnderConstruction);
        lastLevelView.SetActive (!hasUpgrade && !isLocked &&  !isUpgradingOrUnderConstruction);
        completeView.SetActive (hasCompletedUpgradeOrConstruction);

        // A price is only shown when the player can act on it: not locked, not already running and
        // not finished.
        pricePanel.SetActive(!isLocked && !hasCompletedUpgradeOrConstruction && !isUpgradingOrUnderConstruction);


        // Hide all the stat views
        statsView_1.SetActive(false);
        statsView_2.SetActive(false);
        statsView_3.SetActive(false);
        statsView_4.SetActive(false);

        if (hasUpgrade) {
            // Level 0 means nothing is built yet, so the button offers to build rather than
            // upgrade.
            if (buildingState.UpgradeLevel == 0) {
                upgradeButtonText.SetTextId("UPGRADE_BUILDBUTTON");
            } else {
                upgradeButtonText.SetTextId("UPGRADE_UPGRADEBUTTON");
            }

            prevLevelLabel.text = buildingState.UpgradeLevel.ToString ();
            nextLevelLabel.text = (buildingState.UpgradeLevel + 1).ToString ();
        }

        // Cleared on every show so TakeMeThere never uses a lock reason left over from an earlier
        // building.
        this.lockItem = null;
        // Switchers are set on every show, locked or not, because the modal is reused and a
        // previous tint would otherwise stay.
        foreach (UpgradeModalColorSwitcher s in colorSwitchers) {
			if (isLocked) {
				s.SetColor (defaultLockedColor);
			} else {
				s.SetOriginalColor ();
			}
        }

        if (isLocked) {
            lockItem = buildingState.NextLevelLockReason();
            lockItemReasonLabel.text = lockManager.LockedReasonText(lockItem);

            // Only a lock caused by another building has somewhere to jump to.
            takeMeThereButton.SetActive(lockManager.IsBuildingLock(lockItem));

            this.levelSeparationDownImage.color = LOCKED_LEVEL_NUM_COLOR;
            this.levelSeparationUpImage.color = LOCKED_LEVEL_NUM_COLOR;
            titleUnderlineImage.color = LOCKED_UNDERLINE_COLOR;

            leftLevelLabel.color = LOCKED_LEVEL_NUM_COLOR;
            rightLevelLabel.color = LOCKED_LEVEL_NUM_COLOR;
            toLabel.color = LOCKED_LEVEL_NUM_COLOR;


            prevLevelLabel.color = LOCKED_LEVEL_NUM_COLOR;
            nextLevelLabel.color = LOCKED_LEVEL_NUM_COLOR;

            // The locked thumbnail is drawn with the sepia material. The else branch resets it to
            // null so an unlocked building does not inherit it.
            thumbnailImage.material = sepiaMaterial;
        } else {
            thumbnailImage.material = null;

            titleUnderlineImage.color = DEFAULT_UNDERLINE_COLOR;
            this.levelSeparationDownImage.color = DEFAULT_LEVEL_NUM_COLOR;
            this.levelSeparationUpImage.color = DEFAULT_LEVEL_NUM_COLOR;

            leftLevelLabel.color = DEFAULT_LEVEL_NUM_COLOR;
            rightLevelLabel.color = DEFAULT_LEVEL_NUM_COLOR;
            toLabel.color = DEFAULT_LEVEL_NUM_COLOR;

            prevLevelLabel.color = DEFAULT_LEVEL_NUM_COLOR;
            nextLevelLabel.color = DEFAULT_LEVEL_NUM_COLOR;

            // A running build shows its remaining time, while an available upgrade shows its full
            // duration. Only one of the two labels is written.
            if (buildingState.IsUnderConstructionOrUpgrading ()) {
                remainingTimeLabel.text = Util.SecondsToStringFormat(buildingState.ConstructionRemainingTime(), TimeStringFormatType.ALL, 3);
            } else if (buildingState.UpgradeAvailable) {
                upgradeTimeLabel.text = Util.SecondsToStringFormat(buildingState.UpgradeTime, TimeStringFormatType.ALL, 3);
            }

            // Prices are refreshed only when unlocked. When locked, the price panel is hidden
            // anyway.
            RefreshPrices();
        }

        this.UpdateStats();
        UpdateCompletedCheckMarks();


        // Clearing first stops the previous building's picture from showing while the new one
        // loads, or from staying when no URL exists for this level.
        this.thumbnailAsyncImage.Clear();
        // Thumbnails are indexed by the current level. A list with three entries covers levels 0
        // to 2, and level 3 shows no picture.
        if (buildingConfig.UpgradeThumbnails != null && buildingConfig.UpgradeThumbnails.Count > buildingState.UpgradeLevel)
        {
            string thumbnailUrl = this.buildingConfig.UpgradeThumbnails[buildingState.UpgradeLevel];
            thumbnailAsyncImage.Load(thumbnailUrl);
        }
    }




    public override void OnClose ()
    {
        WorldmapControls.OnWorldmapTouch -= Close;
        thumbnailAsyncImage.Clear();

		CleanUnlockIcons();
    }


    // Update is called once per frame
    void Update ()
    {
        updateTime += Time.deltaTime;
        // The refresh is throttled to about twice a second. The timer only resets inside this
        // branch.
        if (isUpgradingOrUnderConstruction && updateTime > 0.5f) {
            remainingTimeLabel.text = Util.SecondsToStringFormat(buildingState.ConstructionRemainingTime(), TimeStringFormatType.ALL, 3);
            updateTime = 0;

            instantFinishProgressBar.value = buildingState.ConstructionPercentage();

            // The fast-finish price is read again on each tick, so the label follows the value the
            // state reports at that moment.
            RefreshPrices();

            if (buildingState.HasCompletedConstructionOrUpgrading())
            {
                // On completion the modal closes instead of switching to the complete view in
                // place.
                Close();
            }
        }
    }




    public void OnUpgradeButton()
    {
        // isEmpty and upgradelevel == -1 mean this is the first upgrade
        if (buildingState.IsEmpty ()) {
            // An empty plot starts by fixing ruins. Every other building goes through the regular
            // upgrade.
            buildingState.StartFixingRuins ();
        } else {
            buildingState.Upgrade ();
        }

        if (buildingState.IsUnderConstructionOrUpgrading ()) {
            (buildingState as BuildingState).OnInstantFinishConfirmation();
        }

        Close();
    }


    public void OnFastFinishButton() {
        buildingState.FastFinish ();

        Close ();
    }

    public void OnDirectInstantFinish()
    {
        buildingState.DirectFastFinish();
        Close();
    }

    private void UpdateCompletedCheckMarks() {

        // All six marks are hidden first, so only the set for the current type is ever visible.
        checkMark1_1.SetActive(false);
        checkMark1_2.SetActive(false);
        checkMark1_3.SetActive(false);
        checkMark2_1.SetActive(false);
        checkMark2_2.SetActive(false);
        checkMark3_1.SetActive(false);

        if (hasCompletedUpgradeOrConstruction) {
            BuildingType type = buildingState.BuildingType;

            switch(type) {
            case BuildingType.EXHIBIT:
                checkMark1_1.SetActive(true);
                checkMark1_2.SetActive(true);
                checkMark1_3.SetActive(true);
                break;
            case BuildingType.PARKING:
                checkMark2_1.SetActive(true);
                checkMark2_2.SetActive(true);
                break;
            default:
                checkMark3_1.SetActive(true);
                break;
            }
        }

        // The text themselves

        completeFlavorText.text = string.Empty;
        if (this.buildingConfig.CompleteFlavorText != null && this.buildingConfig.CompleteFlavorText.Count > 0)
        {
            // The index is the level minus one, clamped to the last entry. With three texts, level
            // 1 uses index 0 and level 5 uses index 2.
            int flavorIndex = Mathf.Max(0, Mathf.Min(this.buildingConfig.CompleteFlavorText.Count - 1, GetCompleteFlavorTextConfigIndex()));
            completeFlavorText.text = this.buildingConfig.CompleteFlavorText[flavorIndex];
        }
    }


    private int GetCompleteFlavorTextConfigIndex() {
        return buildingState.UpgradeLevel - 1;
    }
    private void UpdateStats() {
        BuildingType type = buildingState.BuildingType;

        switch(type) {
        case BuildingType.EXHIBIT:
            UpdateExhibitStats();
            break;
        case BuildingType.PARKING:
            UpdateParkingStats();
            break;
        case BuildingType.BANK:
            UpdateBankStats();
            break;
        case BuildingType.LAB:
            UpdateLabStats();
            break;
        default:
            UpdateGenericStats();
            break;
        }
    }

    private void UpdateLabStats() {
        statsView_4.SetActive(true);
        currentLocksPanel = labLocksPanel;
        UpdateUnlockIcons();
    }
    private void UpdateBankStats() {
        statsView_3.SetActive(true);

        // Bank and generic buildings share statsView_3. Bank hides incomePanel_3 and generic shows
        // it again, so each must set it explicitly.
        incomePanel_3.SetActive(false);

        incomeTitleLabel.SetTextId("UPGRADE_CAPACITY");

        BankConfig bankConfig = (buildingConfig as BankConfig);

        incomePrevLabel_3.text = string.Empty;
        incomeNextLabel_3.text = string.Empty;

        if (bankConfig != null)
        {
            // Bank capacity is read at the current level itself, not at level minus one as the
            // other stats are. Level 0 shows 0.
            long incomeMax = buildingState.UpgradeLevel > 0 ? bankConfig.RegularCapacity[buildingState.UpgradeLevel] : 0;
            incomePrevLabel_3.text = Util.NumberToShortNotationFormat(incomeMax);
            incomeNextLabel_3.text = string.Empty;
            if (hasUpgrade)
            {
                // The next index is clamped to the last entry. With four capacities at level 3,
                // the next index stays 3 and the increase shown is +0.
                int nextLevel = Mathf.Min(bankConfig.RegularCapacity.Count - 1, this.buildingState.UpgradeLevel + 1);
                long incomeIncrease = bankConfig.RegularCapacity[nextLevel] - incomeMax;
                incomeNextLabel_3.text = "+" + Util.NumberToShortNotationFormat(incomeIncrease);
            }
        }
    }


    private void UpdateExhibitStats()
    {
        statsView_1.SetActive(true);

        ExhibitConfig exhibitConfig = (ExhibitConfig) buildingConfig;
        int picsCurrentLevel = GetCurrentPics ();
        picturesPrevLabel.text = picsCurrentLevel.ToString ();
        picturesNextLabel.text = string.Empty;

        extraStatLabel.SetTextId("UPGRADE_CAPTAINSPICS");
        if (hasUpgrade) {
            // Slots at index level hold the next level's value, and index level minus one holds
            // the current one. With PicSlots {2,4,7} at level 1, the current is 2 and "+2" is
            // shown.
            int picsIncrement = exhibitConfig.PicSlots [buildingState.UpgradeLevel] - picsCurrentLevel;
            picturesNextLabel.text = "+" + picsIncrement.ToString ();
        }

        UpdateMaxIncome(incomePrevLabel_1, incomeNextLabel_1, incomeFullTimeText_1);

        currentLocksPanel = unlockIconsPanel;
        UpdateUnlockIcons();
    }

    private int GetCurrentPics()
    {
        ExhibitConfig exhibitConfig = (ExhibitConfig)buildingConfig;
        // An unbuilt building (level 0) has no entry, so it counts as 0 pictures.
        return buildingState.UpgradeLevel > 0 ? exhibitConfig.PicSlots[buildingState.UpgradeLevel - 1] : 0;
    }

    private void UpdateParkingStats() {
        statsView_1.SetActive(true);
        ParkingLotConfig parkingConfig = (ParkingLotConfig) buildingConfig;
        int visitorsCurrentLevel = GetCurrentVisitors ();
        extraStatLabel.SetTextId("UPGRADE_VISITORS");
        extraStatPrevLabel.text = visitorsCurrentLevel.ToString ();
        extraStatNextLabel.text = string.Empty;
        if (hasUpgrade) {
            // The same layout as pictures: MaxVisitors {10,25} at level 1 shows 10 and "+15".
            int visitorsIncrement = parkingConfig.MaxVisitors [buildingState.UpgradeLevel] - visitorsCurrentLevel;
            extraStatNextLabel.text = "+" + visitorsIncrement.ToString ();
        }

        UpdateMaxIncome(incomePrevLabel_1, incomeNextLabel_1, incomeFullTimeText_1);

        currentLocksPanel = unlockIconsPanel;
        UpdateUnlockIcons();
    }

    private int GetCurrentVisitors()
    {
        ParkingLotConfig parkingConfig = (ParkingLotConfig)buildingConfig;
        // Level 0 counts as 0 visitors.
        return buildingState.UpgradeLevel > 0 ? parkingConfig.MaxVisitors[buildingState.UpgradeLevel - 1] : 0;
    }

    private void UpdateGenericStats() {
        statsView_3.SetActive(true);
        incomePanel_3.SetActive(true);
        incomeTitleLabel.SetTextId("UPGRADE_MAXINCOME");
        UpdateMaxIncome(incomePrevLabel_3, incomeNextLabel_3,incomeFullTimeText_3 );
    }


    private void UpdateMaxIncome(Text incomePrevLabel, Text incomeNextLabel,Text incomeFullTimeText ) {
        ICollectConfig collectConfig = buildingConfig as ICollectConfig;

        // Both labels are blanked so a config without collect data leaves nothing from the
        // previous building.
        incomePrevLabel.text = string.Empty;
        incomeNextLabel.text = string.Empty;

        if (collectConfig != null) {
            long incomeMax = GetCurrentCollectAmount();
            incomePrevLabel.text = incomeMax.ToString();
            incomeNextLabel.text = string.Empty;
            if (hasUpgrade) {
                long incomeIncrease = collectConfig.CollectAmounts[buildingState.UpgradeLevel] - incomeMax;
                incomeNextLabel.text = "+" + incomeIncrease.ToString();
            }

            // Collect times are stored in minutes and converted here to seconds: 90 becomes 5400.
            // The time shown is the one at index level, which is the next level's entry.
            incomeFullTimeText.text = string.Format("{0} {1}", FULL_IN, Util.SecondsToStringFormat(GetNextCollectTime() * 60, TimeStringFormatType.ALL, 3));
        }
    }
    private float GetNextCollectTime() {
        ICollectConfig cConfig = buildingConfig as ICollectConfig;
        // A level past the end of CollectTimes yields 0 rather than throwing.
        return buildingState.UpgradeLevel < cConfig.CollectTimes.Count ? cConfig.CollectTimes[buildingState.UpgradeLevel]: 0;
    }
    private long GetCurrentCollectAmount() {
        ICollectConfig cConfig = buildingConfig as ICollectConfig;
        // Level 0 collects nothing. Otherwise the current amount sits at level minus one.
        return buildingState.UpgradeLevel > 0 ? cConfig.CollectAmounts[buildingState.UpgradeLevel - 1] : 0;
    }


    public void TakeMeThere() {
        // The modal stays open if the jump could not be made.
        if (takeMeThere.GoTo(lockItem)) {
            Close();
        }
    }

    public void CompleteConstructionOrUpgrade() {
        // A finished construction and a finished upgrade have separate completion calls, so the
        // construction flag is checked first.
        if (buildingState.HasCompletedConstruction()) {
            buildingState.CompleteConstruction();
        } else {
            buildingState.CompleteUpgrade();
        }

        Close();
    }

    private void UpdateUnlockIcons()
    {
		// Pending loads are cancelled and old icons removed first, so late callbacks from a
		// previous show cannot add icons here.
		CleanUnlockIcons ();

        /// Find where the icons are in the config
        IList<string> unlockIcons = null;
        if (buildingConfig.UnlockIcons != null)
        {
            // Icons are indexed by the current level. A shorter list logs an error and the panel's
            // parent is hidden.
            if (buildingConfig.UnlockIcons.Count <= buildingState.UpgradeLevel)
            {
                Debug.LogError("UpgradeModalController: There is no unlock icon info for " + buildingConfig.Uid + " for level " + buildingState.UpgradeLevel);
            }
            else
            {
                unlockIcons = buildingConfig.UnlockIcons[buildingState.UpgradeLevel].Icons;
            }
        }

        if (unlockIcons != null)
        {
			// The panel's parent is toggled, so the surrounding container hides together with the
			// icons.
			currentLocksPanel.transform.parent.gameObject.SetActive (true);
			foreach (string icon in unlockIcons)
			{
                /// Load and put into the scroller
                string iconFilename = localizationManager.GetLocalizedFilename(icon);
                unlockIconsRequests.Add(remoteAssetLoader.LoadImageAsync<Sprite>(iconFilename, OnUnlockThumbnailLoaded, AssetDownloadManager.Priority.HIGHEST));
            }
        } else {
			currentLocksPanel.transform.parent.gameObject.SetActive (false);
		}
    }
    private void OnUnlockThumbnailLoaded (Object asset)
    {
        Sprite s = asset as Sprite;
        // Each loaded sprite becomes its own Image, appended in the order the loads complete.
        GameObject obj = new GameObject("UnlockThumbnail");
        Image i = obj.AddComponent<Image>();
        i.sprite = s;
        i.preserveAspect = true;
        // Passing false keeps the new object's local layout values instead of converting its world
        // position.
        obj.transform.SetParent(currentLocksPanel.transform, false);

    }

	private void CleanUnlockIcons() {
        foreach (RemoteAssetLoader.IRequest<Sprite>i in unlockIconsRequests) {
            i.Cancel();
        }
        unlockIconsRequests.Clear();

		// This is null before the first stats update, and then nothing is destroyed. Destroy is
		// deferred to the end of the frame, so removing children while iterating the transform is
		// allowed.
		if (currentLocksPanel != null) {
			foreach (Transform t in currentLocksPanel.transform)
			{
				Destroy(t.gameObject);
			}
		}

       
	}

    

	private void RefreshPrices() {
        // Both currency panels are hidden first. A currency absent from the new price stays
        // hidden.
        ClearPrices();
        if (isUpgradingOrUnderConstruction) {

			long fastFinishPrice = this.buildingState.FastFinishPrice;
			// A zero or negative fast-finish price shows the free text instead of a number.
			instantFinishPrice.text = (fastFinishPrice > 0) ? Util.FormatCurrency(fastFinishPrice) : FREE_TEXT;
        } else if (hasUpgrade) {
			UpdatePrice(this.buildingState.UpgradePrice);
		}
	}

	private void UpdatePrice(Price price) {
		// Wallet currencies fill the coins panel and all others fill the resource panel. Two keys
		// of the same kind share one panel, and the later key overwrites the earlier one.
		foreach(string iapId in price.Currencies.Keys) {
			// The icon

            string iconResource = Util.GetIconForCurrency(iapId);

            if (player.Wallet.IsWalletCurrency(iapId)) {
				coinsIcon.sprite = Resources.Load<Sprite>(iconResource);

                long coinAmount = price.Currencies[iapId];
				coinsAmount.text = (coinAmount > 0) ? Util.FormatCurrency(coinAmount) : FREE_TEXT;

                coinsPanel.SetActive(true);
                coinsAmount.gameObject.SetActive(true);

            } else {
				resourceIcon.sprite = Resources.Load<Sprite>(iconResource);

                long resourceAmount = price.Currencies[iapId];
				this.resourceAmount.text = (resourceAmount > 0) ? Util.FormatCurrency(resourceAmount) : FREE_TEXT;

                resourcePanel.SetActive(true);
                this.resourceAmount.gameObject.SetActive(true);
            }
		}
	}

    /// <summary>
    /// Reset the transaction fields
    /// </summary>
    private void ClearPrices() {
        coinsPanel.SetActive(false);
        coinsAmount.gameObject.SetActive(false);
        resourcePanel.SetActive(false);
        resourceAmount.gameObject.SetActive(false);
    }
}
