/*
 * Minimal contract for a context menu that can be shown and closed.
 */
using UnityEngine;

public interface IContextMenu
{
	void Show();
	void Close();
}
