/*
 * A modal dialog with an NPC portrait, title, message and one call-to-action button. The first
 * Init ties it to a Dialog and optionally a building, so each show takes the next dialog step and
 * its take-me-there target. The second Init shows fixed localised texts and clears both, so
 * showing moves no step and the button only closes. Both turn on the NPC child whose name equals
 * NPCId and turn off every other NPC.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogModalController : WindowController {

	public Text titleText;
	public Text messageText;
	public RectTransform NPCs;
	public LocalizedText buttonText;

	private Dialog dialog;
	private IBuildingState buildingState;

	private TakeMeThere takeMeThere;
	private string takeMeThereParam;
    private string takeMeThereUid;

	/// <summary>
	/// The TakeMeThere service is cached once for OnCallToAction.
	/// </summary>
	void Awake()
	{
		takeMeThere = GeneralManager.Instance.TakeMeThere;
	}

	/// <summary>
	/// Each show moves the dialog on one step. The step's first line is the title and its second is
	/// the message. When a building is set, "&lt;name&gt;" becomes the building's localised name.
	/// </summary>
	public override void OnShow()
	{
		if(dialog != null)
		{
			DialogStep dialogStep = dialog.NextStep();

			if (dialogStep != null)
			{
				string title = dialogStep.NextLine();
				string message = dialogStep.NextLine();

				if (buildingState != null)
				{
					string animalName = GeneralManager.Instance.LocalizationManager.getLocalizedText(buildingState.BuildingConfig.Name);

					message = message.Replace("<name>", animalName);
					title = title.Replace("<name>", animalName);
				}

				this.messageText.text = message;
				this.titleText.text = title;

				takeMeThereParam = dialogStep.TakeMeThereParam;
				takeMeThereUid = dialogStep.TakeMeThereUid;
			}
		}
	}

	public void Init(Dialog dialog, IBuildingState buildingState, string NPCId)
	{
		this.dialog = dialog;
		this.buildingState = buildingState;

		buttonText.SetTextId("DIALOG_TAKEMETHERE") ;

		foreach(Transform t in NPCs)
		{
			GameObject NPC = t.gameObject;
            NPC.SetActive(NPC.name == NPCId);
		}
	}

	public void Init(string titleId, string messageId, string NPCId, string buttonTextId)
	{
		this.dialog = null;
		this.buildingState = null;

		this.titleText.text = GeneralManager.Instance.LocalizationManager.getLocalizedText(titleId);
		this.messageText.text = GeneralManager.Instance.LocalizationManager.getLocalizedText(messageId);
		buttonText.SetTextId(buttonTextId);


		foreach(Transform t in NPCs)
		{
			GameObject NPC = t.gameObject;
			NPC.SetActive(NPC.name == NPCId);
		}
	}

	/// <summary>
	/// Navigation runs only when a building is set: a non-empty uid from the current step wins over
	/// the building's own uid. The window closes in every case.
	/// </summary>
	public void OnCallToAction()
	{
		if(buildingState != null)
		{
			string uid = this.buildingState.BuildingConfig.Uid;
            if (!string.IsNullOrEmpty(takeMeThereUid))
            {
                uid = takeMeThereUid;
            }

			takeMeThere.GoTo(uid, takeMeThereParam);
		}
		
		Close();
	}
}
