/*
 * Lets an IDialogModalManager be injected into an implementing object through a setter.
 */
using UnityEngine;

public interface IDialogModalManagerRequired
{
	void SetDialogModalManager(IDialogModalManager manager);
}
