using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/**
 * Logic for LevelSelectionSlotController
 */
public class LevelSelectionSlotController : MonoBehaviour
{
    /**
     * The Raw image to show silhouette.
     */
    public RawImage silhouette;

    /**
     * The text field of the title.
     */
    public Text title;

    /**
     * The icons on the lower left screen
     */
    public Image[] lowerIcons;

    /// <summary>
    /// The pending load, kept so a newer request or destroying the slot can cancel it and a late
    /// callback cannot overwrite the picture.
    /// </summary>
    private RemoteAssetLoader.IRequest<Texture2D> thumbnailRequest;
    private SlotData slotData;

    // Use this for initialization
    void Start () {
    }

    /**
     * Init the controller if we want to dynamically generating slot.
     * (For slots which are placed in the Unity UI Editor, just use SetThumbnail, SetPicture and SetBallIcon/SetFluteIcon/SetZoomIcon.)
     */
    public void Init(SlotData slotData)
    {
        this.slotData = slotData;
        title.text = Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText(slotData.title);
        // Icon names are matched exactly; only "flute" and "ball" are read here, so the zoom icon
        // keeps whatever state it already has.
        List<string> icons = MinoVo.Util.GET<List<string>>(slotData.icons);
        SetFluteIcon(icons.Contains("flute"));
        SetBallIcon(icons.Contains("ball"));
        ShowSilhouetteThumbnail();
    }

    /**
     * Calling this function will load the silhouette image and show it onto the slot.
     */
    public void ShowSilhouetteThumbnail() {
        // Requires Init to have run first, since slotData is only set there.
        SetThumbnail(slotData.thumbnail);
    }

    /**
     * Function to set the picture of the selection slot. (Should be used along with the GeneralManager)
     */
    public void SetThumbnail(string thumbnailName) {
        if (thumbnailRequest != null) {
            thumbnailRequest.Cancel();
        }
        RemoteAssetLoader loader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
        if (thumbnailRequest != null) {
            thumbnailRequest.Cancel();
        }
        // HIGHEST priority so visible slot pictures load ahead of other downloads.
        thumbnailRequest = loader.LoadImageAsync<Texture2D>(thumbnailName, this.OnImageLoaded, AssetDownloadManager.Priority.HIGHEST, null);
    }

    /**
     * Callback for OnImageLoaded event fired by thumbnailRequest.
     */
    private void OnImageLoaded(UnityEngine.Object image) {
        // A null result leaves the current picture as it is.
        if (image != null) {
            Texture2D spriteImage = image as Texture2D;
            if (spriteImage != null) {
                SetPicture(spriteImage);
            } else {
                Debug.LogError("Can't cast " + image + " into Sprite");
            }
        }
    }

    /**
     * Function to set the picture of the selection slot.
     */
    public void SetPicture(Texture2D image) {
        silhouette.texture = image;
    }

    /**
     * Function to show/hide the flute icon on the lower left.
     */
    public void SetFluteIcon(bool value) {
        // lowerIcons must hold at least three images, in the order ball, flute, zoom.
        lowerIcons[1].gameObject.SetActive(value);
    }

    /**
     * Function to show/hide the zoom icon on the lower left.
     */
    public void SetZoomIcon(bool value) {
        lowerIcons[2].gameObject.SetActive(value);
    }

    /**
     * Function to show/hide the ball icon on the lower left.
     */
    public void SetBallIcon(bool value) {
        lowerIcons[0].gameObject.SetActive(value);
    }

    /// <summary>
    /// Cancels the pending load so the callback never reaches a destroyed slot.
    /// </summary>
    void OnDestroy() {
        if (thumbnailRequest != null) {
            thumbnailRequest.Cancel();
        }
    }
}
