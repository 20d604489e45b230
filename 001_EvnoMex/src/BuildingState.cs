/*
 * Connects a building's game object to its Building logic object, which each subclass creates in
 * CreateBuilding. Dependencies arrive through the setters. SetBuildingDO then builds and
 * configures the Building and registers this state with the building manager, and Init requests
 * the visual prefab and subscribes to unlock events; both call into the injected managers, so the
 * setters must run first. Each frame Update advances the Building with the museum clock, shows or
 * hides the construction effect and swaps the floating tooltip when the wanted type changes.
 * UpdateTargetTooltip only records the wanted type and Update does the swap, so a state change
 * only needs to refresh the target. Construction start and finish are announced through events
 * that other components, such as the collect logic, subscribe to.
 */
using PBGame;
using PBConfig;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public enum BuildingConstructionState
{
    None,
    Ruined,
    UnderConstruction,
    UnderUpgradeConstruction,
    ConstructionCompleted,
    UpgradeCompleted,
}

public abstract class BuildingState : MonoBehaviour, IBuildingManagerRequired, IBuildingState, IConfigRequired, IDialogRequired, ILockManagerRequired, IMuseumRequired, IPlayerManagerRequired, IPlayerRequired, ITimeManagerRequired, IContextMenuManagerRequired, IDialogModalManagerRequired {
    private const string CONSTRUCTION_TOOLTIP_PREFAB = "ConstructionTooltip_P";
    private const string COMPLETE_TOOLTIP_PREFAB = "CompleteTooltip_P";
    private const string COLLECT_PREFAB = "CollectTooltip_P";
    public const BuildingStatus CONSTRUCTING = BuildingStatus.UNDER_CONSTRUCTION;
    [UniqueIdentifier]
    public string uniqueId;
    protected Building building;

#region Constructor

    protected BuildingState() : base() {
    }

#endregion

    /// <summary>
    /// OnConstructionStarted is raised by StartConstruction, and by StartFixingRuins or Upgrade
    /// when they succeed; OnConstructionFinished is raised only by TriggerOnConstructionFinished,
    /// and OnDestroy clears its subscribers.
    /// </summary>
    public event ConstructionFinished OnConstructionFinished;
    public event ConstructionStarted OnConstructionStarted;
    /// <summary>
    /// When anything subscribes, Touch calls it instead of the default camera focus or context
    /// menu.
    /// </summary>
    public event TouchDelegate OnTouch;

    /// <summary>
    /// The instantiated visual child from SetPrefab; it is null until the first prefab loads, and
    /// Touch ignores taps while it is.
    /// </summary>
    private GameObject current;

    #region Setters and Getters

    protected IPlayer player;
    protected IMuseum museum;
    protected IPlayerManager playerManager;
    protected IConfig config;
    protected ITimeManager timeManager;
    protected IContextMenuManager contextManager;
    protected IDialogModalManager dialogModalManager;
    protected IBuildingManager buildingManager;
    protected ILockManager lockManager;
    protected ILocalizationManager localizationManager;
    /// <summary>
    /// Read from this object in Awake; all the position helpers below use its world bounds.
    /// </summary>
    Collider buildingCollider;

    bool showCollectTooltip;
    /// <summary>
    /// Only a real change recomputes the target; the tooltip object itself is swapped later in
    /// Update.
    /// </summary>
    public void SetShowCollectTooltip (bool value) {
        if (showCollectTooltip != value) {
            showCollectTooltip = value;
            UpdateTargetTooltip();
        }
    }


    public BuildingType BuildingType { get { return building.BuildingType; } }

    public void SetLockManager (ILockManager manager) {
        lockManager = manager;
    }

    public void SetPlayer (IPlayer player) {
        this.player = player;
    }

    public void SetMuseum(IMuseum museum) {
        this.museum = museum;
    }

    public void SetConfig (IConfig config) {
        this.config = config;
    }

    public void SetPlayerManager (IPlayerManager playerManager) {
        this.playerManager = playerManager;
    }

    public void SetTimeManager (ITimeManager timeManager) {
        this.timeManager = timeManager;
    }

    public void SetContextMenuManager (IContextMenuManager contextManager) {
        this.contextManager = contextManager;
    }

    public void SetDialogModalManager (IDialogModalManager manager) {
        dialogModalManager = manager;
    }

    public void SetBuildingManager (IBuildingManager buildingManager) {
        this.buildingManager = buildingManager;
    }

    public void SetLocalizationManager(ILocalizationManager manager)
    {
        localizationManager = manager;
    }

    #endregion
    /// <summary>
    /// Only direct children named exactly Dummy are destroyed; deeper descendants are not searched.
    /// </summary>
    protected virtual void Awake () {
        // Find the ground
        buildingCollider = gameObject.GetComponent<Collider>();

        // Cleanup wrong Dummy place holder
        foreach (Transform t in transform) {
            if (t.name == "Dummy") {
                Destroy(t.gameObject);
            }
        }
    }

    #region abstract methods

    protected abstract Building CreateBuilding();
    protected abstract string GetContextMenuPrefab();
    protected abstract void ShowContextMenu();

    #endregion
    /// <summary>
    /// Order matters: CreateBuilding runs first so the Building exists before the data object,
    /// config and Init are applied. A missing config is only logged and setup continues.
    /// Registering with buildingManager needs SetBuildingManager to have been called.
    /// </summary>
    public virtual void SetBuildingDO (PBBuilding buildingDO) {
        building = CreateBuilding();
        building.SetBuildingDO(buildingDO);

        if (!building.LoadBuildingConfig()) {
            Debug.LogError("Missing configuration for: " + buildingDO.Uid);
        }

        building.Init();
        buildingManager.AddBuildingState (this, buildingDO.Uid);

        uniqueId = buildingDO.UniqueId;
    }

    /// <summary>
    /// Requests the visual prefab through the Building, then subscribes to building and island
    /// unlocks; OnDestroy removes both subscriptions. The initial UpdateTargetTooltip lets the
    /// first Update create a construction or complete tooltip for a saved building.
    /// </summary>
    public virtual void Init () {
        // Update the prefabs
        building.UpdatePrefab();

        // Register for take me there
        RegisterOnTakeMeThere();

        NotificationCenter.TriggerOnBuildingAdded(this, gameObject);
        lockManager.OnBuildingUnlocked += OnBuildingUnlocked;
        IslandManager.OnIslandUnlocked += OnIslandUnlocked;

        UpdateTargetTooltip();

        // An already unlocked building may be fixed or upgraded and finished immediately; see
        // CheckIfCanUpgrade.
        if (!UpgradeIsLocked) {
            CheckIfCanUpgrade();
        }
    }

    public virtual void Update () {
        building.Update(timeManager.GetMuseumTime());

        UpdateConstructionEffect();

        // Comparing the two types means the tooltip prefab is rebuilt once per change, not every
        // frame.
        if (currentTooltipType != targetTooltipType) {
            DisplayTooltipType(targetTooltipType);
        }
    }

    void UpdateConstructionEffect () {
        if (constructionEffect != null) {
            // The effect is visible both while building and after completion, until the Building
            // no longer reports a completed state.
            if (IsUnderConstructionOrUpgrading () || HasCompletedConstructionOrUpgrading ()) {
                constructionEffect.Show();
            } else {
                constructionEffect.Hide();
            }
        }
    }

    private BuildingConstructionEffect constructionEffect;

    /// <summary>
    /// Top centre of the collider bounds: a centre y of 2 and an extent y of 3 give y 5.
    /// </summary>
    Vector3 GetConstructionEffectPosition () {
        return buildingCollider.bounds.center + new Vector3(0, buildingCollider.bounds.extents.y, 0);
    }

    public virtual void StartConstruction () {
        building.StartConstruction();

        if (OnConstructionStarted != null) {
            OnConstructionStarted(this);
        }

        UpdateTargetTooltip();
    }

    public bool IsEmpty() {
        return building.IsEmpty();
    }

    public bool IsFinished () {
        return building.IsFinished();
    }

    public bool IsUpgrading () {
        return building.IsUpgrading();
    }

    public bool IsUnderConstructionOrUpgrading () {
        return building.IsUnderConstructionOrUpgrading();
    }

    public bool HasCompletedConstructionOrUpgrading () {
        return building.HasCompletedConstructionOrUpgrading();
    }

    public bool HasCompletedConstruction() {
        return building.HasCompletedConstruction();
    }

    public bool HasCompletedUpgrading () {
        return building.HasCompletedUpgrading();
    }

    /// <summary>
    /// A positive price asks for premium confirmation first. A price of 0 or less goes straight to
    /// the confirmation handler, which still checks CanDirectFastFinish and shows the premium
    /// purchase modal when that fails.
    /// </summary>
    public void DirectFastFinish () {
        if (DirectFastFinishPrice > 0) {
            dialogModalManager.ShowPremiumConfirmation(DirectFastFinishPrice, OnDirectInstantFinishConfirmation, null);
        } else {
            OnDirectInstantFinishConfirmation();
        }
    }

    public void OnDirectInstantFinishConfirmation () {
        if (!building.CanDirectFastFinish()) {
            dialogModalManager.ShowPremiumIAPModal("DirectInstantFinish", null);
        } else {
            building.FastFinish ();
        }
    }

    /// <summary>
    /// Same flow as DirectFastFinish, using the ordinary instant-finish price and check.
    /// </summary>
    public void FastFinish () {
        if (FastFinishPrice > 0) {
            dialogModalManager.ShowPremiumConfirmation(FastFinishPrice, OnInstantFinishConfirmation, null);
        } else {
            OnInstantFinishConfirmation();
        }
    }

    public void OnInstantFinishConfirmation () {
        if (!building.CanFastFinish ()) {
            dialogModalManager.ShowPremiumIAPModal("InstantFinish", null);
        } else {
            building.FastFinish ();
        }
    }

    /// <summary>
    /// Empty buildings focus the camera and open the lock modal once the focus callback runs;
    /// others open the subclass's context menu.
    /// </summary>
    public void Touch () {
        if (current == null) {
            return;
        }
        if (OnTouch != null) {
            OnTouch.Invoke();
        }
        else {
            if (building.IsEmpty())
            {
                NotificationCenter.TriggerOnCameraFocus(GetContextMenuPosition(), delegate() { dialogModalManager.ShowLockBuildingModal(this); }, 40);
            }
            else
            {
                ShowContextMenu();
            }
        }
        
    }

    public void ForceShowContextMenu () {
        ShowContextMenu();
    }

    public virtual Vector3 GetContextMenuPosition () {
        return buildingCollider.bounds.center;
    }

    /// <summary>
    /// On a shortage the currency modal gets this method back as its retry callback. Only an OK
    /// result raises OnConstructionStarted and refreshes the tooltip target; any other result does
    /// nothing more here.
    /// </summary>
    public void StartFixingRuins () {
        StartUpgradeResult result = building.StartFixingRuins();

        if (result == StartUpgradeResult.NO_WORKERS_AVAILABLE) {
            dialogModalManager.ShowNoMoreWorkers(BuildingConfig.Name);
        } else if (result == StartUpgradeResult.NOT_ENOUGH_MONEY) {
            dialogModalManager.ShowNoMoreCurrencyModal(UpgradePrice, StartFixingRuins, GetUid ());
        } else if (result == StartUpgradeResult.OK) {
            if (OnConstructionStarted != null) {
                OnConstructionStarted(this);
            }
            UpdateTargetTooltip();
        }
    }

    /// <summary>
    /// Mirrors StartFixingRuins for a regular upgrade, passing Upgrade itself as the retry.
    /// </summary>
    public void Upgrade () {
        StartUpgradeResult result = building.StartUpgrade();

        if (result == StartUpgradeResult.NO_WORKERS_AVAILABLE) {
            dialogModalManager.ShowNoMoreWorkers(BuildingConfig.Name);
        } else if (result == StartUpgradeResult.NOT_ENOUGH_MONEY) {
            dialogModalManager.ShowNoMoreCurrencyModal(UpgradePrice, Upgrade, GetUid ());
        } else if (result == StartUpgradeResult.OK) {
            if (OnConstructionStarted != null) {
                OnConstructionStarted(this);
            }
            UpdateTargetTooltip();
        }
    }

    /// <summary>
    /// A fixed height above the centre, independent of the bounds: MinTooltipHeight 5 plus 10 puts
    /// it 15 units up.
    /// </summary>
    public virtual Vector3 GetTutorialHandPosition() {
        return buildingCollider.bounds.center + new Vector3(0, MinTooltipHeight + 10, 0);
    }

    private static float MinTooltipHeight = 5f;

    /// <summary>
    /// The tooltip sits at least MinTooltipHeight above the centre: an extent of 2 gives a gap of
    /// 5, an extent of 8 gives 8.
    /// </summary>
    public virtual Vector3 GetTooltipPosition() {
            float gap = Mathf.Max(buildingCollider.bounds.extents.y, MinTooltipHeight);
    return buildingCollider.bounds.center + new Vector3(0, gap, 0);
    }

    public Vector3 GetUpgradeEffectPosition() {
        return buildingCollider.bounds.center + new Vector3(0, buildingCollider.bounds.extents.y, 0);
    }

    protected GameObject currentTooltip;
    protected TooltipType currentTooltipType;
    protected TooltipType targetTooltipType;

    public bool HasTooltip () { return currentTooltip != null; }
    public TooltipType CurrenTooltipType { get { return currentTooltipType; } }

    public GameObject GetCurrentTooltip () {
        return currentTooltip;
    }
 
    /// <summary>
    /// The previous tooltip is always destroyed first, so a None or unhandled type leaves no
    /// tooltip and currentTooltipType None. Each branch loads its prefab from Resources, binds this
    /// state and places it at GetTooltipPosition.
    /// </summary>
    protected virtual void DisplayTooltipType (TooltipType tooltipType) {
        if (currentTooltip != null) {
            Destroy (currentTooltip);
            currentTooltip = null;
            currentTooltipType = TooltipType.None;
        }

        if (tooltipType == TooltipType.Construction) {
            GameObject tooltipResource = Resources.Load<GameObject> (CONSTRUCTION_TOOLTIP_PREFAB);
            GameObject tooltip = Instantiate(tooltipResource) as GameObject;

            ConstructionTooltip tooltipScript = tooltip.GetComponent<ConstructionTooltip>();
            tooltipScript.SetBuildingState(this);
            tooltipScript.transform.position = GetTooltipPosition();

            currentTooltip = tooltip;
            currentTooltipType = tooltipType;
        }
        else if (tooltipType == TooltipType.Complete) {
            GameObject tooltipResource = Resources.Load<GameObject> (COMPLETE_TOOLTIP_PREFAB);
            GameObject tooltip = Instantiate(tooltipResource) as GameObject;

            CompleteTooltip tooltipScript = tooltip.GetComponent<CompleteTooltip>();
            tooltipScript.SetBuildingState(this);
            tooltipScript.transform.position = GetTooltipPosition();

            currentTooltip = tooltip;
            currentTooltipType = tooltipType;
        }
        else if (tooltipType == TooltipType.Collect) {
            GameObject tooltipResource = Resources.Load<GameObject> (COLLECT_PREFAB);
            GameObject tooltip = Instantiate(tooltipResource) as GameObject;

            CollectTooltip tooltipScript = tooltip.GetComponent<CollectTooltip>();
            tooltipScript.SetBuildingState(this);
            tooltipScript.transform.position = GetTooltipPosition();

            currentTooltip = tooltip;
            currentTooltipType = tooltipType;
        }
    }

    public virtual void OnUpgradeClicked () {
        Upgrade();
    }

    public void OnFastFinishClicked () {
        FastFinish();
    }

    /// <summary>
    /// The previous request is cancelled and dropped before a new one starts, so only the latest
    /// request is tracked; prefabDownloaded stays false until SetPrefab attaches a visual.
    /// </summary>
    public virtual void UpdatePrefab(string prefabName) {
        if (prefabRequest != null) {
            prefabRequest.Cancel();
            prefabRequest = null;
        }
        prefabDownloaded = false;

        RemoteAssetLoader remoteAssetLoader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
        prefabRequest= remoteAssetLoader.LoadAssetOrAsyncDownload<Object>(prefabName, SetPrefab, AssetDownloadManager.Priority.HIGHEST);
    }

    protected virtual void SetPrefab(Object prefab) {
        // Anything that is not a GameObject becomes null here and is only logged.
        prefab = prefab as GameObject;
        if (prefab != null) {
            // The new instance is created before the old visual is destroyed. It is then parented
            // with worldPositionStays false, so its local position is zero and it ends at this
            // object's origin with identity rotation.
            GameObject newObject = (GameObject) Instantiate(prefab,Vector3.zero,Quaternion.identity);
            if (current != null) {
                Destroy(current);
                current = null;
            }
            
            current = newObject;
            if (current != null && transform != null) {
                current.transform.SetParent(transform, false);

                BoxCollider collider = current.GetComponent<BoxCollider>();
                if (collider != null) {
                    BoxCollider parentCollider = gameObject.GetComponent<BoxCollider>();
                    if (parentCollider != null) {
                        parentCollider.center = collider.center;
                        // The parent's box takes the child's centre and a size grown by
                        // footprintcolliderGrow: a child size of (4, 6, 4) becomes (7, 7, 7).
                        parentCollider.size = collider.size + footprintcolliderGrow;
                    }
                }

                BuildingEntranceInfo entranceInfo = current.GetComponent<BuildingEntranceInfo>();
                if(entranceInfo != null) {
                    BuildingAI buildingAI = gameObject.GetComponent<BuildingAI>();
                    if(buildingAI != null) {
                        buildingAI.entranceSpot = entranceInfo.EntrancePositions;
                    }
                }

                // The old effect belonged to the visual just destroyed, so it is hidden before the
                // reference moves to the new visual's effect, which may be null.
                if (constructionEffect != null) {
                    constructionEffect.Hide();
                }

                constructionEffect = current.GetComponent<BuildingConstructionEffect>();

                // An empty plot shows its footprint as locked or unlocked according to the next
                // level's lock.
                if(IsEmpty())
                {
                    FootprintEffect footprint = current.GetComponentInChildren<FootprintEffect>();
                    if(footprint != null)
                    {
                        footprint.SetLocked(IsNextLevelLocked());
                    }
                }
            
                UpdateTargetTooltip();
                prefabDownloaded = true;
            }
            else {
                Debug.LogError(string.Format("Transform is null: {0} {1}", current != null, transform != null));
            }
        }
        else {
            // Logs the data object's uid and level; current is left as it was.
            Debug.LogError(string.Format("Prefab is null for {0} {1}", BuildingDO.Uid, BuildingDO.UpgradeLevel));
        }
    }

    #region Transport methods

    #region Props

    /// <summary>
    /// Extra size added on X, Y and Z to the copied box collider.
    /// </summary>
    private static Vector3 footprintcolliderGrow = new Vector3(3f, 1f, 3f);
    public IBuildingConfig BuildingConfig { get { return building.BuildingConfig; } }

    public int UpgradeLevel { get { return building.UpgradeLevel; } }

    public int State { get { return building.State; } }

    public PBBuilding BuildingDO { 
        get { return building.BuildingDO; } 
        set { building.BuildingDO = value; }
    }
    
    private RemoteAssetLoader.IRequest<Object> prefabRequest;
    protected bool prefabDownloaded = false;

    #endregion //Props
    #region Actions

    public virtual void ShowUpgradeEffect () {
        BuildingUpgradedEffectController.Spawn(false, GetUpgradeEffectPosition());
    }

    /// <summary>
    /// Plays the upgrade effect, then notifies this building's subscribers before the global
    /// NotificationCenter listeners.
    /// </summary>
    public void TriggerOnConstructionFinished() { 
        ShowUpgradeEffect();
        if (OnConstructionFinished != null) {
            OnConstructionFinished(this);
        }

        NotificationCenter.TriggerOnConstructionFinished(this);
    }

    #endregion	

    #region Getters and Setters

    public long MuseumValue { get { return building.MuseumValue; } }

    public bool UpgradeAvailable { get { return building.UpgradeAvailable; } }


    public ITimeManager GetTimeManager () {
        return timeManager;
    }

    public float ConstructionRemainingTime() {
        return building.ConstructionRemainingTime;
    }

    public float ConstructionPercentage() {
        return building.ConstructionPercentage;
    }

    public Price UpgradePrice { get { return building.UpgradePrice; } }

    public ulong UpgradeTime { get { return building.UpgradeTime; } }

    public long FastFinishPrice { get { return building.GetInstantFinishPrice(); } }

    public long DirectFastFinishPrice { get { return building.GetDirectInstantFinishPrice(); } }

    #endregion

    #endregion

    #region Take Me There

    public void RegisterOnTakeMeThere () {
        Singleton<GeneralManager>.Instance.TakeMeThere.RegisterListener(TakeMeThere.TargetType.Building, OnTakeMeThere);
    }

    /// <summary>
    /// Only the instance whose config uid matches the target answers, returning true. When a level
    /// key is present, this instance's level must also equal what buildingManager reports for the
    /// uid; the key's own value is not read. A FOCUS action only moves the camera; any other
    /// action, or none, also checks for the locked modal after the focus.
    /// </summary>
    public virtual bool OnTakeMeThere (IDictionary<string, object> targetParams) {
        if (BuildingConfig.Uid.Equals(targetParams[TakeMeThere.BUILDING_ID_KEY])) {
            int buildingLevel = buildingManager.GetBuildingLevel(BuildingConfig.Uid);
            if (targetParams.ContainsKey(TakeMeThere.LEVEL_KEY) && buildingLevel != building.UpgradeLevel) {
                return false; 
            }
            string action = null;
            if (targetParams.ContainsKey(TakeMeThere.ACTION_KEY)) {
                action = (string) targetParams[TakeMeThere.ACTION_KEY];
            }
            if (action != null && TakeMeThere.FOCUS_ACTION.Equals(action)) {
                NotificationCenter.TriggerOnCameraFocus(GetContextMenuPosition());
            }
            else {
                NotificationCenter.TriggerOnCameraFocus(GetContextMenuPosition(), delegate() {
                    StartCoroutine(ShowUpgradeModalOnNextFrame());
                });
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Waiting to the end of the frame lets the focus finish before the modal opens. The modal only
    /// appears for a building that is not in a completed state and whose next level is locked.
    /// </summary>
    IEnumerator ShowUpgradeModalOnNextFrame() {
        yield return new WaitForEndOfFrame();
        
        if (!HasCompletedConstructionOrUpgrading())
        {
            ShowLockedModal();
        }
    }

    protected virtual void ShowLockedModal() {
        if (!IsNextLevelLocked()) {
            return;
        }
        dialogModalManager.ShowLockBuildingModal(this);
    }

    protected virtual void OnDestroy () {
        // Deregisters only while the GeneralManager singleton is alive and has a TakeMeThere; any
        // pending prefab request is cancelled afterwards.
        if (Singleton<GeneralManager>.IsAlive() && Singleton<GeneralManager>.Instance.TakeMeThere != null) {
            Singleton<GeneralManager>.Instance.TakeMeThere.DeregisterListener(TakeMeThere.TargetType.Building, OnTakeMeThere);
        }
        lockManager.OnBuildingUnlocked -= OnBuildingUnlocked;
        IslandManager.OnIslandUnlocked -= OnIslandUnlocked;
        OnConstructionFinished = null;

        if (prefabRequest != null) {
            prefabRequest.Cancel();
            prefabRequest = null;
        }
    }

    #endregion

    public virtual int GetPlayerXP() {
        return 0;
    }

    /// <summary>
    /// True if the building's island is still locked or its next level is locked; either one blocks
    /// the automatic upgrade in Init and OnIslandUnlocked.
    /// </summary>
    public bool UpgradeIsLocked {
        get { return !museum.IsIslandUnlocked(building.GetIslandUid()) ||building.IsNextLevelLocked(); }
    }

    public virtual void CompleteConstruction () {
        building.CompleteConstruction();
        UpdateTargetTooltip();
    }

    public virtual void CompleteUpgrade () {
        building.CompleteUpgrade();
        UpdateTargetTooltip();
    }

    public virtual void UpdateCompleted() {
        UpdateTargetTooltip();
    }

    public virtual string GetRegionImage() {
        return string.Format ("SubmenuTitle_{0}_P", building.GetIslandUid());
    }

    public bool IsNextLevelLocked ()  { return building.IsNextLevelLocked(); }

    public LockItemConfig NextLevelLockReason () { return building.NextLevelLockReason(); }

    /// <summary>
    /// Priority: construction, then completion, then collect; showCollectTooltip is ignored while
    /// either of the first two applies.
    /// </summary>
    protected virtual void UpdateTargetTooltip () {
        targetTooltipType = TooltipType.None;
        if (building.IsUnderConstructionOrUpgrading()) {
            targetTooltipType = TooltipType.Construction;
        }
        else if (building.HasCompletedConstructionOrUpgrading()) {
            targetTooltipType = TooltipType.Complete;
        }
        else if (showCollectTooltip) {
            targetTooltipType = TooltipType.Collect;
        }
    }

    /// <summary>
    /// Only toggles the active flag of the existing tooltip; the type bookkeeping stays as it is,
    /// so Update does not rebuild it.
    /// </summary>
    public void EnableTooltips () {
        if (currentTooltip != null) {
            currentTooltip.SetActive(true);
        }
    }

    public void DisableTooltips () {
        if (currentTooltip != null) {
            currentTooltip.SetActive(false);
        }
    }

#region IBuildingState implementation
    Dialog dialog;
    public void SetDialog(Dialog dialog) {
        this.dialog = dialog;
    }

    public Dialog GetDialog() {
        return this.dialog;
    }

    public virtual string GetNPCId() {
        return string.Empty;
    }

    public string GetUid () {
        return BuildingConfig.Uid;
    }

    public string GetBuildingType () {
        return this.BuildingType.ToString();
    }

#endregion

    /// <summary>
    /// Reacts only to unlocks of this building's uid; the level argument is not used.
    /// </summary>
    void OnBuildingUnlocked(string uid, int level) {
        if (uid.Equals(GetUid())) {
            UpdateFootprint();
            CheckIfCanUpgrade();
        }
    }

    /// <summary>
    /// An empty plot that is not locked is fixed, and a finished building with an upgrade available
    /// and its next level unlocked is upgraded. In either case building.FastFinish is then called
    /// directly, skipping the premium confirmation in FastFinish().
    /// </summary>
    protected virtual void CheckIfCanUpgrade() {
        bool isEmpty = IsEmpty();
        bool isLocked = lockManager.IsLocked(GetUid(), LockTargetType.Building, BuildingDO.UpgradeLevel);
        bool isNextLevelLocked = building.IsNextLevelLocked();
        bool isFinished = building.IsFinished();
        bool shouldCompleteUpgrade = false;

        if (isEmpty && !isNextLevelLocked && !isLocked) {
            StartFixingRuins();
            shouldCompleteUpgrade = true;
        } else if (!isEmpty && isFinished && !isNextLevelLocked && UpgradeAvailable) {
            Upgrade();
            shouldCompleteUpgrade = true;
        }

        if(shouldCompleteUpgrade)
        {
            building.FastFinish();
        }
    }

    /// <summary>
    /// Runs for any island unlock. The footprint refresh comes first, and the automatic upgrade
    /// only runs if this building is no longer locked.
    /// </summary>
    void OnIslandUnlocked(PBConfig.IslandConfig islandConfig) {
        UpdateFootprint();
        if (!UpgradeIsLocked) {
            CheckIfCanUpgrade();
        }
    }

    /// <summary>
    /// Only for EMPTY buildings: an existing visual gets its footprint lock refreshed, and without
    /// one the prefab is requested when the Building says a footprint should show.
    /// </summary>
    void UpdateFootprint() {
        if (building.State == Building.EMPTY) {
            if (current != null) {
                FootprintEffect footprint = current.GetComponentInChildren<FootprintEffect>();
                if(footprint != null)
                {
                    footprint.SetLocked(IsNextLevelLocked());
                }
            } else if (building.ShouldDisplayFootprint()) {
                building.UpdatePrefab();
            }
        }
    }

    public virtual void ShowFootprint () {
        
    }
}
