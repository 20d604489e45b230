/*
 * Fills one shop cell with an item's name and either its price or, when the lock manager reports
 * it locked, a lock note and reason text, and raises OnSelect on click only for unlocked items.
 * SetShopItem and SetLockManager must both be called before RefreshScreen.
 */
using UnityEngine;
using UnityEngine.UI;
using PBConfig;

public class MarketShopItemCellController : MonoBehaviour
{
	public Image thumbnail;
	public Text title;
	public Text price;

    public delegate void SelectDelegate(IShopItem item);
    public event SelectDelegate OnSelect;

    private IShopItem shopItem;
	private LockManager lockManager;
	private bool locked;

    public void SetShopItem(IShopItem item)
    {
        shopItem = item;
	}

	public void SetLockManager(LockManager lockManager)
	{
		this.lockManager = lockManager;
	}

    public void RefreshScreen()
    {
		title.text = shopItem.Name;
		locked = lockManager.IsLocked(shopItem.Uid);
		if(!locked)
		{
			if (shopItem is IBuildingConfig)
			{
				IBuildingConfig bc = shopItem as IBuildingConfig;
				ShowPrice(bc);
			}
			else
			{
				DecorationConfig dc = shopItem as DecorationConfig;
				ShowPrice(dc);
			}
		}
		else
		{
			title.text += "\n Locked";
			price.text = lockManager.LockedReasonText(shopItem.Uid, LockTargetType.Building);
		}
	}

    public void OnClick()
    {
        // locked holds the value from the last RefreshScreen, so a click before any refresh counts
        // as unlocked.
        if (OnSelect != null && !locked)
            OnSelect(shopItem);
	}

    private void ShowPrice(IBuildingConfig item)
    {
        price.text = string.Empty;
        
		// Only the first price entry is shown, and each currency is appended as "amount name".
		foreach(System.Collections.Generic.KeyValuePair<string, long> pair in item.Prices[0].Currencies)
		{
			price.text += pair.Value + " " + pair.Key;
		}
    }

	private void ShowPrice(DecorationConfig item)
    {
        price.text = string.Empty;
		foreach(System.Collections.Generic.KeyValuePair<string, long> pair in item.Price.Currencies)
		{
			price.text += pair.Value + " " + pair.Key;
		}
    }
}
