/*
 * Creates building GameObjects under buildingsHolder from saved records and from new purchases.
 * LoadBuildings maps each saved record's type to a prefab, instantiates it with the saved
 * transform, injects dependencies and initializes its IBuildingState, then initializes NPCs and
 * refreshes the HUD. AddBuilding casts a ray from the screen centre onto terrain or water, snaps
 * the hit to the nearest placeable NavMesh point, stores a new constructing record in the museum
 * and spawns a placeholder in placement mode. SetMuseum, SetTimeManager and SetLocalizationManager
 * feed fields these paths use directly, so they must be called first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Gestures.TransformGestures;
using PBConfig;
using PBGame;

public class PlacementManager : MonoBehaviour, IMuseumRequired,ITimeManagerRequired, IDecorationPredicates
{

	private const string PLACEHOLDER_PREFAB = "Placeholder";
	private IMuseum museum;
	public GameObject buildingsHolder;
	private ITimeManager timeManager;

	ILocalizationManager localizationManager;

	public PlacementManager ()
	{	
	}

	public void SetTimeManager (ITimeManager timeManager)
	{
		this.timeManager = timeManager;
	}

	public void SetMuseum (IMuseum museum)
	{
		this.museum = museum;
	}

	public void SetLocalizationManager(ILocalizationManager manager)
	{
		this.localizationManager = manager;
	}
	
	public void LoadBuildings ()
	{
		foreach (PBGame.PBBuilding building in museum.Buildings) {
			string prefab = null;
			
			// First creates the Building and rereferences the BuildingState interface
			switch ((BuildingType)building.Type) 
			{
			case BuildingType.EXHIBIT:
				prefab = BuildingsFactory.EXHIBIT_PREFAB;
				break;
			case BuildingType.DECORATION:
				prefab = BuildingsFactory.DECORATION_PREFAB;
				break;
			case BuildingType.TICKETBOOTH:
				prefab = BuildingsFactory.TICKETBOOTH_PREFAB;
				break;
			case BuildingType.SHOP:
				prefab = BuildingsFactory.SHOP_PREFAB;
				break;
			case BuildingType.LAB:
				prefab = BuildingsFactory.LAB_PREFAB;
				break;
			case BuildingType.PARKING:
				prefab = BuildingsFactory.PARKING_PREFAB;
				break;
			case BuildingType.BRIDGE:
				prefab = BuildingsFactory.BRIDGE_PREFAB;
				break;
			default:
				// Do nothing
				break;
			}
			// Records of any type without a case keep a null prefab and are skipped.
			if (prefab != null) {
				InstantiateBuildingFromSavedGame (prefab, building);
			}
		}
	
		Singleton<GeneralManager>.Instance.NPCManager.Init();
		var hud = (FindObjectOfType (typeof(MuseumHUD)) as MuseumHUD);
		if (hud != null) {
			hud.UpdateHUD ();
		}
	}

	private GameObject InstantiateBuilding(string prefab, PBGame.PBBuilding building){

			// Position, Rotation and Scale each need at least three values; rotation is read as
			// Euler angles in degrees.
			Vector3 position = new Vector3 (building.Position [0], building.Position [1], building.Position [2]);		
			Vector3 rotation = new Vector3 (building.Rotation [0], building.Rotation [1], building.Rotation [2]);

			// create GameObject
			GameObject prefabGO = MinoVo.Util.LoadPrefab (prefab);
			GameObject buildingGO = (GameObject)Instantiate (prefabGO, position, Quaternion.Euler (rotation));
			var buildingTransform=buildingGO.transform;
			buildingTransform.localScale = new Vector3(building.Scale[0], building.Scale[1], building.Scale[2]); // set scale
			// Assigning transform.parent keeps the world position, rotation and scale, so the
			// saved values act as world-space values.
			buildingTransform.parent = buildingsHolder.transform;

			return buildingGO;
	}

	private IBuildingState InstantiateBuildingFromSavedGame (string prefab, PBGame.PBBuilding building)
	{
		IBuildingState buildingState = null;
		
		// Any exception is logged and swallowed so one bad record does not stop the rest of
		// LoadBuildings; the returned state may then be null or partly set up.
		try {
			GameObject buildingGO = InstantiateBuilding (prefab, building);
			buildingState = buildingGO.GetComponent (typeof(IBuildingState)) as IBuildingState;


			// Dependencies, localization and the record are all attached before Init, and Update
			// runs once right after it.
			BuildingsFactory.InjectDependencies(buildingGO);
			buildingState.SetLocalizationManager(localizationManager);
			buildingState.SetBuildingDO (building);
			buildingState.Init ();
			buildingState.Update ();
		} catch (Exception e) {
			Debug.LogException (e);
		}
		
		return buildingState;
	}
	
	private GameObject InstantiateBuildingForPlacement (string prefab, PBGame.PBBuilding building)
	{

			Vector3 position = new Vector3 (building.Position [0], building.Position [1], building.Position [2]);		
			Vector3 rotation = new Vector3 (building.Rotation [0], building.Rotation [1], building.Rotation [2]);

			// create GameObject
			GameObject prefabGO = MinoVo.Util.LoadPrefab (PLACEHOLDER_PREFAB);
			GameObject placeholderGO = (GameObject)Instantiate (prefabGO, position, Quaternion.Euler (rotation));
			BuildingPlaceholder placeholder = placeholderGO.AddComponent<BuildingPlaceholder> ();

			placeholderGO.transform.parent = buildingsHolder.transform;

			placeholder.Building = building;
			placeholder.PlaceMode=true;

			placeholder.LoadPrefab (prefab, 1, new Placeholder.ResponseCallback (OnBuildingLoaded));

			// A Movable already in the prefab hierarchy is reused; otherwise one is added to the
			// placeholder root, and either way it is bound to the record.
			var movable = placeholderGO.GetComponentInChildren<Movable> ();
			if(movable == null)
			{
				movable = placeholderGO.AddComponent<Movable> ();
			}
			movable.SetBuilding (building);

			return placeholderGO;

	}
	
	private void OnBuildingLoaded (UnityEngine.Object prefab)
	{
	}
	
	private void AddBuilding (string uid, int type, string prefab, IShopItem shopItem)
	{
		Ray pointRay = Camera.main.ScreenPointToRay (new Vector3 (Screen.width / 2, Screen.height / 2, 0));
		RaycastHit hit;
		// Bit mask of both layers; e.g. Terrain at layer 8 and Water at 4 give 256 | 16 = 272.
		int layerMask = (1 << LayerMask.NameToLayer ("Terrain"));
		layerMask |= (1 << LayerMask.NameToLayer ("Water"));
		NavMeshHit closestHit;

		// Both the 1000-unit raycast and the NavMesh sample within 1000 units on PlaceableArea
		// must succeed; otherwise nothing is recorded or spawned.
		if (Physics.Raycast(pointRay, out hit, 1000f, layerMask) && NavMesh.SamplePosition (hit.point, out closestHit, 1000f, 1 << NavMeshLayersInfo.PlaceableArea)) {
			// Create building DO
			PBBuilding building = new PBBuilding ();
			building.Uid = uid;
			building.Type = type;
			// New buildings start constructing at upgrade level 0 with no rotation and unit scale.
			building.State = (int)BuildingState.CONSTRUCTING;
			building.UpgradeLevel = 0;
			building.Position = new List<float> () { closestHit.position.x, closestHit.position.y, closestHit.position.z };
			building.Rotation = new List<float> () { 0, 0, 0 };
			building.Scale = new List<float> () { 1, 1, 1 };
			

			// Add DO to Musem
			museum.AddBuilding (building);

			// Instantiate building and position it in the pointed position
			GameObject buildingGO = InstantiateBuildingForPlacement (prefab, building);
			// The placeholder is moved to the sampled NavMesh point, then placement mode and
			// camera focus are triggered for it.
			buildingGO.transform.position = closestHit.position; 

			NotificationCenter.TriggerOnPlacementMode(true);
			NotificationCenter.TriggerOnCameraFocus(closestHit.position, null);
		}
	}
	
	public void AddTicketBooth (ShopConfig shopConfig)
	{
		AddBuilding (shopConfig.Uid, (int)BuildingType.TICKETBOOTH, BuildingsFactory.TICKETBOOTH_PREFAB, shopConfig);
	}
	
	public void AddParkingLot (ParkingLotConfig shopConfig)
	{
		AddBuilding (shopConfig.Uid, (int)BuildingType.PARKING, BuildingsFactory.PARKING_PREFAB, shopConfig);
	}
	
	public void AddShop (ShopConfig shopConfig)
	{
		AddBuilding (shopConfig.Uid, (int)BuildingType.SHOP, BuildingsFactory.SHOP_PREFAB, shopConfig);
	}
	
	public void AddDecoration (DecorationConfig decorationConfig)
	{
		AddBuilding (decorationConfig.Uid, (int)BuildingType.DECORATION, BuildingsFactory.DECORATION_PREFAB, decorationConfig);
		// The purchase time read by HoursSinceLastPurchasedDeco is stored after placement.
		museum.LastDecoPurchaseDate = timeManager.GetCurrentDateTime ();

		NotificationCenter.TriggerOnDecorationPlaced(decorationConfig);

	}

	public uint HoursSinceLastPurchasedDeco
	{
		get
		{
			return MinoVo.Util.HoursSince(museum.LastDecoPurchaseDate);
		}
	}
}
