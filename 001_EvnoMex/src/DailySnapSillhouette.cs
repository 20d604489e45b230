/*
 * Displays one daily snap silhouette from the saved data given to Setup, showing the photo once
 * unveiled and otherwise the slot thumbnail. Clicks on veiled silhouettes are forwarded up the
 * hierarchy to the window controller, and the keyword-letter event lets the controller animate the
 * matching letter.
 */
using UnityEngine;
using MinoVo;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DailySnapSillhouette : MonoBehaviour, IPointerClickHandler
{
    public AsyncRawImage      	photoRawImage;
    public AsyncRawImage      	photoEmptySlotImage;

    public Text					silKeywordLetterText;

    [HideInInspector]
    public PBGame.PBDailySnapSil dailySnapSil;

    public delegate void KeywordLetterUnveiled();
    public event KeywordLetterUnveiled OnKeywordLetterUnveiled;

    /// <summary>
    /// Veiled silhouettes that already have a picture get the tapMe trigger, which invites the
    /// player to tap and unveil them.
    /// </summary>
    public void Setup(PBGame.PBDailySnapSil sil) {
        dailySnapSil = sil;
        silKeywordLetterText.text = dailySnapSil.KeywordLetter.ToString();
        if (dailySnapSil.Unveiled) {
            GetComponent<Animator>().SetBool("Unveiled", true);
            // load photo contains
            LoadPhoto();
        } else {
            if (dailySnapSil.Picture != null) {
                GetComponent<Animator>().SetTrigger("tapMe");
            }

            LoadThumbnailSil();
        }
    }

    /// <summary>
    /// Not called anywhere in this code. It raises OnKeywordLetterUnveiled when subscribers exist.
    /// </summary>
    private void OnKeywordLetterUnveiled_AnimEvent() {
        if (OnKeywordLetterUnveiled != null) {
            OnKeywordLetterUnveiled.Invoke();
        }
    }

    private void LoadThumbnailSil() {
        var collectionConfig = GeneralManager.Instance.CollectionManager.GetCollectionConfig(dailySnapSil.ExhibitUid)[dailySnapSil.AnimalUid];
        // The thumbnail loads only when the config has an entry for this slot index; otherwise the
        // empty-slot image stays hidden.
        if (collectionConfig.SlotThumbnails.Count > dailySnapSil.SlotIndex) {
            photoEmptySlotImage.transform.parent.gameObject.SetActive(true);
            photoEmptySlotImage.Load(collectionConfig.SlotThumbnails[dailySnapSil.SlotIndex]);
        }
    }

    private void LoadPhoto() {
        photoRawImage.transform.parent.gameObject.SetActive(true);
        if (dailySnapSil.Picture != null) {
            photoRawImage.LoadFile(Util.GetPictureThumbnailPath(dailySnapSil.Picture.Filename));
        }
    }
    
    /// <summary>
    /// Unveiled silhouettes ignore clicks. Loading the photo here shows it before the controller
    /// marks the silhouette unveiled.
    /// </summary>
    public void OnPointerClick(PointerEventData pointerEventData)
    {
        if (dailySnapSil.Unveiled)
        {
            return;

        }

        if (dailySnapSil.Picture != null)
        {
            LoadPhoto();
        }

        SendMessageUpwards("OnDailySnapSillhouetteClicked", this);
    }
}
