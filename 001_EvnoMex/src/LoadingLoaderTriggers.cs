/*
 * Sets up the loading screen: on Start it fills the tip text with the next line of a captain's
 * loading-level tip, hiding the text if no dialog is found, and passes the animation-finish event
 * on to the notification center.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingLoaderTriggers : MonoBehaviour {
    public Text tipText;

    public void Start()
    {
        // With no tip text assigned, no dialog is requested.
        if (tipText != null)
        {
            DialogManager dialogManager = Singleton<GeneralManager>.Instance.DialogManager;
            DialogStep dialog = dialogManager.GetDialog("Captain", DialogCategory.LOADING_LEVEL_TIP, null);
            if (dialog != null)
            {
                tipText.gameObject.SetActive(true);
                tipText.text = dialog.NextLine();
            }
            else
            {
                tipText.gameObject.SetActive(false);
            }
        }
    }

    public void OnCaptainAnimationFinish()
    {
        NotificationCenter.TriggerOnLoaderDone();
    }
}
