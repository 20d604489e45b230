/*
 * Contract for a building that NPCs visit. It covers readiness, window shopping, whether visitors
 * must queue, and positions for the next line spot and the entrance.
 */
using UnityEngine;

public interface IBuildingAttraction
{
	GameObject gameObject
	{
		get;
	}

	BuildingType GetBuildingType();
	bool IsReadyForVisits();
	bool AllowsWindowShopping();
	bool NPCNeedsToFormALine();
	Vector3 GetNextLinePosition();
	Vector3 GetEntrancePosition();
	Vector3 GetEntrancePositionInNavMesh();
}
