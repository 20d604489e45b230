/*
 * Holds per-node level data hidden from the Inspector, and runs in edit mode too: three animal
 * node-info lists, a zone, an index and a waypoint group.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class LevelNode : MonoBehaviour {

	[HideInInspector]
	public List<LevelNodeInfo>
		animalsWaypoint,
		animalsSpawnpoint,
		animalsIdlepoint;

	[HideInInspector]
	public Zone zone;

	[HideInInspector]
	public int
		index;

	private Vector3 lastPosition;

	[HideInInspector]
	public int waypointGroup = int.MinValue;
}
