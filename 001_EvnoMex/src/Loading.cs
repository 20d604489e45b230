/*
 * Runs the game's startup sequence and reports its progress to a loading listener. Awake finds the
 * listener, and on a first load with no player yet it starts the analytics and social SDKs. Start
 * either finishes at once when a player already exists, or links the GeneralManager's components,
 * publishes a Config built on the remote asset loader, and starts login. A successful login runs
 * OnLoginCompleted as a coroutine. It stores the player, initializes the support, general, social,
 * time and download subsystems, waits for a promotion image, then signals completion and destroys
 * the loader.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	private Config config;
    private RPCService server;
    private LoginManager loginManager;
    private GeneralManager generalManager;
    private IPlayer player;
	public GameObject listenerObject;
	/// <summary>
	/// Resolved in Awake from listenerObject; every progress update and the final LoadingComplete
	/// call go through it.
	/// </summary>
	public ILoadingListener listener;
    private TimeManager timeManager;
    private AssetDownloadManager assetDownloadManager;
    private RemoteAssetLoader remoteAssetLoader;
    private HelpshiftHelper helpshiftHelper;

	void Awake () {
		if (listenerObject == null) {
			Debug.LogError("Listener not set");
			return;
		}
		
		// The as-cast gives null when no component on the object implements ILoadingListener.
		listener = listenerObject.GetComponent(typeof(ILoadingListener)) as ILoadingListener;
		if (listener == null) {
			Debug.LogError("ILoading Listener not found");
            return;
		}

        // A null Player means nothing has been loaded yet, so the SDKs are initialized only on
        // that first pass.
        if (Singleton<GeneralManager>.Instance.Player == null) {
            Amplitude.Instance.init("AMPLITUDE_API_KEY");
            MinoVo.Analytics.Init("ANALYTICS_API_KEY");

            MinoVo.Social.Platform.initialize("PLATFORM_APP_ID", "PLATFORM_SECRET_KEY");
        }

        UpdateProgress (5, "LOADING_STEP_1");
	}

	// Use this for initialization
	void Start () {
        //Check if the game is already loaded
        if (Singleton<GeneralManager>.Instance.Player != null) {
            listener.LoadingComplete();
            Destroy(transform.parent.gameObject);
            return;
        }

		// The parent must outlive scene loads so the login callbacks and the coroutine can still
		// run on it.
		DontDestroyOnLoad (transform.parent.gameObject);

        generalManager = Singleton<GeneralManager>.Instance;
        server = generalManager.GetComponent<RPCService>();
        timeManager = generalManager.GetComponent<TimeManager>();

        loginManager = generalManager.GetComponent<LoginManager>();
		// LoginManager needs the server and time manager before Login is called below.
		loginManager.Server = server;
        loginManager.TimeManager = timeManager;
        
        remoteAssetLoader = generalManager.GetComponent<RemoteAssetLoader>();

        assetDownloadManager = generalManager.GetComponent<AssetDownloadManager>();
        // The two managers hold references to each other, and both are set before any download
        // starts.
        assetDownloadManager.SetRemoteAssetLoader(remoteAssetLoader);
        remoteAssetLoader.SetAssetDownloadManager(assetDownloadManager);

        helpshiftHelper = generalManager.GetComponent<HelpshiftHelper>();

		// The Config is published through ConfigProvider and GeneralManager before login, and
		// Login receives the same instance.
		config = new Config(remoteAssetLoader);
        ConfigProvider.SetConfig(config);
		generalManager.Config = config;
        Amplitude.Instance.setUserId(RPCService.GetUID());
        MinoVo.Analytics.SetUserId(RPCService.GetUID());
        
        // Both handlers are subscribed before Login so that a completion raised during the call is
        // not missed.
        loginManager.OnLoginCompleted += (IPlayer player) => { StartCoroutine(OnLoginCompleted(player)); };
		loginManager.OnLoginFailed += OnLoginFailed;
		loginManager.Login(config);
        UpdateProgress (10, "LOADING_STEP_2");
	}

    IEnumerator OnLoginCompleted(IPlayer loggedInPlayer) {
        UpdateProgress (20, "LOADING_STEP_3");

        player = loggedInPlayer;
        // The player is stored on GeneralManager before generalManager.Init runs.
        generalManager.SetPlayer(player);

        helpshiftHelper.Initialize();
        helpshiftHelper.SetPlayer(player);

		UpdateProgress (25, "LOADING_STEP_4");
        generalManager.Init();

		UpdateProgress (30, "LOADING_STEP_5");
        MinoVo.Social.Inbox.init();

        // Accounts with a linked Facebook or Google ID get a soft login. TriggerOnSocialUserLoaded
        // fires in every success case.
        MinoVo.Social.Authorizer.LoginWithCustomID(RPCService.GetUID(), (user) =>
        {
            if(!string.IsNullOrEmpty(user.facebookId))
            {
                MinoVo.Social.Authorizer.SoftLoginWithFacebook(null, null);
            }
            if(!string.IsNullOrEmpty(user.googleId))
            {
                MinoVo.Social.Authorizer.SoftLoginWithGoogle(() =>
                {
                    NotificationCenter.TriggerOnGooglePlayLogin();
                }, 
                null);
            }

            NotificationCenter.TriggerOnSocialUserLoaded();
        },
        (error) =>
        {
            Debug.LogError(error.description);
        }, true);

        
        
        timeManager.Init();
        MinoVo.Util.SetTimeManager(timeManager);
        
        assetDownloadManager.StartDowloadProcess();
        // LoginManager is removed from GeneralManager once login has completed here.
        generalManager.RemoveComponent<LoginManager>();
        generalManager.SocialManager.Init();

        // Waits until the promotion image predownload finishes before completion is reported.
        yield return PromotionModalController.PredownloadImage(this);
        
        listener.LoadingComplete();

        // Unity defers Destroy to the end of the frame, so the lines after it still run.
        Destroy(gameObject);
        
        //Completed loading make the default startmode archipelago pres play to go to the city
        WorldmapControls.startMode = WorldmapControls.StartMode.ArchipelagoView;
        
        Tutorial.Init();
        UpdateProgress (35, "LOADING_STEP_6");
        yield return null;
    }

    void OnLoginFailed() {
    }

	private void UpdateProgress(int progress, string loadingStep = ""){
		// Percent becomes a fraction, e.g. 25 gives 0.25.
		listener.UpdateProgress(progress / 100.0f, string.Empty);
	}
}
