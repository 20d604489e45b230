/*
 * Each time the object is enabled, fills the help text with the number of pictures collected and
 * the picture count for the "DinoExhibit" region.
 */
using UnityEngine;
using UnityEngine.UI;

public class RegularCapacityInfoBubbleController : MonoBehaviour 
{
    public Text help;

    void OnEnable()
    {
        var collectionManager = GeneralManager.Instance.CollectionManager;
        var totalCollected = collectionManager.TotalPictures();
        var totalCollectibles = collectionManager.TotalNumOfPicturesPerRegion("DinoExhibit");
        var localizedText = GeneralManager.Instance.LocalizationManager.getLocalizedText("WORLDHUD_CAPTAIN_PICS");
        // The localized template receives the collected total as {0} and the region count as {1}.
        this.help.text = string.Format(localizedText, totalCollected, totalCollectibles);
    }
}
