/*
 * Coordinates NPCs through permission checks, nearest building or entrance lookups by
 * BuildingType, agent registration, exit parking lots and visitor waves.
 */
using UnityEngine;

public interface INPCDirector {

    bool CanMakeSpecialAnimation();
    bool CanSpeakAtLocation(BuildingType loc);
    Vector3 GetClosestEntranceOfBuildingType(BuildingType buildingType, GameObject npc);
    IBuildingAttraction GetClosestBuilding(BuildingType buildingType, GameObject npc);
    bool CanILeave();
    void AddNPC(INPCAgent agent);
    IParkingLotState GetExitParkingLot(GameObject npc);

    /// <summary>
    /// Receives both the departing NPC and the parking lot GameObject.
    /// </summary>
    void NotifyDirectorOfLeaving(GameObject npc, GameObject parkingLot);

    void SpawnWaveOfVisitors(IParkingLotState parking, int amount);
    int GetMaxVisitorsNumberToShow();
}
