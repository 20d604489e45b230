/*
 * Runs a lab building's timed upgrade jobs for cameras and vehicles on top of the generic Building
 * lifecycle. A job is written into buildingDO.Data under three keys, and buildingDO.State is set
 * to WORKING. Update counts RemainingTime down; at zero, TransitionToWorkComplete applies the
 * upgrade through the camera or vehicle manager and raises OnWorkCompleted. FinalizeWork then
 * returns the lab to NORMAL and clears the job data, while FastFinishWork pays premium currency to
 * run both steps at once. States below WORKING are left to the base class.
 */
using PBConfig;
using PBGame;
using System.Collections;
using System.Collections.Generic;

public class Lab : Building, ILabPredicates
{
    public delegate void WorkCompleted();

    public delegate void WorkStarted();

    /// <summary>
    /// Keys of buildingDO.Data that describe the current job. Type holds CAMERA_UPGRADE or
    /// VEHICLE_UPGRADE. For a camera job, Data1 is the attribute and Data2 the camera uid; for a
    /// vehicle job, Data1 is the vehicle uid.
    /// </summary>
    private const string WORK_TYPE = "Type";
    private const string WORK_DATA_1 = "Data1";
    private const string WORK_DATA_2 = "Data2";

    private const string CAMERA_UPGRADE = "Camera";
    private const string VEHICLE_UPGRADE = "Vehicle";

    private ICameraManager cameraManager;
    private IVehicleManager vehicleManager;

    /// <summary>
    /// Used to properly display the HUD entry for the Lab footprint
    /// </summary>
    private bool shouldDisplayFootprint = false;

    /// <summary>
    /// Static, so subscribers hear from every Lab instance. OnWorkCompleted fires after a job's
    /// upgrade is applied; OnWorkStarted is raised only by StartCameraUpgrade.
    /// </summary>
    public static event WorkCompleted OnWorkCompleted;
    public static event WorkStarted OnWorkStarted;

    public Lab(IConfig config, IMuseum museum, IPlayer player, string uid, string uniqueId, IBuildingState buildingState,
               IPlayerManager playerManager, ILockManager lockManager,
               IBuildingManager buildingManager, ILocalNotificationManager localNotificationManager,
               ILocalizationManager localizationManager,
               BuildingType buildingType = BuildingType.LAB)
        : base(config, museum, player, uid, uniqueId, buildingState,
               playerManager, lockManager,
               buildingManager, localNotificationManager,
               localizationManager, buildingType)
    {
    	// The camera and vehicle managers are read from playerManager once, here, and reused by
    	// every job method.
    	cameraManager = playerManager.CameraManager;
    	vehicleManager = playerManager.VehicleManager;
    }

    protected override System.Collections.IDictionary GetConfig()
    {
        return config.Get<LabConfig>();
    }

    private LabConfig LabConfig
    {
        get
        {
            return (LabConfig)buildingConfig;
        }
    }

    public int GetCameraZoomUpgradeLevel(string uid)
    {
        PhotoCamera camera = cameraManager.GetCamera(uid);
        // A camera the manager doesn't return yields level 0.
        return null != camera ? camera.ZoomUpgrade : 0;
    }

    public int GetCameraCapacityUpgradeLevel(string uid)
    {
        PhotoCamera camera = cameraManager.GetCamera(uid);
        return null != camera ? camera.CapacityUpgrade : 0;
    }

    public bool IsCameraFullyUpgraded(string uid)
    {
        // Fully upgraded means none of zoom, stability or capacity has an upgrade available.
        return !(cameraManager.IsZoomUpgradeAvailable(uid) ||
        cameraManager.IsStabilityUpgradeAvailable(uid) ||
        cameraManager.IsCapacityUpgradeAvailable(uid));
    }

    public bool IsVehicleAvailable(string uid)
    {
        return vehicleManager.IsVehicleAvailable(uid);
    }
    public override void Update(PassTime passTime)
    {

        // States below WORKING are handled by Building.Update; only the lab's own states are
        // processed here.
        if (buildingDO.State < (int)LabStatus.WORKING)
        {
            base.Update(passTime);
            return;
        }

        LabStatus state = (LabStatus)buildingDO.State;
        switch (state)
        {
            case LabStatus.WORKING:
                // passTime.Time is subtracted on each tick. A large step can push RemainingTime
                // below zero, which the <= 0 test still catches and TransitionToWorkComplete
                // resets to 0.
                buildingDO.RemainingTime -= passTime.Time;
                if (buildingDO.RemainingTime <= 0)
                {
                    TransitionToWorkComplete();
                }
                break;

        }
    }
    public override void UpdatePrefab()
    {
        if (buildingDO.State < (int)LabStatus.WORKING)
        {
            base.UpdatePrefab();
            return;
        }

        // While working or complete, the lab shows the finished prefab for its current upgrade
        // level instead of the base class's choice.
        buildingState.UpdatePrefab(BuildingConfig.FinishedPrefabs[buildingDO.UpgradeLevel]);
    }


    private void TransitionToWorkComplete()
    {
        // The pending ready notification is cancelled because the job is ending now, whether by
        // the timer or by FastFinishWork.
        localNotificationManager.CancelNotification(uniqueId, NotificationType.CAMERA_READY);
        // Needs the job still present in Data, so it must run before FinalizeWork clears it.
        CompleteWork();

        buildingDO.RemainingTime = 0;
        buildingDO.State = (int)LabStatus.WORK_COMPLETE;

        if (OnWorkCompleted != null)
        {
            OnWorkCompleted();
        }
    }

    private void CompleteWork()
    {
        // A type matching neither constant falls through the switch and applies nothing.
        string type = buildingDO.Data[WORK_TYPE];
        switch (type)
        {
            case CAMERA_UPGRADE:
                CompleteCameraUpgrade();
                break;

            case VEHICLE_UPGRADE:
                CompleteVehicleUpgrade();
                break;
        }
    }

    private void CompleteCameraUpgrade()
    {
        string attribute = buildingDO.Data[WORK_DATA_1];
        string uid = buildingDO.Data[WORK_DATA_2];

        // The attribute must be exactly Zoom, Stability or Capacity, the same strings
        // GetCameraWorkTotalTime matches; any other value applies no upgrade.
        switch (attribute)
        {
            case "Zoom":
                cameraManager.UpgradeCameraZoom(uid);
                break;

            case "Stability":
                cameraManager.UpgradeCameraStability(uid);
                break;

            case "Capacity":
                cameraManager.UpgradeCameraCapacity(uid);
                break;

        }
    }

    private void CompleteVehicleUpgrade()
    {
        string uid = buildingDO.Data[WORK_DATA_1];
                
        vehicleManager.AddVehicle(uid);
    }

    private void ClearWork()
    {
        buildingDO.Data.Clear();
    }

    public StartCameraUpgradeResult StartCameraUpgrade(string cameraUid, string cameraAttribute)
    {

        StartCameraUpgradeResult result;
        // Available means NORMAL or WORK_COMPLETE, so a finished but not finalized job can be
        // overwritten by a new one.
        if (IsLabAvailable())
        {
            float workTime = cameraManager.GetAttributeUpgradeTime(cameraUid, cameraAttribute);
            PBConfig.Price price = cameraManager.GetAttributeUpgradePrice(cameraUid, cameraAttribute);

            // Spend is called only after the availability check, so a busy lab never charges the
            // player.
            if (playerManager.Spend(price) == true)
            {
                PhotoCamera camera = cameraManager.GetCamera(cameraUid);
                buildingDO.Data[WORK_TYPE] = CAMERA_UPGRADE;
                buildingDO.Data[WORK_DATA_1] = cameraAttribute;
                buildingDO.Data[WORK_DATA_2] = cameraUid;
                // The manager's upgrade time is scaled by 60 before storing: 5 becomes 300.
                // GetCameraWorkTotalTime uses the same scale, and Update subtracts passTime.Time
                // from this value.
                buildingDO.RemainingTime = workTime * 60;
                buildingDO.State = (int)LabStatus.WORKING;
                result = StartCameraUpgradeResult.STARTED;

                PBConfig.CameraConfig cameraConfig = cameraManager.GetCameraConfig(cameraUid);
                Dictionary<string, object> options = new Dictionary<string, object>();
                options["CAMERA_NAME"] = localizationManager.getLocalizedText(cameraConfig.Name);
                // The notification delay is the job length truncated to int (300.7 becomes 300),
                // keyed by uniqueId so TransitionToWorkComplete can cancel it.
                localNotificationManager.ScheduleNotification(uniqueId, NotificationType.CAMERA_READY,
                                        (int)buildingDO.RemainingTime, options);

                LogUpgradeCamera(cameraUid, cameraAttribute, price, camera.GetAttributeLevel(cameraAttribute) + 2);

                if (OnWorkStarted != null)
                {
                    OnWorkStarted();
                }
            }
            else
            {
                result = StartCameraUpgradeResult.NOT_ENOUGH_MONEY;
            }
        }
        else
        {
            result = StartCameraUpgradeResult.LAB_NOT_AVAILABLE;
        }

        return result;
    }

    private void LogUpgradeCamera(string cameraUid, string cameraAttribute, PBConfig.Price price, int level)
    {
        IDictionary<string, object> data = new Dictionary<string, object>();
        data["Camera_Uid"] = cameraUid;
        data["Camera_Attribute"] = cameraAttribute;
        data["Level"] = level;

        // One Cost_ entry is added per currency in the price, e.g. a premium key gives
        // Cost_premium.
        foreach (string currency in price.Currencies.Keys)
        {
            data[string.Format("Cost_{0}", currency)] = price.Currencies[currency];
        }

        MinoVo.Analytics.LogEvent("Upgrade_Camera", data);
    }

    public void StartVehicleUpgrade(string vehicleUid)
    {

        // This path only records the job: it charges no price, schedules no notification and
        // raises no event.
        if (IsLabAvailable())
        {
            float workTime = vehicleManager.GetVehicleUpgradeTime(vehicleUid);
            
            buildingDO.Data[WORK_TYPE] = VEHICLE_UPGRADE;
            buildingDO.Data[WORK_DATA_1] = vehicleUid;
            buildingDO.RemainingTime = workTime * 60;
            buildingDO.State = (int)LabStatus.WORKING;
        }
    }

    public bool FastFinishWork()
    {
        // The price comes from the shared instant-finish table, keyed by the remaining work time;
        // Island uses the same table for unlocks.
        long price = GetFastFinishWorkPrice();
        if (playerManager.Spend("premium", price))
        {
            LogFastFinishCamera(price);
            // Completion runs before FinalizeWork because CompleteWork reads the job from Data,
            // which FinalizeWork clears. Together they leave the lab NORMAL.
            TransitionToWorkComplete();
            FinalizeWork();
            return true;
        }
        else
        {
            return false;
        }
    }

    private void LogFastFinishCamera(long price)
    {
        string attribute = buildingDO.Data[WORK_DATA_1];
        string uid = buildingDO.Data[WORK_DATA_2];

        PhotoCamera camera = cameraManager.GetCamera(uid);
    }

    public float GetWorkRemainingTime()
    {
        return buildingDO.RemainingTime;
    }

    public float GetWorkPercentage()
    {
        float total = 0;
        string type = buildingDO.Data[WORK_TYPE];
        switch (type)
        {
            case CAMERA_UPGRADE:
                total = GetCameraWorkTotalTime();
                break;

            case VEHICLE_UPGRADE:
                total = GetVehicleWorkTotalTime();
                break;
        }

        // Progress is elapsed over total: total 300 and RemainingTime 120 give (300 - 120) / 300 =
        // 0.6. Total is recomputed from the managers, not stored.
        return (total - buildingDO.RemainingTime) / total;
    }

    private float GetCameraWorkTotalTime()
    {
        float total = 0;
        string attribute = buildingDO.Data[WORK_DATA_1];
        string uid = buildingDO.Data[WORK_DATA_2];

        switch (attribute)
        {
            case "Zoom":
                total = cameraManager.GetZoomUpgradeTime(uid);
                break;

            case "Stability":
                total = cameraManager.GetStabilityUpgradeTime(uid);
                break;

            case "Capacity":
                total = cameraManager.GetCapacityUpgradeTime(uid);
                break;
        }
        // Scaled by 60 to match the RemainingTime set when the job started.
        return total * 60;
    }

    private float GetVehicleWorkTotalTime()
    {
        string uid = buildingDO.Data[WORK_DATA_1];
        return vehicleManager.GetVehicleUpgradeTime(uid) * 60;
    }

    public long GetFastFinishWorkPrice()
    {
        return Singleton<GeneralManager>.Instance.InstantFinishPrices.GetPrice(GetWorkRemainingTime());
    }
    public bool IsLabWorking()
    {
        return (int)LabStatus.WORKING == buildingDO.State;
    }

    public bool IsLabAvailable()
    {
        // WORK_COMPLETE counts as available, so a new job can start without first calling
        // FinalizeWork.
        return (int)LabStatus.NORMAL == buildingDO.State || IsLabWorkComplete();
    }

    public bool IsLabWorkComplete()
    {
        return (int)LabStatus.WORK_COMPLETE == buildingDO.State;
    }

    public override bool IsFinished()
    {
        // A completed job also counts as finished, in addition to whatever the base class reports.
        return base.IsFinished() || IsLabWorkComplete();
    }

    public void FinalizeWork()
    {
        if (IsLabWorkComplete())
        {
            // Only a completed job is finalized; calling this while WORKING or NORMAL does
            // nothing.
            buildingDO.State = (int)LabStatus.NORMAL;
            ClearWork();
        }
    }

    public bool CameraUpgradeInProgress()
    {
        // The && keeps Data from being read unless the lab is working, since FinalizeWork clears
        // Data.
        return buildingDO.State == (int) LabStatus.WORKING && buildingDO.Data[WORK_TYPE] == CAMERA_UPGRADE;
    }

    public bool VehicleUpgradeInProgress()
    {
        return buildingDO.State == (int) LabStatus.WORKING && buildingDO.Data[WORK_TYPE] == VEHICLE_UPGRADE;
    }

    public string GetCameraUid()
    {
        // Data2 holds the camera uid only for camera jobs; vehicle jobs don't set it.
        return buildingDO.Data[WORK_DATA_2];
    }

    public string GetCameraAttribute() {
        return buildingDO.Data[WORK_DATA_1];
	}

    public bool CameraUpgradeAvailable()
    {
		// True when the camera manager returns any camera that can still be upgraded.
		return cameraManager.GetUpgradableCamera() != null;
	}

    /// <summary>
    /// Gets the status of whether or not the footprint should be displayed
    /// </summary>
    /// <returns>True if footprint should be displayed</returns>
    public override bool ShouldDisplayFootprint()
    {
        return shouldDisplayFootprint;
    }

    /// <summary>
    /// Tells the Lab that it should show the footprint and refreshes its prefab
    /// </summary>
    public void ShowFootprint()
    {
        // The flag is set before UpdatePrefab, so the refreshed prefab sees it; nothing in this
        // class clears it again.
        shouldDisplayFootprint = true;
        UpdatePrefab();
    }
}
