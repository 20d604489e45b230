/*
 * Runs one level as a persistent scene object: Awake builds touch input and the HUD and applies
 * low-quality settings, while Start copies tour and slot flags from the scene's LevelLoaderConfig,
 * resolves the level and camera, spawns downloaded encounters and then destroys the loader.
 * Captures taken during play are collected in a list, and each one increments the museum's picture
 * count and the picture objective. EndLevel records a play for the current exhibit and level and
 * stops any ReplayKit recording. Start must finish before the museum or camera are used, since
 * both are filled there.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using PBConfig;

public class LevelSession : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector, but replaced in Start when GeneralManager holds both a current exhibit
    /// uid and a current level uid.
    /// </summary>
    public string exhibitUid;
    public string levelUid;

    public LevelQualitySettings levelQualitySettings;
    public List<Capture> captures;
    private PhotoCamera photoCamera;

    private IConfig config;
    private IPlayer player;
    private IMuseum museum;

    private PlayerObjectivesManager playerObjectivesManager;

    // Loader config vars
    private LevelLoaderConfig loadingConfig;

    // Building vars
    private int currentTour;
    /// <summary>
    /// Copied from the loader in Start because the loader object is destroyed at the end of Start.
    /// </summary>
    private bool unlockSlots;

    /// <summary>
    /// Raised once SpawnEncounters has run, even when no encounters were downloaded.
    /// </summary>
    public static event AllEncountersLoaded OnAllEncountersLoaded;
    public delegate void AllEncountersLoaded();

    public IMuseum Museum { get { return museum; } }

    void Awake()
    {
        StartCoroutine(InitializeLevelRoutine());
        Singleton<GeneralManager>.Instance.PauseQualityCheck(false);
        SetQuality();
    }

    private void SetQuality()
    {
        if (Singleton<GeneralManager>.Instance.GameQuality == GeneralManager.Quality.LOW && levelQualitySettings != null)
            levelQualitySettings.SetLowQuality();
    }

    private IEnumerator InitializeLevelRoutine()
    {
        LevelPrefabs levelPrefabs = Resources.Load<GameObject>("LevelPrefabs").GetComponent<LevelPrefabs>();

        // Create touchscript
        GameObject touchscriptGO = Instantiate(levelPrefabs.LevelTouchscriptPrefab) as GameObject;

        // Level HUD
        Instantiate(levelPrefabs.LevelHUDPrefab);

        // Waits one frame before registering the layer with TouchManager.Instance.
        yield return null;

        // Add touch layer
        TouchScript.ITouchManager tm = TouchScript.TouchManager.Instance;
        tm.AddLayer(touchscriptGO.GetComponent<TouchScript.Layers.UILayer>(), 0);
    }

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this);
        gameObject.transform.parent = null;

        // looking for main loader
        loadingConfig = FindObjectOfType<LevelLoaderConfig>();
        currentTour = loadingConfig.CurrentTour;
        unlockSlots = loadingConfig.UnlockSlots;

        playerObjectivesManager = Singleton<GeneralManager>.Instance.PlayerObjectivesManager;

        if (Singleton<GeneralManager>.Instance.CurrentExhibitUid != null 
            && Singleton<GeneralManager>.Instance.CurrentLevelUid != null)
        {
            exhibitUid = Singleton<GeneralManager>.Instance.CurrentExhibitUid;
            levelUid = Singleton<GeneralManager>.Instance.CurrentLevelUid;
        }
        captures = new List<Capture>();

        // initialize config
        config = ConfigProvider.GetConfig();

        // Initialize camera using config
        InitializePhotoCamera();

        player = Singleton<GeneralManager>.Instance.Player;
        museum = player.Museum;

        // SpawnEncounters reads loadingConfig, so it must run before the loader is destroyed on
        // the next line.
        SpawnEncounters();

        // Destroy loader
        Destroy(loadingConfig.gameObject);
    }

    private void SpawnEncounters()
    {
        if (loadingConfig != null && loadingConfig.downloadedEncounters != null)
        {
            // Each downloaded prefab is spawned at the world origin with no rotation; the list is
            // then cleared and set to null, so a second call spawns nothing.
            foreach (var downloadedEncounter in loadingConfig.downloadedEncounters)
                Instantiate(downloadedEncounter, Vector3.zero, Quaternion.identity);
            
            loadingConfig.downloadedEncounters.Clear();
            loadingConfig.downloadedEncounters = null;
        }

        if (OnAllEncountersLoaded != null)
            OnAllEncountersLoaded();
    }

    public void EndLevel()
    {
        // update number of times this level was played
        museum.IncreaseNumberOfPlays(exhibitUid, levelUid);


        // ReplayKit is the iOS screen recording API; a recording still running when the level ends
        // is stopped here.
        if (UnityEngine.iOS.ReplayKit.isRecording)
        {
            UnityEngine.iOS.ReplayKit.StopRecording();
        }
    }

    // Removes captured objects from the captured list
    public void ClearAllCaptures()
    {
        captures.Clear();
    }

    public void SaveCapture2(Capture capture)
    {
        // UpdateStats catches and logs its own exceptions, so the capture is still added when the
        // stats update fails.
        UpdateStats();
        captures.Add(capture);
    }

    void UpdateStats()
    {
        try
        {
            if (museum != null)
                museum.PicturesTaken++;

            if (playerObjectivesManager != null)
                playerObjectivesManager.TrackProgress(ObjectiveMessages.PICTURE_TAKEN, 1f, null);
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }

    }

    void InitializePhotoCamera()
    {
        try
        {
            IDictionary levels = config.Get<LevelConfig>();
            Debug.Log("levelUid: " + levelUid);
            // A missing or wrong levelUid makes the lookup or the CameraUid access throw; the
            // exception is logged and photoCamera stays null.
            LevelConfig levelConfig = (LevelConfig)levels[levelUid];

            IPlayerManager playerManager = Singleton<GeneralManager>.Instance.PlayerManager;
            ICameraManager cameraManager = playerManager.CameraManager;

            Debug.Log("levelConfig: " + levelConfig);
            Debug.Log("levelConfig.CameraUid: " + levelConfig.CameraUid);
            photoCamera = cameraManager.GetCamera(levelConfig.CameraUid);
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    }

    public PhotoCamera PhotoCamera { get { return photoCamera; } }

    public int GetCurrentTour()
    {
        return currentTour;
    }

    public bool GetUnlockSlots()
    {
        return unlockSlots;
    }
}
