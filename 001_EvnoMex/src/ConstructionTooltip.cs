/*
 * World-space tooltip showing a building's construction or upgrade progress, time left and
 * instant-finish price. SetBuildingState must run before Start, which reads the state without a
 * null check. Start fills the labels once, Update refreshes them, LateUpdate faces the camera, and
 * the finished event destroys the tooltip.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConstructionTooltip : MonoBehaviour
{
    private IBuildingState buildingState;
    private PBConfig.IBuildingConfig buildingConfig;
    public Transform regionImageAnchor;
    public Slider progressBar;
    public Text titleLabel;
    public Text timeLeftLabel;
    public Text instantFinishLabel;
    private float updateTime;

    public ConstructionTooltip ()
    {
    }

    public void SetBuildingState (IBuildingState buildingState)
    {
        this.buildingState = buildingState;
        buildingConfig = buildingState.BuildingConfig;
    }

    void Start ()
    {
        // Only in-progress buildings get labels, the region image and the finish subscription;
        // otherwise the tooltip stays blank until Update refreshes it.
        if (buildingState.IsUnderConstructionOrUpgrading ()) {
            buildingState.OnConstructionFinished += OnConstructionFinished;

            titleLabel.text = GeneralManager.Instance.LocalizationManager.getLocalizedText (buildingConfig.Name);
            timeLeftLabel.text = MinoVo.Util.SecondsToStringFormat (buildingState.ConstructionRemainingTime (), MinoVo.TimeStringFormatType.ALL, 3);
            instantFinishLabel.text = buildingState.FastFinishPrice.ToString ();
            progressBar.value = buildingState.ConstructionPercentage ();

            string regionImagePath = buildingState.GetRegionImage ();
            GameObject regionImage = Resources.Load<GameObject> (regionImagePath);
            GameObject instanceWithRegion = Instantiate (regionImage) as GameObject;
            // Passing false keeps the prefab's local layout relative to the anchor instead of its
            // world position.
            instanceWithRegion.transform.SetParent (regionImageAnchor, false);
        }
    }

    void Update ()
    {
        updateTime += Time.deltaTime;

        // Throttle: frame deltas accumulate and reset once past 0.5 s, so at 60 fps this runs
        // about every 31 frames.
        if (buildingState != null && updateTime > 0.5f) {
            timeLeftLabel.text = MinoVo.Util.SecondsToStringFormat (buildingState.ConstructionRemainingTime (), MinoVo.TimeStringFormatType.ALL, 3);
            progressBar.value = buildingState.ConstructionPercentage ();

            long instantFinishPrice = buildingState.FastFinishPrice;
            // A price of zero or less shows the localized free text instead of a formatted amount.
            instantFinishLabel.text = instantFinishPrice > 0 ? MinoVo.Util.FormatCurrency (instantFinishPrice) : GeneralManager.Instance.LocalizationManager.getLocalizedText ("UPGRADE_FREE");

            updateTime = 0;
        }
    }

    void LateUpdate ()
    {
        // Skipped when no camera is tagged MainCamera.
        if (Camera.main != null) {
            transform.rotation = Quaternion.LookRotation (Camera.main.transform.forward);
        }
    }

    void OnConstructionFinished (IBuildingState buildingState)
    {
        Destroy (gameObject);
    }

    void OnDestroy ()
    {
        if (buildingState != null) {
            // Destroy from OnConstructionFinished also lands here, so the handler is always
            // detached.
            buildingState.OnConstructionFinished -= OnConstructionFinished;
        }
    }

    public void InstantFinish ()
    {
        buildingState.FastFinish ();
    }
}
