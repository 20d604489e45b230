/*
 * Gathers shared services from the GeneralManager singleton in Awake, loads saved buildings and
 * feeds the current museum time to time-driven managers in Start, then advances the ticket,
 * notification and daily-snap managers with that time every frame. As the purchaser of shop items,
 * the generic Purchase checks workers for buildings, spends the price through PlayerManager and
 * hands off to a type-specific overload, which either places a new object through PlacementManager
 * or starts work on an existing scene object found by its uid name.
 */
using System.Collections.Generic;
using UnityEngine;
using PBConfig;

public class MuseumManager : MonoBehaviour, IPurchaser
{
	private PlayerManager playerManager;
	private PlacementManager placementManager;
	private IMuseum museum;
	private PlayerObjectivesManager playerObjectivesManager;
	private IDialogModalManager dialogModalManager;
	private TicketManager ticketManager;
	private ITimeManager timeManager;
	private ILocalNotificationManager localNotificationManager;

	public MuseumManager ()
	{
	}

	private void Awake ()
	{
		playerManager = Singleton<GeneralManager>.Instance.GetComponent<PlayerManager> ();
		// PlacementManager is expected on the same GameObject; the localization manager is given
		// to it here in Awake so buildings loaded in Start receive it.
		placementManager = GetComponent<PlacementManager> ();
		museum = Singleton<GeneralManager>.Instance.Player.Museum;
		playerObjectivesManager = Singleton<GeneralManager>.Instance.PlayerObjectivesManager;
		timeManager = Singleton<GeneralManager>.Instance.TimeManager;
		Singleton<GeneralManager>.Instance.LuaManager.SetLocks (Singleton<GeneralManager>.Instance.LockManager);
		dialogModalManager = FindObjectOfType<DialogModalManager> ();
		ticketManager = Singleton<GeneralManager>.Instance.TicketManager;
		localNotificationManager = Singleton<GeneralManager>.Instance.LocalNotificationManager;
		placementManager.SetLocalizationManager (Singleton<GeneralManager>.Instance.LocalizationManager);
	}
	
	private void Start ()
	{
		placementManager.LoadBuildings ();
		// Both managers get the museum time before ConsumeMuseumTime runs, so they see the value
		// as it stood before it was consumed.
		ticketManager.Update (timeManager.GetMuseumTime ());
		localNotificationManager.Update(timeManager.GetMuseumTime());
		timeManager.ConsumeMuseumTime ();
		Singleton<GeneralManager>.Instance.UpdateUserProperties ();
		InitManagers();
	}
	
	private void InitManagers ()
	{
		
	}
	
	private void Update ()
	{
		if (ticketManager != null) {
			ticketManager.Update (timeManager.GetMuseumTime ());
		}
		if (localNotificationManager != null) {
			localNotificationManager.Update (timeManager.GetMuseumTime ());
		}
		Singleton<GeneralManager>.Instance.DailySnapManager.Update (timeManager.GetMuseumTime ());
	}
	
	private void CloseMarket ()
	{
	}
	
	public void Purchase (IShopItem item)
	{
		CloseMarket ();
		Price price = null;
		bool isBuilding = false;
		
		if (item is IBuildingConfig) {
			// Buildings are charged their first Prices entry; any item that is not a building is
			// read as a DecorationConfig.
			price = (item as IBuildingConfig).Prices [0]; // the price depends on the upgrade level
			isBuilding = true;
		} else {
			price = (item as DecorationConfig).Price;
		}
		
		// Only buildings need a free worker; decorations go straight to spending.
		bool canConstructOrUpgrade = !isBuilding || (isBuilding && playerManager.CanConstructOrUpgrade ());
		if (canConstructOrUpgrade) {
			if (playerManager.Spend(price)) {
				if (item is ParkingLotConfig) {
					// The cast gives the argument the static type ParkingLotConfig, so the call
					// binds to that overload instead of recursing into Purchase(IShopItem).
					Purchase (item as ParkingLotConfig);
				} else if (item is ShopConfig) {
					Purchase (item as ShopConfig);
				} else if (item is DecorationConfig) {
					Purchase (item as DecorationConfig);
				}
			} else {
				dialogModalManager.ShowNoMoreCurrencyModal (price, null);
			}
		} else {
			dialogModalManager.ShowNoMoreWorkers (item.Name);
		}
	}
	
	
	
	public void Purchase (ExhibitConfig exhibit)
	{
		GameObject exhibitGameObject = GameObject.Find (exhibit.Uid);
		ExhibitManager exhibitManager = exhibitGameObject.GetComponent<ExhibitManager> ();
		exhibitManager.Expand ();
	}
	
	public void Purchase (ParkingLotConfig shop)
	{
		placementManager.AddParkingLot (shop);
	}
	
	public void Purchase (ShopConfig shop)
	{
		placementManager.AddShop (shop);
	}
	

	public void Purchase (DecorationConfig decoration)
	{
		placementManager.AddDecoration (decoration);
		museum.CoinsSpentDecorations++;

		// One objective update per currency in the price, carrying its amount; a currency key X is
		// passed quoted as 'X'.
		foreach(KeyValuePair<string,long> price in decoration.Price.Currencies)
		{

			Dictionary<string,object> dicOfParams = new Dictionary<string, object>() {{"currencyType", string.Format("'{0}'",price.Key)}};
			
			playerObjectivesManager.TrackProgress(ObjectiveMessages.DECO_PURCHASED, price.Value, dicOfParams);
		}
	}
	
	public void Purchase (BankConfig bank)
	{
		GameObject bankGameObject = GameObject.Find (bank.Uid);
		BuildingState buildingState = bankGameObject.GetComponent<BuildingState> ();
		buildingState.StartConstruction ();
	}
	
	public void Purchase (LabConfig lab)
	{
		GameObject labGameObject = GameObject.Find (lab.Uid);
		BuildingState buildingState = labGameObject.GetComponent<BuildingState> ();
		buildingState.StartConstruction ();
	}

	public void OnBackButton ()
	{
	}
	
}
