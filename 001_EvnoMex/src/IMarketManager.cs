using System.Collections.Generic;
using PBConfig;

/**
* \brief Interface for managing the market
*/
public interface IMarketManager
{
	//Called after the config array is loaded in the marketmanager
	void Init();

	//Get MarketCategories
	List<MarketCategoryConfig> GetCategories();

	/*
	 * Gets the items inside the category identified by this uid
	*/
	List<IShopItem> GetItemsByCategory(string categoryUid);

	/**
	 * Get the MarketCategory this certain BuildingType belongs to
	 * returns null if itemtype is not found
	 **/
	string GetCategoryForItemType(int type);
}
