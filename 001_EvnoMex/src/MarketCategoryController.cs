using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using PBConfig;

/**
 * Controller for market category for scroll view.
 * You'll need to specify a Gameobject with a UIScrollable for the scroll view. The prefab will clone
 * it to the corresponding field so that you may scroll down the list.
 */
 public class MarketCategoryController : WindowController {
 	/**
 	 * The scroll view content the item cells are added to.
 	 */
    public GameObject scrollContent;

 	// Private variables.
 	IMarketManager marketManager;
 	string categoryUid;
    MuseumManager museumManager;
    LockManager lockManager;

    void Awake() {
 		marketManager = Singleton<GeneralManager>.Instance.MarketManager;
        museumManager = Object.FindObjectOfType<MuseumManager>();
        lockManager = Singleton<GeneralManager>.Instance.LockManager;
    }

    /**
     * Set the categoryUid in the controller. So that the item displayed matches this category.
     * Note: This is only used if you are controlling this category from UI.
     */
    public void SetCategory(string categoryUid) {
    	this.categoryUid = categoryUid;
    }

	/**
	 * Overloaded version of SetCategory that looks up the category for an item type.
	 */
	public void SetCategory(int itemType) {
		// Fetched again here because this overload may be called before Awake has run.
		marketManager = Singleton<GeneralManager>.Instance.MarketManager;
		categoryUid = marketManager.GetCategoryForItemType(itemType);
	}

    /**
     * Called after the windows is shown.
     */
    public override void OnShow() {
        // Clearing first stops cells from piling up when the window is shown again.
        ClearItem();
        RefreshScreen();
    }

    /* Refresh the market item scroll view screen. */
    private void RefreshScreen() {
        List<IShopItem> items = marketManager.GetItemsByCategory(categoryUid);
        foreach (IShopItem item in items) {
            // The prefab is loaded by name from Resources and must carry a
            // MarketShopItemCellController.
            GameObject newCell = GameObject.Instantiate(Resources.Load("Market_Shop_Item")) as GameObject;
            newCell.transform.parent = scrollContent.transform;
            // Keeps the prefab's x and y but sets z to zero, with unit scale and no rotation, so
            // the cell lies flat in the content after reparenting.
            newCell.transform.localPosition = new Vector3(newCell.transform.localPosition.x, newCell.transform.localPosition.y, 0);
            newCell.transform.localScale = new Vector3(1, 1, 1);
            newCell.transform.localRotation = Quaternion.identity;

            MarketShopItemCellController cellController = newCell.GetComponent<MarketShopItemCellController>();
            cellController.SetShopItem(item);
            cellController.SetLockManager(lockManager);
            cellController.RefreshScreen();
            cellController.OnSelect += OnSelectItem;
        }
    }

    /* Clear all child objects. */
    private void ClearItem() {
        foreach (Transform child in scrollContent.transform) {
             // Destroy is deferred to the end of the frame, so old cells still exist while the new
             // ones are added in the same OnShow.
             Destroy(child.gameObject);
        }
    }

    /* Handler for the select item event. */
    private void OnSelectItem(IShopItem item) {
        // A purchase happens on the first pick, with no confirmation, and the window then closes.
        museumManager.Purchase(item);
        Close();
    }
}
