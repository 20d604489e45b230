/*
 * Shows a window explaining why a building is locked. It puts the localized building name into a
 * localized format string and shows one requirement cell per lock on the building's next upgrade
 * level. SetBuildingState must be called before OnShow. While open, a world map touch or the start
 * of a pan closes it, and OnClose removes both handlers so they do not pile up across openings.
 */
using UnityEngine;
using UnityEngine.UI;
using PBConfig;

public class LockBuildingController : WindowController
{
    public Text buildingNameText;
    public GameObject requirementsPanel;
    public GameObject requirementCellPrefab;

    private IBuildingState buildingState;
    private IBuildingConfig buildingConfig;

    private LockManager lockManager;
    private ILocalizationManager localizationManager;

    private void Awake()
    {
        lockManager = Singleton<GeneralManager>.Instance.LockManager;
        localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;
    }
    
    public void SetBuildingState(IBuildingState buildingState)
    {
        this.buildingState = buildingState;
        this.buildingConfig = buildingState.BuildingConfig;
    }

    public override void OnShow()
    {
        WorldmapControls.OnWorldmapTouch += Close;
        UpdateRequirements();
        buildingNameText.text = string.Format(localizationManager.getLocalizedText("LOCKMODAL_NEEDS"), localizationManager.getLocalizedText(buildingConfig.Name));
        
        WorldmapControls.OnWorldmapPanBegan += Close;
    }

    public override void OnClose()
    {
        WorldmapControls.OnWorldmapTouch -= Close;
        WorldmapControls.OnWorldmapPanBegan -= Close;
    }

    /// <summary>
    /// Destroys the old cells, then instantiates one LockRequirementsCell per LockItemConfig for
    /// UpgradeLevel+1. A null lock list leaves the panel empty. Destroy takes effect at the end of
    /// the frame, so the old cells still exist briefly next to the new ones.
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
                reqCell.transform.SetParent(requirementsPanel.transform, false);
                reqCellController.SetLockReason(lockConf);
            } 
        }
    }
}
