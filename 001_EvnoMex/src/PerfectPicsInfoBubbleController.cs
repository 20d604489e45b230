/*
 * Fills the help text on enable, formatting the localized perfect-pictures string with two counts:
 * slots counted at mastery 1, and pictures in the DinoExhibit region.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerfectPicsInfoBubbleController : MonoBehaviour
{
	public Text help;

    private void OnEnable()
    {
        ICollectionManager cm = GeneralManager.Instance.CollectionManager;

        // Perfect Picture Level 1

		int total = cm.TotalSlotsWithMinMastery(1);
		int totalDinos = cm.TotalNumOfPicturesPerRegion("DinoExhibit");
		string text = GeneralManager.Instance.LocalizationManager.getLocalizedText("WORLDHUD_PERFECT_PICS");

		help.text = string.Format(text, total, totalDinos);
    }
}
