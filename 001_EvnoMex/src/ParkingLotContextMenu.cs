/*
 * Parking lot context menu with only the inherited ContextMenuController behavior.
 */
using UnityEngine;

public class ParkingLotContextMenu : ContextMenuController
{
    public ParkingLotContextMenu ()
    {
    }
}
