/*
 * Upgrade context menu with no members beyond ContextMenuController's own.
 */
using UnityEngine;

public class UpgradeContextMenu : ContextMenuController
{
    public UpgradeContextMenu ()
    {
    }
}
