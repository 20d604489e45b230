/*
 * A level button on the selection map. When unlocked, it reports its level number to listeners and
 * shows its selected visual. When locked, it fills the shared lock popup with the stored reason
 * and opens it just above itself. SetLevel, SetLockedController and SetLocked should be called
 * before Select, which reads the level, the popup controller and the lock flag.
 */
using UnityEngine;
using UnityEngine.UI;
using PBConfig;

public class LevelSelectionButtonController : MonoBehaviour {

    public delegate void LevelSelected(int level);
    public event LevelSelected OnLevelSelected;

    public GameObject selectedState;
    public GameObject lockedState;
    public GameObject unlockedState;

    public Text levelName;

    public GameObject lockIcon;
    public Text lockReason;

    private int level;

    private bool locked;
    private string lockedReason;

    private LevelSelectLockedController lockedController;
    RectTransform rectTransform;

    void Awake() {
        lockIcon.SetActive(true);
        rectTransform = transform as RectTransform;
    }

    public void SetLevel(int level) {
        this.level = level;
    }

    public void SetLockedController(LevelSelectLockedController lockedController) {
        this.lockedController = lockedController;
    }

    public void Select() {
        if (!locked) {
            if (OnLevelSelected != null) {
                OnLevelSelected(level);
                // The selected visual appears only when at least one listener is attached.
                selectedState.SetActive(true);
            }
        } else {
            // Special logic for position
            Vector2 size = rectTransform.sizeDelta;
            // Raises the point by half the button height. For example, an anchored y of 100 and a
            // height of 60 give 130.
            Vector2 pos = new Vector2(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + (size.y / 2));
            lockedController.SetReason(lockedReason);
            lockedController.ShowAt(pos);
        }
    }

    public void Deselect() {
        selectedState.SetActive(false);
    }

    public void SetLocked(bool locked, string lockReason = "") {
        this.locked = locked;
        lockedState.SetActive(locked);
        unlockedState.SetActive(!locked);
        // The reason goes to the visible label and to the field that Select passes to the popup.
        this.lockReason.text = lockReason;
        this.lockedReason = lockReason;
    }

    /// <returns>True if the level is selected. Otherwise, returns false.</returns>
    public bool SelectIfUnlocked() {
        if (!locked) {
            if (OnLevelSelected != null) {
                OnLevelSelected(level);
                selectedState.SetActive(true);
            }
            // Returns true for any unlocked button, even when no listener is attached and nothing
            // is shown as selected.
            return true;
        }
        return false;
    }
}
