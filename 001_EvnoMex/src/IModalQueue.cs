using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/** Interface for a Modal Queue
 * 
 */
public interface IModalQueue
{
	//To be called by the DialogModalManager every update
	void Update();
	//Used by dialogs to enqueue an action to be called once they are opened
	void Enqueue(DialogModalManager.ModalAction modalAction);
	//Used to lock and unlock the queue
	void Lock();
	/// <summary>
	/// Lock/Unlock and TutorialLock/TutorialUnlock are separate pairs of calls.
	/// </summary>
	void Unlock();
	void TutorialLock();
	void TutorialUnlock();
	void SetDialogModalManager(IDialogModalManager dialogModalManager);
	/// <summary>
	/// Call these in pairs so OpenWindows returns to its earlier count.
	/// </summary>
	void IncreaseOpenWindows();
	void DecreaseOpenWindows();
	int OpenWindows
	{
		get;
	}
}
