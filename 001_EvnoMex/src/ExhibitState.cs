/*
 * Gives an exhibit building its in-world behavior: it creates the Exhibit model, picks and spawns
 * its tooltips, answers "take me there" requests, and loads its remote prefab with a timeout. Init
 * caches the ExhibitManager and CollectionManager and subscribes to AnimalStateCleared; OnDestroy
 * unsubscribes. The star rating and the "new" tooltip both read this exhibit's collection by its
 * config Uid. Tooltip choice and tooltip display are two steps: UpdateTargetTooltip sets
 * targetTooltipType, and DisplayTooltipType builds the object for a chosen type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PBConfig;
using PBGame;

public class ExhibitState : BuildingState
{
    /// <summary>
    /// Context menu prefab name returned by GetContextMenuPrefab and passed to the context manager.
    /// </summary>
    private const string CONTEXT_MENU_PREFAB = "Exhibit_Context_P";
    private ExhibitManager exhibitManager;
    private CollectionManager collectionManager;
    /// <summary>
    /// Remembered by UpdatePrefab so the timeout coroutine can cancel and retry the same download.
    /// </summary>
    private String prefabName;

    public override void Init()
    {
        exhibitManager = GetComponent<ExhibitManager>();
        collectionManager = Singleton<GeneralManager>.Instance.CollectionManager;
        // The handler only re-evaluates the tooltip, so every cleared animal state in any
        // collection triggers a refresh.
        collectionManager.AnimalStateCleared += OnAnimalStateCleared;
        base.Init();
        //Hide tooltip if exhibit is not empty
        if (!IsEmpty())
        {
            // An exhibit that already has content starts with no tooltip.
            DisplayTooltipType(TooltipType.None);
        }
    }

    protected override void OnDestroy()
    {
        // Init may not have run before destruction, so the subscription is removed only when the
        // manager was cached.
        if (collectionManager != null)
        {
            collectionManager.AnimalStateCleared -= OnAnimalStateCleared;
        }
        base.OnDestroy();
    }

    protected override Building CreateBuilding()
    {
        return new Exhibit(config, museum, player, gameObject.name, uniqueId, this, playerManager,
            Singleton<GeneralManager>.Instance.LockManager, buildingManager,
            GeneralManager.Instance.LocalNotificationManager, localizationManager, BuildingType.EXHIBIT);
    }

    protected override string GetContextMenuPrefab()
    {
        return CONTEXT_MENU_PREFAB;
    }

    protected override void ShowContextMenu()
    {
        contextManager.Show(GetContextMenuPrefab(), GetContextMenuPosition(), this);
    }

    //Right click button handler
    public override void OnUpgradeClicked()
    {
        exhibitManager.Expand();
    }

    public override void ShowUpgradeEffect()
    {
        // The true flag is passed on every exhibit upgrade; the effect is placed at the base
        // class's upgrade effect position.
        BuildingUpgradedEffectController.Spawn(true, GetUpgradeEffectPosition());
    }

    /* The star rating of this exhibit is calculated by the avg picture rating of this exhibit multipled by 10 (to convert to 50 star based) */
    public int GetStarRating()
    {
        // The config is cast to ExhibitConfig to get the Uid that keys this exhibit's collection.
        ExhibitConfig exhibitConfig = (ExhibitConfig)BuildingConfig;
        // The manager is fetched again from the singleton, so the rating works even if Init has
        // not cached it.
        collectionManager = Singleton<GeneralManager>.Instance.CollectionManager;
        Collection collection = collectionManager.GetCollection(exhibitConfig.Uid);
        List<PBGame.PBPicture> allPictures = collection.GetAllPictures();

        float totalScore = 0f;
        int total = 0;
        foreach (PBGame.PBPicture pic in allPictures)
        {
            totalScore += pic.AverageScore;
            total++;
        }

        if (total > 0)
        {
            // Example: scores 4.0 and 4.5 average 4.25, times 10 gives 42.5, and Convert.ToInt32
            // rounds half to even, so the result is 42.
            return Convert.ToInt32((totalScore / total) * 10);
        }
        // An exhibit with no pictures rates 0 rather than dividing by zero.
        return 0;
    }

	public override Boolean OnTakeMeThere(IDictionary<String, System.Object> targetParams)
	{
        // Requests for other buildings skip all handling and go straight to the base class.
        if (BuildingConfig.Uid.Equals(targetParams[TakeMeThere.BUILDING_ID_KEY]))
        {
            if (targetParams.ContainsKey(TakeMeThere.ACTION_KEY))
            {
                String action = (String)targetParams[TakeMeThere.ACTION_KEY];

                // The exact tour action is checked first, so it opens level selection with an
                // empty difficulty before the prefix check below.
                if (TakeMeThere.TOUR_ACTION.Equals(action))
                {
                    //Focus on the Exhibit then show level selection modal
                    NotificationCenter.TriggerOnCameraFocus(transform.position, null, 40f);
                    dialogModalManager.ShowLevelSelectionModal(BuildingConfig.Uid, string.Empty);
                    return true;
                }

                //Handle tour difficulty
                if (action != null && action.StartsWith(TakeMeThere.TOUR_ACTION))
                { 
                    // The action must hold the tour prefix, one separator character, and a
                    // difficulty; the Substring skips that one character.
                    if (action.Length > TakeMeThere.TOUR_ACTION.Length + 1)
                    {
                        String difficulty = action.Substring(TakeMeThere.TOUR_ACTION.Length + 1);
                        // A difficulty of one character or less is not used; such an action falls
                        // through to the collection check and then to the base class.
                        if (difficulty.Length > 1)
                        {
                            NotificationCenter.TriggerOnCameraFocus(transform.position, null, 40f);
                            dialogModalManager.ShowLevelSelectionModal(BuildingConfig.Uid, difficulty);
                            return true;
                        }
                    }
                }

                //Show album collection
                if (action != null && action.StartsWith(TakeMeThere.COLLECTION_ACTION))
                {
                    //There is a collection UID
                    //It could also have featured animal uid and stage
                    char[] delimiter = new Char[] { '_' };
                    // For an action shaped prefix_animal_stage, segment 1 is the featured animal
                    // uid and segment 2 the stage, so "X_a1_2" gives "a1" and stage 2.
                    string[] split = action.Split(delimiter);
                    String featuredAnimalUid = null;
                    int stage = 0;

                    // With two or fewer segments the album opens with no featured animal and stage
                    // 0.
                    if (split.Length > 2)
                    {
                        featuredAnimalUid = split[1];
                        stage = int.Parse(split[2]);
                    }

                    dialogModalManager.ShowAlbumCollection(BuildingConfig.Uid, featuredAnimalUid, stage);
                    return true;
                }
            }
        }

        return base.OnTakeMeThere(targetParams);
	}

    public override string GetNPCId() {
        return NPCManager.CAPTAIN_ID;
    }

    /// <summary>
    /// Returns false until Init has cached the collection manager.
    /// </summary>
    public bool HasUnlockedNewSlots()
    {
        if (collectionManager == null)
        {
            return false;
        }

        ExhibitConfig exhibitConfig = (ExhibitConfig)BuildingConfig;
        return collectionManager.HasUnlockedNewSlots(exhibitConfig.Uid);
    }

    public bool HasFillNewPictures()
    {
        if (collectionManager == null)
        {
            return false;
        }

        ExhibitConfig exhibitConfig = (ExhibitConfig)BuildingConfig;
        return collectionManager.HasFillNewPictures(exhibitConfig.Uid);
    }

    protected override void UpdateTargetTooltip()
    {
        bool hasUnlockedNewSlots = HasUnlockedNewSlots();
        bool hasFillNewPictures = HasFillNewPictures();
        // A building that is being built or upgraded, or has just finished, shows the base tooltip
        // instead of the gallery one.
        bool constructing = (IsUnderConstructionOrUpgrading() || HasCompletedConstructionOrUpgrading());
        // GalleryNew needs a non-empty exhibit, no construction, new slots or new pictures, and no
        // running tutorial; otherwise the base class picks the type.
        if (!IsEmpty() && !constructing && (hasUnlockedNewSlots || hasFillNewPictures) && !Tutorial.IsRunning())
        {
            targetTooltipType = TooltipType.GalleryNew;
        }
        else
        {
            base.UpdateTargetTooltip();
        }
    }

    //override to handle custom tooltips
    protected override void DisplayTooltipType(TooltipType tooltipType)
    {
        // The base class handles every type first; only the two museum types get an extra spawned
        // tooltip here.
        base.DisplayTooltipType(tooltipType);

        if (tooltipType == TooltipType.Unlocked || tooltipType == TooltipType.GalleryNew)
        {
            GameObject tooltipPrefab = Resources.Load("Museum_Tooltip") as GameObject;
            GameObject tooltipObject = Instantiate(tooltipPrefab) as GameObject;
            MuseumTooltip museumTooltip = tooltipObject.GetComponent<MuseumTooltip>();
            // One MuseumTooltip prefab serves both types; the bool tells it whether it is the
            // GalleryNew variant.
            museumTooltip.Init(this, tooltipType == TooltipType.GalleryNew, dialogModalManager);
            museumTooltip.transform.position = GetTooltipPosition();
            // Recording the object and type lets the base class later replace or remove it.
            currentTooltip = tooltipObject;
            currentTooltipType = tooltipType;
        }
    }

	//this method should get called when the player enters CollectionModal
	public void ClearGalleryNewsTooltip()
	{
        // Calls the base selection directly, skipping the override so GalleryNew cannot be chosen
        // again.
        base.UpdateTargetTooltip();
    }

	public void OnAnimalStateCleared(Collection collection, string animalUid)
	{
        UpdateTargetTooltip();
    }

    public override void UpdatePrefab(String prefabName)
    {
        this.prefabName = prefabName;
        base.UpdatePrefab(prefabName);
        // Starts a ten second watchdog for this prefab request.
        StartCoroutine(TimeoutPrefabRequest());
    }

    protected override void SetPrefab(UnityEngine.Object prefab)
    {
        base.SetPrefab(prefab);
    }

    private IEnumerator TimeoutPrefabRequest()
    {
        yield return new WaitForSeconds(10);

        // If the download has not finished, it is cancelled and requested once more through the
        // base method; that second request starts no new watchdog.
        if (!prefabDownloaded)
        {
            Debug.LogError("TimeoutPrefabRequest " + prefabName);
            RemoteAssetLoader ral = GeneralManager.Instance.GetComponent<RemoteAssetLoader>();
            ral.CancelFileDownload(prefabName);
            base.UpdatePrefab(prefabName);
        }
    }

    protected override void ShowLockedModal()
    {
        // The upgrade modal opens only when the next level is locked; otherwise nothing is shown.
        if (IsNextLevelLocked())
        {
            dialogModalManager.ShowExhibitUpgradeModal(this);
        }
    }
}
