/*
 * Fills the help text each time the bubble is enabled, formatting the localized mastery string
 * with two counts: slots counted at the medal mastery level, and pictures in the DinoExhibit
 * region.
 */
using UnityEngine;
using UnityEngine.UI;

public class MasteryPicsInfoBubbleController : MonoBehaviour
{
	public Text help;

    private void OnEnable()
    {
        ICollectionManager cm = GeneralManager.Instance.CollectionManager;

        // Mastery Level 3, Right now we are hard coding up to 3
        int total = cm.TotalSlotsWithMinMastery(CollectionManager.MASTERY_MEDAL_LEVEL);
        int totalDinos = cm.TotalNumOfPicturesPerRegion("DinoExhibit");
        string text = GeneralManager.Instance.LocalizationManager.getLocalizedText("WORLDHUD_MASTERY_PICS");

        help.text = string.Format(text, total, totalDinos);
    }
}
