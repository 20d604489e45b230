/*
 * Runs the level-selection window: one map per exhibit island, a level picked on the shown map,
 * reward slots for that level, and starting the level by spending a ticket. Init must run before
 * OnShow, because OnShow looks up the island for exhibitUid in the tables Init builds.
 * SetExhibitUid sets which map OnShow opens and which level it preselects. The current map's
 * OnLevelSelected event drives the go panel and the slot list, and OnClose unsubscribes it. Slot
 * lists are cached per level uid while the window is open, so reselecting a level shows the same
 * slots.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LevelSelectionController : WindowController {
	private int currentState = 2;
	private int MIN_STATE = 2; // should be 2
	private int MAX_STATE = 5;

	private string levelUid;

	public string exhibitUid;
	public GameObject goButtonPanel;
	public Button nextButton;
	public Button previousButton;
	public GameObject slotsContent;
	public GameObject slotCellPrefab;
	public GameObject rollFlyAnimation;
	public GameObject lockedReasonPrefab;

	private LevelSelectionMapController currentMap;
	private IPlayerManager playerManager;
	private IMuseum museum;
	/// <summary>
	/// Filled in Awake with inactive children included, so hidden maps are found too.
	/// </summary>
	private LevelSelectionMapController[] maps;
	private PBConfig.LevelConfig selectedLevel;
	private TicketManager ticketManager;
	private int STATE = 0;
	private int INITIAL;

	private IDictionary islandConfigs;
	/// <summary>
	/// Keyed by each island's Order; if two islands share an Order, the later one in iteration
	/// wins.
	/// </summary>
	private Dictionary<int, PBConfig.IslandConfig> sortedIslandConfigs;
	/// <summary>
	/// Keyed by ExhibitId; a duplicate exhibit id overwrites the earlier island.
	/// </summary>
	private Dictionary<string, PBConfig.IslandConfig> islandConfigsByExhibit;
	private PBConfig.IslandConfig currentIsland;
	private CollectionManager collectionManager;
	private bool tutorialMode = false;
	/// <summary>
	/// Created fresh in each OnShow, so the random slots stay fixed only while the window stays
	/// open.
	/// </summary>
	private Dictionary<string, IEnumerable<SlotData>> cachedSlots;

	private LevelSelectLockedController lockedBubbleController;

	void Awake () {
		playerManager = GeneralManager.Instance.PlayerManager;
		museum = GeneralManager.Instance.Player.Museum;
		maps = GetComponentsInChildren<LevelSelectionMapController>(true);
		ticketManager = GeneralManager.Instance.TicketManager;
		collectionManager = GeneralManager.Instance.CollectionManager;

		// One locked-reason bubble is shared by every map. It is parented without keeping world
		// position, moved to last sibling so it draws above the maps, and hidden until a map uses
		// it.
		GameObject l = GameObject.Instantiate(lockedReasonPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		l.transform.SetParent(gameObject.transform, false);
		l.transform.SetAsLastSibling();
		l.SetActive(false);
		lockedBubbleController = l.GetComponent<LevelSelectLockedController>();
	}

	void OnDestroy () {
		System.Array.Clear(maps, 0, maps.Length);
		maps = null;

		currentMap = null;

		if (cachedSlots != null) {
			cachedSlots.Clear();
			cachedSlots = null;
		}

		slotCellPrefab = null;
		goButtonPanel = null;
		slotsContent = null;

		nextButton = null;
		previousButton = null;

		lockedReasonPrefab = null;

		lockedBubbleController = null;
	}

	/// <summary>
	/// Indexer assignment is used, so duplicate keys overwrite instead of throwing.
	/// </summary>
	public void Init(IConfig config) {
		islandConfigs = config.Get<PBConfig.IslandConfig>();
		sortedIslandConfigs = new Dictionary<int, PBConfig.IslandConfig>();
		islandConfigsByExhibit = new Dictionary<string, PBConfig.IslandConfig>();
		foreach (PBConfig.IslandConfig islandConfig in islandConfigs.Values) {
			sortedIslandConfigs[islandConfig.Order] = islandConfig;
			islandConfigsByExhibit[islandConfig.ExhibitId] = islandConfig;
		}
	}

	/// <summary>
	/// An empty exhibitUid keeps the previous exhibit, or falls back to the first map's exhibit
	/// when none was ever set. A null or empty levelUid lets OnShow auto-select a level.
	/// </summary>
	public void SetExhibitUid(string exhibitUid, string levelUid) {
		if (string.IsNullOrEmpty(exhibitUid)) {
			this.exhibitUid = string.IsNullOrEmpty(this.exhibitUid) ? maps[0].exhibitUid : this.exhibitUid;
		} else {
			this.exhibitUid = exhibitUid;
		}
		this.levelUid = levelUid;
	}

	protected override bool ShouldCloseWhenTouchingOutside () {
		return false;
	}

	public override void OnShow () {
		WorldCameraDisableOnFullscreen.SetFullscreenMenu(gameObject);
		cachedSlots = new Dictionary<string, IEnumerable<SlotData>>();
		SetGoPanelVisibility(false);
		selectedLevel = null;
		UpdateNavigationButtons();

		// Throws if exhibitUid has no island config, so Init must already have run.
		currentIsland = islandConfigsByExhibit[exhibitUid];
		// Storing the island's Order lets UpdateCurrentMap look the island up again in
		// sortedIslandConfigs.
		currentState = currentIsland.Order;

		foreach (LevelSelectionMapController map in maps) {
			map.SetLockedController(lockedBubbleController);

			if (map.exhibitUid.Equals(exhibitUid)) {
				currentMap = map;
				currentMap.SetDefaultLevelUid(levelUid);
				currentMap.OnLevelSelected += OnLevelSelected;
				currentMap.OnShow();

				// In tutorial mode the first button is selected whether or not it is locked.
				if (tutorialMode) {
					currentMap.levelButtons[0].GetComponent<LevelSelectionButtonController>().Select();
				} else if (string.IsNullOrEmpty(levelUid)) { // only do automatic selection when no default is provided
					bool selected = false;
					// Scans from the last button back to the first and stops at the first button
					// whose SelectIfUnlocked returns true. With five buttons where only indices
					// 0–2 succeed, it tries 4 and 3, then stops at 2.
					for (int i = currentMap.levelButtons.Length - 1; !selected && i >= 0; i--) {
						selected = currentMap.levelButtons[i].GetComponent<LevelSelectionButtonController>().SelectIfUnlocked();
					}
				}
			}
		}
		UpdateNavigationButtons();
	}

	/// <summary>
	/// Requires a current map. Unsubscribing before the reference is dropped keeps a later OnShow
	/// from adding a second handler.
	/// </summary>
	public override void OnClose () {
		currentMap.OnLevelSelected -= OnLevelSelected;
		currentMap.OnClose();
		currentMap = null;
		ClearSlots();
	}

	/// <summary>
	/// Does nothing until a level is selected. With no tickets, the no-more-rolls modal gets
	/// StartLevel as its callback, so the start can be retried from there.
	/// </summary>
	public void StartLevel() {
		if (selectedLevel != null) {
			if (ticketManager.GetCurrentAmountOfTickets() > 0) {
				// The modal queue is locked before loading starts, and CloseWhenDone closes this
				// window once loading ends. The player is saved before disableSaving is raised,
				// and the ticket is consumed last.
				GeneralManager.Instance.ModalQueue.Lock();
				NotificationCenter.TriggerOnTourStarted(selectedLevel.Uid);
				WorldmapControls.SetTourExhibit(selectedLevel.ExhibitUid);
				LevelLoaderConfig config = GeneralManager.Instance.LoadLevel(selectedLevel);
				config.OnLoadingEnd += CloseWhenDone;
				playerManager.Save();

				playerManager.disableSaving = true;

				ticketManager.ConsumeTicket(tutorialMode);
			} else {
				dialogModalManager.ShowNoMoreRollsModal(StartLevel, selectedLevel.Uid);
			}

		}
	}

	/// <summary>
	/// Keeps the world camera disabled and hides the museum UI, if it exists at that scene path,
	/// before closing.
	/// </summary>
	public void CloseWhenDone(LevelLoaderConfig loading){
		WorldCameraDisableOnFullscreen.ForceStayDisabled();
		// hide museums ui
		GameObject ui = GameObject.Find("/MuseumScene/UI");
		if (ui != null) {
			ui.SetActive(false);
		}
		Close();
	}

	public void OnLevelSelected(PBConfig.LevelConfig levelConfig){
		selectedLevel = levelConfig;
		SetGoPanelVisibility(true);
		// Old slot cells are destroyed before the new level's slots are built.
		ClearSlots();
		RefreshSlots();
	}

	public void NextIsland () {
		UpdateCurrentMap();
		UpdateNavigationButtons();
	}

	public void PreviousIsland () {
		UpdateCurrentMap();
		UpdateNavigationButtons();
	}

	/// <summary>
	/// Besides hiding the close control and blocking dismissal, tutorial mode hides the go panel
	/// and makes OnShow select the first level. It must therefore be called before OnShow.
	/// </summary>
	public void EnableTutorialMode () {
		tutorialMode = true;
		Extensions.FindInChildren(gameObject, "Close_Image").SetActive(false);
		allowDismiss = false;
	}

	/// <summary>
	/// Closes the previous map and picks the island whose Order equals currentState. TryGetValue
	/// leaves currentIsland null when no island has that Order, which clears exhibitUid and
	/// unsubscribes every map. The go panel is hidden because the earlier selection belonged to the
	/// old map.
	/// </summary>
	private void UpdateCurrentMap () {
		if (currentMap != null) {
			currentMap.OnClose();
		}

		sortedIslandConfigs.TryGetValue(currentState, out currentIsland);

		if (currentIsland != null) {
			exhibitUid = currentIsland.ExhibitId;
			foreach (LevelSelectionMapController map in maps) {
				if (map.exhibitUid.Equals(exhibitUid)) {
					currentMap = map;
					currentMap.OnLevelSelected += OnLevelSelected;
					currentMap.OnShow();
				} else {
					map.OnLevelSelected -= OnLevelSelected;
				}
			}
		} else {
			exhibitUid = null;
			foreach (LevelSelectionMapController map in maps) {
				map.OnLevelSelected -= OnLevelSelected;
			}
		}

		SetGoPanelVisibility(false);
	}

	private void UpdateNavigationButtons () {
		nextButton.gameObject.SetActive(false);
		previousButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Destroy is deferred to the end of the frame, so the child count stays valid through the
	/// reverse loop. UnloadUnusedAssets then frees assets that no cell references any more.
	/// </summary>
	private void ClearSlots () {
		Transform content = slotsContent.transform;
		int count = content.childCount;
		for (int i = count - 1; i >= 0; i--) {
			Destroy(content.GetChild(i).gameObject);
		}
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Needs selectedLevel and the cache from OnShow. The first selection of a level asks for three
	/// random available slots for the current exhibit; later selections reuse that list.
	/// </summary>
	private void RefreshSlots () {
		IEnumerable<SlotData> slots = null;
		if (!cachedSlots.ContainsKey(selectedLevel.Uid)) {
			cachedSlots[selectedLevel.Uid] = collectionManager.GetRandomAvailableSlots(exhibitUid, selectedLevel.Uid, 3);
		}
		slots = cachedSlots[selectedLevel.Uid];

		foreach (SlotData slot in slots) {
			GameObject slotCellGO = GameObject.Instantiate(slotCellPrefab) as GameObject;
			slotCellGO.transform.SetParent(slotsContent.transform, false);
			LevelSelectionSlotController slotCell = slotCellGO.GetComponent<LevelSelectionSlotController>();
			slotCell.Init(slot);
		}
	}

	/// <summary>
	/// The go panel never shows in tutorial mode.
	/// </summary>
	private void SetGoPanelVisibility (bool visible) {
		goButtonPanel.SetActive(visible && !tutorialMode);
	}
}
