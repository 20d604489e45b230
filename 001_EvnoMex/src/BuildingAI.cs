/*
 * Answers visiting NPCs' questions about a building, reading type and readiness from the attached
 * BuildingState and turning entrance spots into world and navmesh positions.
 */
using UnityEngine;

using System.Collections.Generic;

public class BuildingAI : MonoBehaviour, IBuildingAttraction {
	public bool allowWindowShopping;
	public bool needsALine;
    public Vector3 [] entranceSpot;
	public List<Transform> waitingLineSpots;
	public List<Transform> windowShoppingSpots; 
	private BuildingState buildinState;
	void Awake () {
		// Every query below needs a BuildingState on this GameObject.
		buildinState = gameObject.GetComponent<BuildingState>();
	}
	
	public BuildingType GetBuildingType () {
		return buildinState.BuildingType;
	}
	
	public bool IsReadyForVisits () {
		return buildinState.IsFinished () || buildinState.IsUpgrading();
	}
	
	public bool AllowsWindowShopping () {
		return allowWindowShopping;
	}
	
	public bool NPCNeedsToFormALine () {
		return needsALine;
	}
	
	public Vector3 GetNextLinePosition () {
		return waitingLineSpots[0].position;
	}


	public Vector3 GetEntrancePosition () {
					// Entrance spots are building-local; only the first is used.
					return transform.TransformPoint(entranceSpot [0]);
	}

	public Vector3 GetEntrancePositionInNavMesh () {
		Vector3 entranceSpot = GetEntrancePosition();
		NavMeshHit navMeshHit;
		// Searches 1000 units on the NPCPaths area only; on a miss the raw point is returned.
		if(NavMesh.SamplePosition(entranceSpot, out navMeshHit, 1000, 1 << NavMeshLayersInfo.NPCPaths)){
			entranceSpot = navMeshHit.position;
		}
		return entranceSpot;
	}
	
	GameObject IBuildingAttraction.gameObject {
		get {return this.gameObject; }
	}
}
