/*
 * Share preview dialog. Share sends the previewed texture to SocialManager and subscribes to its
 * shared event, which is passed on through OnPictureShared. Close destroys the dialog, unloads
 * unused assets, removes that subscription and raises OnSharePreviewClosed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharePreviewController : MonoBehaviour 
{
    public delegate void PictureShared();
    public delegate void SharePreviewClosed();

	public event PictureShared OnPictureShared;
    public event SharePreviewClosed OnSharePreviewClosed;

    public string sourceModal = string.Empty;
    public RawImage picturePreview;

    public void Close()
    {
        this.gameObject.SetActive(false);
        GameObject.Destroy(this.gameObject);
        Resources.UnloadUnusedAssets();  
        // Removing the handler here stops SocialManager from calling back into a destroyed dialog.
        GeneralManager.Instance.SocialManager.OnPictureShared -= OnPictureSharedFinished;
        if (OnSharePreviewClosed != null)
        {
            OnSharePreviewClosed();
        }
    }

    public void Share()
    {
        // The preview texture must be a Texture2D; for any other texture type the as-cast yields
        // null.
        var photoUrl = picturePreview.texture as Texture2D;
        GeneralManager.Instance.SocialManager.OnPictureShared += OnPictureSharedFinished;
        GeneralManager.Instance.SocialManager.SharePicture(photoUrl, sourceModal);
    }

	public void OnPictureSharedFinished()
	{
        if (OnPictureShared != null)
        {
            OnPictureShared();
        }
	}

}
