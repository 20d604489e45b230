using System.Collections.Generic;
using PBConfig;
using UnityEngine;

/// <summary>
/// The parking lot on the map. For its island's NPCDirector it brings one transport at a time: the
/// transport unloads its visitors as a wave, waits until as many visitors wait for departure as it
/// brought, and takes them away.
/// </summary>
public class ParkingLotState : BuildingState, IParkingLotState
{
    private const string CONTEXT_MENU_PREFAB = "ParkingLot_Context_P";

    private INPCDirector npcDirector;
    private Dictionary<string, GameObject> parkingSpots;
    private TransportState transport;
    private ParkingVehicleState vehicleState = ParkingVehicleState.EMPTY;
    private int visitorsForDeparture;

    public ParkingLot ParkingLot
    {
        get { return (ParkingLot)building; }
    }

    public ParkingLotConfig ParkingLotConfig
    {
        get { return ParkingLot.ParkingLotConfig; }
    }

    protected override Building CreateBuilding()
    {
        return new ParkingLot(config, museum, player, gameObject.name, uniqueId, this, playerManager, Singleton<GeneralManager>.Instance.LockManager,
            buildingManager, GeneralManager.Instance.LocalNotificationManager, localizationManager);
    }

    protected override string GetContextMenuPrefab()
    {
        return CONTEXT_MENU_PREFAB;
    }

    protected override void ShowContextMenu()
    {
        contextManager.Show(GetContextMenuPrefab(), GetContextMenuPosition(), this);
    }

    public void SetNPCDirector(INPCDirector director)
    {
        npcDirector = director;
    }

    /// <summary>
    /// The director's spots by name; each transport gets them to find its place.
    /// </summary>
    public void SetParkingSpots(Dictionary<string, GameObject> parkingSpots)
    {
        this.parkingSpots = parkingSpots;
    }

    /// <summary>
    /// The director takes the lot once it is ready for visits, and visitors come out at the entrance
    /// that the lot's model carries, so both must be in place.
    /// </summary>
    public bool IsReadyToStartSpawningTransports()
    {
        return npcDirector != null && prefabDownloaded;
    }

    public bool CanSpawnTransport()
    {
        return vehicleState == ParkingVehicleState.EMPTY && IsReadyToStartSpawningTransports();
    }

    /// <summary>
    /// Creates one of the lot's transports and sends it along one of its paths to the lot.
    /// </summary>
    public void SpawnTransport(int numberOfVisitors)
    {
        List<string> prefabs = ParkingLotConfig.TransportPrefabs;
        List<string> paths = ParkingLotConfig.PossiblePaths;
        GameObject transportGO = (GameObject)Instantiate(MinoVo.Util.LoadPrefab(prefabs[Random.Range(0, prefabs.Count)]));
        transportGO.transform.parent = transform;

        transport = transportGO.GetComponent<TransportState>();
        transport.NumberOfVisitors = numberOfVisitors;
        transport.SetParkingSpots(parkingSpots);
        transport.OnTransportArrieve += OnTransportArrieve;
        transport.OnTransportDeparture += OnTransportDeparture;
        vehicleState = ParkingVehicleState.APPROACHING;
        transport.MoveToParking(this, paths[Random.Range(0, paths.Count)]);
    }

    public bool IsTransportOnDock()
    {
        return vehicleState == ParkingVehicleState.DOCKED;
    }

    public bool IsTransportOnHisWay()
    {
        return vehicleState == ParkingVehicleState.APPROACHING;
    }

    /// <summary>
    /// Visitors that left through this lot wait for its transport; a docked transport leaves with
    /// them once they are as many as it brought.
    /// </summary>
    public void AddVisitorsForDeparture(int numberOfVisitors)
    {
        visitorsForDeparture += numberOfVisitors;
        if (vehicleState == ParkingVehicleState.DOCKED && visitorsForDeparture >= transport.NumberOfVisitors)
        {
            visitorsForDeparture -= transport.NumberOfVisitors;
            // Set first: a transport may report its departure at once.
            vehicleState = ParkingVehicleState.LEAVING;
            transport.MoveAwayFromParking();
        }
    }

    void OnTransportArrieve(TransportState transport)
    {
        vehicleState = ParkingVehicleState.DOCKED;
        npcDirector.SpawnWaveOfVisitors(this, transport.NumberOfVisitors);
    }

    void OnTransportDeparture(TransportState transport)
    {
        Destroy(transport.gameObject);
        this.transport = null;
        vehicleState = ParkingVehicleState.EMPTY;
    }
}
