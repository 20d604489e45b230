/*
 * Holds an ordered list of dialog steps and walks it with an enumerator that is created lazily.
 * The first NextStep call starts the walk and bumps the manager's daily shown counter, so each
 * dialog counts once however many steps it has.
 */
using System.Collections.Generic;

public class Dialog 
{
	IList<DialogStep> steps;
	IEnumerator<DialogStep> currentStep;

	DialogManager dialogManager;

	public Dialog( DialogManager dialogManager)
	{
		steps = new List<DialogStep>();
		this.dialogManager = dialogManager;
	}

	public void AddDialogStep( DialogStep dialogStep )
	{
		if (dialogStep != null) {
			steps.Add (dialogStep);
		}
	}

	public DialogStep GetCurrentStep()
	{
		DialogStep dialogStep = null;
		if (steps.Count > 0) {
			// Before NextStep has been called, the first step is reported without moving the
			// enumerator.
			if (currentStep == null) {
				dialogStep = steps [0];
			} else {
				dialogStep = currentStep.Current;
			}
		}
		return dialogStep;
	}

	public DialogStep NextStep()
	{
		if (currentStep == null) {
			currentStep = steps.GetEnumerator ();
			dialogManager.IncrementDialogsShown ();
		}
		if (currentStep.MoveNext ()) {
			return currentStep.Current;
		} 
		return null;
	}
}
