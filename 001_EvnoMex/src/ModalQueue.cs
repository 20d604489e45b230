/*
 * Holds modal actions until nothing blocks them, where a block is an open window, a manual lock or
 * a tutorial lock. Enqueue shows an action at once only when unblocked and the queue is empty, so
 * queued actions keep their order. Update shows at most one queued action per call.
 */
using System.Collections.Generic;
public class ModalQueue : IModalQueue
{	
	public delegate void Action();

	Queue<DialogModalManager.ModalAction> actionQueue;
	public int OpenWindows { get { return openWindows; } }
	
	int openWindows;
	bool locked;

	IDialogModalManager dialogModalManager;
	bool tutorialLocked;

	public ModalQueue()
	{
		actionQueue = new Queue<DialogModalManager.ModalAction> ();
		openWindows = 0;
		locked = false;
		tutorialLocked = false;
	}

	public void SetDialogModalManager(IDialogModalManager dialogModalManager)
	{
		this.dialogModalManager = dialogModalManager;
	}

	public void Update()
	{
		if(!Locked())
		{
			if(actionQueue.Count > 0)
			{
				var action = actionQueue.Dequeue();
				// The manager is attached just before showing, so it may be set after actions were
				// queued.
				action.SetDialogModalManager(dialogModalManager);
				action.Show();
			}
		}
	}

	public void Enqueue(DialogModalManager.ModalAction modalAction)
	{
		if(Locked() || actionQueue.Count > 0)
		{
			actionQueue.Enqueue(modalAction);
		}
		else
		{
			modalAction.SetDialogModalManager(dialogModalManager);
			modalAction.Show();
		}
	}

	public void Lock()
	{
		locked = true;
	}

	public void Unlock()
	{
		locked = false;
	}

    public void TutorialLock()
    {
        tutorialLocked = true;
    }

    public void TutorialUnlock()
    {
        tutorialLocked = false;
    }

	public void IncreaseOpenWindows()
	{
		openWindows++;
	}

	public void DecreaseOpenWindows()
	{
		// Clamped at zero, so unmatched decreases cannot cancel out a later increase.
		if(openWindows > 0)
			openWindows--;
	}

	public bool Locked()
	{
		return openWindows > 0 || locked || tutorialLocked;
	}
}
