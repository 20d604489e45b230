/*
 * Builds a table, keyed by level order, of the levels whose exhibit UID equals exhibitUid. It then
 * maps levelButtons onto that table by position: the first button is order 1, the second order 2,
 * and so on. OnShow wires each matched button, applies its lock state from the lock manager and
 * preselects the default level if that level is unlocked. A button selection comes back into
 * SelectLevel, which clears the other buttons and raises OnLevelSelected with that level's config.
 * OnClose drops the listeners and unhooks the buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using PBConfig;

/**
 * Logic for LevelSelectionMapController.
 */
public class LevelSelectionMapController : MonoBehaviour {

    /* Event fired when a level has been selected.
     * PARAM: LevelConfig for selected level.
     */
    public delegate void LevelSelected(LevelConfig levelConfig);
    /**
     * Exhibit UID to populate level maps for.
     */
    public string exhibitUid;

    public event LevelSelected OnLevelSelected;

    /**
     * Buttons representing all levels in the exhibit.
     */
    public Button[] levelButtons;

    private IConfig config;
    private IDictionary levelConfigs;
    /// <summary>
    /// Keyed by LevelConfig.Order and filled once in Awake, so exhibitUid must be set before Awake
    /// runs.
    /// </summary>
    private IDictionary<int, LevelConfig> sortedLevelConfig;
    private int STATE;
    private string defaultLevelUid;

    // The handler to handle locked map.
    private LevelSelectLockedController lockedController;

    /* Enumeration of different states for button. */
    private enum ButtonState {
        LOCKED,
        UNLOCKED,
        UNSELECTED
    };

	// Use this for initialization
	void Awake() {
        sortedLevelConfig = new Dictionary<int, LevelConfig>();
        config = ConfigProvider.GetConfig();
        levelConfigs = config.Get<LevelConfig>();
        foreach (LevelConfig levelConfig in levelConfigs.Values) {
            if (levelConfig.ExhibitUid.Equals(exhibitUid)) {
                // Dictionary.Add throws if two levels of the exhibit share an Order value.
                sortedLevelConfig.Add(levelConfig.Order, levelConfig);
            }
        }
    }

    public void SetLockedController(LevelSelectLockedController lockedController) {
        this.lockedController = lockedController;
    }

    public void SetDefaultLevelUid(string levelUid) {
        this.defaultLevelUid = levelUid;
    }

    public void OnShow() {
        int levelOrder = 1;
        ILockManager lockManager = Singleton<GeneralManager>.Instance.LockManager;
        foreach (Button button in levelButtons) {
            if (sortedLevelConfig.ContainsKey(levelOrder)) {
                LevelSelectionButtonController buttonController = button.GetComponent<LevelSelectionButtonController>();
                LevelConfig levelConfig = sortedLevelConfig[levelOrder];
                buttonController.Deselect();
                buttonController.SetLevel(levelOrder);
                buttonController.SetLockedController(lockedController);
                // Each OnShow call adds one more subscription, and OnClose removes one.
                buttonController.OnLevelSelected += SelectLevel;
                if (lockManager.IsMiniLevelLocked(levelConfig.Uid)) {
                    string lockReason = lockManager.MiniLevelLockedReasonText(levelConfig.Uid);
                    buttonController.SetLocked(true, lockReason);
                } else {
                    buttonController.SetLocked(false, string.Empty);
                    if (levelConfig.Uid.Equals(defaultLevelUid)) {
                        // Select raises the button's event into SelectLevel, so outside listeners
                        // receive the default level's config just as they would from a click.
                        buttonController.Select();
                    }
                }
            }
            // The counter advances for every button, so a button whose position has no config is
            // left untouched. With 5 buttons and orders 1 to 3 configured, buttons 4 and 5 are
            // skipped.
            levelOrder++;
        }
    }

    public void OnClose() {
        OnLevelSelected = null;
        int levelOrder = 1;
        foreach (Button button in levelButtons) {
            if (sortedLevelConfig.ContainsKey(levelOrder)) {
                LevelSelectionButtonController buttonController = button.GetComponent<LevelSelectionButtonController>();
                buttonController.OnLevelSelected -= SelectLevel;
            }
            levelOrder++;
        }
    }

    public void SelectLevel(int index) {
        int levelOrder = 1;
        foreach (Button button in levelButtons) {
            // Deselects every other button, including ones with no config.
            if (levelOrder != index) {
                LevelSelectionButtonController buttonController = button.GetComponent<LevelSelectionButtonController>();
                buttonController.Deselect();
            }
            levelOrder++;
        }
        // An index with no matching config raises no event.
        if (sortedLevelConfig.ContainsKey(index)) {
            LevelConfig levelConfig = sortedLevelConfig[index];
            if (OnLevelSelected != null) {
                OnLevelSelected(levelConfig);
            }
        }
    }
}
