/*
 * Builds Dialog objects for an NPC, each holding a single step that DialogManager picks from a
 * given category.
 */
using System;
using System.Collections.Generic;

public class DialogGenerator 
{
	DialogManager dialogManager;
	Random random;
	
	public DialogGenerator (DialogManager dialogManager)
	{
		this.dialogManager = dialogManager;
		random = new Random ();
	}

	public Dialog GenerateDialog( string NPCId, IDictionary<string, object> variables = null )
	{
		Dialog dialog = null;
		DialogStep dialogStep = null;
		// INFO is tried first and GENERAL is the fallback. Null is returned when neither yields a
		// step, for example when the randomly picked config fails its show limits or predicate.
		dialogStep = dialogManager.GetDialog (NPCId, DialogCategory.INFO, variables);

		if (dialogStep == null) {
			dialogStep = dialogManager.GetDialog (NPCId, DialogCategory.GENERAL, variables);
		}

		if (dialogStep != null) {
			dialog = new Dialog (dialogManager);
			dialog.AddDialogStep (dialogStep);
		}
		return dialog;	
	}

	public Dialog GenerateUpgradeDialog(string NPCId)
	{
		return GenerateDialogByCategory (NPCId, DialogCategory.UPGRADE);
	}

	public Dialog GenerateInfoDialog(string NPCId)
	{
		return GenerateDialogByCategory (NPCId, DialogCategory.INFO);
	}

	public Dialog GenerateDialogByCategory(string NPCId, DialogCategory category, IDictionary<string, object> variables = null)
	{
		// Unlike GenerateDialog, this always returns a Dialog. AddDialogStep drops a null step, so
		// the dialog may be empty and its GetCurrentStep then returns null.
		Dialog dialog = new Dialog (dialogManager);
		DialogStep dialogStep = dialogManager.GetDialog (NPCId, category, variables);
		dialog.AddDialogStep (dialogStep);
		return dialog;	
	}

	private bool UseGeneralPool()
	{
		return random.Next (1, 101) <= 75;
	}
}
