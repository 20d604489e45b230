/*
 * Holds NavMesh area indices for NPC paths and placeable areas.
 */
using UnityEngine;

public class NavMeshLayersInfo
{
    public static int NPCPaths = 3;
    public static int PlaceableArea = 4;
}
