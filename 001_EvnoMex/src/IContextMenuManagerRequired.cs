/*
 * Lets an IContextMenuManager be injected into an implementing object through a setter.
 */
using UnityEngine;

public interface IContextMenuManagerRequired
{
	void SetContextMenuManager(IContextMenuManager contextManager);
}
