/*
 * Reusable two-button dialog loaded from the GenericModal_Panel resource. CreateTemporary builds
 * one, parents it under the first canvas found, marks it temporary and adds a background;
 * temporary instances are destroyed when disabled and ignore touches outside. Button presses
 * report 1 or 2 to the callback before closing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GenericModalController : WindowController
{
    public LocalizedText title;
    public LocalizedText message;
    public GameObject mainButton;
    public GameObject secondaryButton;
    public LocalizedText mainButtonText;
    public LocalizedText secondaryButtonText;

    private GenericModalResult callback;
    private bool specialDismiss = false;

    private bool isTemporary = false;

    public static GenericModalController CreateTemporary(string texId1, string texId2, GenericModalResult callback, string button1, string button2 = null, bool autoDestroy = false)
    {
        // The autoDestroy argument is passed into the specialDismiss slot of Create.
        GenericModalController controller = GenericModalController.Create(texId1, texId2, callback, button1, button2, autoDestroy);
        controller.FindCanvasAndAttach();
        controller.isTemporary = true;
        controller.CreateBackground();
        return controller;
    }

    private static GenericModalController Create(string title, string message, GenericModalResult callback, string mainButtonText, string secondaryButtonText = null, bool specialDismiss = false)
    {
        GameObject panelPrefab = Resources.Load<GameObject>("GenericModal_Panel");
        GameObject panelInstance =  Instantiate(panelPrefab) as GameObject;
        panelInstance.SetActive(true);

        GenericModalController controller = panelInstance.GetComponent<GenericModalController>();
        controller.Init(title, message, callback, mainButtonText, secondaryButtonText, specialDismiss);

        return controller;
    }

    public void FindCanvasAndAttach()
    {
        // Lookup order is an object named 2D_UI_Modals, then one named Canvas, then any Canvas;
        // with none found the modal stays unparented. SetParent with false keeps the prefab's
        // local layout, and SetAsLastSibling places it after its siblings so it draws above them.
        GameObject canvasGO = GameObject.Find("2D_UI_Modals");
        if(canvasGO == null) canvasGO = GameObject.Find("Canvas");
        if(canvasGO == null)
        {
            Canvas canvas = FindObjectOfType<Canvas>();
            if(canvas != null) canvasGO = canvas.gameObject;
        }
        if(canvasGO != null)
        {
            transform.SetParent(canvasGO.gameObject.transform, false);
            transform.SetAsLastSibling();
        }
    }

    public void Init(string title, string message, GenericModalResult callback, string mainButtonText, string secondaryButtonText = null, bool specialDismiss = false)
    {
        this.title.SetTextId(title);
        this.message.SetTextId(message);
        this.callback = callback;
        this.mainButtonText.SetTextId(mainButtonText);

        // The secondary button is shown only when its text is non-null.
        this.secondaryButton.SetActive(secondaryButtonText != null);
        this.secondaryButtonText.SetTextId(secondaryButtonText);

        this.specialDismiss = specialDismiss;
    }

    public void MainButtonPressed()
    {
        if (callback != null)
        {
            // The callback runs before Close.
            callback(1);
        }
        Close();
    }

    public void SecondaryButtonPressed()
    {
        if (callback != null)
        {
            callback(2);
        }
        Close();
    }

    public override void OnShow()
    {
 
    }

    public override void OnClose()
    {

    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if (isTemporary && gameObject != null)
        {
            // Any disable of a temporary instance destroys it.
            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
        mainButton = null;
        secondaryButton = null;
    }

    public override bool OnBackButtonPressed()
    {
        // Three outcomes: closes and returns true when dismissal is allowed and not special;
        // returns true without closing when specialDismiss is set; otherwise returns false.
        if(!specialDismiss && allowDismiss)
        {
            Close();
            return true;
        }

        return specialDismiss;
    }

    protected override bool ShouldCloseWhenTouchingOutside()
    {
        if (isTemporary)
        {
            return false;
        }


        return true;
    }

    public delegate void GenericModalResult(int buttonPressed);
}
