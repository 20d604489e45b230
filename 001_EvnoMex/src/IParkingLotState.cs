/*
 * Parking lot building state: exposes its GameObject, ParkingLot and ParkingLotConfig, receives an
 * NPC director and string-keyed parking spots, and controls the transports that carry visitors.
 */
using PBConfig;
using System.Collections.Generic;
using UnityEngine;

public interface IParkingLotState : IBuildingState
{
    GameObject gameObject { get; }

    ParkingLot ParkingLot { get; }

    ParkingLotConfig ParkingLotConfig { get; }

    void SetNPCDirector(INPCDirector director);

    bool CanSpawnTransport();

    void SpawnTransport(int numberOfVisitors);

    bool IsTransportOnDock();
    bool IsTransportOnHisWay();
    void AddVisitorsForDeparture(int numberOfVisitors);

    void SetParkingSpots(Dictionary<string, GameObject> parkingSpots);

    bool IsReadyToStartSpawningTransports();
}
