/*
 * Drives an album window for one exhibit. OnShow builds one cell entry per animal from the
 * exhibit's collection configs, sorted by Order, and fills a vertical looping list. Selecting an
 * animal cell shows its name and description (or locked placeholders) and starts a coroutine that
 * fills a horizontal list with that animal's visible picture slots. For unlocked animals it also
 * loads a prefab and animator controller asynchronously and spawns an animated preview. Slot cells
 * call back to open a detail panel or to recompute the animal's badge state. Init and exhibitUid
 * must be set before OnShow, since unlock checks query the museum.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PBGame;
using PBConfig;
using System.Linq;
using System;
using UnityEngine.UI;


public class CollectionController : WindowController {
  
  public float initialAnimalCellDisplayDelay = 0.05f;
  public float animalCellDisplayDelay = 0.02f;
  /// <summary>
  /// Seconds PopulateSlots waits before it reads the visible slots and fills the picture list.
  /// </summary>
  public float initialSlotCellDisplayDelay = 0.1f;
  public float slotCellDisplayDelay = 0.05f;

  public LoopVerticalScrollRect animalsLoopScrollRect;
  public LoopHorizontalScrollRect animalPicturesLoopScrollRect;

  // animation screen
  public GameObject animalAnimation;
  public GameObject animatedScreenFrame;

  public CollectionRequirementDetailController detailPanel;
  public CollectionPicturePeekController peekPanel;

  public LocalizedText requirementsText;
  public LocalizedText nameText;
  public LocalizedText descriptionText;
  public Image questionMark;
  
  private ICollectionManager collectionManager;
  private RemoteAssetLoader ral;
  private IDictionary<string, CollectionConfig> collectionConfigs;
  /// <summary>
  /// Config of the animal last passed to UpdateDetail; the slot callbacks and RefreshAnimation read
  /// it, so they act on that animal.
  /// </summary>
  private CollectionConfig collectionConfig;
  /// <summary>
  /// Read on every OnShow to choose which exhibit's configs and collection are shown, so it must be
  /// set before the window is shown.
  /// </summary>
  public string exhibitUid;
  /// <summary>
  /// Uid of the animal whose detail is shown. It is reset in PopulateAnimalCells and is the key the
  /// slot callbacks use for slot lookups.
  /// </summary>
  public string currentAnimalId;

  [HideInInspector]
  public List<AnimalCellData> animalsCellDataList = new List<AnimalCellData>();
  [HideInInspector]
  public List<AnimalPictureCellData> animalPicturesDataList = new List<AnimalPictureCellData>();

  /// <summary>
  /// Maps an animator controller path to the index of the animation state last played with it, so
  /// GetRandomAnimation can avoid an immediate repeat.
  /// </summary>
  private Dictionary<string, int> lastPlayedAnimation = new Dictionary<string, int>();
  private AnimationPreviewLoader animationPreviewLoader;
  private ILockManager lockManager;
  /// <summary>
  /// Exhibit collection fetched in PopulateSlots; OnSelectRequirement and OnBadgeSelect read slots
  /// from it.
  /// </summary>
  private Collection collection;
  private IEnumerator populateSlots;
  private CollectionAnimalCellController selectedAnimalCellController;
  private IMuseum museum;
  /// <summary>
  /// Animal to preselect on the next OnShow; an empty value means the first animal in Order becomes
  /// current.
  /// </summary>
  private string defaultAnimalUid;
  private int defaultSlotIdx;
  private IDictionary animalsConfig;

  /// <summary>
  /// True while the requirement detail panel is open; OnClose skips its teardown in that state.
  /// </summary>
  private bool childWindowOpen = false;
  
  private PlayerObjectivesManager playerObjectivesManager;

  #region defines

  public const string ICON_FLUTE_STRING = "flute";
  public const string ICON_BALL_STRING = "ball";
  public const string ICON_ZOOM_STRING = "zoom";

  #endregion

  /// <summary>
  /// Pulls the managers from the GeneralManager singleton; the museum and the animal configs arrive
  /// separately through Init.
  /// </summary>
  private void Awake() {
    SetCollectionManager(Singleton<GeneralManager>.Instance.CollectionManager);
    SetRemoteAssetLoader(Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>());
    lockManager = Singleton<GeneralManager>.Instance.LockManager;
    playerObjectivesManager = Singleton<GeneralManager>.Instance.PlayerObjectivesManager;
  }

  /// <summary>
  /// Also hands the dialog manager to the detail panel so both use the same one.
  /// </summary>
  public override void SetDialogModalManager(IDialogModalManager dialogManager) {
    base.SetDialogModalManager(dialogManager);
    detailPanel.SetDialogModalManager(dialogManager);
  }

  public void SetCollectionManager(ICollectionManager collectionManager) {
    this.collectionManager = collectionManager;
  }

  public void SetRemoteAssetLoader(RemoteAssetLoader ral) {
    this.ral = ral;
  }

  public void Init(IMuseum museum, IConfig config) {
    this.museum = museum;
    animalsConfig = config.Get<AnimalConfig>();
  }

  /// <summary>
  /// slotIdx is compared with a slot index plus one in PopulateSlots, so it is 1-based: passing 3
  /// scrolls to the slot at index 2.
  /// </summary>
  public void SetDefaultAnimalSlot(string animalUid, int slotIdx = 0) {
    this.defaultAnimalUid = animalUid;
    this.defaultSlotIdx = slotIdx;
  }

  protected override bool ShouldCloseWhenTouchingOutside() {
    return false;
  }
  
  /// <summary>
  /// Resets everything before rebuilding. Cancelling the pending preview load means a late load
  /// cannot spawn into the new view. It then populates the animal cells and records the album
  /// opening for objectives and for the museum's open counter.
  /// </summary>
  public override void OnShow() {
    childWindowOpen = false;
    dialogModalManager.HideHud();
    ClearAnimationPreview();
    SetAnimationPreviewLoader(null);
    ClearAnimals();
    ClearDetail();

    nameText.text = string.Empty;
    descriptionText.text = string.Empty;
    PopulateAnimalCells();

    IDictionary<string, object> data = new Dictionary<string, object>();
    data["Exhibit_Uid"] = exhibitUid;
    playerObjectivesManager.TrackProgress(ObjectiveMessages.ALBUM_OPENED, 1f, null);
    playerObjectivesManager.TrackProgress(ObjectiveMessages.OpenAlbum(exhibitUid), 1f, null);

    museum.IncNumTimesAlbumIsOpen(exhibitUid);
  }

  /// <summary>
  /// Teardown is skipped while childWindowOpen is true, which leaves the HUD hidden and the preview
  /// in place behind the detail panel.
  /// </summary>
  public override void OnClose() {
    if (!childWindowOpen) {
      childWindowOpen = false;
      dialogModalManager.ShowHud();
      ClearAnimationPreview();
      ClearAnimals();
      ClearDetail();
      SetAnimationPreviewLoader(null);
    }
  }

  /// <summary>
  /// Animals with a negative visible slot count are left out. With no default uid, the first kept
  /// animal in Order becomes current. Otherwise the matching animal becomes current and the list
  /// opens scrolled to it: a default matching the third kept config gives startingCellIdx 2. If the
  /// default matches nothing, currentAnimalId stays null and the list starts at 0.
  /// </summary>
  private void PopulateAnimalCells() {
    collectionConfigs = collectionManager.GetCollectionConfig(exhibitUid);
    
    IEnumerable<CollectionConfig> collectionsOrdered = collectionConfigs.Values.OrderBy(cConfig => cConfig.Order);
    Collection collection = collectionManager.GetCollection(exhibitUid);
    bool noAnimalUid = true;

    int startingCellIdx = 0;

    animalsCellDataList.Clear();
    selectedAnimalCellController = null;
    currentAnimalId = null;
    int idxIterator = 0;
    
    foreach (CollectionConfig cConfig in collectionsOrdered) {
      int totalSlots = collectionManager.GetTotalVisibleSlots(cConfig.ExhibitUid, cConfig.AnimalUid);
      if(totalSlots < 0) {
        continue;
      }
      // Animals without any museum picture are drawn as silhouettes.
      bool showSilhouette = !IsAnimalUnlocked(cConfig.AnimalUid);

      // create the cell
      AnimalCellData animalCellData;
      animalCellData.collection = collection;
      animalCellData.collectionConfig = cConfig;
      animalCellData.totalSlots = totalSlots;
      animalCellData.showSilhouette = showSilhouette;

      animalsCellDataList.Add (animalCellData);

      // noAnimalUid is cleared here, so this branch fires only for the first kept config.
      if (noAnimalUid && string.IsNullOrEmpty(defaultAnimalUid)) {
        noAnimalUid = false;
        currentAnimalId = cConfig.AnimalUid;
      }
      if (!string.IsNullOrEmpty(defaultAnimalUid) && cConfig.AnimalUid.Equals(defaultAnimalUid)) {
        noAnimalUid = false;
        currentAnimalId = cConfig.AnimalUid;
        selectedAnimalCellController = null;
        startingCellIdx = idxIterator;
      }
      idxIterator++;
    }
    animalsLoopScrollRect.ClearCells();
    // totalCount is set before RefillCells; an empty list is only cleared, not refilled.
    animalsLoopScrollRect.totalCount = animalsCellDataList.Count;
    if (animalsCellDataList.Count > 0) {
      animalsLoopScrollRect.RefillCells(startingCellIdx);
    }
  }

  /// <summary>
  /// Reselecting the current cell is ignored. On a change, unused assets are unloaded, the previous
  /// cell is unhighlighted and the detail area is rebuilt for the new animal.
  /// </summary>
  public void SelectAnimal(CollectionAnimalCellController animalCellController) {
    if (animalCellController == this.selectedAnimalCellController) {
      return;
    }

    Resources.UnloadUnusedAssets();
    
    if (selectedAnimalCellController != null) {
      selectedAnimalCellController.SetStatus(false);
    }

    this.selectedAnimalCellController = animalCellController;
    currentAnimalId = animalCellController.AnimalUid;

    animalCellController.SetStatus(true);
    UpdateDetail(currentAnimalId);
  }

  /// <summary>
  /// Rebuilds the preview from an already completed load without reloading; GetRandomAnimation then
  /// picks a state other than the last one when more than one exists. Does nothing while the load
  /// is pending or for locked animals.
  /// </summary>
  public void RefreshAnimation() {
    if (collectionConfig != null && collectionConfig.Preview != null) {
      bool animalUnlocked = IsAnimalUnlocked(collectionConfig.AnimalUid);

      if (animalUnlocked && animationPreviewLoader != null && animationPreviewLoader.HasLoaded()) {
        ClearAnimationPreview();
        UpdateAnimationPreview(animationPreviewLoader, collectionConfig.Preview);
      }
    }
  }

  /// <summary>
  /// animalUid must be a key of collectionConfigs, which PopulateAnimalCells filled for this
  /// exhibit. Locked animals show "?" and a locked description, and their pending preview load is
  /// cancelled instead of a new one being started.
  /// </summary>
  private void UpdateDetail(string animalUid) {
    ClearDetail();
    ClearAnimationPreview();

    collectionConfig = collectionConfigs[animalUid];

    bool unlocked = IsAnimalUnlocked(animalUid);
    if (unlocked) {
      string animalName = animalUid;
      // animalsConfig is non-generic, so membership is checked with Contains; a missing entry
      // falls back to the uid itself as the text id.
      if (this.animalsConfig.Contains(animalUid)) {
        animalName = ((AnimalConfig)this.animalsConfig[animalUid]).Name;
      }
      nameText.SetTextId(animalName);
      descriptionText.SetTextId(collectionConfig.Description);
      ShowQuestionMark(false);
    }
    else {
      nameText.text = "?";
      descriptionText.SetTextId("ALBUM_ANIMAL_LOCKED_DESC");
      ShowQuestionMark(true);
    }

    // The coroutine runs up to its first yield right away, so the collection field is already set
    // when this method returns.
    populateSlots = PopulateSlots(animalUid, unlocked);
    StartCoroutine(populateSlots);

    if (unlocked) {
      LoadAnimationPreview(collectionConfig.Preview);
    }
    else {
      SetAnimationPreviewLoader(null);
    }
  }

  /// <summary>
  /// An animal counts as unlocked once the museum holds at least one picture of it.
  /// </summary>
  private bool IsAnimalUnlocked(string animalUid) {
    return museum.NumberOfPicturesOfAnimal(animalUid) > 0;
  }

  private void ShowQuestionMark(bool show) {
    questionMark.gameObject.SetActive(show);
  }

  /// <summary>
  /// Fetches the collection synchronously, waits initialSlotCellDisplayDelay, then builds one
  /// picture cell per visible slot. Lock checks pass slotIdx + 1, so the lock manager works with
  /// 1-based slots.
  /// </summary>
  private IEnumerator PopulateSlots(string animalUid, bool animalUnlocked) {
    this.collection = collectionManager.GetCollection(collectionConfig.ExhibitUid);

    yield return new WaitForSeconds(initialSlotCellDisplayDelay);

    List<int> visibleSlots = collectionManager.GetVisibleSlots(collectionConfig.ExhibitUid, animalUid);
    int scrollToIndex = 0;
    animalPicturesDataList.Clear();

    foreach (int slotIdx in visibleSlots) {
      try {
        PBCollectionSlot collectionSlot = collection.GetSlot(animalUid, slotIdx);
        // A slot shows as locked only when the lock manager locks it and it holds no picture; a
        // filled slot stays visible even when locked.
        bool locked = lockManager.IsAlbumSlotLocked(collectionConfig.Uid, slotIdx + 1) && collection.IsSlotEmpty(animalUid, slotIdx);
      
        AnimalPictureCellData pictureCellData = new AnimalPictureCellData {
          locked = locked,
          lockReason = locked ? lockManager.AlbumSlotLockReasonText(collectionConfig.Uid, slotIdx + 1) : string.Empty,
          animalUnlocked = animalUnlocked,
          collectionConfig = collectionConfig,
          collectionSlot = collectionSlot,
          slotIdx = slotIdx,
          picturePeekController = peekPanel,
          onSelect = OnSelectRequirement,
          onBadgeSelect = OnBadgeSelect
        };
        animalPicturesDataList.Add(pictureCellData);
        
        // Remembers the list position of the default slot: defaultSlotIdx 2 matching slotIdx 1 as
        // the fourth added entry gives scrollToIndex 3.
        if (!string.IsNullOrEmpty(this.defaultAnimalUid) && defaultAnimalUid.Equals(animalUid) && defaultSlotIdx == slotIdx+1) {
          scrollToIndex = animalPicturesDataList.Count-1;
        }
      }
      catch(Exception ex){
        // A failing slot is logged and skipped, so later slots still appear, one position earlier
        // in the list.
        Debug.LogException(ex);
      }
    }

    animalPicturesLoopScrollRect.ClearCells();
    // totalCount is only updated when there is something to show.
    if (animalPicturesDataList.Count > 0) {
      animalPicturesLoopScrollRect.totalCount = animalPicturesDataList.Count;
      animalPicturesLoopScrollRect.RefillCells(scrollToIndex);
    }
  }

  private void ClearDetail() {
    animalPicturesLoopScrollRect.ClearCells();
  }

  #region scroll views
  
  /// <summary>
  /// slotIdx indexes the parallel per-slot lists SlotIcons, SlotTitles, SlotDescriptions,
  /// SlotThumbnails and SlotLevelUids, so each must have an entry for it. childWindowOpen is set
  /// first so that OnClose leaves the album intact while the panel is up.
  /// </summary>
  private void OnSelectRequirement(int slotIdx) {
    childWindowOpen = true;

    List<string> slotIcons = MinoVo.Util.GET<List<string>>(collectionConfig.SlotIcons[slotIdx].Icons);

    PBCollectionSlot collectionSlot = collection.GetSlot(currentAnimalId, slotIdx);
    detailPanel.Init(
      collectionConfig.SlotTitles[slotIdx],
      collectionConfig.SlotDescriptions[slotIdx],
      collectionSlot,
      slotIcons,
      collectionConfig.SlotThumbnails[slotIdx],
      collectionConfig.SlotLevelUids[slotIdx],
      currentAnimalId,
      slotIdx
      );

    // Each open adds one pair of handlers, and OnCloseDetail removes them, so they do not pile up
    // across opens.
    detailPanel.OnCloseAll += OnCloseAll;
    detailPanel.OnCloseDetail += OnCloseDetail;

    detailPanel.Show();
  }

  /// <summary>
  /// childWindowOpen is cleared before Close so the guard in OnClose does not skip the teardown.
  /// </summary>
  private void OnCloseAll() {
    childWindowOpen = false;
    this.Close();
  }

  private void OnCloseDetail() {
    peekPanel.gameObject.SetActive(false);
    detailPanel.OnCloseAll -= OnCloseAll;
    detailPanel.OnCloseDetail -= OnCloseDetail;
    childWindowOpen = false;
  }


  /// <summary>
  /// Scans slots 0 to slots.Count - 1 of the current animal and skips missing ones. Any UNLOCKED
  /// slot wins. Otherwise any state other than EMPTY or SLOT_CLOSED_FROM_START marks new images,
  /// and otherwise there is no badge. For example, states EMPTY, other, EMPTY give NEW_IMAGES. A
  /// selected animal cell is required, since its badge is updated along with the stored state.
  /// </summary>
  private void OnBadgeSelect(int slotIdx) {
    IList<IList<SlotConfig>> slots = collectionManager.GetSlots(collectionConfig);

    bool unlockedState = false;
    bool newState = false;
    for(int i = 0; i < slots.Count; ++i) {
      PBCollectionSlot slot = collection.GetSlot(currentAnimalId, i);
      if(slot == null) {
        continue;
      }
      switch(slot.State) {
        case ((int)SlotCollectionState.UNLOCKED):
          unlockedState = true;
          break;
        case ((int)SlotCollectionState.EMPTY):
        case ((int)SlotCollectionState.SLOT_CLOSED_FROM_START):
          break;
        default:
          newState = true;
          break;
      }
    }

    AnimalCollectionState state = AnimalCollectionState.NONE;
    if (unlockedState) {
      state = AnimalCollectionState.UNLOCKED;
      this.selectedAnimalCellController.SetUnlockedBadge();
    }
    else if (newState) {
      state = AnimalCollectionState.NEW_IMAGES;
      this.selectedAnimalCellController.SetNewPicture();
    }
    else {
      this.selectedAnimalCellController.SetNoBadge();
    }

    collection.SetAnimalCollectionState(currentAnimalId, state);
  }

  public void ClearAnimals() {
    animalsLoopScrollRect.ClearCells();
  }
  
  #endregion
  #region animation
  
  /// <summary>
  /// Per-animal entry read by the vertical list's cells; showSilhouette is true when the museum has
  /// no picture of the animal.
  /// </summary>
  [HideInInspector]
  public struct AnimalCellData {
    public CollectionConfig collectionConfig;
    public Collection collection;
    public int totalSlots;
    public bool showSilhouette;
  }

  /// <summary>
  /// Per-slot entry read by the picture list's cells; onSelect and onBadgeSelect route slot taps
  /// back to OnSelectRequirement and OnBadgeSelect.
  /// </summary>
  [HideInInspector]
  public struct AnimalPictureCellData {
    public bool locked;
    public int slotIdx;
    public PBCollectionSlot collectionSlot;
    public CollectionConfig collectionConfig;
    public string lockReason;
    public bool animalUnlocked;
    public CollectionPicturePeekController picturePeekController;
    public OnSelectRequirementDelegate onSelect;
    public OnBadgeSelectRequirementDelegate onBadgeSelect;
  }

  public delegate void OnSelectRequirementDelegate(int idx);
  public delegate void OnBadgeSelectRequirementDelegate(int idx);

  /// <summary>
  /// Destroys every spawned preview object under animalAnimation before a new one is added.
  /// </summary>
  private void ClearAnimationPreview() {
    foreach (Transform child in this.animalAnimation.transform) {
      Destroy(child.gameObject);
    }
  }

  /// <summary>
  /// Cancelling the old loader only clears its callback; its asset loads continue but no longer
  /// spawn a preview.
  /// </summary>
  private void SetAnimationPreviewLoader(AnimationPreviewLoader loader) {
    if (animationPreviewLoader != null) {
      animationPreviewLoader.Cancel();
    }

    this.animationPreviewLoader = loader;
  }

  #region loading

  /// <summary>
  /// Loads a preview's prefab and animator controller in parallel and fires its callback once, when
  /// the second of the two arrives. If either config path is null, nothing loads and the callback
  /// never runs.
  /// </summary>
  private class AnimationPreviewLoader {
    public RuntimeAnimatorController animatorController;
    public UnityEngine.Object prefab;

    private Action<AnimationPreviewLoader> loadCallback;

    public AnimationPreviewLoader(RemoteAssetLoader ral, AnimalPreviewConfig previewConfig, Action<AnimationPreviewLoader> loadCallback) {
      if (previewConfig.Prefab != null && previewConfig.AnimController != null) {
        this.loadCallback = loadCallback;

        // Load prefab
        ral.LoadAssetAsync(previewConfig.Prefab, new RemoteAssetLoader.ResponseCallback(SetPrefab), AssetDownloadManager.Priority.HIGHEST, null);
      
        // Load animator controller
        ral.LoadAssetAsync<RuntimeAnimatorController>(previewConfig.AnimController, new RemoteAssetLoader.ResponseCallback(SetAnimationController), AssetDownloadManager.Priority.HIGHEST, null);
      }
    }

    public void Cancel() {
      loadCallback = null;
    }

    public bool HasLoaded() {
      return prefab != null && animatorController != null;
    }

    /// <summary>
    /// The callback is cleared after firing so a repeated asset response cannot spawn a second
    /// preview.
    /// </summary>
    private void CheckLoad() {
      if (HasLoaded() && loadCallback != null) {
        loadCallback(this);
        loadCallback = null;
      }
    }

    private void SetPrefab(UnityEngine.Object asset) {
      prefab = asset;
      CheckLoad();
    }

    private void SetAnimationController(UnityEngine.Object asset) {
      // An asset that is not an animator controller becomes null here, so HasLoaded stays false.
      animatorController = asset as RuntimeAnimatorController;
      CheckLoad();
    }
  }
  #endregion

  /// <summary>
  /// A null config stores no loader, which still cancels the previous one.
  /// </summary>
  private void LoadAnimationPreview(AnimalPreviewConfig previewConfig) {

    // Remember this animation loading job; starting a new one cancels
    // the callback of the previous one.
    AnimationPreviewLoader loader = null;
    if (previewConfig != null) {

      loader = new AnimationPreviewLoader(ral, previewConfig, (AnimationPreviewLoader newLoader) => {
        UpdateAnimationPreview(newLoader, previewConfig);
      });
    }
    SetAnimationPreviewLoader(loader);
  }

  /// <summary>
  /// A list shorter than three yields the zero vector; extra elements are ignored.
  /// </summary>
  private Vector3 ListToVector3(List<float> l) {
    if (l.Count() < 3) {
      return Vector3.zero;
    }
    return new Vector3(l[0], l[1], l[2]);
  }

  /// <summary>
  /// Picks a random state and, if it equals the last index played with this controller, steps to
  /// the next one with wraparound. With 3 states, a last index of 2 and a roll of 2, it returns
  /// index 0. With one state it repeats index 0. Callers must ensure AnimStates is not empty.
  /// </summary>
  private AnimalPreviewAnimationStateConfig GetRandomAnimation(AnimalPreviewConfig previewConfig) {
    string key = previewConfig.AnimController;

    int nextIdx = UnityEngine.Random.Range (0, previewConfig.AnimStates.Count());
    if (lastPlayedAnimation.ContainsKey(key) && lastPlayedAnimation[key] == nextIdx) {
      nextIdx++;
      if (nextIdx >= previewConfig.AnimStates.Count()) {
        nextIdx = 0;
      }
    }

    lastPlayedAnimation[key] = nextIdx;

    return previewConfig.AnimStates[nextIdx];
  }

  /// <summary>
  /// Spawns the loaded prefab under animalAnimation. Parenting without keeping world position and
  /// resetting the local transform places it relative to the preview holder. The config's position,
  /// rotation and uniform scale are then applied, and the chosen idle state may override each of
  /// them.
  /// </summary>
  private void UpdateAnimationPreview(AnimationPreviewLoader animationLoader, AnimalPreviewConfig previewConfig) {
    // Instantiate animal
    GameObject instObj = (GameObject) GameObject.Instantiate(animationLoader.prefab, Vector3.zero, Quaternion.identity);
    Transform instTransform = instObj.transform;

    // Reparent it and reset transform
    instTransform.SetParent(this.animalAnimation.transform, false);
    instTransform.localPosition = Vector3.zero;
    instTransform.localRotation = Quaternion.identity;
    instTransform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    
    if (previewConfig != null) {
      // Attach animator controller
      Animator animator = instObj.GetComponent<Animator>();
      // The prefab must carry an Animator for the controller to attach.
      animator.runtimeAnimatorController = animationLoader.animatorController;
      
      Vector3 position = ListToVector3(previewConfig.Position);
      Vector3 rotation = ListToVector3(previewConfig.Rotation);
      Vector3 scale = new Vector3(previewConfig.Scale, previewConfig.Scale, previewConfig.Scale);
      
      // Play an idle animation, overriding the transform too
      if(previewConfig.AnimStates.Count() > 0) {
        AnimalPreviewAnimationStateConfig idleAnimation = GetRandomAnimation(previewConfig);
        
        if (idleAnimation != null) {
          if (idleAnimation.Position != null) {
            position = ListToVector3(idleAnimation.Position);
          }

          if (idleAnimation.Rotation != null) {
            rotation = ListToVector3(idleAnimation.Rotation);
          }

          // A zero or negative idle scale keeps the config's scale.
          if (idleAnimation.Scale > 0.0f) {
            scale = new Vector3(idleAnimation.Scale, idleAnimation.Scale, idleAnimation.Scale);
          }

          animator.Play(idleAnimation.Name);
        }
      }
      instObj.transform.localPosition = position;
      instObj.transform.localEulerAngles = rotation;
      instObj.transform.localScale = scale;
    }
  }
  
  #endregion
}
