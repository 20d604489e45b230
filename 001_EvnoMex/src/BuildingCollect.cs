/*
 * Runs a timed production cycle of one currency for a building, sized by the current upgrade
 * level's entry in the building's collect config. A cycle starts when construction finishes, or at
 * startup for a built building whose collect state is EMPTY. Starting a cycle stores its length in
 * seconds as the data object's remaining time and marks it COLLECTING; a new construction pauses
 * it. CollectNow pays out a share proportional to elapsed time, capped by what the player manager
 * allows, then rewinds the timer by the share taken and reschedules the local notification. Update
 * drives the building state's collect tooltip flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using PBGame;

[RequireComponent(typeof (IBuildingState))]
public class BuildingCollect : MonoBehaviour, ILocalNotificationManagerRequired, IPlayerManagerRequired, IPlayerObjectivesManagerRequired, ITimeManagerRequired
{
    public delegate void CollectFailed();
    /// <summary>
    /// Static, so subscribers hear a failed collect from any building; raised when CanCollect
    /// allows no amount.
    /// </summary>
    public static event CollectFailed OnCollectFailed;
    /// <summary>
    /// Seconds (3 × 60 = 180); set after a failed collect and counted down with Time.deltaTime in
    /// Update.
    /// </summary>
    private static float TOOLTIP_COOLDOWN = 3f * 60f;

    public GameObject collectGameObject;
    IBuildingState building;
    PBBuilding buildingDO;
    /// <summary>
    /// Cycle length in minutes for the current level, refreshed by CollectAmount and
    /// StartCollecting; CollectNow relies on the value CollectAmount has just stored.
    /// </summary>
    float collectTime;
    long maxCollect;
    IPlayerManager playerManager;
    ITimeManager timeManager;
    PlayerObjectivesManager playerObjectivesManager;
    ICollectConfig collectConfig;
    ILocalNotificationManager localNotificationManager;
    CollectTooltip collectTooltip;
    ILocalizationManager localizationManager;
    /// <summary>
    /// Starts at 0, so the tooltip may show at once; it keeps decreasing below zero, which only
    /// matters through the &lt;= 0 test.
    /// </summary>
    float tooltipCoolDown;

    private enum CollectStatus
    {
        EMPTY,
        COLLECTING,
        READY_TO_COLLECT,
        PAUSED
    }

    public void SetPlayerObjectivesManager (PlayerObjectivesManager manager) {
        playerObjectivesManager = manager;
    }

    public void SetPlayerManager(IPlayerManager playerManager)
    {
        this.playerManager = playerManager;
    }

    public void SetTimeManager(ITimeManager timeManager)
    {
        this.timeManager = timeManager;
    }

    public void SetLocalNotificationManager(ILocalNotificationManager localNotificationManager)
    {
        this.localNotificationManager = localNotificationManager;
    }

    // Runs after the building state's SetBuildingDO and Init, which the placement code calls
    // right after instantiating the building.
    void Start () {
        Init();
    }

    /// <summary>
    /// The cycle counts down in Building.Update; the tooltip shows once it is worth collecting,
    /// except during the cool-down after a collect that found the bank full.
    /// </summary>
    void Update () {
        tooltipCoolDown -= Time.deltaTime;
        building.SetShowCollectTooltip(buildingDO.CollectState == PBBuilding.CollectStates.COLLECTING && tooltipCoolDown <= 0 && ShouldShowCollectTooltip());
    }

    public void Init () {

        localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;


        // Subscribing here lets the start of a construction pause the cycle and its end restart
        // it.
        building = gameObject.GetComponent(typeof (IBuildingState)) as IBuildingState;
        building.OnConstructionFinished += OnConstructionFinished;
        building.OnConstructionStarted += OnConstructionStarted;
        buildingDO = building.BuildingDO;
        collectConfig = building.BuildingConfig as ICollectConfig;

        // A saved building that is mid-cycle or paused keeps its stored remaining time; only an
        // EMPTY one gets a fresh cycle.
        if (buildingDO.State == PBBuilding.States.BUILT &&
            buildingDO.CollectState == PBBuilding.CollectStates.EMPTY && HasCollectConfiguration()) 
            StartCollecting ();
    }

    bool IsReadyToCollect () {
        return buildingDO.CollectRemainingTime <= 0;
    }
    
    /// <summary>
    /// True once at least 10% of the cycle has passed: with a 10-minute cycle the threshold is 600
    /// × 0.9 = 540 remaining seconds, reached after 60 seconds.
    /// </summary>
    bool ShouldShowCollectTooltip () {
        return buildingDO.CollectRemainingTime <= GetCollectTime() * 60 * 0.9f;
    }
    
    /// Event listeners
    void OnConstructionFinished (IBuildingState buildingState) {
        if (!HasCollectConfiguration()) {
            Debug.LogError("Can't start collect for building: " + buildingDO.Uid + " missing collect config");
            return;
        }
        StartCollecting ();
        Dictionary<string, object> replacementDict = new Dictionary<string, object>(){{"BUILDING_NAME", localizationManager.getLocalizedText(building.BuildingConfig.Name)}};
        localNotificationManager.ScheduleNotification(buildingDO.UniqueId + NotificationType.COLLECT.ToString(), NotificationType.COLLECT, (int)buildingDO.CollectRemainingTime, replacementDict, null);
    }

    /// <summary>
    /// Pausing and cancelling the notification under the same key used when scheduling keeps a
    /// building under construction from producing or notifying.
    /// </summary>
    void OnConstructionStarted (BuildingState room) {
        buildingDO.CollectState = PBBuilding.CollectStates.PAUSED;
        localNotificationManager.CancelNotification(buildingDO.UniqueId + NotificationType.COLLECT.ToString(), NotificationType.COLLECT);
    }

    /// <summary>
    /// Pays pro rata to elapsed time. Example: 10-minute cycle, amount 1000, 150 seconds left: (600
    /// − 150) / 600 = 0.75, so 750. At level 0 the time is 0, so this returns 0 before dividing.
    /// </summary>
    public long CollectAmount () {
        if (!HasCollectConfiguration()) {
            return 0;
        }
        collectTime = GetCollectTime();
        
        if (Mathf.Approximately(collectTime, 0)) {
            return 0;
        }
        
        float totalCollectTime = collectTime * 60;  // given in seconds
        
        float collectedPercentage = (totalCollectTime - buildingDO.CollectRemainingTime) / totalCollectTime;
        
        return (long)(GetCollectAmount() * collectedPercentage);
    }

    public long CollectNow () {
        maxCollect = CollectAmount();
        if (maxCollect > 0) {
            // Do bank target
            long amountCollected = playerManager.CanCollect(collectConfig.CollectCurrencyType, maxCollect);
            if (amountCollected > 0) {
                // The timer is rewound by the share actually taken. Example: cycle 600 s, full
                // payout 1000, player can take 400: extraLeft 0.4, remaining 240 s, so an
                // immediate CollectAmount would offer (600 − 240) / 600 × 1000 = 600, the part
                // left behind.
                float extraLeft = (float)amountCollected / maxCollect;
                float remaining = collectTime * 60 * extraLeft;
                buildingDO.CollectRemainingTime = remaining;
                buildingDO.CollectState = PBBuilding.CollectStates.COLLECTING;
                playerManager.Collect (collectConfig.CollectCurrencyType, amountCollected);
                playerObjectivesManager.TrackProgress(ObjectiveMessages.BUILDING_COLLECT, amountCollected);
                // The old notification is cancelled before a new one is scheduled under the same
                // key for the new remaining time.
                localNotificationManager.CancelNotification(buildingDO.UniqueId + NotificationType.COLLECT.ToString(), NotificationType.COLLECT);
                Dictionary<string, object> replacementDict = new Dictionary<string, object>(){{"BUILDING_NAME", localizationManager.getLocalizedText(building.BuildingConfig.Name)}};
                localNotificationManager.ScheduleNotification(buildingDO.UniqueId + NotificationType.COLLECT.ToString(), NotificationType.COLLECT, (int)buildingDO.CollectRemainingTime, replacementDict, null);
            } else { // target bank completely full
                NotificationCenter.TriggerOnFloatingText(localizationManager.getLocalizedText("FLEETING_BANK_MAX_CAPACITY"));
                tooltipCoolDown = TOOLTIP_COOLDOWN;
                
                // notify
                if (OnCollectFailed != null) {
                    OnCollectFailed();
                }
            }
            
            return amountCollected;
        }
        return 0;
    }

    IEnumerator ForceShowContextMenu () {
        yield return new WaitForSeconds(0.5f);
        building.ForceShowContextMenu();
    }

    void OnDestroy () {
    }

    /// <summary>
    /// Sets a full cycle: remaining seconds = minutes × 60, so 5 minutes gives 300.
    /// </summary>
    void StartCollecting () {
        collectTime = GetCollectTime();
        maxCollect = GetCollectAmount();
        buildingDO.CollectRemainingTime = collectTime * 60;
        buildingDO.CollectState = PBBuilding.CollectStates.COLLECTING;
    }
    
    /// <summary>
    /// Both lists must have an entry at the level index. At level 0 the index is −1, any Count
    /// passes, and the getters below return 0 instead of indexing.
    /// </summary>
    bool HasCollectConfiguration () {
        bool hasConfiguration = collectConfig.CollectTimes != null && collectConfig.CollectTimes.Count > GetCollectConfigIndex();
        hasConfiguration = hasConfiguration && collectConfig.CollectAmounts != null && collectConfig.CollectAmounts.Count > GetCollectConfigIndex();
        return hasConfiguration;
    }
    
    /// <summary>
    /// Level 1 maps to entry 0 of the config lists.
    /// </summary>
    int GetCollectConfigIndex () {
        return building.UpgradeLevel - 1;
    }
    
    float GetCollectTime () {
        int collectIndex = GetCollectConfigIndex();
        return collectIndex >= 0 ? System.Convert.ToSingle (collectConfig.CollectTimes[collectIndex]) : 0;
    }
    
    long GetCollectAmount () {
        int collectIndex = GetCollectConfigIndex();
        return collectIndex >= 0 ? collectConfig.CollectAmounts[collectIndex] : 0;
    }
}
