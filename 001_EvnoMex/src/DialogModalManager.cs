/*
 * Builds the game's windows as inactive children of this object and opens them on request through
 * the IDialogModalManager methods. Most methods configure a window and then call its Show. Awake
 * wires the TakeMeThere listeners and creates the windows. Start hands this manager to the shared
 * modal queue, unlocks that queue a frame later, and starts a two-second poll that shows each
 * end-of-game window once per stored player flag. Pop-ups that must wait their turn are enqueued
 * as ModalAction objects, which the queue later runs through this same manager. Windows reported
 * by WindowController.OnWindowShow are tracked so Update can pass the Escape key to the newest
 * one, or offer to quit when none takes it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class DialogModalManager : MonoBehaviour, IDialogModalManager
{

    /// <summary>
    /// Keys in the player's Flags dictionary that record which end-of-game window has been shown.
    /// string.Format writes the enum member name, so the museum key is END_GAME_Museum. Renaming an
    /// enum member or changing the format makes existing flags stop matching.
    /// </summary>
    private string CaptainPicsFlag = string.Format("END_GAME_{0}",EndOfGameModalType.CaptainPics);
    private string MuseumFlag = string.Format("END_GAME_{0}",EndOfGameModalType.Museum);
    private string PerfectScoreFlag = string.Format("END_GAME_{0}",EndOfGameModalType.PerfectScore);
    private string MasteryFlag = string.Format("END_GAME_{0}",EndOfGameModalType.Mastery);

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null before the first Awake and after this
    /// object is destroyed.
    /// </summary>
    public static DialogModalManager instance;

    // Prefabs
    public GameObject achievementsModalPrefab;
    public GameObject albumModalPrefab;
    public GameObject archipelagoHudPrefab;
    public GameObject socialDebugModalPrefab;
    public GameObject debugModalPrefab;
    public GameObject dialogModalPrefab;
    public GameObject genericModalPrefab;
    public GameObject labModalPrefab;
    public GameObject levelSelectionModalPrefab;
	public GameObject settingsModalPrefab;
    public GameObject exhibitUpgradeModalPrefab;
    public GameObject worldHudPrefab;
    public GameObject canvasAtFrontPrefab;
    public GameObject feedbackModalPrefab;
    /// <summary>
    /// Unlike most prefabs here, the promotion and unbarren prefabs are not built in
    /// InstantiateModals; a fresh copy is instantiated each time their window is opened.
    /// </summary>
    public GameObject promotionModalPrefab;
    public GameObject socialLoginModalPrefab;
    public GameObject socialSetupProfilePrefab;
    public GameObject socialInviteFriendsPrefab;
    public GameObject socialGiftStackPrefab;
    public GameObject socialFriendsPrefab;
    public GameObject socialLeaderboardModalPrefab;
    public GameObject lockBuildingPrefab;
    /// <summary>
    /// Each of the four end-of-game prefabs gets its own EndOfGameController instance, and
    /// ShowEndOfGameModal picks one by EndOfGameModalType.
    /// </summary>
    public GameObject endofGameCaptainPicsPrefab;
    public GameObject endofGameMuseumPrefab;
    public GameObject endofGamePerfectScorePrefab;
    public GameObject endofGameMasteryPrefab;
    public GameObject upgradeModalPrefab;
    public GameObject notEnoughModalPrefab;
    public GameObject notEnoughRollsModalPrefab;
    public GameObject noWorkersModalPrefab;
    public GameObject marketModalPrefab;
    public GameObject marketCategoryModalPrefab;
    public GameObject askFriendsModalPrefab;
    public GameObject iapModalPrefab;
    public GameObject inboxModalPrefab;
    public GameObject levelUpModalPrefab;
    public GameObject premiumConfirmationModalPrefab;
    public GameObject unbarrenModalPrefab;
    public GameObject dailySnapModalPrefab;
    public GameObject ferrisWheelModalPrefab;

    // Window controllers
    private GameObject currentModal;
    /// <summary>
    /// Each controller below is the component of a window built once in InstantiateModals and
    /// reused for every later Show call.
    /// </summary>
    private SettingsController settingsController;
    private DialogModalController dialogModalController;
    private GenericModalController genericModalController;
    private CameraUpgradeController cameraUpgradeController;
    private AchievementsMenuController achievementsMenuController;
    private LevelSelectionController levelSelectionController;
    private ExhibitUpgradeController exhibitUpgradeController;
    private SocialDebugController socialDebugController;
    private DebugController debugController;
    private MuseumHUD worldHudController;
    private CollectionController collectionController;
    private FeedbackController feedbackController;
    private SocialLoginController socialLoginController;
    private SocialSetupProfileController socialSetupProfileController;
    private SocialInviteFriendsController socialInviteFriendsController;
    private SocialGiftStackController socialGiftStackController;
    private SocialFriendsController socialFriendsController;
    private SocialLeaderboardController socialLeaderboardController;
    private LockBuildingController lockBuildingController;
    private EndOfGameController endofGameCaptainPicsController;
    private EndOfGameController endofGameMuseumController;
    private EndOfGameController endofGamePerfectScoreController;
    private EndOfGameController endofGameMasteryController;
    private UpgradeModalController upgradeModalController;
    private NotEnoughController notEnoughController;
    private NotEnoughRollsController notEnoughRollsController;
    private NoWorkersController noWorkersController;
    private MarketController marketController;
    private MarketCategoryController marketCategoryController;
    private AskFriendsController askFriendsController;
    private IAPController iapController;
    private InboxController inboxController;
    private LevelUpController levelUpController;
    private PremiumConfirmationController premiumConfirmationController;
    private ArchipelagoHUD archipelagoHud;
    private DailySnapController dailySnapController;
    private FerrisWheelController ferrisWheelController;

    // Other templates
    private LabState labState;
    private GameObject frontCanvas;

    // Window stuff
    private static System.Predicate<WindowController> isClosedWindow = delegate(WindowController window)
    {
        // A window counts as closed when its reference is null, which under Unity's equality also
        // covers a destroyed object, or when it or any parent is inactive. Update passes this to
        // RemoveAll.
        return window == null || !window.gameObject.activeInHierarchy;
    };
    /// <summary>
    /// Windows in the order WindowController.OnWindowShow reported them, newest last. Nothing
    /// checks for duplicates, so a window shown again is appended again, and the last entry is the
    /// most recent show.
    /// </summary>
    private List<WindowController> openWindows = new List<WindowController>();

    void Awake () {
        // Assigned before InstantiateModals runs, so code executed while the windows are created
        // can already reach this manager through instance.
        instance = this;

        // Market targets open a market category window, and building targets go through
        // OnTakeMeThereBuilding. OnDestroy removes both listeners.
        Singleton<GeneralManager>.Instance.TakeMeThere.RegisterListener(TakeMeThere.TargetType.Market, OnTakeMeThere);
        Singleton<GeneralManager>.Instance.TakeMeThere.RegisterListener(TakeMeThere.TargetType.Building, OnTakeMeThereBuilding);

        // The front canvas is created at the scene root rather than under this object, which is
        // why OnDestroy destroys it explicitly; floating texts are parented to it.
        frontCanvas = Instantiate(canvasAtFrontPrefab, Vector3.zero, Quaternion.identity) as GameObject;

        // Must finish before Start, which reads ferrisWheelController.
        InstantiateModals();
	}

    void Start() {

        GeneralManager generalManager = Singleton<GeneralManager>.Instance;

        // The queue receives this manager before anything below is enqueued.
        generalManager.ModalQueue.SetDialogModalManager(this);

        // Unlock the queue after one frame
        StartCoroutine(UnlockQueueAfterDelay());

        // When we first get into the world, lets check if a level up modal happened while the game was upgrading the lvl objective
        if (generalManager.PlayerManager.IsLevelUpModalPending()) {
            // The pending level-up is routed through OnPlayerLevelUp, so it is enqueued like a
            // live level-up rather than shown at once.
            OnPlayerLevelUp(generalManager.PlayerManager.GetCurrentLevelConfig());
        }

        // Back from the wheel's golden-ticket tour, the wheel comes back, with a re-spin when a picture took a slot.
        if (ferrisWheelController.ShouldShow()) {
            // The lambda reads GoldenTicketPicSloted when the queue runs it, not now, so the
            // re-spin decision uses the state at display time.
            generalManager.ModalQueue.Enqueue(new GenericQueuedModal(() => ShowFerrisWheelModal(ferrisWheelController.GoldenTicketPicSloted())));
        }

        // Get notifications for windows
        WindowController.OnWindowShow += OnWindowShow;
        // Both subscriptions are made in Start, after the windows exist, and OnDestroy removes
        // both.
        NotificationCenter.OnAllLocksEvaluated += OnAllLocksEvaluated;
        // Runs for the life of this object; Unity stops it when the object is destroyed or
        // deactivated.
        StartCoroutine(CheckEndOfGameModals());
    }

    /// <summary>
    /// Polls every two seconds, skipping passes while the tutorial runs, and shows each end-of-game
    /// window the first time its condition holds. Each flag is written before its window is shown,
    /// so the same condition does not show its window again. Several windows can open in one pass,
    /// because the checks are independent ifs and the windows are shown directly rather than
    /// through the modal queue.
    /// </summary>
    IEnumerator CheckEndOfGameModals() {
        GeneralManager generalManager = Singleton<GeneralManager>.Instance;
        IPlayerManager playerManager = generalManager.PlayerManager;
        IPlayer player = generalManager.Player;
        CollectionManager collectionManager = generalManager.CollectionManager;

        // Read once when the coroutine starts and used as the target for all three collection
        // checks. With 20 pictures in the region, 20 completed pictures meet the captain check. If
        // the region reports zero, all three comparisons are met on the first pass.
        int totalPics = collectionManager.TotalNumOfPicturesPerRegion("DinoExhibit");

        while(true)
        {
            // The wait comes first, so no check runs until two seconds after Start.
            yield return new WaitForSeconds( 2f );

            if(!Tutorial.IsRunning()) 
            {
                // Have the player reach the max museum level
                if(!player.Flags.ContainsKey(MuseumFlag) && playerManager.CurrentMuseumLevel() >= playerManager.MaxMuseumLevel())
                {
                    player.Flags[MuseumFlag] = "true";
                    ShowEndOfGameModal(EndOfGameModalType.Museum);
                }
                // Unlocked all the Slots in the Dino Expedition
                if(!player.Flags.ContainsKey(CaptainPicsFlag))
                {
                    int totalCompletedPics = collectionManager.TotalPictures(); 
                    if(totalCompletedPics >= totalPics)
                    {
                        player.Flags[CaptainPicsFlag] = "true";
                        ShowEndOfGameModal(EndOfGameModalType.CaptainPics);
                    }
                }
                // Unlocked all Perfect Scores in the Dino Expedition
                if(!player.Flags.ContainsKey(PerfectScoreFlag))
                {
                    // This check treats a minimum mastery of 1 as a perfect score; the mastery
                    // check below uses MASTERY_MEDAL_LEVEL against the same total instead.
                    int perfectPics = collectionManager.TotalSlotsWithMinMastery(1); 
                    if(perfectPics >= totalPics)
                    {
                        player.Flags[PerfectScoreFlag] = "true";
                        ShowEndOfGameModal(EndOfGameModalType.PerfectScore);
                    }
                }
                // Unlocked all Masteries in the Dino Expedition
                if(!player.Flags.ContainsKey(MasteryFlag))
                {
                    int masteryPics = collectionManager.TotalSlotsWithMinMastery(CollectionManager.MASTERY_MEDAL_LEVEL); 
                    if(masteryPics >= totalPics)
                    {
                        player.Flags[MasteryFlag] = "true";
                        ShowEndOfGameModal(EndOfGameModalType.Mastery);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts the one-off login pass and the endless three-second promotion poll.
    /// DisplayLoginModals detaches this handler only after its three-frame wait, so an event raised
    /// again before then starts another pair of coroutines.
    /// </summary>
    void OnAllLocksEvaluated() {
        StartCoroutine(DisplayLoginModals());
        StartCoroutine(EvaluatePromoModals());
    }

    /// <summary>
    /// Loops for as long as this object runs coroutines, checking every three seconds with
    /// ShouldShow(true). It opens a new promotion window each time the check passes.
    /// </summary>
    IEnumerator EvaluatePromoModals()
    {
        while(true) {
            yield return new WaitForSeconds( 3f );
            if(PromotionModalController.ShouldShow(true))
                ShowPromotionModal();   
        }
    }

    /// <summary>
    /// Shows at most one promotion window directly and may enqueue the daily snap. It then
    /// unsubscribes, so later lock evaluations neither repeat this pass nor start more promotion
    /// polls.
    /// </summary>
    IEnumerator DisplayLoginModals()
    {
        // Wait 3 frames for safety...
        yield return null;
        yield return null;
        yield return null;

        // The login pass calls ShouldShow with false, while EvaluatePromoModals polls with true.
        if(PromotionModalController.ShouldShow(false))
            ShowPromotionModal();

        // The daily snap, first each day, after a tour that completed sils, or launched from its notification.
        if(DailySnapController.ShouldShow())
            Singleton<GeneralManager>.Instance.ModalQueue.Enqueue(new GenericQueuedModal(() => ShowDailySnapModal()));
    
        NotificationCenter.OnAllLocksEvaluated -= OnAllLocksEvaluated;
    }

    void OnWindowShow (WindowController window) {
        // Called for every window shown anywhere through the static WindowController event.
        // Entries are pruned in Update, not on close.
        openWindows.Add(window);
    }

    /// <summary>
    /// Clones the prefab under this object with worldPositionStays false, so the clone keeps its
    /// prefab-local layout. It is deactivated so it stays hidden until Show. A component
    /// implementing IWindow is given this manager; a prefab without one is only logged and still
    /// returned. The result is the clone's T component, or null when it has none.
    /// </summary>
    T InstantiateModal<T>(GameObject prefab) where T: Component {
        GameObject obj = Instantiate(prefab) as GameObject;
        obj.transform.SetParent(gameObject.transform, false);
        obj.SetActive(false);

        IWindow window = obj.GetComponent(typeof(IWindow)) as IWindow;
        if (window != null) {
            window.SetDialogModalManager (this);
        } else {
            Debug.Log(prefab.name + " is not a Window");
        }

        return obj.GetComponent<T>();
    }

    /// <summary>
    /// Creates every reusable window and passes each the services it needs from GeneralManager.
    /// Order matters where one window depends on another: the world HUD and the archipelago HUD
    /// must exist before the ferris wheel controller's Init receives them.
    /// </summary>
    void InstantiateModals()
    {
        // Looked up in the loaded scene. The debug and gift windows receive whatever this returns,
        // including null when no WorldDropsManager exists.
        WorldDropsManager worldDropsManager = UnityEngine.Object.FindObjectOfType<WorldDropsManager>();

        // Prepare dependencies
        GeneralManager generalManager = Singleton<GeneralManager>.Instance;
        IPlayerManager playerManager = generalManager.PlayerManager;
        IBuildingManager buildingManager = generalManager.BuildingManager;
        IPlayer playerObject = generalManager.Player;
        IMuseum museumObject = playerObject.Museum;
        ILockManager lockManager = generalManager.LockManager;
        AchievementManager achievementManager = generalManager.AchievementManager;
        IConfig config = ConfigProvider.GetConfig();
        QuestManager questManager = generalManager.QuestManager;
        TakeMeThere takeMeThere = generalManager.TakeMeThere;
        ICollectionManager collectionManager = generalManager.CollectionManager;
        PlayerObjectivesManager playerObjectivesManager = generalManager.PlayerObjectivesManager;
        ILocalizationManager localizationManager = generalManager.LocalizationManager;
        TicketManager ticketManager = Singleton<GeneralManager>.Instance.TicketManager;

        worldHudController = InstantiateModal<MuseumHUD>(worldHudPrefab);
        worldHudController.Init(playerObject, museumObject, playerManager, achievementManager, 
            questManager, takeMeThere, this, collectionManager, localizationManager, ticketManager);
        // The HUD is the only window activated here; every other window stays hidden until its
        // Show.
        worldHudController.gameObject.SetActive(true);

        settingsController = InstantiateModal<SettingsController>(settingsModalPrefab);
        dialogModalController = InstantiateModal<DialogModalController>(dialogModalPrefab);
        cameraUpgradeController = InstantiateModal<CameraUpgradeController>(labModalPrefab);
        achievementsMenuController = InstantiateModal<AchievementsMenuController>(achievementsModalPrefab);
        levelSelectionController = InstantiateModal<LevelSelectionController>(levelSelectionModalPrefab);
        levelSelectionController.Init(config);
        exhibitUpgradeController = InstantiateModal<ExhibitUpgradeController>(exhibitUpgradeModalPrefab);
        lockBuildingController = InstantiateModal<LockBuildingController>(lockBuildingPrefab);

        debugController = InstantiateModal<DebugController>(debugModalPrefab);
        debugController.Init(playerObject, museumObject, playerManager, lockManager, worldDropsManager);

        collectionController = InstantiateModal<CollectionController>(albumModalPrefab);
        // Reparented to this object's parent, so the album is a sibling of the manager rather than
        // a child.
        collectionController.gameObject.transform.SetParent(transform.parent, false);
        collectionController.Init(museumObject, config);

        feedbackController = InstantiateModal<FeedbackController>(feedbackModalPrefab);
        feedbackController.Init(config, playerObjectivesManager);

        socialLoginController = InstantiateModal<SocialLoginController>(socialLoginModalPrefab);
        socialSetupProfileController = InstantiateModal<SocialSetupProfileController>(socialSetupProfilePrefab);
        socialInviteFriendsController = InstantiateModal<SocialInviteFriendsController>(socialInviteFriendsPrefab);
        socialGiftStackController = InstantiateModal<SocialGiftStackController>(socialGiftStackPrefab);
        socialGiftStackController.Init(worldDropsManager, generalManager.SocialGiftManager);
        socialFriendsController = InstantiateModal<SocialFriendsController>(socialFriendsPrefab);
        socialLeaderboardController = InstantiateModal<SocialLeaderboardController>(socialLeaderboardModalPrefab);
        socialLeaderboardController.Init(playerObject);

        endofGameCaptainPicsController = InstantiateModal<EndOfGameController>(endofGameCaptainPicsPrefab);
        endofGameMuseumController = InstantiateModal<EndOfGameController>(endofGameMuseumPrefab);
        endofGamePerfectScoreController = InstantiateModal<EndOfGameController>(endofGamePerfectScorePrefab);
        endofGameMasteryController = InstantiateModal<EndOfGameController>(endofGameMasteryPrefab);

        upgradeModalController = InstantiateModal<UpgradeModalController>(upgradeModalPrefab);
        notEnoughController = InstantiateModal<NotEnoughController>(notEnoughModalPrefab);
        notEnoughController.Init(playerManager);
        notEnoughRollsController = InstantiateModal<NotEnoughRollsController>(notEnoughRollsModalPrefab);
        notEnoughRollsController.Init(config, playerManager);
        noWorkersController = InstantiateModal<NoWorkersController>(noWorkersModalPrefab);
        noWorkersController.Init(buildingManager);
        marketController = InstantiateModal<MarketController>(marketModalPrefab);
        marketCategoryController = InstantiateModal<MarketCategoryController>(marketCategoryModalPrefab);
        askFriendsController = InstantiateModal<AskFriendsController>(askFriendsModalPrefab);
        iapController = InstantiateModal<IAPController>(iapModalPrefab);
        inboxController = InstantiateModal<InboxController>(inboxModalPrefab);
        levelUpController = InstantiateModal<LevelUpController>(levelUpModalPrefab);
        premiumConfirmationController = InstantiateModal<PremiumConfirmationController>(premiumConfirmationModalPrefab);

        genericModalController = InstantiateModal<GenericModalController>(genericModalPrefab);

        archipelagoHud = InstantiateModal<ArchipelagoHUD>(archipelagoHudPrefab);
        dailySnapController = InstantiateModal<DailySnapController>(dailySnapModalPrefab);
        ferrisWheelController = InstantiateModal<FerrisWheelController>(ferrisWheelModalPrefab);
        ferrisWheelController.Init(playerManager, playerObject, generalManager.FerrisWheelManager, worldHudController, archipelagoHud);

        // The two HUD effect managers are moved under this object and made its last children, so
        // they draw over every window created above. The collect-effect manager is moved last and
        // ends up on top.
        HUDFlyingResourceManager.instance.transform.SetParent(transform, false);
        HUDCollectEffectManager.instance.transform.SetParent(transform, false);

        HUDFlyingResourceManager.instance.transform.SetAsLastSibling();
        HUDCollectEffectManager.instance.transform.SetAsLastSibling();
    }

    /// <summary>
    /// We don't unlock right away because the world has just been loaded 
    /// and coroutines have just been reset
    /// </summary>
	private IEnumerator UnlockQueueAfterDelay() {

        // Wait for 1 frame
        yield return 0;
        // yield return 0 waits one frame, the same as yield return null, so Unlock runs on the
        // frame after Start.
        Singleton<GeneralManager>.Instance.ModalQueue.Unlock();
    }
    
    void OnEnable()
    {
        // Paired with OnDisable, so level-ups and floating texts are ignored while this object is
        // inactive.
        NotificationCenter.OnPlayerLevelUp += OnPlayerLevelUp;
        NotificationCenter.OnFloatingText += OnFloatingText;
	}

    void OnDisable()
    {
        // Deregister for all events
        NotificationCenter.OnPlayerLevelUp -= OnPlayerLevelUp;
        NotificationCenter.OnFloatingText -= OnFloatingText;
    }

	/// <summary>
	/// Keeps at most one window opened through this method active, hiding the previous one before
	/// showing the next. Windows opened through their controllers' Show are not tracked here.
	/// </summary>
	private void ShowModal(GameObject modal)
	{
		if(currentModal != null)
			currentModal.SetActive(false);
		modal.SetActive(true);

		currentModal = modal;
	}

	public void ShowHud ()
	{
        worldHudController.gameObject.SetActive(true);
    }

	public void HideHud ()
	{
        worldHudController.gameObject.SetActive(false);
    }

	public void ShowLockBuildingModal (IBuildingState buildingState)
	{
		// The building state is set before Show so the window opens with it. The other configured
		// windows below follow the same set-then-Show order.
		lockBuildingController.SetBuildingState(buildingState);
		lockBuildingController.Show();
    }

    public void ShowUpgradeModal(IBuildingState buildingState)
    {
        upgradeModalController.SetBuildingState(buildingState);
        upgradeModalController.Show();
    }
	
	public void ShowExhibitUpgradeModal(IBuildingState buildingState)
	{
		exhibitUpgradeController.SetBuildingState(buildingState);
		exhibitUpgradeController.Show();
    }

    /// <summary>
    /// animalUid and slotIdx default to no animal and slot 0 and are passed to SetDefaultAnimalSlot
    /// before Show.
    /// </summary>
    public void ShowAlbumCollection(string exhibitUid, string animalUid = null, int slotIdx = 0)
    {
        collectionController.exhibitUid = exhibitUid;
        collectionController.SetDefaultAnimalSlot(animalUid, slotIdx);
        collectionController.Show();
    }

    public void ShowLevelSelectionModal(string exhibitUid, string levelUid = "")
    {
        levelSelectionController.SetExhibitUid(exhibitUid, levelUid);
        levelSelectionController.Show();
    }

    /// <summary>
    /// Item uid, price and callback are all passed on every call, with itemUid defaulting to the
    /// empty string.
    /// </summary>
    public void ShowNoMoreCurrencyModal(PBConfig.Price price, NotEnoughController.ResourcePurchasedCallback callback, string itemUid = "")
    {
        notEnoughController.SetItemUid(itemUid);
        notEnoughController.SetPrice(price);
        notEnoughController.SetCallback(callback);
        notEnoughController.Show();
    }

    public void ShowNoMoreRollsModal(NotEnoughRollsController.ResourcePurchasedCallback callback, string itemUid = "")
    {
        notEnoughRollsController.SetItemUid(itemUid);
        notEnoughRollsController.SetCallback(callback);
        notEnoughRollsController.Show();
    }

    /// <summary>
    /// NoWorkersController has two Init overloads: the building manager overload runs once at
    /// startup, and this one runs before every Show.
    /// </summary>
    public void ShowNoMoreWorkers(string buildingName)
    {
        noWorkersController.Init(buildingName);
        noWorkersController.Show();
    }

    public void ShowExplorerVisitModal(ExplorerState explorerState)
    {
        // Don't do anything
    }

    public void ShowExplorerGiftsModal(PBGame.PBGift gift)
    {
        // Don't do anything
    }

    public void ShowExplorerFavoritesModal(ExplorerState explorerState)
    {
        // Don't do anything
    }

    public void ShowSocialLoginModal()
    {
        socialLoginController.Show();
    }

    public void ShowSocialSetupProfileModal()
    {
        socialSetupProfileController.Show();
    }

    public void ShowSocialInviteFriendsModal()
    {
        socialInviteFriendsController.Show();
    }

    public void ShowSocialModal()
    {
        // Don't do anything
    }

    public void ShowSocialLeaderboardModal()
    {
        socialLeaderboardController.Show();
    }

    public void ShowDebugMapModal()
    {
        debugController.Show();
    }

	/// <summary>
	/// cameraUid defaults to null and is passed to SetCurrentCamera unchanged.
	/// </summary>
	public void ShowLabMenu(Lab lab, string cameraUid = null)
	{
		cameraUpgradeController.Lab = lab;
        cameraUpgradeController.SetCurrentCamera(cameraUid);
		cameraUpgradeController.Show();
	}

	/// <summary>
	/// Init runs on every open, before scrolling to achievementId, which is null when no
	/// achievement is given.
	/// </summary>
	public void ShowAchievementsModal(string achievementId = null)
	{
        achievementsMenuController.Init();
        achievementsMenuController.ScrollToAchievement(achievementId);
        achievementsMenuController.Show();
    }

	public void ShowMarketModal()
	{
        marketController.Show();
    }

    /// <summary>
    /// The two overloads select the category either by uid string or by item type number;
    /// OnTakeMeThere uses the number form.
    /// </summary>
    public void ShowMarketCategoryModal(string categoryUid)
    {
        marketCategoryController.SetCategory(categoryUid);
        marketCategoryController.Show();
	}

    public void ShowMarketCategoryModal(int itemType)
    {
        marketCategoryController.SetCategory(itemType);
        marketCategoryController.Show();
    }

    public void ShowAksFriendsModal()
    {
        askFriendsController.Show();
    }

    /// <summary>
    /// source is not passed on, so every caller gets the same Show.
    /// </summary>
    public void ShowDailySnapModal(string source = "HUD")
    {
        dailySnapController.Show();
    }

    /// <summary>
    /// Reads the category as an int from targetParams and always reports the request as handled.
    /// </summary>
    public bool OnTakeMeThere(IDictionary<string, object> targetParams)
    {
        ShowMarketCategoryModal((int)targetParams[TakeMeThere.CATEGORY_KEY]);

        return true;
    }

    /// <summary>
    /// Opens a window for a building target without moving the camera. The model name picks the
    /// family: Museum actions open the store, feedback, promotion, social or daily snap windows,
    /// while a model name starting with OpenURL opens the action text as a URL. It returns true
    /// only from branches that set handled, so invites, the friends list and OpenURL report false
    /// even when they act.
    /// </summary>
    public bool OnTakeMeThereBuilding(IDictionary<string, object> targetParams)
    {
        // Take Me Here is a simple version of the TakeMeThere if we only want to show a modal for a building,
        // without moving the camera.
        string modelName = (string)targetParams[TakeMeThere.BUILDING_ID_KEY];
        bool handled = false;

        // Extract params.
        if (targetParams.ContainsKey(TakeMeThere.ACTION_KEY))
        {
            string action = (string)targetParams[TakeMeThere.ACTION_KEY];

            if (modelName.Equals("Museum"))
            {
                if (action.StartsWith(TakeMeThere.SHOW_IAP_MODAL))
                {
                    string category = null;
                    // The action is the prefix, one separator character, then a category of at
                    // least two characters. With a ten-character prefix, a fourteen-character
                    // action yields a three-character category. A twelve-character action leaves
                    // one character, so the category stays null, as it does for a bare prefix.
                    if (action.Length > TakeMeThere.SHOW_IAP_MODAL.Length + 1)
                    {
                        string postCategory = action.Substring(TakeMeThere.SHOW_IAP_MODAL.Length + 1); 
                        if (postCategory.Length > 1)
                        {
                            category = postCategory;
                        }
                    }
                    ShowPremiumIAPModal("TakeMeThere", category);
                    handled = true;
                }
                else if (TakeMeThere.SHOW_IAP_PREMIUM.Equals(action))
                {
                    ShowPremiumIAPModal("TakeMeThere", null);
                    handled = true;
                }
                else if (TakeMeThere.SHOW_FEEDBACK_ACTION.Equals(action))
                {
                    ShowFeedbackModal();
                    handled = true;
                }
                else if (TakeMeThere.SHOW_INVITE_ACTION.Equals(action))
                {
                    Singleton<GeneralManager>.Instance.SocialManager.SendInvite("TakeMeThere");
                }
                else if (action.StartsWith(TakeMeThere.SHOW_PROMOTION_ACTION))
                {
                    // Same prefix, separator and id layout as the store action. A bare prefix
                    // opens the default promotion, an id of two or more characters opens that
                    // promotion, and a one-character id opens nothing and reports false.
                    if (action.Length > TakeMeThere.SHOW_PROMOTION_ACTION.Length + 1)
                    {
                        string modalId = action.Substring(TakeMeThere.SHOW_PROMOTION_ACTION.Length + 1); // + 1 since we want the rest of the string after the ':'
                        if (modalId.Length>1)
                        {
                            ShowPromotionModal(modalId);
                            handled = true;
                        }
                        else
                        {
                            handled = false;
                        }
                        
                    }
                    else
                    {
                        ShowPromotionModal();
                        handled = true;
                    }
                }
                else if (TakeMeThere.SHOW_FRIENDS_LIST.Equals(action))
                {
                    // With no local user neither window opens; a user without a profile is sent to
                    // profile setup instead of the friends list.
                    PBGame.PBPerson localPerson = MinoVo.Social.localUser;
                    if (localPerson != null && !localPerson.HasSetupProfile())
                    {
                        ShowSocialSetupProfileModal();
                    }
                    else if (localPerson != null)
                    {
                        ShowFriendsModal(); // Show social modal
                    }
                }
                else if (TakeMeThere.SHOW_DAILYSNAP.Equals(action))
                {
                    ShowDailySnapModal("TakeMeThere");
                    handled = true;
                }
            }
            else if (!string.IsNullOrEmpty(action) && modelName.StartsWith("OpenURL"))
            {
                // The model name may carry a tracking message after OpenURL and one separator
                // character. OpenURL followed by any single character and then promo tracks promo,
                // while a bare OpenURL only opens the link.
                string trackingMessage = null;
                if (modelName.Length > ("OpenURL").Length + 1)
                {
                    trackingMessage = modelName.Substring(("OpenURL").Length + 1);
                }
                Application.OpenURL(action);

                if (!string.IsNullOrEmpty(trackingMessage)) {
                    // Each opened link counts as a progress of 1 for the tracking message.
                    Singleton<GeneralManager>.Instance.PlayerObjectivesManager.TrackProgress(
                        ObjectiveMessages.OpenURL(trackingMessage), 1f, null
                    );
                }
            }
        }

        return handled;
    }

    public void ShowPremiumIAPModal(string source = "", string category = null)
    {
        // The store window sells nothing here: there is no billing, so source and category are unused.
        iapController.Show();
    }

    public void ShowInboxModal()
    {
        inboxController.Show();
    }

    public void ShowSocialGiftsModal(PBGame.PBGift gift)
    {
        // Don't do anything
    }

    public void ShowGenericModal(string title, string message)
    {
        // Shortcut with no callback, the GENERIC_OK label on the only button and no secondary
        // button.
        ShowGenericModal(title, message, null, "GENERIC_OK");
    }

    public void ShowGenericModal(string title, string message, GenericModalController.GenericModalResult callback, string mainButtonText, string secondaryButtonText = null)
    {
        // This manager always passes false as the final Init argument.
        genericModalController.Init(title, message, callback, mainButtonText, secondaryButtonText, false);
        genericModalController.Show();
    }

    /// <summary>
    /// Also false before the windows are built and after OnDestroy clears the controller.
    /// </summary>
    public bool IsGenericModalActive()
    {
        return genericModalController != null && genericModalController.gameObject.activeInHierarchy; 
    }

    /// <summary>
    /// With enqueue true, the level-up is wrapped in a LevelUpModal and the method returns. When
    /// the queue later runs it, LevelUpModal calls back here with enqueue false, which configures
    /// and shows the window directly. Passing false from elsewhere skips the queue.
    /// </summary>
    public void ShowLevelUpModal(PBConfig.PlayerLevelConfig playerLevelConfig, bool enqueue = true)
    {
        if (enqueue)
        {
            Singleton<GeneralManager>.Instance.ModalQueue.Enqueue(new LevelUpModal(playerLevelConfig));
            return;
        }
        levelUpController.SetPlayerLevelConfig(playerLevelConfig);
        levelUpController.Show();
    }

    /// <summary>
    /// Unit of work held by the modal queue; Show runs it. Subclasses that use dialogModalManager
    /// need SetDialogModalManager called before Show.
    /// </summary>
    public abstract class ModalAction
    {
        protected IDialogModalManager dialogModalManager;

        public abstract void Show();
        
        public void SetDialogModalManager (IDialogModalManager dialogModalManager) {
            this.dialogModalManager = dialogModalManager;
        }
    }

    /// <summary>
    /// Queued form of a level-up. Show re-enters ShowLevelUpModal with enqueue false, so it does
    /// not enqueue itself again.
    /// </summary>
    private class LevelUpModal : ModalAction
    {
        PBConfig.PlayerLevelConfig playerLevelConfig;

        public LevelUpModal(PBConfig.PlayerLevelConfig playerLevelConfig)
        {
            this.playerLevelConfig = playerLevelConfig;
        }

        public override void Show ()
        {
            dialogModalManager.ShowLevelUpModal(playerLevelConfig, false);
        }
    }

    /// <summary>
    /// Wraps any callback as a queued modal. It never reads dialogModalManager, so it works even
    /// when SetDialogModalManager is not called.
    /// </summary>
    private class GenericQueuedModal : ModalAction
    {
        Action callback;

        public GenericQueuedModal(Action callback)
        {
            this.callback = callback;
        }

        public override void Show ()
        {
            // Every use in this manager passes a lambda that opens one window.
            callback.Invoke();
        }

    }

    /// <summary>
    /// Undoes Awake and Start. It clears instance, removes the static event handlers so they stop
    /// calling into a destroyed object, and destroys the front canvas, which is not a child of this
    /// object. The remaining lines drop references to prefabs and controllers.
    /// </summary>
    void OnDestroy()
    {
        instance = null;
        WindowController.OnWindowShow -= OnWindowShow;
        openWindows.Clear();

        // Deregistration is skipped when the GeneralManager singleton is no longer alive or has no
        // TakeMeThere.
        if(Singleton<GeneralManager>.IsAlive() && Singleton<GeneralManager>.Instance.TakeMeThere != null)
        {
            Singleton<GeneralManager>.Instance.TakeMeThere.DeregisterListener(TakeMeThere.TargetType.Market, OnTakeMeThere);
            Singleton<GeneralManager>.Instance.TakeMeThere.DeregisterListener(TakeMeThere.TargetType.Building, OnTakeMeThereBuilding);
        }

        Destroy(frontCanvas);

        // Dispose of prefabs
        achievementsModalPrefab = null;
        albumModalPrefab = null;
        debugModalPrefab = null;
        dialogModalPrefab = null;
        genericModalPrefab = null;
        labModalPrefab = null;
        levelSelectionModalPrefab = null;
        settingsModalPrefab = null;
        exhibitUpgradeModalPrefab = null;
        worldHudPrefab = null;
        promotionModalPrefab = null;
        canvasAtFrontPrefab = null;
        feedbackModalPrefab = null;
        promotionModalPrefab = null;
        socialLoginModalPrefab = null;
        socialSetupProfilePrefab = null;
        socialInviteFriendsPrefab = null;

        // Dispose of window controllers
        currentModal = null;
        settingsController = null;
        dialogModalController = null;
        genericModalController = null;
        cameraUpgradeController = null;
        achievementsMenuController = null;
        levelSelectionController = null;
        debugController = null;
        worldHudController = null;
        collectionController = null;
        feedbackController = null;
        socialInviteFriendsController = null;

        // Dispose of other templates
        labState = null;

        NotificationCenter.OnAllLocksEvaluated -= OnAllLocksEvaluated;
    }

    /// <summary>
    /// Every level-up event is enqueued rather than shown at once.
    /// </summary>
    public void OnPlayerLevelUp (PBConfig.PlayerLevelConfig playerLevelConfig) {
        ShowLevelUpModal(playerLevelConfig, true);
    }

    public void ShowDialogModal(Dialog dialog, IBuildingState buildingState, string NPCId)
    {
        dialogModalController.Init(dialog, buildingState, NPCId);
        dialogModalController.Show();
    }

    public void ShowDialogModal(string titleId, string messageId, string NPCId, string buttonTextId)
    {
        dialogModalController.Init(titleId, messageId, NPCId, buttonTextId);
        dialogModalController.Show();
    }

    public void ShowSettingsModal()
    {
        settingsController.Show();
    }
    
    /// <summary>
    /// Opens the settings window first, then its recovery view.
    /// </summary>
    public void ShowAccountInfo()
    {
        settingsController.Show();
        settingsController.ShowRecoverModal();
    }

	/// <summary>
	/// Uses the lab from the last SetLabState call. labState starts null, so SetLabState must be
	/// called before this.
	/// </summary>
	public void ShowCameraUpgradeModal() {
		ShowLabMenu(labState.Lab);
	}

    public void SetLabState(LabState labState)
    {
        this.labState = labState;
    }

    /// <summary>
    /// Both callbacks default to null and are set together before Show.
    /// </summary>
    public void ShowPremiumConfirmation(long price, PremiumConfirmationController.ConfirmCallback okCallback = null, PremiumConfirmationController.CancelCallback cancelCallback = null)
    {
        premiumConfirmationController.SetPrice(price);
        premiumConfirmationController.SetCallback(okCallback, cancelCallback);
        premiumConfirmationController.Show();
    }

    /// <summary>
    /// Loads the FloatingText prefab from Resources on every message and creates a new object for
    /// it, which nothing in this method destroys. The text is set, FloatingText2D gets
    /// destroyOnEnd, and the object is parented to the front canvas with worldPositionStays false.
    /// </summary>
    private void OnFloatingText(string message)
    {
        GameObject floatingTextPrefab = Resources.Load("FloatingText") as GameObject;
        GameObject floatingText = Instantiate(floatingTextPrefab) as GameObject;

        // Set the text
        Text floatingTextText = floatingText.GetComponent<Text>();
        floatingTextText.text = message;

        // Set to animate
        FloatingText2D floatingTextAnim = floatingText.GetComponent<FloatingText2D>();
        floatingTextAnim.destroyOnEnd = true;

        floatingText.transform.SetParent(frontCanvas.transform, false);

        // Activated last, after the text and parent are set, so it first appears fully configured.
        floatingText.SetActive(true);
    }

	public CameraUpgradeController GetCameraUpgradeController()
	{
		return cameraUpgradeController;
	}

    public LevelSelectionController GetLevelSelectionController()
    {
        return levelSelectionController;
    }

    public MuseumHUD GetWorldHUDController()
    {
        return worldHudController;
    }

    public CollectionController GetCollectionController()
    {
        return collectionController;
    }

    public void ShowUnBarrenModal(Island island)
    {
        // Created on every call, like the promotion modal: the unbarren window destroys itself on close.
        UnbarrenController controller = InstantiateModal<UnbarrenController>(unbarrenModalPrefab);
        // Init receives the island before Show, on the freshly created instance.
        controller.Init(island);
        controller.Show();
    }

    public void ShowPromotionModal()
    {
        // Each call instantiates a new promotion window, so two calls open two separate copies.
        PromotionModalController controller = InstantiateModal<PromotionModalController>(promotionModalPrefab);
        controller.Init();    
        controller.Show();
    }

    public void ShowPromotionModal(string modalId)
    {
        // Same as the overload above, but Init receives the promotion chosen by modalId.
        PromotionModalController controller = InstantiateModal<PromotionModalController>(promotionModalPrefab);
        controller.Init(modalId);    
        controller.Show();
    }

    public void ShowFeedbackModal()
    {
        feedbackController.Show();
    }

    public void ShowGiftModal(PBGame.PBWorldDrop drop)
    {
        socialGiftStackController.SetWorldDrop(drop);
        socialGiftStackController.Show();
    }

    public void ShowFriendsModal()
    {
        socialFriendsController.Show();
    }

    public void ShowFerrisWheelModal(bool forceReSpin = false)
    {
        // The forced re-spin is applied before Show; false leaves the wheel as it is.
        if (forceReSpin)
            ferrisWheelController.ForceReSpin();
        ferrisWheelController.Show();
    }

    public void ShowFerrisWheelModalDelayed()
    {
        // Queued, so the wheel opens once the queue is free of the windows before it.
        Singleton<GeneralManager>.Instance.ModalQueue.Enqueue(new GenericQueuedModal(() => ShowFerrisWheelModal()));
    }
    
    // Shows the end of game modals 
    public void ShowEndOfGameModal(EndOfGameModalType type)
    {
        // Any type outside these four shows nothing.
        switch(type) {
            case EndOfGameModalType.CaptainPics:
                endofGameCaptainPicsController.Show();
            break;
            case EndOfGameModalType.Museum:
                endofGameMuseumController.Show();
            break;
            case EndOfGameModalType.PerfectScore:
                endofGamePerfectScoreController.Show();
            break;
            case EndOfGameModalType.Mastery:
                endofGameMasteryController.Show();
            break;
        }
    }

    void Update()
    {
        // Closed windows are pruned each frame before Escape is read, so the key goes to the
        // newest window that is still open.
        if(openWindows.Count > 0)
        {
            openWindows.RemoveAll(isClosedWindow);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            bool everythingActionIsntHandled = false;
            int openWindowsLength = openWindows.Count;

            if (openWindowsLength > 0)
            {
                // Only the newest open window is asked; a true result means it consumed the key.
                everythingActionIsntHandled = openWindows[openWindowsLength - 1].OnBackButtonPressed();
            }

            if (!everythingActionIsntHandled)
            {
                // The quit prompt puts the NO label on its main button and the YES label on its
                // secondary button, which QuitAppResult receives as 2.
                ShowGenericModal("QUIT_APP_TIT", "QUIT_APP_DESC", QuitAppResult, "SPENDGEMS_NOBUTTON", "SPENDGEMS_YESBUTTON");
            }
        }
    }

    void QuitAppResult(int buttonPressed)
    {
        // If pressed second button (yes) quit the app
        if (2 == buttonPressed)
        {
            // Application.Quit has no effect in the Unity editor, so this path only closes built
            // players.
            Application.Quit();
        }
    }
}
