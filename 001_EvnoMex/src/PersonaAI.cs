/// <summary>
/// On bubble selection, resets the bubble and opens the dialog modal only while both a building and
/// a dialog are set. Clearing buildingDialog afterwards stops a later selection from reopening it.
/// </summary>
public class PersonaAI : NPCAI
{
	public IDialogRequired buildingDialog;
	public Dialog dialog;

	protected override void OnBubbleSpeechSelected()
	{
		bubbleSpeech.Reset();
		if (buildingDialog != null && dialog != null) {
			dialogModalManager.ShowDialogModal (dialog, (IBuildingState)buildingDialog, NPCId);
			buildingDialog = null;
		}
	}
}
