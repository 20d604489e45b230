/*
 * Runs the loading screen. Awake reads the LevelLoaderConfig. Start keeps the loader UI alive
 * while EmptyScene loads, then mini levels download their encounters and the scene file before
 * LoadLevel runs, while full levels go straight to LoadLevel. LoadLevel loads the scene
 * asynchronously with activation held back until Unity reports 0.9, and LoadingFinished then
 * activates it and tears down the loader UI. Progress combines encounter downloads (60%) and level
 * progress (40%) into totalProgress, which Update pushes to the slider and text every frame. Any
 * load error shows a localized modal whose button restarts the game.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using UnityEngine;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour {
	/// <summary>
	/// Static flag, true from Awake until this loader is destroyed.
	/// </summary>
	public static bool IsLoading = false;
	
	public Slider progressBar;
	public Button debugButton; // no raycast
	public Text percentageText; // no raycast
	public GameObject rootGameObject;
	public DebugEncounterController debugEncounter;
	public Text loadingText;
	
	LevelConfig levelConfig;
	string spawnConfigFilename;
	RemoteAssetLoader remoteAssetLoader;
	/// <summary>
	/// Counts down in OnEncounterLoaded, and the scene download starts once it reaches zero or
	/// below.
	/// </summary>
	int encountersToDownload;
	bool loadingScene;
	bool isMiniLevel;
	string sceneName;
	protected AsyncOperation asyncLoader;
	private LevelLoaderConfig loadingConfig;

	
	public virtual void Awake() {
		IsLoading = true;
		// init
		encountersToDownload = 0;
		totalProgress = 0;
		levelProgress = 0;
		loadingScene = false;
		// reference to LevelLoaderConfig
		loadingConfig = (LevelLoaderConfig)FindObjectOfType(typeof(LevelLoaderConfig));
		if (loadingConfig == null) {
			Debug.LogError("Can't found Level Loader Config");
			return;
		}

		// is minilevel
		isMiniLevel = loadingConfig.IsMiniLevel;

		// Mini levels need the level config and the remote asset loader for downloads, while full
		// levels only need the scene name.
		if (loadingConfig.IsMiniLevel) {
			levelConfig = loadingConfig.LevelConfig;
			remoteAssetLoader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
		} else {
			sceneName = loadingConfig.SceneName;
		}		
		asyncLoader = null;
	}
	
	public virtual void OnDestroy() {
		IsLoading = false;
	}
	
	IEnumerator Start() {
		// Goes to the Empty Scene
		UpdateProgressViews(0);
        // The UI root is moved under a holder marked DontDestroyOnLoad and the loader waits one
        // frame, so the loading UI survives the switch to EmptyScene.
        var rootHolder = new GameObject();
        rootGameObject.transform.SetParent(rootHolder.transform, false);
        DontDestroyOnLoad(rootHolder);
		yield return null;
		yield return Application.LoadLevelAsync("EmptyScene");

        // Empty Scene has been already loaded which means LevelLoader can be destroyed
        rootGameObject.transform.SetParent(null, false);
		// The holder is destroyed once the UI root is detached; the root itself is destroyed later
		// by DestroyLoaderRoot.
		Destroy(rootHolder);
		if (isMiniLevel) {
			DownloadEncounters();
		} else {
			StartCoroutine(LoadLevel());
		}
	}
	
	private void UpdateProgressViews(float progress) {
		if (progressBar != null) {
			progressBar.value = progress;
		}
		if (percentageText != null) {
			// Progress is a 0..1 fraction rounded to a whole percent, so 0.456 shows "46%".
			percentageText.text = (progress * 100).ToString("F0") + "%";
		}		
	}
	
	void Update() {
		UpdateProgressViews(totalProgress);
	}
	
	/// <summary>
	/// Lets the player activate the scene before LoadingFinished does; it does nothing until
	/// LoadLevel has created the operation.
	/// </summary>
	public void OnLoadButtonClicked() {
		if (asyncLoader != null) {
			asyncLoader.allowSceneActivation = true;
		}
	}
	
	protected virtual void LoadingStarted() {}
	
	/// <summary>
	/// Releases the held activation. The config object is destroyed only for full levels, and the
	/// UI root is destroyed at the end of the frame through DestroyLoaderRoot.
	/// </summary>
	protected virtual void LoadingFinished() {
		asyncLoader.allowSceneActivation = true;
        // Should be called here, where everything should be already loaded.
        Shader.WarmupAllShaders();
		if (!isMiniLevel) {
			Destroy(loadingConfig.gameObject);
		}
		StartCoroutine(DestroyLoaderRoot());
		
	}
	
    IEnumerator DestroyLoaderRoot() {
        yield return new WaitForEndOfFrame();
        Destroy(rootGameObject);
    }

	
	/// <summary>
	/// Starts from the current levelProgress, which is 0 for full levels and 0.5 after a mini-level
	/// scene download, and adds half of the async progress. Example: a mini level at async progress
	/// 0.6 gives 0.5 + 0.3 = 0.8. Progress stops at 0.9 while activation is held, which ends the
	/// loop. For full levels, totalProgress is recomputed only after the loop.
	/// </summary>
	IEnumerator LoadLevel() {
		bool error = false;
		float currentProgress = levelProgress;
		try {
			Singleton<GeneralManager>.Instance.ResetManagers();
			asyncLoader = Application.LoadLevelAsync(sceneName);
			asyncLoader.allowSceneActivation = false;
			LoadingStarted();
		} catch (Exception e) {
			Debug.LogError(String.Format("LevelLoader.LoadLevel 1 - {0}", e.Message));
			error = true;
		}
		if (!error && asyncLoader != null) {
			while (asyncLoader.progress < 0.9f) {
				levelProgress = currentProgress + (asyncLoader.progress * .5f);
				if (isMiniLevel) {
					UpdateProgress();
				}
				yield return new WaitForSeconds(.25f);
			}
			 
			try {
				if (loadingText != null) {
					loadingText.text = String.Empty;
				}
				levelProgress = 1;
				UpdateProgress();
				LoadingFinished();
			} catch (Exception e) {
				Debug.LogError(String.Format("LevelLoader.LoadLevel 2 - {0}", e.Message));
				error = true;
			}
		} else {
			error = true;
		}
		
		// Any exception, or a missing async operation, shows a localized error modal whose
		// callback restarts the game.
		if (error) {
			ILocalizationManager localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;
			string title = localizationManager.getLocalizedText("ERROR_LOADING_LEVEL_TITLE");
			string message = localizationManager.getLocalizedText("ERROR_LOADING_LEVEL_MSG");
			ShowErrorModal(title, message, delegate(int buttonPressed) {
				GeneralManager.Restart();
			});
		}
	}
	
	void DownloadEncounters() {
		List<string> encounters = loadingConfig.Spawner.GetEncounters();
		loadingConfig.CurrentTour = loadingConfig.Spawner.GetCurrentTour();
		DownloadEncounters(encounters);
	}
	
	/// <summary>
	/// Each encounter gets its own GameObject with an EncounterLazyLoading component, and its
	/// position in the list is the id used to index _assetProgress in the callbacks.
	/// </summary>
	void DownloadEncounters(List<string> encounters) {
		encountersToDownload = encounters.Count;
		loadingConfig.downloadedEncounters = new List<UnityEngine.Object>();
		int encounterIndex = 0;
		assetsToDownload = encountersToDownload;
		_assetProgress = new List<float>(assetsToDownload);
		foreach (string encounter in encounters) {
			GameObject lazy = new GameObject("Lazy_Special_" + encounter);
			EncounterLazyLoading el = lazy.AddComponent<EncounterLazyLoading>();
			el.OnEncounterLoaded += OnEncounterLoaded;
			el.OnEncounterProgress += OnEncounterProgress;
			el.LoadScenario(remoteAssetLoader, encounter, loadingConfig, encounterIndex);
			encounterIndex++;
			_assetProgress.Add(0);
		}
		if (loadingText != null) {
			loadingText.text = Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("LOADING_LEVEL_ASSETS");
		}
		// With no encounters, the loaded callback is called directly so the scene download still
		// starts.
		if (encountersToDownload == 0) {
			Debug.LogError("Loading Scene without Encounters: " + levelConfig.Uid);
			OnEncounterLoaded(0, null);
		}

	}
	
	private float totalProgress;
	
	private List<float> _assetProgress;
	private float levelProgress;
	private int assetsToDownload;
			
	/// <summary>
	/// The average encounter fraction is weighted 0.6 and levelProgress 0.4, and with no assets the
	/// encounter part counts as complete. Example: encounters at 1 and 0.5 average 0.75, giving
	/// 0.45, plus levelProgress 0.5 × 0.4 = 0.2, for 0.65 in total.
	/// </summary>
	void UpdateProgress() {
		try {
			totalProgress = 0;
			if (assetsToDownload > 0) {
				for (int i = 0; i < _assetProgress.Count; i++) {
					totalProgress += _assetProgress[i];
				}
				totalProgress = totalProgress / assetsToDownload;
			} else {
				totalProgress = 1;
			}
			totalProgress *= 0.6f;
			totalProgress += levelProgress * 0.4f;
		} catch (Exception e) {
			Debug.LogError(String.Format("LevelLoader.UpdateProgress - {0}", e.Message));
		}
	}

	void OnEncounterProgress(int id, float progress) {
		_assetProgress[id] = progress;		
		UpdateProgress();
	}
	
	
	/// <summary>
	/// The loadingScene flag makes sure the RemoteSceneLoader is added only once, even if more
	/// callbacks arrive after the count reaches zero.
	/// </summary>
	void OnEncounterLoaded(int id, UnityEngine.Object asset) {
		encountersToDownload--;
		if (asset != null) {
			loadingConfig.downloadedEncounters.Add(asset);
		}

		if (assetsToDownload > 0) {
			_assetProgress[id] = 1f;
		}

		if (encountersToDownload <= 0 && !loadingScene) {
			loadingScene = true;
			if (loadingText != null) {
				loadingText.text = Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("LOADING_LEVEL_FILE");
			}
			RemoteSceneLoader sceneLoader = gameObject.AddComponent<RemoteSceneLoader>();
			sceneLoader.OnSceneDownloaded += OnSceneDownloaded;
			sceneLoader.OnDownloadProgress += OnSceneProgress;
			sceneLoader.LoadLevel(levelConfig);
		}
		UpdateProgress();
	}
	
	/// <summary>
	/// The scene download fills the first half of levelProgress, and LoadLevel fills the second
	/// half.
	/// </summary>
	void OnSceneProgress(float progress) {
		levelProgress = progress * 0.5f;
		UpdateProgress();
	}
	
	void OnSceneDownloaded(string name) {
		levelProgress = 0.5f;
		sceneName = name;
		StartCoroutine(LoadLevel());
		UpdateProgress();
	}
	
	/// <summary>
	/// Instantiates the error modal prefab from Resources with a single OK button wired to the
	/// callback.
	/// </summary>
	void ShowErrorModal(string title, string message, ErrorModalController.GenericModalResult callback) {
		GameObject errorModalPrefab = Resources.Load<GameObject>("ErrorModal_Panel");
		
		GameObject errorModalGO = Instantiate(errorModalPrefab) as GameObject;
		ErrorModalController emc = errorModalGO.GetComponent<ErrorModalController>();
		
		emc.Init(title, message, callback, "OK", null, false);
	}
}
