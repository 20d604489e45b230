/*
 * Fills an exhibit upgrade window from a building's state and config. It shows the title with the
 * current level, the level at which the next step is discovered, and frame counts from PicSlots.
 * It also loads unlock thumbnails asynchronously and builds requirement cells for the next level.
 * SetBuildingState must run before OnShow, because OnShow reads buildingState and buildingConfig
 * directly. Thumbnail requests are kept in a list so that CleanUnlockIcons can cancel pending ones
 * and destroy shown ones, both before a refresh and on close. While the window is open, a world
 * map touch closes it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using PBConfig;

public class ExhibitUpgradeController : WindowController
{
	/// <summary>
	/// PRIVATE MEMBERS
	/// </summary>
	private ILocalizationManager localizationManager;

	private IBuildingState buildingState;
	private IBuildingConfig buildingConfig;

    private RemoteAssetLoader remoteAssetLoader;
    /// <summary>
    /// Pending sprite requests for the unlock thumbnails, kept so CleanUnlockIcons can cancel them
    /// and empty the list.
    /// </summary>
    private List<RemoteAssetLoader.IRequest<Sprite>> unlockIconsRequests = new List<RemoteAssetLoader.IRequest<Sprite>>();

	private LockManager lockManager;

    private List<GameObject> requirementCells;

    public Text exhibitNameText;
    public Text discoverLevelText;
    public Text numFramesText;
    public Text nextNumFramesText;
    public GameObject currentLocksPanel;
    public GameObject requirementsPanel;

    public GameObject requirementCellPrefab;

    private void Awake()
    {
        lockManager = Singleton<GeneralManager>.Instance.LockManager;
        localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;
        remoteAssetLoader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
        requirementCells = new List<GameObject>();
    }
    
    public void SetBuildingState(IBuildingState buildingState)
	{
        this.buildingState = buildingState;
		this.buildingConfig = buildingState.BuildingConfig;
	}

    public override void OnShow()
    {
        WorldmapControls.OnWorldmapTouch += Close;
        exhibitNameText.text = string.Format("{0} - LEVEL {1}", localizationManager.getLocalizedText(buildingConfig.Name), buildingState.UpgradeLevel);
        discoverLevelText.text = string.Format(localizationManager.getLocalizedText("UPGRADE_MODAL_DISCOVER_AT"), buildingState.UpgradeLevel + 1);
        // The cast assumes the building config is an ExhibitConfig. PicSlots is read as a running
        // frame total per level: the entry at UpgradeLevel here, and the entry at UpgradeLevel-1
        // in GetCurrentPics.
        ExhibitConfig conf = (ExhibitConfig)buildingConfig;
        int currPicsTotal = GetCurrentPics();
        numFramesText.text = conf.PicSlots[buildingState.UpgradeLevel].ToString();
        nextNumFramesText.text = string.Empty;
        // New frames are the difference between this level's slot total and the previous one. For
        // example, with PicSlots {4, 6, 9} at level 1 this shows 6 with (2 new frames); at level 0
        // it shows 4 with (4 new frames).
        int diff = conf.PicSlots[buildingState.UpgradeLevel] - currPicsTotal;
        nextNumFramesText.text = string.Format("({0} new frames)", diff);

        UpdateUnlockIcons();
        UpdateRequirements();
    }

    public override void OnClose()
    {
        WorldmapControls.OnWorldmapTouch -= Close;
        CleanUnlockIcons();
    }

    /// <summary>
    /// The window closes first, then level selection opens for this building's uid.
    /// </summary>
    public void OnLetsGoButton()
    {
        Close();
        dialogModalManager.ShowLevelSelectionModal(buildingConfig.Uid, string.Empty);
    }

    /// <summary>
    /// Returns the frames available before the current level: the previous level's PicSlots entry,
    /// or 0 at level 0, where no earlier entry exists.
    /// </summary>
    int GetCurrentPics()
    {
        ExhibitConfig lastConf = (ExhibitConfig)buildingConfig;
        return buildingState.UpgradeLevel>0 ? lastConf.PicSlots[(buildingState.UpgradeLevel-1)] : 0;
    }

    void UpdateUnlockIcons()
    {
        // Old thumbnails and requests are cleared first, so showing the window again does not
        // stack icons.
        CleanUnlockIcons();
        IList<string> icons = null;
        if (buildingConfig.UnlockIcons != null)
        {
            // UnlockIcons is indexed by the current upgrade level. A list too short for that level
            // logs an error and leaves icons null, which hides the section below.
            if ( buildingConfig.UnlockIcons.Count <= buildingState.UpgradeLevel )
            {
                Debug.LogError("UpgradeModalController: There is no unlock icon info for " + buildingConfig.Uid + " for level " + buildingState.UpgradeLevel );
            }
            else
            {
                icons = buildingConfig.UnlockIcons[buildingState.UpgradeLevel].Icons;
            }
        }
    
        if (icons != null)
        {
            // The panel's parent is toggled, so the whole unlock section appears or disappears,
            // not only the icon row.
            currentLocksPanel.transform.parent.gameObject.SetActive(true);
    
            foreach (string icon in icons)
            {
                string path = localizationManager.GetLocalizedFilename(icon);
                // Each request's callback adds one thumbnail when its sprite arrives.
                unlockIconsRequests.Add(remoteAssetLoader.LoadImageAsync<Sprite>(path, OnUnlockThumbnailLoaded, AssetDownloadManager.Priority.HIGHEST, null));
            }
        }
        else
        {
            currentLocksPanel.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Wraps one loaded sprite in a new Image child of currentLocksPanel. preserveAspect keeps the
    /// sprite's proportions inside whatever size the panel gives it.
    /// </summary>
    void OnUnlockThumbnailLoaded(Object asset) {
        Sprite sprite = asset as Sprite;
                
        var imageGo = new GameObject("UnlockThumbnail");                
        var img = imageGo.AddComponent<Image>();
        img.sprite = sprite;
        img.preserveAspect = true;
        
        imageGo.transform.SetParent(currentLocksPanel.transform, false);
    }
    
    void CleanUnlockIcons()
    {
        foreach ( var request in unlockIconsRequests ) 
        {
            request.Cancel();
        }
        unlockIconsRequests.Clear();

        if(currentLocksPanel != null)
        {
            foreach(Transform t in currentLocksPanel.transform)
            {
                Destroy(t.gameObject);
            }
        }
    }

    /// <summary>
    /// Rebuilds the requirement list for the next level (UpgradeLevel+1) with one cell per
    /// LockItemConfig. A null lock list leaves the panel empty.
    /// </summary>
    void UpdateRequirements()
    {
        foreach(Transform t in requirementsPanel.transform) 
        {
            Destroy(t.gameObject);
        }

        var allLocks = lockManager.GetAllLocksFor(buildingConfig.Uid, LockTargetType.Building, buildingState.UpgradeLevel+1);
        
        if ( allLocks != null ) 
        {
            foreach ( LockItemConfig lockConf in allLocks ) 
            {
                GameObject reqCell = Instantiate(requirementCellPrefab, Vector3.zero, Quaternion.identity) as GameObject;
                LockRequirementsCell reqCellController = reqCell.GetComponent<LockRequirementsCell>();
                (reqCell.transform as RectTransform).pivot = new Vector2(0f, 1f);
                reqCell.transform.SetParent(requirementsPanel.transform, false);
                reqCellController.SetLockReason(lockConf);
            } 
        }
    }
}
