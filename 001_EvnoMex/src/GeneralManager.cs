/*
 * Acts as the game's persistent hub: a singleton MonoBehaviour that builds every gameplay manager
 * from the config and player it is given, keeps them in fields and hands them out through
 * properties. Callers set Config and call SetPlayer, and usually InitLocalizationManager, before
 * Init. Init wires the managers in dependency order and starts two endless coroutines that
 * re-evaluate locks and objectives except while a tour is loading. Level loads go through
 * LevelLoaderConfig objects and set or clear the startingATour flag those coroutines read. Pause
 * and resume swap local notifications and save the player, and InternalRestart unsubscribes, tears
 * everything down and drops the singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PBConfig;
using PBGame;
using MinoVo;
using PBGameSerializer;
using VoxelBusters.NativePlugins;
using VoxelBusters.DesignPatterns;
using VoxelBusters.AssetStoreProductUtility.Purchasing;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using Amazon;
using Vectrosity;
using LitJson;
using Helpshift;

public class GeneralManager : Singleton<GeneralManager>, IPlayerRequired {
	/// <summary>
	/// Registry of components created through CreateComponent, keyed by the type's full name from
	/// Type.ToString(). It holds one entry per type; a later CreateComponent for the same type
	/// replaces the entry while the older component stays on the GameObject.
	/// </summary>
	private IDictionary<string, Component> components = new Dictionary<string, Component>();
	private CollectionManager collectionManager;
	private MusicManager musicManager;
	private IPlayer player;
	private AchievementManager achievementManager;
	private LockManager lockManager;
	private LuaManager luaManager;
	private ItemRewardManager itemRewardManager;
	private WorldDropRewardManager worldDropRewardManager;
	private IPlayerManager playerManager;
	private IConfig config;
	private RPCService server;
	private IBuildingManager buildingManager;
	private TicketManager ticketManager;
	private TimeManager timeManager;
	private IMarketManager marketManager;
	private IIslandManager islandManager;
	private TakeMeThere takeMeThere;
	private ISocialManager socialManager;
	private IInventoryManager inventoryManager;
	private ILocalNotificationManager localNotificationManager;
	private IModalQueue modalQueue;
	private ILocalizationManager localizationManager;
	/// <summary>
	/// Created with the field so its notification settings already exist when Init passes
	/// gameSettings.notification to the notification manager.
	/// </summary>
	private GameSettings gameSettings = new GameSettings();
	private InstantFinishPrices instantFinishPrices;
	private PlayerObjectivesManager playerObjectivesManager;
	private QuestManager questManager;
	private BankManager bankManager;
	private AudioManager audioManager;
	private PicSync picSync;
	private ISocialGiftManager socialGiftManager;
	/// <summary>
	/// True from the moment a tour level starts loading until LoadWorldmap runs; while set,
	/// EvaluateLocks and EvaluateObjectives idle in 5-second waits.
	/// </summary>
	private bool startingATour = false;
	/// <summary>
	/// Endpoint that SendLogsToServer posts each forwarded error or exception to.
	/// </summary>
	public static string LOG_SERVER = "http://logs-01.loggly.com/inputs/YOUR_LOGGLY_TOKEN/tag/Unity3D/";
	private DailySnapManager dailySnapManager;
	private FerrisWheelManager ferrisWheelManager;
	
	/// <summary>
	/// Setting vSyncCount to 0 is what lets Unity honour targetFrameRate, which is ignored while
	/// vsync is on. Reset runs here so socialManager exists before Init.
	/// </summary>
	protected GeneralManager () {
		Application.targetFrameRate = 30;
		QualitySettings.vSyncCount = 0;
		Reset();
	}

	public InstantFinishPrices InstantFinishPrices {
		get {
			return instantFinishPrices;
		}
	}

	public MusicManager MusicManager {
		get {
			return musicManager;
		}
	}

	public GameSettings GameSettings {
		get {
			return gameSettings;
		}
	}

	public IMarketManager MarketManager {
		get {
			return marketManager;
		}
	}

	public AchievementManager AchievementManager {
		get {
			return achievementManager;
		}
	}
	
	public IConfig Config {
		get {
			return config;
		}
		// Must be assigned before Init, which reads every manager's settings from it;
		// InitLocalizationManager also reads it.
		set {
			config = value;
		}
	}
	
	public IPlayer Player {
		get {
			return player;
		}
	}
	
	/// <summary>
	/// Must be called before Init; the object is then passed into the managers Init builds, so
	/// replacing it afterwards does not reach them.
	/// </summary>
	public void SetPlayer (IPlayer player) {
		this.player = player;
	}

	public LuaManager LuaManager{
		get {
			return luaManager;
		}
	}
	
	public ItemRewardManager ItemRewardManager {
		get {
			return itemRewardManager;
		}
	}
	
	public WorldDropRewardManager WorldDropRewardManager {
		get {
			return worldDropRewardManager;
		}
	}

	public IBuildingManager BuildingManager {
		get {
			return buildingManager;
		}
	}

	public IIslandManager IslandManager {
		get {
			return islandManager;
		}
	}

	public TakeMeThere TakeMeThere {
		get {
			return takeMeThere;
		}
	}

	public ISocialManager SocialManager {
		get {
			return socialManager;
		}
	}

	public IInventoryManager InventoryManager {
		get {
			return inventoryManager;
		}
	}

	public ILocalNotificationManager LocalNotificationManager {
		get {
			return localNotificationManager;
		}
	}

	public IModalQueue ModalQueue {
		get {
			return modalQueue;
		}
	}

	public ILocalizationManager LocalizationManager {
		get {
			return localizationManager;
		}
	}

	public NPCManager NPCManager { get; set; }

	public TicketManager TicketManager {
		get {
			return ticketManager;
		}
	}

	public TimeManager TimeManager {
		get {
			return timeManager;
		}
	}
	
	public PlayerObjectivesManager PlayerObjectivesManager {
		get {
			return playerObjectivesManager;
		}
	}

	public QuestManager QuestManager {
		get {
			return questManager;
		}
	}

	public BankManager BankManager {
		get {
			return bankManager;
		}
	}

	public AudioManager AudioManager {
		get {
			return audioManager;
		}
	}

	public PicSync PicSync {
		get {
			return picSync;
		}
	}

	public ISocialGiftManager SocialGiftManager {
		get {
			return socialGiftManager;
		}
	}

	public DailySnapManager DailySnapManager {
		get {
			return dailySnapManager;
		}
	}

	public FerrisWheelManager FerrisWheelManager {
		get {
			return ferrisWheelManager;
		}
	}

	/// <summary>
	/// Clears the player-bound references so a restarted instance starts empty. socialManager is
	/// instead replaced by a new SocialManager, because Init casts it to that concrete type and
	/// configures it rather than creating it.
	/// </summary>
	private void Reset () {
		config = null;
		player = null;
		achievementManager = null;
		questManager = null;
		playerObjectivesManager = null;
		lockManager = null;
		ticketManager = null;
		timeManager = null;
		socialManager = new SocialManager();
		localNotificationManager = null;
		dailySnapManager = null;
	}

	/// <summary>
	/// RPCService goes into the components registry so GetComponent finds it later, while
	/// MusicManager is added directly and is not registered. Quality starts HIGH; the first
	/// WorldLoaded drops it to LOW.
	/// </summary>
	public void Awake() {
		server = CreateComponent<RPCService>();
		musicManager = gameObject.AddComponent<MusicManager>();
		GameQuality = Quality.HIGH;
	}

	/// <summary>
	/// Both fields are first assigned in Init, so this keeps the modal queue idle until Init has
	/// run; Reset sets timeManager back to null on restart.
	/// </summary>
	void Update() {
		if(timeManager != null && modalQueue != null){
			modalQueue.Update();
		}
	}
	
	/// <summary>
	/// Builds and wires the managers in dependency order; many constructors take managers created
	/// earlier in this method, so moving a line can pass null into a constructor. Config and the
	/// player must be set first; if either is null it is only logged.
	/// </summary>
	public void Init () {
		if (config == null || player == null) {
			Debug.LogError("Missing Config or Player");
		}

		//Init NPBinding
		GameObject NPBindingGameObject = new GameObject("NPBinding");
		NPBindingGameObject.AddComponent<NPBinding>();
		NPBindingGameObject.AddComponent<PlatformBindingHelper>();
		NPBindingGameObject.transform.SetParent(gameObject.transform, false);

		//Initialize instant finish prices
		MuseumConfig museumConfig = (config.Get<MuseumConfig>()["Museum"] as MuseumConfig);
		instantFinishPrices = new InstantFinishPrices(museumConfig.InstantFinishPrices);
			
		musicManager.SetConfig(config.Get<MusicConfig>() as Dictionary<string, MusicConfig>);
		
		MuseumValueManager museumValueManager = CreateComponent<MuseumValueManager>();
		museumValueManager.SetPlayer(player);
		
		// GetComponent returns the registered TimeManager or adds and registers one; the island
		// manager, the player, Lua and several later managers all share this one instance.
		timeManager = GetComponent<TimeManager>();
		
		PlayerManager pm = CreateComponent<PlayerManager>();
		pm.SetPlayer(player);
		pm.SetConfig(config);
		pm.SetRPCService(server);
		playerManager = pm;

		islandManager = new IslandManager(config, player, timeManager);

		BuildingManager bm = new BuildingManager(config);
		this.buildingManager = bm;
		// LockManager and CollectionManager depend on each other: the lock manager is built first
		// so the collection manager can take it. The collection, building manager, museum and
		// player are then supplied by setters before lockManager.Init runs.
		lockManager = new LockManager(config);

		collectionManager = new CollectionManager(
			player.Museum,
			config,
			lockManager,
			islandManager);

		lockManager.SetMuseum(player.Museum);
		lockManager.SetPlayer(player);
		lockManager.SetCollection(collectionManager);
		lockManager.SetBuildingManager(buildingManager);
		lockManager.Init();
		pm.SetLockManager(lockManager);
		player.SetTimeManager(timeManager);
		// Reward pools are built once here from config, with UnityRandomNumberService supplying
		// the randomness.
		itemRewardManager = new ItemRewardManager(config, new UnityRandomNumberService());
		itemRewardManager.GenerateRewardPools();
		
		worldDropRewardManager = new WorldDropRewardManager(config);

		// The lists and wallet are copied into locals because the managers below take them by ref,
		// and C# cannot pass a property by ref.
		IList<string> completedAchievements = player.CompletedAchievements;
		IList<string> completedQuests = player.CompletedQuests;
		IList<string> expiredQuests = player.ExpiredQuests;
		IWalletManager playerWallet = player.Wallet;

		// Lua functions are registered once the collection, museum, buildings and time manager are
		// set; the bank, daily snap, social and gift managers are attached later by setters, after
		// RegisterFunctions.
		luaManager = new LuaManager(player);
		luaManager.SetCollectionManager(collectionManager);
		luaManager.SetMuseum((IMuseumPredicates)player.Museum);
		luaManager.SetBuildings(bm);
		luaManager.SetTimeManager(timeManager);
		luaManager.RegisterFunctions();

		lockManager.SetLuaManager(luaManager);

		IObjectivesProgress objectivesProgress = player.ObjectivesProgress;

		// Passed by ref, so if the constructor replaces objectivesProgress, the migration below
		// works on the replacement.
		playerObjectivesManager = new PlayerObjectivesManager(ref objectivesProgress, luaManager, timeManager);

		playerManager.SetBuildingManager(buildingManager);
		playerManager.SetCollectionManager(collectionManager);

		bankManager = new BankManager(player.Museum.Bank, config, timeManager, playerObjectivesManager);
		playerManager.SetBankManager(bankManager);
		luaManager.SetBank(bankManager);

		achievementManager = new AchievementManager(
			config,
			playerObjectivesManager,
			ref playerWallet,
			ref completedAchievements,
			luaManager);

		questManager = new QuestManager(config, playerObjectivesManager, player.Wallet, ref completedQuests, luaManager, ref expiredQuests, timeManager, player.OrphanObjectivesInProgress);

		// Both providers are registered before any Init call, so the objectives manager knows the
		// achievement and quest configs when it initialises.
		playerObjectivesManager.RegisterConfigProvider(achievementManager, PlayerObjectiveType.ACHIEVEMENT);
		playerObjectivesManager.RegisterConfigProvider(questManager, PlayerObjectiveType.QUEST);
		achievementManager.Init();
		questManager.Init();

		// Old in-progress achievements are migrated into the objectives progress before
		// playerObjectivesManager.Init reads it; the old list is cleared only when the migration
		// returns true, so otherwise the source data is kept.
		if(((ObjectivesProgress)objectivesProgress).MigrateFromAchievementProgress(player.InProgressAchievements)){
			player.InProgressAchievements = null;
		}
		playerObjectivesManager.Init();
		achievementManager.ProcessAchievements();
		questManager.ProcessQuests();

		// Receives localizationManager as it stands now, so InitLocalizationManager has to run
		// before Init or this manager gets null.
		localNotificationManager = new LocalNotificationManager(
			config,
			player,
			gameSettings.notification,
			localizationManager);
		// Startup mirrors the resume branch of OnApplicationPause: badges, ticket and island
		// notifications are cleared here, and retention and all remaining notifications at the end
		// of Init.
		localNotificationManager.ClearNotificationBadges();

		ticketManager = new TicketManager(player, config, localNotificationManager, playerManager);
		ticketManager.CancelTicketNotification();

		islandManager.CancelNotifications(localNotificationManager);

		// FerrisWheelManager is initialised before DailySnapManager because the daily snap manager
		// takes it as a constructor argument.
		ferrisWheelManager = new FerrisWheelManager();
		ferrisWheelManager.Init(config, player, lockManager, luaManager);
		dailySnapManager = new DailySnapManager(config, localNotificationManager, collectionManager, timeManager, lockManager, buildingManager, ticketManager, luaManager, ferrisWheelManager, player);
		dailySnapManager.Init();
		luaManager.SetDailySnapManager(dailySnapManager);

		marketManager = new MarketManager(config);
		marketManager.Init();

		takeMeThere = new TakeMeThere();
		// socialManager was created in Reset, so here it is only cast back and given its player,
		// objectives and Lua references.
		SocialManager spm = (SocialManager)socialManager;
		spm.SetPlayer(player);
		spm.SetPlayerObjectivesManager(playerObjectivesManager);
		spm.SetLuaManager(luaManager);
		luaManager.SetSocialManager(spm);

		IInventoryManager im = new InventoryManager(player);
		inventoryManager = im;

		modalQueue = new ModalQueue();
		
		audioManager = new AudioManager();
		// Uses the registered RemoteAssetLoader, the same instance DownloadLoadingScreen fetches
		// later.
		audioManager.Init(GetComponent<RemoteAssetLoader>());

		socialGiftManager = new SocialGiftManager(config, player, timeManager, playerObjectivesManager);
		luaManager.SetSocialGiftsManager((ISocialGiftManagerPredicates)socialGiftManager);

		RegisterForNotifications();

		// These are static events, so they outlive this object; InternalRestart removes the same
		// three handlers. UpdateUserProperties runs once now to send the initial values.
		NotificationCenter.OnPlayerLevelUp += OnPlayerLevelUp;
		MuseumValueManager.OnMuseumValueChanged += UpdateUserProperties;
		WalletManager.OnWalletChanged += UpdateUserProperties;
		UpdateUserProperties();

		// Started last because a coroutine runs up to its first yield inside StartCoroutine, and
		// EvaluateObjectives reads the achievement, objectives and quest managers in that first
		// step.
		StartCoroutine(EvaluateObjectives());
		StartCoroutine(EvaluateLocks());

		ResetRetentionNotifications();
		localNotificationManager.CancelAllNotifications();
	}

	public ILocalizationManager InitLocalizationManager () {
		localizationManager = new LocalizationManager();
		localizationManager.SetConfig(config);
		return localizationManager;
	}

	/// <summary>
	/// Pause can arrive before Init or after a restart, so every manager is null-checked. On pause,
	/// ticket, island and retention reminders are scheduled and the player is saved. On resume,
	/// badges, ticket, island and retention notifications are cleared, then all notifications are
	/// cancelled.
	/// </summary>
	public void OnApplicationPause (bool pause) {
		// Scheduling and the retention or resume work sit in separate try blocks, so an exception
		// in one still lets the other run; only the message is logged, which HandleLog then
		// forwards.
		try{
			if(pause){
				if(ticketManager != null){
					ticketManager.ScheduleTicketNotification();
				}
				if(islandManager != null){
					islandManager.ScheduleNotifications(localNotificationManager, localizationManager);
				}
			}
		}
		catch(Exception e){
			Debug.LogError(e.Message);
		}
		try{
			if(pause){
				SetupRetentionNotifications();
			}
			else{
				if(localNotificationManager != null){
					localNotificationManager.ClearNotificationBadges();
				}
				if(ticketManager != null){
					ticketManager.CancelTicketNotification();
				}
				if(islandManager != null){
					islandManager.CancelNotifications(localNotificationManager);
				}
				ResetRetentionNotifications();
			}
		}
		catch(Exception e){
			Debug.LogError(e.Message);
		}

		// Outside the try blocks, so an exception here propagates and the save below does not
		// happen.
		if(pause && localNotificationManager != null) {
			localNotificationManager.ScheduleNotifications();
		}
		else if(!pause && localNotificationManager != null) {
			localNotificationManager.CancelAllNotifications();
		}

		// The player is saved on pause only, never on resume.
		if(pause && playerManager != null) {
			playerManager.Save();
		}
	}

	/// <summary>
	/// Always adds a new component of T, stores it under T's name (replacing any earlier entry) and
	/// returns it.
	/// </summary>
	private T CreateComponent<T>() where T : Component {
		return (T)(components[typeof(T).ToString()] = gameObject.AddComponent<T>());
	}
	
	/// <summary>
	/// Returns the registered component of T, or creates and registers one. A component attached
	/// without CreateComponent, such as MusicManager, is not found here, so a second instance would
	/// be added.
	/// </summary>
	public T GetComponent<T>() where T : Component {
		string key = typeof(T).ToString();
		if(components.ContainsKey(key)){
			return (T)components[key];
		}
		return CreateComponent<T>();
	}
	public CollectionManager CollectionManager {
		get {
			return collectionManager;
		}
	}
	
	public LockManager LockManager {
		get {
			return lockManager;
		}
	}
	
	/// <summary>
	/// Acts only when T was registered; it then destroys the first T Unity finds on the GameObject,
	/// which is the registered one when only one T is attached.
	/// </summary>
	public void RemoveComponent<T>() where T : Component {
		string key = typeof(T).ToString();
		if(components.ContainsKey(key)) {
			components.Remove(key);
			Destroy(gameObject.GetComponent<T>());
		}
	}
	
	public IPlayerManager PlayerManager {
		get {
			return playerManager;
		}
	}
	
	public DialogManager DialogManager { get; set; }

	public void DeleteUnusedPictures(IList<Capture> selectedPictures, IList<Capture> allCaptures) {
		StartCoroutine(_DeleteUnusedPictures(selectedPictures, allCaptures));
	}
	
	/// <summary>
	/// allCaptures is edited in place: the kept pictures are removed first, so afterwards the
	/// caller's list holds just the deleted captures. Files are then deleted one capture per frame,
	/// and the list must not change while this runs or the foreach throws.
	/// </summary>
	private IEnumerator _DeleteUnusedPictures(IList<Capture> selectedPictures, IList<Capture> allCaptures) {
		foreach(Capture capture in selectedPictures) {
			allCaptures.Remove(capture);
		}
		foreach(Capture capture in allCaptures) {
			DeletePicture(capture);
			yield return null;
		}
	}

	/// <summary>
	/// Removes both the full picture and its thumbnail; File.Delete does nothing for a file that
	/// does not exist but throws if its directory does not exist or the file is in use.
	/// </summary>
	public void DeletePicture(Capture capture) {
		System.IO.File.Delete(Util.GetPicturePath(capture.Filename));
		System.IO.File.Delete(Util.GetPicturePath(capture.ThumbnailFilename));
	}

	public void DeletePicture(PBGame.PBPicture picture) {
		System.IO.File.Delete(Util.GetPicturePath(picture.Filename));
	}

	/// <summary>
	/// Written by ConfigureBasicLevelLoader on each tour load and read back by RetryLevel to reload
	/// the same level.
	/// </summary>
	public string CurrentExhibitUid{get;set;}
	public string CurrentLevelUid{get;set;}
	public Vector3 CameraPosition{get;set;}

	/// <summary>
	/// Destroy(levelSession) removes only the LevelSession component, not its GameObject. The world
	/// loads with autoStart and turns the quality check back on once loading ends. Saving is
	/// re-enabled, and clearing startingATour lets the lock and objective loops resume.
	/// </summary>
	public void LoadWorldmap () {
		LevelSession levelSession = FindObjectOfType<LevelSession>();
		Destroy (levelSession);
		LevelLoaderConfig config = LoadLevel ("World", "LoadingWithCaptain", true);
		config.OnLoadingEnd += UnpauseQualityCheck;
		timeManager.StopTrackingTime();
		playerManager.disableSaving = false;
		startingATour = false;
	}

	/// <summary>
	/// Loads the scene at once by name, bypassing the LevelLoaderConfig flow and its loading scene.
	/// </summary>
	public void LoadSyncLevel(string levelName) {
		Application.LoadLevel(levelName);
	}

	/// <summary>
	/// Tour entry point: the loader is built with the captain loading scene, then StartLoadingTour
	/// starts time tracking, marks the tour and pauses the quality check.
	/// </summary>
	public LevelLoaderConfig LoadLevel (LevelConfig levelConfig) {
		LevelLoaderConfig loaderConfig = ConfigureLevelLoader(levelConfig, "LoadingWithCaptain");
		StartLoadingTour(loaderConfig);
		return loaderConfig;
	}
	
	/// <summary>
	/// Same as LoadLevel(LevelConfig), but also passes the tour index and the unlockSlots choice to
	/// the loader.
	/// </summary>
	public LevelLoaderConfig LoadLevelOnTourBucket (LevelConfig levelConfig, int tour, bool unlockSlots = false) {
		LevelLoaderConfig loaderConfig = ConfigureLevelLoader(levelConfig, tour, unlockSlots, "LoadingWithCaptain");
		StartLoadingTour(loaderConfig);
		return loaderConfig;
	}

	/// <summary>
	/// startingATour stays true until LoadWorldmap clears it, so objective and lock evaluation stay
	/// suspended for the whole tour.
	/// </summary>
	private void StartLoadingTour(LevelLoaderConfig config) {
		timeManager.StartTrackingTime();
		config.StartLoading();
		startingATour = true;
		PauseQualityCheck(true);
	}

    /// <summary>
    /// Non-tour load: neither time tracking nor startingATour changes, and the quality check stays
    /// paused until something calls PauseQualityCheck(false), as LoadWorldmap arranges through
    /// OnLoadingEnd.
    /// </summary>
    public LevelLoaderConfig LoadLevel(string level, string loaderLevel="LoadingWithCaptain", bool autoStart=false)
    {
		LevelLoaderConfig loaderConfig = ConfigureLevelLoader (level, loaderLevel, autoStart);
		loaderConfig.StartLoading ();
		PauseQualityCheck(true);
		return loaderConfig;
    }

	private LevelLoaderConfig ConfigureLevelLoader (LevelConfig levelConfig, string loaderLevel="LoadingWithCaptain") {
		LevelLoaderConfig loaderConfig = ConfigureBasicLevelLoader(levelConfig, loaderLevel);
		loaderConfig.Init(player, player.Museum, config, luaManager, levelConfig, true, loaderLevel);
		return loaderConfig;
	}

	private LevelLoaderConfig ConfigureLevelLoader (LevelConfig levelConfig, int tour, bool unlockSlots = false, string loaderLevel="LoadingWithCaptain") {
		LevelLoaderConfig loaderConfig = ConfigureBasicLevelLoader(levelConfig, loaderLevel);
		loaderConfig.Init(player, player.Museum, config, luaManager, levelConfig, true, loaderLevel, tour, unlockSlots);
		return loaderConfig;
	}
	
	/// <summary>
	/// Records the level and exhibit uids for RetryLevel, then creates a fresh GameObject carrying
	/// a LevelLoaderConfig that the caller still has to Init; every load creates a new one.
	/// </summary>
	private LevelLoaderConfig ConfigureBasicLevelLoader (LevelConfig levelConfig, string loaderLevel="LoadingWithCaptain") {
		Singleton<GeneralManager>.Instance.CurrentLevelUid = levelConfig.Uid;
		Singleton<GeneralManager>.Instance.CurrentExhibitUid = levelConfig.ExhibitUid;
		GameObject loaderObject = new GameObject("LevelLoaderConfig");
		return loaderObject.AddComponent<LevelLoaderConfig>();
	}

	/// <summary>
	/// The "LoadingLevel" default applies only to callers that omit the argument; the public
	/// LoadLevel(string) always passes its own "LoadingWithCaptain" default.
	/// </summary>
	private LevelLoaderConfig ConfigureLevelLoader (string level, string loaderLevel = "LoadingLevel", bool autoStart=false) {
		GameObject loaderObject = new GameObject("LevelLoaderConfig");
		LevelLoaderConfig loaderConfig = loaderObject.AddComponent<LevelLoaderConfig>();
		loaderConfig.Init(level, false, loaderLevel, autoStart);
		return loaderConfig;
	}
	
	/// <summary>
	/// Removes the current LevelSession component and reloads the level whose uid the last tour
	/// load stored, through the full tour path.
	/// </summary>
	public void RetryLevel () {
		LevelSession levelSession = FindObjectOfType <LevelSession>();
		Destroy (levelSession);
		
		IDictionary levels = config.Get <LevelConfig> ();
		LevelConfig levelConfig = (LevelConfig)levels[Singleton<GeneralManager>.Instance.CurrentLevelUid];
		LoadLevel (levelConfig);
	}

	/// <summary>
	/// Returns null and logs an error when the uid is not in the LevelConfig table, so callers must
	/// handle null; GetLevelName turns that case into "NoLevelConfig".
	/// </summary>
	public LevelConfig GetLevelConfig (string levelUid) {
		IDictionary levels = config.Get <LevelConfig> ();
		LevelConfig lcConfig = null;
		if(levels.Contains(levelUid))
			lcConfig = (LevelConfig)levels[levelUid];
		else
			Debug.LogError ("GeneralManager: there is no LevelConfig for: " + levelUid);
		return lcConfig;
	}

	public string GetLevelName (string levelUid) {
		LevelConfig lConfig = Singleton<GeneralManager>.Instance.GetLevelConfig (levelUid);
		string levelName = "NoLevelConfig";
		if (lConfig != null)
			levelName = lConfig.Name;
		return levelName;
	}
	
	/// <summary>
	/// Listeners are attached by event name before InitPushNotifications and RegisterDevice;
	/// UnRegisterFromNotificationsAndroid removes the same three by the same names.
	/// </summary>
	private void RegisterForNotificationsAndroid () {
		GoogleCloudMessageService service = GoogleCloudMessageService.instance;
		service.addEventListener("cloud_message_service_registration_failed", OnRegFailed);
		service.addEventListener("cloud_message_service_registration_received", OnRegistered);
		service.addEventListener("cloud_message_loaded", OnMessageLoaded);
		
		service.InitPushNotifications();
		service.RegisterDevice();
	}
	
	private void UnRegisterFromNotificationsAndroid () {
		GoogleCloudMessageService service = GoogleCloudMessageService.instance;
		service.removeEventListener("cloud_message_service_registration_failed", OnRegFailed);
		service.removeEventListener("cloud_message_service_registration_received", OnRegistered);
		service.removeEventListener("cloud_message_loaded", OnMessageLoaded);
	}
	
	/// <summary>
	/// Sends the new push token to the game server as a queued RPC that is executed at once, and
	/// registers the same token with the support SDK.
	/// </summary>
	private void OnRegistered() {
		Debug.Log("Device Registered " + GoogleCloudMessageService.instance.registrationId);
		server.AddRequest (RPCFactory.SaveNotificationToken(GoogleCloudMessageService.instance.registrationId, null));
		server.ExecuteRequests ();

		HelpshiftSdk helpshift = HelpshiftSdk.getInstance();
		helpshift.registerDeviceToken(GoogleCloudMessageService.instance.registrationId);
	}
	
	private void OnRegFailed() {
		Debug.Log("GCM Registration failed");
	}
	
	private void OnNotificationIdLoaded(int notificationid){
		Debug.Log("App was laucnhed with notification id: " + notificationid);
	}
	
	private void OnMessageLoaded() {
		Debug.Log("Last GCM Message: " + GoogleCloudMessageService.instance.lastMessage);
	}
	
	private void UnregisterFromNotifications () {
		UnRegisterFromNotificationsAndroid();
	}

	private void RegisterForNotifications () {
		RegisterForNotificationsAndroid();
	}

	/// <summary>
	/// Static so it can be called without a reference; waiting for the end of the frame lets the
	/// current frame finish before the manager is torn down.
	/// </summary>
	public static void Restart() {
		Singleton<GeneralManager>.Instance.StartCoroutine(RestartRoutine());
	}
	
	private static IEnumerator RestartRoutine() {
		yield return new WaitForEndOfFrame();
		Tutorial.RemoveInstance();
		Singleton<GeneralManager>.Instance.InternalRestart();
		Singleton<GeneralManager>.Instance.LoadSyncLevel("Loading");
	}
	
	/// <summary>
	/// Teardown order: coroutines stop, the level session goes, push listeners and NPBinding are
	/// removed, the GameObject is destroyed immediately, static handlers are detached, fields are
	/// reset and the singleton instance is dropped. The lines after DestroyImmediate still run
	/// because this method is already executing.
	/// </summary>
	public void InternalRestart() {
		StopAllCoroutines();
		LevelSession levelSession = FindObjectOfType<LevelSession>();
		if(levelSession != null)
			Destroy(levelSession);

		Resources.UnloadUnusedAssets();
		UnregisterFromNotifications();
		SingletonPattern<NPBinding>.Instance.ForciblyDestroy();
		UnityEngine.Object.DestroyImmediate (gameObject);
		BuildingsFactory.Reset();
		NotificationCenter.OnPlayerLevelUp -= OnPlayerLevelUp;
		MuseumValueManager.OnMuseumValueChanged -= UpdateUserProperties;
		WalletManager.OnWalletChanged -= UpdateUserProperties;
		Reset();
		RemoveInstance();
	}

	public void OnPlayerLevelUp(PlayerLevelConfig playerLevelConfig) {
		UpdateUserProperties ();
	}
	
	/// <summary>
	/// Needs Init to have run, since it reads the player, collection manager and building manager.
	/// Each call rebuilds the whole attribute map and sends it to the analytics SDK; level-up,
	/// museum value and wallet changes trigger it.
	/// </summary>
	public void UpdateUserProperties() {
		IDictionary<string, object> userAttributes = new Dictionary<string, object>();
		userAttributes["Platform"] = PlatformUtil.GetPlatform();
		userAttributes["Social_Keys"] = player.Wallet.GetAmount("social_keys");
		userAttributes["Tours_Completed"] = player.Museum.ToursCompleted();
		userAttributes["Mini_Levels_Unlocked"] = player.Museum.MiniLevelsUnlocked;
		userAttributes["Pictures_Taken"] = player.Museum.PicturesTaken;
		userAttributes["Pictures_Sold"] = player.Museum.PicturesSold;
		userAttributes["Total_Completed_Slots"] = collectionManager.TotalPictures();
		userAttributes["Total_Available_Slots"] = collectionManager.TotalAvailableSlots();
		userAttributes["Albums_Completed"] = collectionManager.AlbumAnimalsCompleted();
		userAttributes["Total_Mastery"] = collectionManager.TotalSlotsWithMinMastery(CollectionManager.MASTERY_MEDAL_LEVEL);
		userAttributes["Animals_Unlocked"] = player.Museum.TotalAnimalsUnlocked;
		userAttributes["DinoExhibit_Lvl"] = buildingManager.GetBuildingLevel("DinoExhibit");
		Amplitude.Instance.setUserProperties(userAttributes);
	}

	/// <summary>
	/// Registers the log hook whenever the component is enabled, so Error and Exception logs from
	/// any code reach HandleLog.
	/// </summary>
	void OnEnable () {
		Application.RegisterLogCallback(HandleLog);
	}

	public void ResetManagers () {
		buildingManager.Reset();
	}

	/// <summary>
	/// Only Error and Exception are forwarded, each in its own coroutine, so a burst of errors
	/// produces one request per message.
	/// </summary>
	private void HandleLog(string logString, string stackTrace, LogType type) {
		switch(type) {
		case LogType.Error:
		case LogType.Exception:
			StartCoroutine(SendLogsToServer(logString, stackTrace));
			break;
		}
	}

	private void ShowExceptionModal(string logString, string stackTrace) {
		GameObject prefab = Resources.Load<GameObject>("ErrorModal_Panel");
		GameObject modal = Instantiate(prefab) as GameObject;
		ErrorModalController modalController = modal.GetComponent<ErrorModalController>();

		modalController.Init(logString, stackTrace,
		                     new ErrorModalController.GenericModalResult((int buttonPressed) => {
			Destroy(modal);
		}), "OK");
	}
	
	/// <summary>
	/// An ignored message still yields once. The form carries the message, stack trace, player uid
	/// and device, GPU, OS and build details, and the coroutine waits for the request without
	/// reading its result.
	/// </summary>
	private IEnumerator SendLogsToServer(string logString, string stackTrace) {
		if(!ShouldIgnoreMessage(logString)) {
			WWWForm loggingForm = new WWWForm();
			loggingForm.AddField("Message", logString);
			loggingForm.AddField("StackTrace", stackTrace);
			loggingForm.AddField("Uid", RPCService.GetUID());
			loggingForm.AddField("Device_Model", SystemInfo.deviceModel);
			loggingForm.AddField("Sysmem", SystemInfo.systemMemorySize.ToString());
			loggingForm.AddField("Gname", SystemInfo.graphicsDeviceName);
			loggingForm.AddField("Gvendor", SystemInfo.graphicsDeviceVendor);
			loggingForm.AddField("Gdeviceversion", SystemInfo.graphicsDeviceVersion);
			loggingForm.AddField("Gmem", SystemInfo.graphicsMemorySize.ToString());
			loggingForm.AddField("os", SystemInfo.operatingSystem);
			loggingForm.AddField("platform", PlatformUtil.GetPlatform());
			loggingForm.AddField("BundleIdentifier", PlatformUtil.GetCFBundleIdentifier());
			loggingForm.AddField("BundleVersion", PlatformUtil.GetCFBundleVersion());
			WWW loggingResult = new WWW(LOG_SERVER, loggingForm);
			yield return loggingResult;
		}
		yield return null;
	}

	/// <summary>
	/// Plain case-sensitive substring checks; a message that mentions LocalizationManager anywhere
	/// is dropped whatever else it says.
	/// </summary>
	private bool ShouldIgnoreMessage(string message) {
		return message.Contains("Destroying object multiple times") ||
				message.Contains("\"ResetPath\"") ||
				message.Contains("ProfilerRecording") ||
				message.Contains("LocalizationManager");
	}
	
	/// <summary>
	/// Polls once a second until Init has created the lock manager, then loops forever: it idles in
	/// 5-second steps during a tour, otherwise runs a full lock evaluation as a nested coroutine
	/// and begins the next one as soon as that ends.
	/// </summary>
	private IEnumerator EvaluateLocks() {

		while (lockManager == null) {
			yield return new WaitForSeconds(1);
		}

		while(true) {

			while (startingATour) {
				yield return new WaitForSeconds(5);
			}

			yield return StartCoroutine(lockManager.EvaluateAllLocksRoutine());	
		}
	}

	/// <summary>
	/// Steps three manager routines by hand, one step each per loop, instead of starting them as
	/// separate coroutines, so they interleave and all pause together while a tour is loading.
	/// </summary>
	private IEnumerator EvaluateObjectives () {
		IEnumerator googleAchievementsRoutine = achievementManager.CheckGoogleAchievementsCoroutine();
		IEnumerator objectivesRoutine = playerObjectivesManager.CheckObjectivesCoroutine();
		IEnumerator questsRoutine = questManager.CheckQuests();

		while(true) {

            //prevent execution if player is in a tour!
			while (startingATour) {
				yield return new WaitForSeconds(5);
			}

			//if one routine finishes it's execution, a new instance is created.
			if(!objectivesRoutine.MoveNext()) {
				objectivesRoutine = playerObjectivesManager.CheckObjectivesCoroutine();
			}
			if(!questsRoutine.MoveNext()) {
				questsRoutine = questManager.CheckQuests();
			}
			if(!googleAchievementsRoutine.MoveNext()) {
				googleAchievementsRoutine = achievementManager.CheckGoogleAchievementsCoroutine();
			}

			// Yielding each routine's Current hands its yield instruction to Unity, so a
			// WaitForSeconds inside one routine delays this whole loop, including the other two
			// routines.
			yield return questsRoutine.Current;
			yield return null;
			yield return objectivesRoutine.Current;
			yield return googleAchievementsRoutine.Current;
		}
	}
	
	private bool qualityCheckInit = false;
	private bool gameInitialized = false;

	/// <summary>
	/// Called once the world map has loaded; the two flags make each block run once per instance.
	/// The first call lowers the quality level one step and marks GameQuality LOW, then starts
	/// picture sync and the loading-screen download.
	/// </summary>
	public void WorldLoaded() {
		if(!qualityCheckInit) {
			QualitySettings.DecreaseLevel();
			GameQuality = Quality.LOW;
			qualityCheckInit = true;
		}
		if(!gameInitialized) {
			StartPicSync();
			DownloadLoadingScreen();
			gameInitialized = true;
		}
	}
	
	private IEnumerator ChangeQuality() {
		//in the first 10s of the game, don't measure FPS
		yield return new WaitForSeconds(10);
		
		while(this.GameQuality == Quality.HIGH) {
			double startTime = Time.realtimeSinceStartup;
			double endTime = Time.realtimeSinceStartup + 30;
			double passTime = 0;
			int frames = 0;
			while(Time.realtimeSinceStartup < endTime){
				if(!this.pauseQualityCheck) {
					++frames;
					yield return null;
				}
				else {
					endTime = endTime + 10;
					yield return new WaitForSeconds(10);
				}
			}

			int avgFPS = frames / 30;
			if (avgFPS < 22) { // Below 22 FPS
				QualitySettings.DecreaseLevel();
				this.GameQuality = Quality.LOW;
			}			

			yield return new WaitForSeconds(60);
		}
	}
	
	#region Quality
	public enum Quality {
		LOW,
		HIGH
	}
	
	public Quality GameQuality {
		get;
		set;
	}
	
	private float locksCheckCounter = 0;
	
	private bool pauseQualityCheck = false;
	
	/// <summary>
	/// Set true by each LevelLoaderConfig load and cleared when world-map loading ends, through
	/// UnpauseQualityCheck.
	/// </summary>
	public void PauseQualityCheck(bool pause) {
		pauseQualityCheck = pause;
	}
	
	private void UnpauseQualityCheck(LevelLoaderConfig config) {
		PauseQualityCheck(false);
	}
	#endregion
	
	#region NotificationRetention
	/// <summary>
	/// Cancels the three retention reminders by the same ids and types SetupRetentionNotifications
	/// uses. It runs in Init and on resume, so a reminder fires only if the app stays in the
	/// background past its delay.
	/// </summary>
	public void ResetRetentionNotifications() {
		if(localNotificationManager == null) {
			return;
		}
		localNotificationManager.CancelNotification("RETENTION_D1",
		                                            NotificationType.RETENTION_D1);
		localNotificationManager.CancelNotification("RETENTION_D3",
		                                            NotificationType.RETENTION_D3);
		localNotificationManager.CancelNotification("RETENTION_D7",
		                                            NotificationType.RETENTION_D7);
	}
	
	/// <summary>
	/// Schedules reminders one, three and seven days out as multiples of Util.SECONDS_IN_A_DAY;
	/// OnApplicationPause calls this on pause.
	/// </summary>
	public void SetupRetentionNotifications() {
		if(localNotificationManager == null) {
			return;
		}
		int SECONDS_IN_A_DAY = Util.SECONDS_IN_A_DAY;
		int SECONDS_IN_3_DAYS = Util.SECONDS_IN_A_DAY * 3;
		int SECONDS_IN_7_DAYS = Util.SECONDS_IN_A_DAY * 7;
		localNotificationManager.ScheduleNotification("RETENTION_D1",
		                                              NotificationType.RETENTION_D1,
		                                              SECONDS_IN_A_DAY);
		localNotificationManager.ScheduleNotification("RETENTION_D3",
		                                              NotificationType.RETENTION_D3,
		                                              SECONDS_IN_3_DAYS);
		localNotificationManager.ScheduleNotification("RETENTION_D7",
		                                              NotificationType.RETENTION_D7,
		                                              SECONDS_IN_7_DAYS);
	}
	#endregion
	
	/// <summary>
	/// GetComponent creates and registers PicSync on first use; the sync is keyed by the RPC uid
	/// and given the museum's collections.
	/// </summary>
	private void StartPicSync() {
		UnityInitializer ui = GetComponent<UnityInitializer> ();
		picSync = GetComponent<PicSync>();
		picSync.Init(RPCService.GetUID(), player.Museum.Collections);
	}

	private void DownloadLoadingScreen () {
		RemoteAssetLoader loader = GetComponent<RemoteAssetLoader>();
		DynamicLoading.DownloadLoadingScreen(loader);
	}

	public void GetGoogleAccessToken(UnityAction<string> OnTokenReceived) {
		StartCoroutine(_GetGoogleAccessToken(OnTokenReceived));
	}

	/// <summary>
	/// Asks once at once, then retries up to 10 more times one second apart: retry counts from 1 to
	/// 10, so at most about 10 seconds pass. The callback is always invoked, with a null or empty
	/// token if none arrived.
	/// </summary>
	private IEnumerator _GetGoogleAccessToken(UnityAction<string> OnTokenReceived) {
		string accessToken = PlayGamesPlatform.Instance.GetAccessToken();
		int retry = 1;
		while(string.IsNullOrEmpty(accessToken) && retry <= 10) {
			yield return new WaitForSeconds(1.0f);
			accessToken = PlayGamesPlatform.Instance.GetAccessToken();
			retry++;
		}

		OnTokenReceived(accessToken);
	}
}
