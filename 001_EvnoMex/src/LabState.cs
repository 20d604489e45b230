/*
 * Gives the lab building its in-world behavior: it creates the Lab model and registers it with the
 * Lua and NPC managers, picks tooltips from the lab's work state, and opens the lab menu from the
 * context menu or a "take me there" request. Init registers this state with the dialog modal
 * manager and subscribes to the lab's work events; OnDestroy removes those subscriptions. The
 * tooltip is re-evaluated each time work starts or completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using UnityEngine;

public class LabState : BuildingState
{
    private const string CONTEXT_MENU_PREFAB = "Lab_Context_P";
    private const string CAMERA_UPGRADE_ACTION = "CAMERA_UPGRADE";
    /// <summary>
    /// Prefix for take-me-there actions that name a camera, written as LENS, one separator
    /// character, then the camera uid.
    /// </summary>
    private const string SPECIFIC_LENS = "LENS";

    public override void Init()
    {
        // The work events are subscribed after base.Init; the Lab property reads the building
        // field.
        base.Init();
        dialogModalManager.SetLabState(this);
        Lab.OnWorkStarted += OnLabWorkStarted;
        Lab.OnWorkCompleted += OnLabWorkCompleted;
    }

    protected override void OnDestroy() {
        //remove event subscribers to prevent memory leak
        if(Lab != null) {
            Lab.OnWorkStarted -= OnLabWorkStarted;
            Lab.OnWorkCompleted -= OnLabWorkCompleted;
        }

        base.OnDestroy();
    }

    protected override Building CreateBuilding()
    {
        Lab lab = new Lab(config, museum, player, gameObject.name, uniqueId, this, playerManager,
            Singleton<GeneralManager>.Instance.LockManager, buildingManager,
            GeneralManager.Instance.LocalNotificationManager, localizationManager,
            BuildingType.LAB);
        GeneralManager.Instance.LuaManager.SetLab(lab);

        // The NPC manager and the Lua manager get the same Lab instance that is returned.
        GeneralManager.Instance.NPCManager.Lab = lab;
        return lab;
    }

    public override string GetNPCId()
    {
        return ((LabConfig)BuildingConfig).NPCId;
    }

    protected override string GetContextMenuPrefab()
    {
        return CONTEXT_MENU_PREFAB;
    }

    protected override void ShowContextMenu()
    {
        // Once work is complete, the lab menu opens with no camera uid instead of the context
        // menu.
        if (Lab.IsLabWorkComplete())
        { //skip context menu and show labmodal directly
            dialogModalManager.ShowLabMenu(Lab, null);
        }
        else
        {
            contextManager.Show(GetContextMenuPrefab(), GetContextMenuPosition(), this);
        }

    }

    public Lab Lab
    {//make it easier to access Lab object
        get { return (Lab)building; }
    }

    protected override void UpdateTargetTooltip()
    {
        // Working takes priority over complete; only when neither holds does the base class
        // choose.
        if (Lab.IsLabWorking())
        {
            targetTooltipType = TooltipType.LabWorking;
        }
        else if (Lab.IsLabWorkComplete())
        {
            targetTooltipType = TooltipType.LabFinishedWorking;
        }
        else
        {
            base.UpdateTargetTooltip();
        }
    }

    //override to handle custom tooltips
    protected override void DisplayTooltipType(TooltipType tooltipType)
    {
        // The base class runs first for every type, then one of two lab tooltip prefabs is spawned
        // for the lab types.
        base.DisplayTooltipType(tooltipType);
        if (tooltipType == TooltipType.LabWorking)
        {
            GameObject tooltipPrefab = Resources.Load<GameObject>("LabWorkingTooltip_P");
            GameObject tooltipObject = Instantiate(tooltipPrefab) as GameObject;
            LabWorkingTooltip labWorkingTooltip = tooltipObject.GetComponent<LabWorkingTooltip>();
            labWorkingTooltip.SetLabState(this);
            labWorkingTooltip.transform.position = GetTooltipPosition();
            currentTooltip = tooltipObject;
            // Recording the object and type lets the base class later replace or remove it.
            currentTooltipType = tooltipType;
        }
        else if (tooltipType == TooltipType.LabFinishedWorking)
        {
            GameObject tooltipPrefab = Resources.Load("LabWorkCompleteTooltip_P") as GameObject;
            GameObject tooltipObject = Instantiate(tooltipPrefab) as GameObject;
            LabWorkCompleteTooltip labWorkCompleteTooltip = tooltipObject.GetComponent<LabWorkCompleteTooltip>();
            labWorkCompleteTooltip.SetLabState(this);
            labWorkCompleteTooltip.SetDialogModalManager(dialogModalManager);
            labWorkCompleteTooltip.transform.position = GetTooltipPosition();
            currentTooltip = tooltipObject;
            currentTooltipType = tooltipType;
        }
    }

    private void OnLabWorkStarted()
    {
        UpdateTargetTooltip();
    }

    private void OnLabWorkCompleted()
    {
        UpdateTargetTooltip();
    }

	public override Boolean OnTakeMeThere(IDictionary<String, System.Object> targetParams)
	{
        bool handled = false;
        // Unlike the exhibit and explorer handlers, no building id is checked here; any request
        // with a matching action is handled.
        if (targetParams.ContainsKey(TakeMeThere.ACTION_KEY))
        {
            String action = (String)targetParams[TakeMeThere.ACTION_KEY];
            if (CAMERA_UPGRADE_ACTION.Equals(action))
            {
                // The camera focuses first; the modal opens from the focus callback.
                NotificationCenter.TriggerOnCameraFocus(GetContextMenuPosition(), () =>
                {
                    //Delay one frame to make sure the map has been rebuilt after focusing on the building.
                    StartCoroutine(ShowCameraUpgradeModalOnNextFrame());
                }, 40f);
                handled = true;
            }else if (action != null && action.StartsWith(SPECIFIC_LENS))
            { 
                // Example: "LENS_cam01" takes Substring(5) and gives cameraUid "cam01"; a bare
                // "LENS" fails the length check and goes to the base class.
                if (action.Length > SPECIFIC_LENS.Length + 1)
                {
                    String cameraUid = action.Substring(SPECIFIC_LENS.Length + 1);
                    // A camera uid of one character or less is not used, and the request falls
                    // back to the base class.
                    if (cameraUid.Length > 1)
                    {
                        NotificationCenter.TriggerOnCameraFocus(GetContextMenuPosition(), () =>
                        {
	                        //Delay one frame to make sure the map has been rebuilt after focusing on the building.
	                        StartCoroutine(ShowCameraUpgradeModalOnNextFrame(cameraUid));
	                    }, 40f);
                        handled = true;
                    }
                }
            }
        }

        if (!handled)
        {
            return base.OnTakeMeThere(targetParams);
        }
        else
        {
            return true;
        }
    }

    private IEnumerator ShowCameraUpgradeModalOnNextFrame(string cameraUid = null)
    {
        // Waits for the end of the frame so the map is rebuilt after focusing before the menu
        // opens.
        yield return new WaitForEndOfFrame();
        dialogModalManager.ShowLabMenu(Lab, cameraUid);
    }

    public override void ShowFootprint()
    {
        Lab.ShowFootprint();
    }

    protected override void CheckIfCanUpgrade()
    {
        // The upgrade check is skipped while the lab is empty.
        if (!IsEmpty())
        {
            base.CheckIfCanUpgrade();
        }
    }

    /**
     * Once it has been built, then check if can be updated
     */ 
    public void Build() 
    {
        // Calls the base check directly, bypassing the emptiness guard in the override.
        base.CheckIfCanUpgrade();
    }

}
