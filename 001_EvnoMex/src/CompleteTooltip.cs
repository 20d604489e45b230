/*
 * A tappable completion tooltip over a building. SetBuildingState must be called before Start,
 * because Start reads the state to fill the labels. SetBuildingState also subscribes OnClick to
 * the building's OnTouch, and OnDestroy removes it. A tap completes either construction or upgrade
 * and fires every ribbon animator's "tap" trigger. It then detaches the ribbon and destroys it
 * three seconds later, so the ribbon's lifetime no longer follows this tooltip.
 */
using UnityEngine.UI;
using UnityEngine;

public class CompleteTooltip : MonoBehaviour
{
    private IBuildingState buildingState;
    private PBConfig.IBuildingConfig buildingConfig;

    public Text titleLabel;
    public Text levelLabel;

    public Transform ribbonAnchor;
    public GameObject ribbonPrefab;
    private GameObject ribbonObject;

    private float updateTime;

    public void SetBuildingState(IBuildingState buildingState)
    {
        this.buildingState = buildingState;
        this.buildingConfig = buildingState.BuildingConfig;

        buildingState.OnTouch += OnClick;
    }

    void Start()
    {
        // Ribbon
        ribbonObject = Instantiate(ribbonPrefab) as GameObject;
        ribbonObject.transform.SetParent(ribbonAnchor, false);

        if (buildingState.HasCompletedConstructionOrUpgrading())
        {
            titleLabel.text = buildingConfig.Name;

            int currentLevel = buildingState.UpgradeLevel;
            // UpgradeLevel counts from zero, so level 0 shows "Level 1".
            levelLabel.text = "Level " + (currentLevel + 1);
        }
    }

    void OnDestroy()
    {
        if (buildingState != null)
        {
            buildingState.OnTouch -= OnClick;
        }
    }

    public void OnClick()
    {
        if (buildingState.HasCompletedConstruction())
        {
            buildingState.CompleteConstruction();
        }
        else
        {
            buildingState.CompleteUpgrade();
        }

        // Play the ribbon's tap transition
        Animator[] animators = ribbonObject.GetComponentsInChildren<Animator>();
        foreach (Animator animator in animators)
        {
            animator.SetTrigger("tap");
        }

        ribbonObject.transform.parent = null;
        Destroy(ribbonObject, 3f);
    }
}
