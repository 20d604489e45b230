/*
 * Opens a context menu from a prefab name at a position for a building state, or closes it.
 */
using UnityEngine;

public interface IContextMenuManager
{

	void CloseContextMenu();

	void Show(string prefab, Vector3 position, BuildingState entity);
}
