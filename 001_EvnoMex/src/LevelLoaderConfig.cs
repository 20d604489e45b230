using System.Collections.Generic;
using PBConfig;
using UnityEngine;
using System.Collections;

/// <summary>
/// Carries the level choice across scene loads. It is kept alive by DontDestroyOnLoad, found by
/// LevelLoader, and destroyed by it after non-mini loads.
/// </summary>
public class LevelLoaderConfig : MonoBehaviour {
    public List<Object> downloadedEncounters;
	
	/// <summary>
	/// Gets the loader scene name.
	/// </summary>
	/// <value>The loader scene.</value>
	string LoaderScene { get; set; }
	
	public delegate void LoadingEnd(LevelLoaderConfig config);
	/// <summary>
	/// Called at the end of additive loading of MiniLevel scene.
	/// </summary>
	public event LoadingEnd OnLoadingEnd;
 
    private LevelConfig _levelConfig;
	private bool _isMiniLevel;
	private string _sceneName;
	private bool _autoStart;
	private AnimalSpawner _spawner;
	private bool _unlockSlots;

	public bool IsMiniLevel {
		get { return _isMiniLevel; }
	}
	
	public LevelConfig LevelConfig {
		get { return _levelConfig; }
	}
	
	public string SceneName {
		get { return _sceneName; }
	}

	public bool AutoStart {
		get { return _autoStart;}
	}
	public AnimalSpawner Spawner {
		get { return _spawner; }
	}
	
	public bool UnlockSlots {
		get { return _unlockSlots; }
	}
	
	private void Awake() {
		DontDestroyOnLoad(this);
	}
	
	/// <summary>
	/// Start asynchronous loading.
	/// </summary>
	public void StartLoading() {
		StartCoroutine(Loading());
	}
	
	/// <summary>
	/// Loads the Loader scene and trigger Loading End
	/// </summary>
	/// <returns>Asynchronous operation.</returns>
	private IEnumerator Loading() {
		// The loader scene is loaded additively, so the current scene stays until the loader
		// replaces it. OnLoadingEnd fires first. Loading starts by itself only for mini levels or
		// when AutoStart is set; otherwise the caller must call EnableLoader.
		Debug.Log("LoaderScene: " + LoaderScene);
		AsyncOperation asyncOp = Application.LoadLevelAdditiveAsync(
		 	LoaderScene);
	    yield return asyncOp;
        if (OnLoadingEnd != null)
		{
            OnLoadingEnd(this);
		}
		if (IsMiniLevel || AutoStart) {
	 		EnableLoader();
		}
	}
	
	/// <summary>
	/// Enables the LevelLoader to start loading
	/// </summary>
	public void EnableLoader() {
		// activate loader
		GameObject rootLoaderGO = GameObject.Find("/LevelLoaderRoot");
		// The first child of the root-level "LevelLoaderRoot" object is activated. If the root is
		// missing, nothing is activated but the notification is still sent.
		if (rootLoaderGO != null) {
			Transform loaderGO = rootLoaderGO.transform.GetChild(0);
			loaderGO.gameObject.SetActive(true);
		}
        NotificationCenter.TriggerOnLoaderActive();
	}
	
	/// <summary>
	/// Initialize with a LevelConfig.
	/// If it is a mini level it means spawn a single encounter
	/// </summary>
	/// <param name='levelConfig'>
	/// Level config.
	/// </param>
	/// <param name='isMiniLevel'>
	/// Is mini level.
	/// </param>
	/// <param name='loaderScene'>
	/// Loader scene name.
	/// </param>
	public void Init(IPlayer player,
		IMuseum museum,
		IConfig config,
		LuaManager luaManager,
		LevelConfig levelConfig, bool isMiniLevel, string loaderScene) {
		// The plain AnimalSpawner is used here, and _sceneName and _autoStart are left as they
		// were.
		_levelConfig = levelConfig;
		_isMiniLevel = isMiniLevel;
		LoaderScene = loaderScene;
		_spawner = new AnimalSpawner(
			levelConfig.Uid,
			config,
			player, 
			museum, 
			luaManager, 
			new UnityRandomNumberService());
	}
	
	/// <summary>
	/// Initialize with a LevelConfig specifing the Tour,
	/// If it is a mini level it means spawn a single encounter
	/// </summary>
	/// <param name="levelConfig">Level config.</param>
	/// <param name="isMiniLevel">If set to <c>true</c> is mini level.</param>
	/// <param name="loaderScene">Loader scene.</param>
	/// <param name="selectedTour">Selected tour.</param>
	public void Init(IPlayer player,
		IMuseum museum,
		IConfig config,
		LuaManager luaManager,
		LevelConfig levelConfig, bool isMiniLevel, string loaderScene, int selectedTour, bool unlockSlots = false) {
		// This overload builds a TourBucketSpawner for the selected tour.
		_levelConfig = levelConfig;
		_isMiniLevel = isMiniLevel;
		LoaderScene = loaderScene;
		_spawner = new TourBucketSpawner(
			levelConfig.Uid, 
			config,
			player,
			museum,
			luaManager, 
			new UnityRandomNumberService(), 
			selectedTour);
		_unlockSlots = unlockSlots;
	}

	/// <summary>
	/// Initialize a file Scene with name.
	/// If it is a mini level it means spawn a single encounter
	/// </summary>
	/// <param name="sceneName"></param>
	/// <param name="isMiniLevel"></param>
	/// <param name="loaderScene"></param>
	/// <param name="autoStart">Auto-start loading</param>
	public void Init(string sceneName, bool isMiniLevel, string loaderScene, bool autoStart) {
		// This overload sets no LevelConfig or Spawner. LevelLoader reads SceneName only on the
		// non-mini path.
		_sceneName = sceneName;
		_isMiniLevel = isMiniLevel;
		LoaderScene = loaderScene;
		_autoStart = autoStart;
	}
	
	/// <summary>
	/// Set by LevelLoader from the spawner before encounters are downloaded.
	/// </summary>
	public int CurrentTour {
		get; set;
	}
}
