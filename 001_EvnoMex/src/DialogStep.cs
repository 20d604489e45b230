using System.Collections.Generic;

/// <summary>
/// This class is in charge of provide the different lines of a dialog to the dialog modal.
/// </summary>
public class DialogStep
{
	private IList<string> lines;

	/// <summary>
	/// Stays null until the first NextLine call; that first call is what marks the dialog as read,
	/// so it happens once per instance.
	/// </summary>
	private IEnumerator<string> currentLine;

	private DialogCategory category;

	private string uid;

	private string title;

	private bool important;

	private DialogManager dialogManager;

	private string takeMeThereParam;
	private string takeMeThereUid;

	public DialogCategory Category { get { return category; } }
	public string Uid { get { return uid; } }
	public string Title { get { return title; } }
	public bool Important { get { return important; } }
	public string TakeMeThereParam { get{ return takeMeThereParam;} }
	public string TakeMeThereUid { get{ return takeMeThereUid;} }

	public DialogStep(string Uid, string title, IList<string> lines, DialogCategory category, bool important,DialogManager dialogManager
	                  ,string takeMeThereParam, string takeMeThereUid)
	{
		this.title = title;
		this.uid = Uid;
		this.lines = lines;
		this.category = category;
		this.dialogManager = dialogManager;
		this.currentLine = null;
		this.important = important;
		this.takeMeThereParam = takeMeThereParam;
		this.takeMeThereUid = takeMeThereUid;
	}

	/// <summary>
	/// Gets the next line of the dialog step.
	/// </summary>
	/// <returns>The next line.</returns>
	public string NextLine()
	{
		// A step with no lines yields null at once and is never marked as read.
		if(lines == null)
		{
			return null;
		}
		// Marking is put off to the first line shown, so a step that is built but never displayed
		// stays unread.
		if (currentLine == null)
		{
			currentLine = lines.GetEnumerator ();

			// we delay marking the dialog as read to (when showing the first line)
			dialogManager.MarkDialogAsRead(uid);
		}

		// After the last line this returns null, and since currentLine is never reset the step
		// cannot be replayed.
		if (currentLine.MoveNext())
		{
			// Lines hold localization keys, not display text.
			return Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText(currentLine.Current);
		}
		else
			return null;
	}
}
