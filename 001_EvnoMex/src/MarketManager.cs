/*
 * Builds the shop catalog from configuration. All shop, decoration, parking and exhibit configs
 * are pooled by building type, then the market config's category list sorts them into per-category
 * lists. Init must run CacheItemsFromConfig before CacheItemsPerCategory, because filling a
 * category reads the pooled items. GetCategories and GetCategoryForItemType also depend on fields
 * set in that second step. An item joins a category when the category lists its building type, it
 * isn't hidden from the shop and its tags pass the category's filter; each list is then sorted by
 * ShopOrder.
 */
using PBConfig;
using PBGame;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class MarketManager : IMarketManager 
{
	// Private variables.
	private Dictionary<string, List<LockItemConfig>> items;
	private Dictionary<LockItemConfig, bool> unlockStatus;
    private IConfig config;
    private Dictionary<BuildingType, List<IShopItem>> allShopItems;
    /// <summary>
    /// Maps category uid to its sorted items and is created on demand by FillCategory.
    /// </summary>
    private Dictionary<string, List<IShopItem>> itemsCached = null;

    private List<MarketCategoryConfig> categories;
    private MarketConfig marketConfig;
    private IDictionary marketCategories;
    
    public MarketManager(IConfig config)
	{
        this.config = config;
        itemsCached = null;
	}

	public void Init()
	{
		// Cache items from this island
		CacheItemsFromConfig();
        CacheItemsPerCategory();
	}

    public List<MarketCategoryConfig> GetCategories()
    {
        return categories;
    }

	public List<IShopItem> GetItemsByCategory(string categoryUid) 
	{
        if (itemsCached == null)
        {
            CacheItemsFromConfig();
        }

        // An unknown uid yields null rather than this empty list, because TryGetValue overwrites
        // the out variable. A known uid returns the cached list itself, so callers that modify it
        // change the cache.
        List<IShopItem> itemsToReturn = new List<IShopItem>();
        if (!itemsCached.TryGetValue(categoryUid, out itemsToReturn))
        {
        }
        return itemsToReturn;
	}

    private void CacheItemsPerCategory()
    {
        IDictionary marketConfigDict = config.Get<MarketConfig>();

        if(marketConfigDict != null)
        {
            // If several market entries exist, the last one enumerated is kept.
            foreach (MarketConfig market in marketConfigDict.Values)
            {
                marketConfig = market;
            }
        }

        if(marketConfig == null)
        {
            return;
        }

        marketCategories = config.Get<MarketCategoryConfig>();
        categories = new List<MarketCategoryConfig>();

        if (marketConfig.Categories == null)
            return;

        // Walk through categories, to build them
        foreach (string category in marketConfig.Categories)
        {
            // Category uids that are missing from the category config are skipped.
            if(marketCategories.Contains(category))
            {
                MarketCategoryConfig categoryConfig = (MarketCategoryConfig)marketCategories[category];
                categories.Add(categoryConfig);
                FillCategory(categoryConfig);
            }
        }
    }

    private void FillCategory(MarketCategoryConfig categoryConfig)
    {
        List<IShopItem> items = new List<IShopItem>();
        // Filter items to this category
        foreach (int itemType in categoryConfig.ItemsType)
        {
            if (allShopItems.ContainsKey((BuildingType) itemType))
            {
                List<IShopItem> allShopItemsOfType = allShopItems[(BuildingType) itemType];
                foreach(IShopItem item in allShopItemsOfType)
                {
                    if(!item.HideFromShop)
                    {
                        // Untagged items go into every category that lists their type. A tagged
                        // item needs at least one tag the category includes and doesn't exclude;
                        // tags {a, b} with Tags {a, b} and ExcludeTags {a} still qualify through
                        // b.
                        bool addItemToCategory = item.Tags == null || item.Tags.Count == 0;
                        if(!addItemToCategory)
                        {
                            foreach(string tag in item.Tags)
                            {
                                if(categoryConfig.Tags.Contains(tag))
                                {
                                    bool notInExclusionList = categoryConfig.ExcludeTags == null || 
                                        !categoryConfig.ExcludeTags.Contains(tag);
                                    if(notInExclusionList)
                                    {
                                        addItemToCategory = true;
                                        break;
                                    }
                                }
                            }
                        }

                        if (addItemToCategory)
                        {
                            items.Add(item);
                        }
                    }
                }
            }
        }

        if (itemsCached == null)
        {
            itemsCached = new Dictionary<string, List<IShopItem>>();
        }


        // List.Sort is not stable, so items that share a ShopOrder may come out in any order.
        items.Sort((item1, item2) => item1.ShopOrder.CompareTo(item2.ShopOrder));
        // A category listed twice in the market config is rebuilt and replaces its earlier entry.
        itemsCached[categoryConfig.Uid] = items;
    }
	
	private void CacheItemsFromConfig()
	{
        // Filled once; later calls keep this first snapshot of the configs.
        if(allShopItems == null)
        {
            allShopItems = new Dictionary<BuildingType, List<IShopItem>>();
            allShopItems[BuildingType.SHOP] = config.Get<ShopConfig>().Values.Cast<IShopItem>().ToList<IShopItem>();
            allShopItems[BuildingType.DECORATION] = config.Get<DecorationConfig>().Values.Cast<IShopItem>().ToList<IShopItem>();
            allShopItems[BuildingType.PARKING] = config.Get<ParkingLotConfig>().Values.Cast<IShopItem>().ToList<IShopItem>();
            allShopItems[BuildingType.EXHIBIT] = config.Get<ExhibitConfig>().Values.Cast<IShopItem>().ToList<IShopItem>();
        }
    }

    public string GetCategoryForItemType(int type)
    {
        // Returns the first category in the dictionary's enumeration order whose ItemsType
        // includes the type, or null if none does.
        foreach(MarketCategoryConfig categoryConfig in marketCategories.Values)
        {
            if(categoryConfig.ItemsType.Contains(type))
            {
                return categoryConfig.Uid;
            }
        }
        return null;
    }
}
