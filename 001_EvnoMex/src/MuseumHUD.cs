using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using TouchScript.Gestures;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class MuseumHUD : MonoBehaviour
{

    // Constants

    private const int ACHIEVEMENT_LONG_COOLDOWN = 10;
    private const int ACHIEVEMENT_SHORT_COOLDOWN = 2;

    // UI components

    public MuseumHUDTickersController hudTickersController;
    public Text playerLevelText;
    public Text maxPlayerLevelText;
    public Text ticketsText;
    public Text resourceStoneText;
    public Text resourceIceText;
    public Text resourceClayText;
    public Text captainPicsText;
    public Text perfectPicsText;
    public Text masteryPicsText;
    public Text dailySnapTimerText;
    public Image playerXPBar;
    public LeftSlicedProgressBar regularCurrencyProgress;
    public GameObject mainHud;
    public GameObject decoHud;
    public GameObject debugButton;
    public GameObject socialButton;
    public GameObject leaderboardButton;
    public GameObject googlePlayAchievementsButton;
    public GameObject socialSubMenu;
    public GameObject inboxButton;
    public GameObject socialExclamationIcon;
    public GameObject leaderboardExclamationIcon;
    public InfoBubblesController infoBubblesController;
    public GameObject rootHUD;
    public GameObject achievementIconAnim;
    public AchievementHUDRibbon achievementRibbon;
    public GameObject achievementsGroup;
    public GameObject questsGroup;
    public GameObject questList;
    public GameObject questButton;
    public QuestListController questListController;
    public GameObject questModalPrefab;
    public QuestRibbon questRibbon;
    public Button gotoBankButton;

    // Properties

    public float secondsToHide = 20f;
    [HideInInspector]
    public bool forceHidden = false;
    public Animator dailySnapAnimator;

    // private attributes
    // Managers
    private IPlayer player;
    private IWalletManager walletManager;
    private IResourceManager vaultManager;
    private IDialogModalManager dialogModalManager;
    private IPlayerManager playerManager;
    private WorldmapControls cameraControls;

    // Cooldown control attributes
    private AchievementManager AchievementManager;
    private GameObject[] hideInPlacementMode;
    private float counter = 0f;
    private int achievementIconCooldown = 0;
    /// <summary>
    /// While true, a pan does not hide the HUD, so the ribbon animation stays visible. It is
    /// cleared only by the ribbon's animation-ended event.
    /// </summary>
    private bool showingAchievementRibbon = false;

    // Quest workflow controls
    private QuestManager questManager;
    private ICollectionManager collectionManager;
    private ILocalizationManager localizationManager;
    private GameObject questModal;
    private QuestController questController;

    private bool isInIslandView = true;
    private TakeMeThere takeMeThere;
    private bool locksInitialized = false;

    /// <summary>
    /// Init HUD with the necessary information.
    /// Particularly manager instances
    /// 
    /// Also bind some events so the HUD can update itself
    /// </summary>
    /// <param name="player"> Player instance </param>
    /// <param name="museum"> Museum instance </param>
    /// <param name="playerManager"> Player Manager instance </param>
    /// <param name="controller"> Achievement Manager instance </param>
    /// <param name="questManager"> Quest Manager instance </param>
    /// <param name="takeMeThere"> Take Me There instance </param>
    /// <param name="manager"> Modal Manager instance </param>
    public void Init(IPlayer player, IMuseum museum, IPlayerManager playerManager, AchievementManager controller, QuestManager questManager, TakeMeThere takeMeThere, IDialogModalManager manager, ICollectionManager collectionManager, ILocalizationManager localizationManager, TicketManager ticketManager)
    {
        // Local references
        this.player         = player;
        this.walletManager     = player.Wallet;
        this.vaultManager      = player.Vault;
        this.takeMeThere = takeMeThere;

        // Callbacks
        WalletManager.OnWalletChanged                += UpdateHUD;
        ResourceManager.OnVaultChanged               += UpdateHUD;
        MuseumValueManager.OnMuseumValueChanged      += UpdateHUD;

        // Achievements
        this.playerManager = playerManager;
        this.questManager  = questManager;
        this.collectionManager = collectionManager;
        this.localizationManager = localizationManager;
        // This also sets the tickers' static instance, which DelayTicker needs before it can do
        // anything.
        this.hudTickersController.Init(museum, walletManager, ticketManager);

        this.AchievementManager = controller;

        AchievementManager.OnObjectiveCompleted += OnAchievementObjectiveCompleted;
        this.AchievementManager.OnAchievementClaimedReward += OnAchievementClaimedReward; 

        achievementRibbon.OnAnimationEnded += OnAchievementRibbonAnimationEnded;
        achievementRibbon.SetAchievementManager(controller);

        // DialogModal manager
        dialogModalManager = manager;

        // Quests
        questController.Init(questManager, takeMeThere);
        questListController.Init(questController, questManager);
        questListController.OnCloseList += OnQuestCloseButtonClicked;
        questRibbon.Init(questManager);

        // Info bubbles
        infoBubblesController.Init(manager);

        // Wait for locks to be evaluated on first enter
        locksInitialized = false;
        // The handler removes itself after its first call.
        NotificationCenter.OnAllLocksEvaluated += OnAllLocksEvaluated;
    }

    /// <summary>
    /// Setup base stuff when HUD is initialized
    /// </summary>
    void Awake()
    {
        cameraControls = FindObjectOfType(typeof(WorldmapControls)) as WorldmapControls;

        if (cameraControls != null)
        {
            cameraControls.SetHUD(this);
        }

        // Subscribe to PlacementMode notifications
        NotificationCenter.OnPlacementMode += OnPlacementMode;
        NotificationCenter.OnPlacementModeCanceled += OnPlacementModeCanceled;

        // Subscribe to inbox changes
        NotificationCenter.OnInboxItemsUpdated += OnInboxItemsUpdated;

        // Subscribe to leaderboards changes
        NotificationCenter.OnLeaderboardsLoaded += OnLeaderboardsLoaded;

        // On player XP changed event
        PlayerManager.OnPlayerXPChanged += OnPlayerXPChanged;

        // Determine what game objects are to be hidden on placement mode
        hideInPlacementMode = GameObject.FindGameObjectsWithTag("HideOnPlacementMode");

        // Zoom callbacks
        WorldmapControls.OnAchipelagoView += OnArchipelagoView;
        WorldmapControls.OnIslandView += OnIslandView;

        // Gestures callbacks
        WorldmapControls.OnWorldmapTouch     += OnWorldmapTouch;
        WorldmapControls.OnWorldmapPanBegan  += OnWorldmapPanBegan;
        WorldmapControls.OnWorldmapPanEnded  += OnWorldmapPanEnded;
        WorldmapControls.OnWorldmapZoom      += OnWorldmapZoom;
        ContextMenuManager.OnContextMenuOpened += OnContextMenuOpened;

        // Info bubbles
        InfoBubblesController.OnInfoBubbleActivated += OnInfoBubbleActivated;

        // Quests
        questModal = Instantiate(questModalPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        questModal.transform.SetParent(questsGroup.transform, false);
        questModal.transform.SetAsFirstSibling  ();
        questModal.SetActive(false);
        questController = questModal.GetComponent<QuestController>();

        questListController.Hide();

        // Hidden until Start sees an authenticated Play Games session or a login event arrives.
        googlePlayAchievementsButton.SetActive(false);
    }

    /// <summary>
    /// Initial setup
    /// </summary>
    void Start()
    {
        // collectionManager, playerManager and the other references come from Init, so Init has to
        // be called before Start runs.
        collectionManager.OnAvailableSlotsChanged += UpdateHUD;

        // Update HUD
        UpdateHUD();

        // Start coroutine to check when we have achievements to claim
        StartCoroutine(CheckAchievements());

        // Show quest list control button
        ShowQuestList();

        // Activate social buttons only if local user information is available
        this.socialButton.SetActive(false);
        this.leaderboardButton.SetActive(false);
        // A null local user means the profile is not ready yet, so the same handler is deferred
        // until the load event.
        if (MinoVo.Social.localUser == null)
        {
            NotificationCenter.OnSocialUserLoaded += OnSocialUserLoaded;
        }
        else
        {
            OnSocialUserLoaded();
        }

        // Activate/deactivate google play achievements button
        NotificationCenter.OnGooglePlayLogin += OnGooglePlayLogin;
        NotificationCenter.OnGooglePlayLogout += OnGooglePlayLogout;
        // Covers a login that happened before the subscription above; the login and logout events
        // handle later changes.
        if (PlayGamesPlatform.Instance.IsAuthenticated())
        {
            googlePlayAchievementsButton.SetActive(true);
        }

        // Daily snap timer
        NotificationCenter.OnDailySnapStarted += OnDailySnapStarted;
        NotificationCenter.OnDailySnapEnded += OnDailySnapEnded;

        // Social exclamation icon
        socialExclamationIcon.SetActive(Singleton<GeneralManager>.Instance.SocialManager.HasFriendRequest());

        // leaderboards
        leaderboardExclamationIcon.SetActive(false);

        // Inbox
        MinoVo.Social.Inbox.OnNewFriendRequests += OnNewFriendRequests;
    }

    public void HideHud()
    {
        // Resetting here stops Update from calling this every frame after the timeout. Hiding only
        // applies in island view, because the map callbacks already hide the HUD elsewhere.
        counter = 0f;
        if (isInIslandView)
            rootHUD.SetActive(false);
    }

    /// <summary>
    /// Update 
    /// </summary>
    void Update()
    {
        counter += Time.deltaTime;

        // Example: with secondsToHide at 20, the HUD hides once 20 s pass without ActivateHUD, a
        // pan end or another counter reset.
        if (counter > secondsToHide)
        {
            HideHud();
        }

        // While flying resources animate, the HUD is forced visible every frame, even right after
        // a timeout hide. It stays hidden while forceHidden is set or outside island view.
        if (HUDFlyingResourceManager.IsAnimating() && isInIslandView && !forceHidden)
        {
            rootHUD.SetActive(true);
        }

        // The daily snap's time left, refreshed while the snap runs as its window does.
        DailySnapManager dailySnapManager = Singleton<GeneralManager>.Instance.DailySnapManager;
        if (dailySnapManager.isAvailable)
        {
            dailySnapTimerText.text = MinoVo.Util.SecondsToStringFormat(dailySnapManager.timeLeft, MinoVo.TimeStringFormatType.ALL, 3);
        }
    }

    /// <summary>
    /// Called when local user loads and is ready to use social features
    /// </summary>
    private void OnSocialUserLoaded()
    {
        if (Singleton<GeneralManager>.Instance.SocialManager.ShouldShowSocialButton())
        {
            this.socialButton.SetActive(true);
            this.leaderboardButton.SetActive(true);

            // Start loading
            Singleton<GeneralManager>.Instance.SocialManager.LoadLeaderboards();
        }
        else
        {
            // Local user needs to finish his social profile setup, start coroutine to use predicate every second to determine he has already done it
            StartCoroutine(CheckSocialHudPredicate());
        }
    }

    /// <summary>
    /// Called when player is logged in with google play
    /// </summary>
    private void OnGooglePlayLogin()
    {
        googlePlayAchievementsButton.SetActive(true);
    }

    /// <summary>
    /// Called when player is logged out with google play
    /// </summary>
    private void OnGooglePlayLogout()
    {
        googlePlayAchievementsButton.SetActive(false);
    }

    /// <summary>
    /// Update museum HUD elements with latest values
    /// </summary>
    public void UpdateHUD()
    {
        playerXPBar.fillAmount = playerManager.MuseumLevelProgress();
        playerLevelText.text = playerManager.CurrentMuseumLevel().ToString();
        // Example: a max level of 50 displays "/50" next to the current level.
        maxPlayerLevelText.text = String.Format("/{0}", playerManager.MaxMuseumLevel());

        int discovered = collectionManager.TotalPictures();
        // All three counters use the picture total of the "DinoExhibit" region as their
        // denominator. Example: 12 discovered of 40 displays "12 / 40".
        int total      = collectionManager.TotalNumOfPicturesPerRegion("DinoExhibit");
        // Minimum mastery 1 counts the perfect slots; minimum mastery 3 below counts the mastery
        // slots.
        int perfect    = collectionManager.TotalSlotsWithMinMastery(1);
        int mastery    = collectionManager.TotalSlotsWithMinMastery(CollectionManager.MASTERY_MEDAL_LEVEL);
        captainPicsText.text  = string.Format("{0} / {1}", discovered, total);
        perfectPicsText.text  = string.Format("{0} / {1}", perfect, total);
        masteryPicsText.text  = string.Format("{0} / {1}", mastery, total);

        // Every data refresh also wakes the HUD and restarts the hide timer, so wallet, vault or
        // collection changes make it reappear.
        ActivateHUD();
    }

    private void OnAllLocksEvaluated()
    {
        // Only the first evaluation after Init triggers a refresh.
        if (!locksInitialized)
        {
            locksInitialized = true;

            UpdateHUD();
        }

        // Unsubscribes after the first evaluation, so later lock evaluations never refresh the HUD
        // from here.
        NotificationCenter.OnAllLocksEvaluated -= OnAllLocksEvaluated;
    }

    /// <summary>
    /// Map button click callback
    /// </summary>
    public void OnMapClicked()
    {
        cameraControls.ChangeToArchipelagoView();
        isInIslandView = false;
        rootHUD.SetActive(false);
    }

    public void SetMapButtonState(bool state)
    {
    }
    
    /// <summary>
    /// Level button click callback
    /// </summary>
    public void OnLevelButtonClicked()
    {

    }
    
    /// <summary>
    /// Tickets button click callback
    /// </summary>
    public void OnTicketsButtonClicked()
    {
        walletManager.IncEarnedAmount("tickets", 1);
    }
    
    /// <summary>
    /// Coins button click callback
    /// </summary>
    public void OnCoinsButtonClicked()
    {
        walletManager.IncEarnedAmount("regular", 10000);
    }
    
    /// <summary>
    /// Premium button click callback
    /// </summary>
    public void OnPremiumButtonClicked()
    {
        this.dialogModalManager.ShowPremiumIAPModal("HUD", null);
    }

    /// <summary>
    /// MuseumValue button callback
    /// </summary>
    public void OnMuseumValueButtonClicked()
    {

    }

    /// <summary>
    /// Showing settings modal from the HUD
    /// </summary>
    public void OnSettingsButtonClicked()
    {
    }

    public void OnEverythingElseButtonClicked()
    {
        this.dialogModalManager.ShowSettingsModal();
    }

    public void OnGooglePlayAchievementsButtonClicked()
    {
        if (PlayGamesPlatform.Instance.IsAuthenticated()) 
        {
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }
    }

    public void OnDebugButtonClicked()
    {
        this.dialogModalManager.ShowDebugMapModal();
    }

    public void OnLevelSelectionClicked(string exhibitUid)
    {
        this.dialogModalManager.ShowLevelSelectionModal(exhibitUid, string.Empty);
    }

    public void OnMarketButtonClicked()
    {
        this.dialogModalManager.ShowMarketModal();
    }

    /// <summary>
    /// Every static and manager event added in Init, Awake and Start is removed here. Otherwise
    /// those events keep calling into this destroyed HUD.
    /// </summary>
    public void OnDestroy()
    {
        WalletManager.OnWalletChanged                -= UpdateHUD;
        ResourceManager.OnVaultChanged               -= UpdateHUD;
        NotificationCenter.OnPlacementMode           -= OnPlacementMode;
        NotificationCenter.OnPlacementModeCanceled   -= OnPlacementModeCanceled;
        NotificationCenter.OnInboxItemsUpdated       -= OnInboxItemsUpdated;
        PlayerManager.OnPlayerXPChanged              -= OnPlayerXPChanged;
        WorldmapControls.OnAchipelagoView            -= OnArchipelagoView;
        WorldmapControls.OnIslandView                -= OnIslandView;
        WorldmapControls.OnWorldmapTouch             -= OnWorldmapTouch;
        WorldmapControls.OnWorldmapPanBegan          -= OnWorldmapPanBegan;
        WorldmapControls.OnWorldmapPanEnded          -= OnWorldmapPanEnded;
        WorldmapControls.OnWorldmapZoom              -= OnWorldmapZoom;
        ContextMenuManager.OnContextMenuOpened       -= OnContextMenuOpened;
        MuseumValueManager.OnMuseumValueChanged      -= UpdateHUD;
        InfoBubblesController.OnInfoBubbleActivated  -= OnInfoBubbleActivated;
        AchievementManager.OnObjectiveCompleted      -= OnAchievementObjectiveCompleted;
        AchievementManager.OnAchievementClaimedReward -= OnAchievementClaimedReward;
        achievementRibbon.OnAnimationEnded           -= OnAchievementRibbonAnimationEnded;
        collectionManager.OnAvailableSlotsChanged    -= UpdateHUD;

        // Qests
        questModalPrefab                             = null;
        questModal                                   = null;
        questList                                    = null;
        questListController                          = null;

        // Social
        NotificationCenter.OnSocialUserLoaded        -= OnSocialUserLoaded;
        NotificationCenter.OnGooglePlayLogin         -= OnGooglePlayLogin;
        NotificationCenter.OnGooglePlayLogout        -= OnGooglePlayLogout;
        NotificationCenter.OnDailySnapStarted        -= OnDailySnapStarted;
        NotificationCenter.OnDailySnapEnded          -= OnDailySnapEnded;
        MinoVo.Social.Inbox.OnNewFriendRequests       -= OnNewFriendRequests;

        // Lock callbacks
        NotificationCenter.OnAllLocksEvaluated       -= OnAllLocksEvaluated;

        // Leaderboards
        NotificationCenter.OnLeaderboardsLoaded      -= OnLeaderboardsLoaded;
    }

    /// <summary>
    /// Called when clicking the ok button in edit mode HUD
    /// </summary>
    public void OnDecoOkButtonClicked()
    {
        NotificationCenter.TriggerOnPlacementMode(false);
    }

    /// <summary>
    /// Called when clicking the cancel button in edit mode HUD
    /// </summary>
    public void OnDecoCancelButtonClicked()
    {
        NotificationCenter.TriggerOnPlacementModeCanceled();
    }

    /// <summary>
    /// Called when clicking on social button in HUD tools row
    /// </summary>
    public void OnSocialButtonClicked()
    {
        if(MinoVo.Social.localUser == null || !MinoVo.Social.localUser.IsLinkedWithAnyPlatform())
        {
            // Player is not linked with any social platform. He has to login and then setup profile
            dialogModalManager.ShowSocialLoginModal();
        }
        else if(!MinoVo.Social.localUser.HasSetupProfile())
        {
            // User has pressed 'Later' in 1st modal or is currently linked with Facebook to be redirected to 'Setup profile'
            if (MinoVo.Social.localUser.DoesNeedFacebookLogin())
            {
                // The dimmer is shown before the asynchronous login, and both the success and
                // failure callbacks hide it.
                ActivityDimmer.Show();
                
                // When login is successfull, go to setup profile modal, on failure, show modal of what happened
                MinoVo.Social.localUser.RecoverFacebookLogin(
                    () => 
                {
                    dialogModalManager.ShowSocialSetupProfileModal();
                    ActivityDimmer.Hide();
                }, 
                    (error) => 
                {
                    // Either email already exists in another account or facebook login failed by network connection issues
                    switch (error.code)
                    {
                        case MinoVo.Social.ErrorCode.DifferentFacebookAccount:
                            GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_NOT_SAME_ACCOUNT", null, "OK", null);
                            break;
                        default:
                            GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC", null, "OK", null);
                            break;
                    }

                    // Force log out
                    FB.Logout();
                    ActivityDimmer.Hide();
                });
            }
            else
            {
                dialogModalManager.ShowSocialSetupProfileModal();
            }
        }
        else
        {
            // Classic use case
            dialogModalManager.ShowFriendsModal();
        }
        // Cleared on every tap, whichever modal branch was taken.
        socialExclamationIcon.SetActive(false);
    }

    /// <summary>
    /// Called when clicking on leaderboard button in HUD tools row
    /// </summary>
    public void OnLeaderboardButtonClicked()
    {
        if (MinoVo.Social.localUser == null || !MinoVo.Social.localUser.IsLinkedWithAnyPlatform())
        {
            // Player is not linked with any social platform. He has to login and then setup profile
            dialogModalManager.ShowSocialLoginModal();
        }
        else if (!MinoVo.Social.localUser.HasSetupProfile())
        {
            // User has pressed 'Later' in 1st modal or is currently linked with Facebook to be redirected to 'Setup profile'
            if (MinoVo.Social.localUser.DoesNeedFacebookLogin())
            {
                ActivityDimmer.Show();

                // When login is successfull, go to setup profile modal, on failure, show modal of what happened
                MinoVo.Social.localUser.RecoverFacebookLogin(
                    () =>
                    {
                        dialogModalManager.ShowSocialSetupProfileModal();
                        ActivityDimmer.Hide();
                    },
                    (error) =>
                    {
                        // Either email already exists in another account or facebook login failed by network connection issues
                        switch (error.code)
                        {
                            case MinoVo.Social.ErrorCode.DifferentFacebookAccount:
                                GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_NOT_SAME_ACCOUNT", null, "OK", null);
                                break;
                            default:
                                GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC", null, "OK", null);
                                break;
                        }

                        // Force log out
                        FB.Logout();
                        ActivityDimmer.Hide();
                    });
            }
            else
            {
                dialogModalManager.ShowSocialSetupProfileModal();
            }
        }
        else
        {
            // Classic use case
            dialogModalManager.ShowSocialLeaderboardModal();
        }
        // Cleared on every tap, whichever modal branch was taken.
        leaderboardExclamationIcon.SetActive(false);
    }

    /// <summary>
    /// Called on friends button click at HUD
    /// </summary>
    public void OnFriendshipButtonClicked()
    {
        this.dialogModalManager.ShowAksFriendsModal();
        // Runs the social button flow after the ask-friends modal, which also clears the social
        // exclamation icon.
        OnSocialButtonClicked();
    }

    /// <summary>
    /// Called on MysteryBox button click at HUD
    /// </summary>
    public void OnMysteryBoxButtonClicked()
    {
        // The mystery box is the friendship gift box that the ask-friends window requests.
        this.dialogModalManager.ShowAksFriendsModal();
    }

    /// <summary>
    /// Called on inbox button click at HUD
    /// </summary>
    public void OnInboxButtonClicked()
    {
        dialogModalManager.ShowInboxModal();
    }

    /// <summary>
    /// Called on quest button click at HUD
    /// </summary>
    public void OnQuestButtonClicked()
    {
        ShowQuestList();
    }

    /// <summary>
    /// Callback for close button to hide the quest panel list
    /// </summary>
    public void OnQuestCloseButtonClicked()
    {
        HideQuestList();
    }

    #region Hide/Show HUD

    /// <summary>
    /// Shows the quest panel list
    /// </summary>
    public void ShowQuestList()
    {
        // The ribbon and list swap places: the list is shown through the ribbon's Hide callback,
        // and HideQuestList mirrors this.
        questRibbon.Hide(() => questListController.Show());
    }

    /// <summary>
    /// Hides the quest panel list
    /// </summary>
    private void HideQuestList()
    {
        // Recently started quests keep their flag while the tutorial runs.
        if (!Tutorial.IsRunning())
        {
            questManager.ResetRecentStartedQuests();
        }

        questListController.Hide(() => questRibbon.Show());
    }
    #endregion

    #region  Placement Mode related

    /// <summary>
    /// Switch between regular and deco HUD versions
    /// </summary>
    /// <param name="state"></param>
    private void OnPlacementMode(bool state)
    {
        // True switches to the deco HUD and hides the tagged objects; false restores the main HUD
        // and the tagged objects.
        decoHud.SetActive(state);
        mainHud.SetActive(!state);

        foreach (GameObject go in hideInPlacementMode)
        {
            go.SetActive(!state);
        }
    }

    /// <summary>
    /// Switch from deco HUD to main HUD
    /// </summary>
    private void OnPlacementModeCanceled()
    {
        // Same end state as placement mode being turned off.
        decoHud.SetActive(false);
        mainHud.SetActive(true);
        foreach (GameObject go in hideInPlacementMode)
        {
            go.SetActive(true);
        }
    }
    #endregion

    #region Inbox related

    /// <summary>
    /// Called when inbox item list has been updated
    /// </summary>
    private void OnInboxItemsUpdated()
    {
        UpdateHUD();
    }
    #endregion

    #region MapView Callbacks
    /// <summary>
    /// Callback for when the Map gets switched to Archipelago view
    /// </summary>
    private void OnArchipelagoView()
    {
        rootHUD.SetActive(false);
        isInIslandView = false;
    }
    
    /// <summary>
    /// Callback for when the Map gets switched to Island view
    /// </summary>
    private void OnIslandView()
    {
        // The island flag is still set while forceHidden, so later activations know the view.
        if (!forceHidden)
            rootHUD.SetActive(true);

        isInIslandView = true;
    }
    #endregion
    /// <summary>
    /// Called when player gains XP
    /// </summary>
    private void OnPlayerXPChanged()
    {
        float ratio = playerManager.XPProgress();
        playerXPBar.fillAmount = ratio;
    }

    /// <summary>
    /// Callback when the player touches the screen
    /// </summary>
    private void OnWorldmapTouch()
    {
        // A touch on the island wakes the HUD and collapses the quest list.
        if (!isInIslandView)
            return;

        ActivateHUD();
        HideQuestList();
    }

    /// <summary>
    /// Callback when the player starts panning the map
    /// </summary>
    private void OnWorldmapPanBegan()
    {
        // The HUD is hidden during a pan unless the achievement ribbon is playing.
        if (!isInIslandView || showingAchievementRibbon)
            return;
        counter = 0f;
        rootHUD.SetActive(false);

    }

    /// <summary>
    /// Callback when the player stops panning the map
    /// </summary>
    private void OnWorldmapPanEnded()
    {
        if (!isInIslandView)
            return;
        counter = 0f;
        // Shows rootHUD directly, without ActivateHUD's achievement checks.
        rootHUD.SetActive(true);
    }

    /// <summary>
    /// Callback when the map gets scale
    /// </summary>
    /// <param name="zoomPercentage"></param>
    /// <param name="zoomIsland"></param>
    private void OnWorldmapZoom(float zoomPercentage, float zoomIsland)
    {
    }

    /// <summary>
    /// Callback from ContextMenuManager.OnContextMenuOpened
    /// </summary>
    private void OnContextMenuOpened()
    {
        counter = 0f;
        // Hides in any view and restarts the inactivity timer.
        rootHUD.SetActive(false);
    }

    /// <summary>
    /// Instantly shows and activates the HUD
    /// </summary>
    public void ActivateHUD()
    {
        // Returning early here lets every caller use this freely: nothing shows outside island
        // view or while forceHidden is set.
        if (!isInIslandView || forceHidden)
            return;

        counter = 0f;
        rootHUD.SetActive(true);
        // Short by default. ShowAchievementClaimAnim below raises it to the long cooldown when
        // something can be claimed.
        achievementIconCooldown = ACHIEVEMENT_SHORT_COOLDOWN;

        if (AchievementManager.HasRecentlyCompletedAnAchievement())
        {
            ShowAchievementRibbon();
        }

        if (AchievementManager.HasAchievementsToClaim())
        {
            ShowAchievementClaimAnim();
        }
    }

    /// <summary>
    /// Show  the level selection modal
    /// </summary>
    public void LevelSelect()
    {
        this.dialogModalManager.ShowLevelSelectionModal(string.Empty, string.Empty);
    }

    /// <summary>
    /// Callback for info bubble's display 
    /// </summary>
    private void OnInfoBubbleActivated()
    {
        ActivateHUD();
    }

    /// <summary>
    /// Callback for the achievements button
    /// </summary>
    private void OnAchievementsButtonClicked()
    {
        if (AchievementManager.HasAchievementsToClaim())
        {
            string achievementUid = AchievementManager.GetFirstAchievementToClaim();
            this.dialogModalManager.ShowAchievementsModal(achievementUid);
            // After opening the modal on the first claimable achievement, the icon animation
            // stops. Polling resumes on the short cooldown.
            achievementIconAnim.SetActive(false);
            achievementIconCooldown = ACHIEVEMENT_SHORT_COOLDOWN;
        }
        else
        {
            this.dialogModalManager.ShowAchievementsModal(null);
        }
    }

    /// <summary>
    /// Shows the animation when an achievement can be claimed (chest beat animation
    /// basically).  
    /// </summary>
    private void ShowAchievementClaimAnim()
    {
        achievementIconAnim.SetActive(true);
        achievementIconCooldown = ACHIEVEMENT_LONG_COOLDOWN;
    }

    /// <summary>
    /// Hides the achievements claim animation.
    /// </summary>
    private void HideAchievementClaimAnim()
    {
        achievementIconAnim.SetActive(false);
        achievementIconCooldown = ACHIEVEMENT_SHORT_COOLDOWN;
    }

    /// <summary>
    /// Shows the achievements ribbon in the HUD.
    /// </summary>
    private void ShowAchievementRibbon()
    {
        showingAchievementRibbon = true;
        achievementRibbon.Show();
    }

    /// <summary>
    /// Checks whether there are achievements to claim every X seconds and
    /// hides/displays the achievement animation.
    /// </summary>
    private IEnumerator CheckAchievements()
    {
        while (true)
        {
            // The cooldown is read when each wait begins. Changes made during a wait only take
            // effect on the next cycle.
            yield return new WaitForSeconds(achievementIconCooldown);

            if (isInIslandView)
            {
                if (AchievementManager.HasAchievementsToClaim())
                {
                    ShowAchievementClaimAnim();
                }
                else
                {
                    HideAchievementClaimAnim();
                }
            }
        }
    }

    /// <summary>
    /// A callback used when an achievement has been claimed.
    /// </summary>
    /// <param name="achievement">the object describing the achievement.</param>
    /// <param name="objective">the object describing the objective.</param>
    private void OnAchievementClaimedReward(PBConfig.AchievementConfig achievement, PBConfig.AchievementObjectiveConfig objective)
    {
        // The claim animation stays on while any other achievement is still claimable.
        if (!AchievementManager.HasAchievementsToClaim())
        {
            this.HideAchievementClaimAnim();
        }
    }

    /// <summary>
    /// A callback used when an achievement objective has been completed.
    /// </summary>
    /// <param name="achievement">the object describing the objective.</param>
    private void OnAchievementObjectiveCompleted(PBConfig.AchievementObjectiveConfig achievement)
    {
        if (isInIslandView)
        {
            this.ShowAchievementRibbon();
        }
    }

    private void OnNewFriendRequests()
    {
        socialExclamationIcon.SetActive(true);
    }

    private void OnDailySnapStarted()
    {
        dailySnapAnimator.SetTrigger("Active");
    }

    private void OnDailySnapEnded()
    {
        dailySnapAnimator.SetTrigger("Deactive");
        dailySnapTimerText.text = string.Empty;
    }

    public void SetTutorialMode(bool tutorialMode)
    {
        // In tutorial mode the HUD stops receiving raycasts, and the achievement and quest groups
        // are hidden.
        this.GetCanvasGroup().blocksRaycasts = !tutorialMode;
        achievementsGroup.SetActive(!tutorialMode);
        questsGroup.SetActive(!tutorialMode);
    }

    /// <summary>
    /// Sets the available achievement claim icon to false
    /// allowing the icon to be refreshed in the close behavior
    /// </summary>
    private void OnAchievementRibbonAnimationEnded()
    {
        // Lets pans hide the HUD again.
        this.showingAchievementRibbon = false;
    }

    public void GotoBank()
    {
        this.takeMeThere.GoTo("Bank", null);
    }

    public void OnDailySnapButton()
    {
        dialogModalManager.ShowDailySnapModal("HUD");
    }

    void ShowBankButton()
    {
        IBuildingState state = GeneralManager.Instance.BuildingManager.GetBuildingState("Bank");
        // The activeSelf check keeps repeated calls from stacking hide coroutines while the button
        // is already showing.
        if (!gotoBankButton.gameObject.activeSelf && state.UpgradeAvailable)
        {
            gotoBankButton.gameObject.SetActive(true);
            StartCoroutine(HideBankButton());
        }
    }

    IEnumerator HideBankButton()
    {
        // The bank button disappears 10 s after being shown.
        yield return new WaitForSeconds(10f);
        gotoBankButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Coroutine to check continuously if social button should be shown (usually needed
    ///  when user needs to finish the social profile setup)
    /// </summary>
    private IEnumerator CheckSocialHudPredicate()
    {
        bool show = false;
        // After the buttons are shown, the loop still waits one more interval before exiting.
        while (!show)
        {
            if (GeneralManager.Instance.SocialManager.ShouldShowSocialButton())
            {
                this.socialButton.SetActive(true);
                this.leaderboardButton.SetActive(true);
                show = true;

                // Start loading
                Singleton<GeneralManager>.Instance.SocialManager.LoadLeaderboards();
            }

            yield return new WaitForSeconds(2f);
        }
    }

    /// <summary>
    /// Called when leaderboards have been loaded
    /// </summary>
    private void OnLeaderboardsLoaded()
    {
        // Once the icon is on, it is not re-evaluated. It stays on until the leaderboard button
        // clears it.
        if (!leaderboardExclamationIcon.activeSelf)
        {
            leaderboardExclamationIcon.SetActive(HasUserPositionChangedInLeaderboard(MinoVo.Social.LeaderboardType.Global) || HasUserPositionChangedInLeaderboard(MinoVo.Social.LeaderboardType.Friends));
        }
    }

    /// <summary>
    /// Returns true when the user position has changed in the given leaerboard
    /// </summary>
    private bool HasUserPositionChangedInLeaderboard(MinoVo.Social.LeaderboardType type)
    {
        // Load leaderboard
        var leaderboardStats = Singleton<GeneralManager>.Instance.SocialManager.GetLeaderboard(type);

        // Check invalid situation
        if (leaderboardStats == null)
        {
            // No loaded leaderboard for this type counts as no change.
            return false;
        }

        // Get loaded local user position
        var loadedLocalUserStat = leaderboardStats.Find(stat => stat.user.customId == MinoVo.Social.localUser.customId);
        // Stays int.MaxValue for any type not listed below, so a found position always counts as
        // changed for such a type. Example: stored 15 and loaded 12 returns true, while a user
        // missing from the loaded list returns false.
        int lastStoredPosition = int.MaxValue;

        // Determine last stored position
        switch (type)
        {
            case MinoVo.Social.LeaderboardType.Global:
                lastStoredPosition = player.Leaderboard.LastPositionInGlobal;
                break;

            case MinoVo.Social.LeaderboardType.Friends:
                lastStoredPosition = player.Leaderboard.LastPositionInFriends;
                break;
        }

        // Return comparison
        return loadedLocalUserStat != null && loadedLocalUserStat.position != lastStoredPosition;
    }
};
