/*
 * A modal with a title, a message and one or two buttons. Init fills the texts and stores a
 * callback. Pressing a button passes 1 for the main button or 2 for the secondary one to the
 * callback, then closes. The secondary button is hidden when its text is null.
 */
using UnityEngine;
using UnityEngine.UI;

public class ErrorModalController : WindowController {

	public Text title;
	public Text message;
    public GameObject mainButton;
    public GameObject secondaryButton;
	public Text mainButtonText;
	public Text secondaryButtonText;

	private GenericModalResult callback;

    private bool specialDismiss;

	public void Init(string title, string message, GenericModalResult callback, string mainButtonText, string secondaryButtonText = null, bool specialDismiss = false)
	{
		this.title.text = title;
		this.message.text = message;
		this.callback = callback;
		this.mainButtonText.text = mainButtonText;
		
		secondaryButton.SetActive(secondaryButtonText != null);
		this.secondaryButtonText.text = secondaryButtonText;

        this.specialDismiss = specialDismiss;
	}

	public void MainButtonPressed()
	{
		if(callback != null)
			callback(1);
		Close();
	}

	public void SecondaryButtonPressed()
	{
		if(callback != null)
			callback(2);
		Close();
	}

	public override void OnShow()
	{

	}

	public override void OnClose()
	{
	}

	void OnDestroy()
	{
		mainButton = null;
		secondaryButton = null;
	}

    /// <summary>
    /// Without specialDismiss, back closes only when allowDismiss is set and reports whether it
    /// closed; with it, back is reported handled without closing.
    /// </summary>
    public override bool OnBackButtonPressed()
    {
        if(!specialDismiss && allowDismiss)
        {
            Close();
            return true;
        }
        else
        {
            return specialDismiss;
        }
    }

	/// <summary>
	/// The argument is 1 for the main button and 2 for the secondary one.
	/// </summary>
	public delegate void GenericModalResult(int buttonPressed);
}
