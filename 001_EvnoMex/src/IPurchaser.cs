/*
 * Purchase overloads for a shop item and for exhibit, shop, decoration, bank and lab configs.
 */
using UnityEngine;
using PBConfig;

public interface IPurchaser
{
	void Purchase(IShopItem shopItem);

	void Purchase(ExhibitConfig exhibit);
	void Purchase(ShopConfig exhibit);
	void Purchase(DecorationConfig exhibit);
	void Purchase(BankConfig exhibit);
    void Purchase(LabConfig exhibit);
}
