/*
 * Modal for an item locked behind social keys. Init sets the localized title and description,
 * loads the thumbnail on its own, preferring the legendary image when one is given, and shows the
 * keys owned against the amount in lockReason.Value_1. The OK button closes the modal, raises
 * OnOpenSocial and goes to the Museum's friends list.
 */
using UnityEngine;
using PBConfig;
using UnityEngine.UI;

public class KeysLockedDetailController : WindowController {

	public delegate void OpenSocial();
	public event OpenSocial OnOpenSocial;

	public LocalizedText titleText;
	public Text descText;
	public Image thumbnail;

	public Text keysAmountText;

	private RemoteAssetLoader.IRequest<Sprite> imageRequest;

	void Start () {
	}

	public void Init(string name, string imageName, string legendaryImage, LockItemConfig lockReason){
		titleText.SetTextId(name);
		// The localized description is a format string whose placeholder takes the item's
		// localized name.
		descText.text = string.Format(GeneralManager.Instance.LocalizationManager.getLocalizedText("KEYSLOCK_MODAL_DESC"), GeneralManager.Instance.LocalizationManager.getLocalizedText(name));
		RemoteAssetLoader loader = GeneralManager.Instance.GetComponent<RemoteAssetLoader>();
		// Cancelling the earlier request stops an image from a previous Init arriving late and
		// replacing this one.
		if (imageRequest!=null){
			imageRequest.Cancel();
		}
		imageRequest = loader.LoadImageAsync<Sprite>(string.IsNullOrEmpty(legendaryImage)?imageName:legendaryImage, OnImageLoaded, AssetDownloadManager.Priority.HIGHEST, null);

		// For example, 3 keys owned against a Value_1 of 5 shows "3/5".
		keysAmountText.text = string.Format("{0}/{1}", GeneralManager.Instance.Player.Wallet.GetAmount("social_keys"), lockReason.Value_1);
	}

	void OnDestroy(){
		// Cancelled so the callback cannot reach the image after the object is destroyed.
		if (imageRequest!=null){
			imageRequest.Cancel();
			imageRequest = null;
		}
	}

	public void OnOKButtonClicked() {
		Close();
		if (this.OnOpenSocial != null) {
			this.OnOpenSocial.Invoke();
		}

		GeneralManager.Instance.TakeMeThere.GoTo("Museum", TakeMeThere.SHOW_FRIENDS_LIST);
	}

	private void OnImageLoaded(Object sprite){
		// A failed load (null) keeps whatever sprite was already shown.
		if (sprite != null){
			thumbnail.sprite = (Sprite)sprite;
		}
	}
}
