using UnityEngine;
using UnityEngine.UI;
using PBConfig;

/**
 * Custom UIButton within a collection of the same type, to fire event OnSelect whenever one
 * of them is selected.
 */
public class MarketCategoryButtonController : MonoBehaviour {
    /**
     * The thumbnai image to show.
     */
    // The thumbnail object on the screen.
    public Image thumbnail;

    /**
     * The corresponding category config.
     */
    private MarketCategoryConfig category;

    /**
     * Event the button will fire whenever selected.
     */
    public delegate void SelectDelegate(MarketCategoryConfig category);
    
    public event SelectDelegate OnSelect;

    void Awake() {
    }

	/**
	 * Set the category controlled.
	 */
	public void SetCategory(MarketCategoryConfig category) {
		// Must be set before RefreshScreen or OnClick, which read it.
		this.category = category;
	}

    /**
     * Called after the selected value has changed to refresh Ui.
     */
    public void RefreshScreen() {
        RemoteAssetLoader loader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
        // The load is not kept or cancelled, so calling again starts another load and whichever
        // finishes last sets the icon.
        loader.LoadAssetAsync<Sprite>(category.Icon, OnImageLoaded, AssetDownloadManager.Priority.NORMAL, (RemoteAssetLoader.ProgressCallback)null);
	}

    /**
     * Callback function for button clicked.
     * Will fire OnSelect.
     */
    public void OnClick() {
        if (OnSelect != null) {
            OnSelect(category);
        }
    }

    /**
     * Callback function for loaded category icon.
     */
    void OnImageLoaded(UnityEngine.Object sprite) {
        if (sprite != null) {
            // A loaded object that is not a Sprite sets the icon to null.
            thumbnail.sprite = sprite as Sprite;
        }
    }
}
