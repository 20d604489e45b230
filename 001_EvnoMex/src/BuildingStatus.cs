/*
 * Lifecycle states a building can report, from empty through construction and upgrading.
 */
using UnityEngine;

public enum BuildingStatus
{
	EMPTY,
	UNDER_CONSTRUCTION, 
	FINISHED,
	UPGRADING,
	COMPLETE_UPGRADE,
	COMPLETE_CONSTRUCTION
}
