/*
 * Fills a detail window for one album slot and handles its buttons. Init sets the titles, the tool
 * icons and the level name on the explore button. It then shows either the saved photo with its
 * score, museum value and mastery badges, or the empty-slot layout with zeros; both branches start
 * an async silhouette load. The switch button swaps the photo and the placeholder, Explore opens
 * level selection and closes everything, and Share opens a preview child whose presence makes back
 * close only the preview.
 */
using System.Collections.Generic;
using MinoVo;
using UnityEngine;
using UnityEngine.UI;
using PBConfig;
using PBGame;

public class CollectionRequirementDetailController : WindowController {
	public Image[] masteryBadges;
	public Image[] noMasteryBadges;
	public LocalizedText introText;
	public Text score;
	public Text museumValue;
	public Image flute;
	public Image specialBall;
	public LocalizedText description;
	public LocalizedText title;
	public RawImage picture;
	public RawImage silhouette;
	public GameObject emptySlotAssets;
	public Text exploreButtonText;
	public Image zoom;
	public Button exploreButton;
	public Button pictureSwtichButton;
	public Button shareButton;
	private bool hasImage;
	private string silhouetteFilename;
	private LevelConfig levelConfig;
	private PBPicture pictureDO;
	private string animalUid;
	private int slot;
	private SharePreviewController shareController;

	public delegate void CloseAll();
	/// <summary>
	/// Raised by Explore before this window closes, so listeners can close their own windows as
	/// well.
	/// </summary>
	public event CloseAll OnCloseAll;

	public delegate void CloseDetail();
	/// <summary>
	/// Raised from OnClose, on every close of this window.
	/// </summary>
	public event CloseDetail OnCloseDetail;

	/// <summary>
	/// slot is zero-based; OnPictureShared reports slot + 1.
	/// </summary>
	public void Init(string title, string description, PBCollectionSlot collectionSlot, List<string> icons, string _silhouetteFilename, string levelUid, string animalUid, int slot) {
		// Set text
		this.title.SetTextId(title);
		this.description.SetTextId(description);

		bool fluteEnabled = icons.Contains("flute");
		bool ballEnabled = icons.Contains("ball");
		bool zoomEnabled = icons.Contains("zoom");

		this.animalUid = animalUid;
		this.slot = slot;

		this.flute.enabled = fluteEnabled;
		this.specialBall.enabled = ballEnabled;
		this.zoom.enabled = zoomEnabled;

		this.introText.SetTextId("ALBUM_GETPERFECTSHOTS");

		this.levelConfig = Singleton<GeneralManager>.Instance.GetLevelConfig(levelUid);
		this.exploreButtonText.text = Singleton<GeneralManager>.Instance.LocalizationManager
			.getLocalizedText(this.levelConfig.Name);
		// hasImage decides both the layout and whether SwitchPicturePlaceholder does anything.
		this.hasImage = collectionSlot != null && collectionSlot.Picture != null;
		this.silhouetteFilename = _silhouetteFilename;
		// Cleared so a silhouette from an earlier Init is not shown while the new one loads.
		this.silhouette.texture = null;

		if (hasImage) {
			this.pictureDO = collectionSlot.Picture;
			if (this.pictureDO != null) {
				// Score
				if (this.pictureDO.AverageScore > 9.95f) {
					this.score.text = "10";
				} else {
					this.score.text = string.Format("{0:F1}", this.pictureDO.AverageScore);
				}
				float museumScore = 0;
				// Museum Value
				foreach (var pair in this.pictureDO.Score) {
					if (pair.Key.EndsWith("_raw_score")) {
						museumScore += pair.Value;
					}
				}
				this.museumValue.text = museumScore.ToString();

				for (int i = 0; i < 3; i++) {
					// Badge i counts as earned when i < Mastery, so Mastery 2 fills badges 0 and 1
					// and leaves badge 2 empty. Both badge arrays need at least three entries.
					bool mastered = i <= (collectionSlot.Mastery - 1);
					this.masteryBadges[i].gameObject.SetActive(mastered);
					this.noMasteryBadges[i].gameObject.SetActive(!mastered);
				}

				if (collectionSlot.Mastery == CollectionManager.MASTERY_MEDAL_LEVEL)
					this.introText.SetTextId("ALBUM_YOUGOT");

				this.emptySlotAssets.SetActive(false);

				Texture pictureTex = pictureDO.Filename.LoadPicture();
				// If the photo fails to load, picture keeps its earlier active state and texture.
				if (pictureTex != null) {
					this.picture.gameObject.SetActive(true);
					this.picture.texture = pictureTex;
				}
			}

			this.pictureSwtichButton.gameObject.SetActive(true);
			this.shareButton.gameObject.SetActive(true);
			SetSilhouette(this.silhouetteFilename);
		} else {
			this.pictureSwtichButton.gameObject.SetActive(false);
			this.shareButton.gameObject.SetActive(false);
			this.score.text = "0";
			this.museumValue.text = "0";
			for (int i = 0; i < 3; i++) {
				this.masteryBadges[i].gameObject.SetActive(false);
				this.noMasteryBadges[i].gameObject.SetActive(true);
			}

			this.picture.gameObject.SetActive(false);
			this.emptySlotAssets.SetActive(true);
			SetSilhouette(this.silhouetteFilename);
		}
	}

	public void SetSilhouette(string silhouetteFilename)
	{
		string filename = silhouetteFilename;

		// On HD-capable devices the HD variant of the file name is requested.
		if(Util.SupportsHD())
		{
			filename = Util.HDImageName(silhouetteFilename);
		}
		RemoteAssetLoader remoteAssetLoader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
		remoteAssetLoader.LoadImageAsync<Texture2D>(filename, OnImageLoaded);
	}

	/// <summary>
	/// A null result clears the silhouette; a loaded image is also activated through SetPicture.
	/// </summary>
	private void OnImageLoaded(UnityEngine.Object image)
	{
		if (image != null)
		{
			SetPicture((Texture2D)image);
		}
		else
		{
			silhouette.texture = null;
		}
	}

	public void SetPicture(Texture2D image) {
		silhouette.texture = image;
		silhouette.gameObject.SetActive(true);
	}

	public void SwitchPicturePlaceholder() {
		// Without a saved photo the placeholder stays and the toggle does nothing.
		if (hasImage) {
			// If there is an image, we have to check which one is active
			if (picture.gameObject.activeSelf) {
				// Current is the image
				picture.gameObject.SetActive(false);
				emptySlotAssets.SetActive(true);
			} else {
				// Current is the placeholder
				emptySlotAssets.SetActive(false);
				picture.gameObject.SetActive(true);
			}
		}
	}

	public void Explore() {
		dialogModalManager.ShowLevelSelectionModal(this.levelConfig.ExhibitUid, this.levelConfig.Uid);

		if (OnCloseAll != null) {
			OnCloseAll();
		}
		this.Close();
	}

	public override void OnClose() {
		if (OnCloseDetail != null) {
			OnCloseDetail();
		}
	}

	public void SharePicture() {
		// Apply(false) uploads the pixels without regenerating mipmaps.
		var sharableTexture = SharePictureRenderer.FromTexture(picture.texture as Texture2D);
		sharableTexture.Apply(false);

		GameObject sharePreview = Resources.Load<GameObject>("SharePreviewModal_P");
		GameObject panel = Instantiate(sharePreview) as GameObject;
		this.shareController = panel.GetComponent<SharePreviewController>();
		this.shareController.picturePreview.texture = sharableTexture;
		this.shareController.sourceModal = "Album";
		this.shareController.OnPictureShared += OnPictureShared;
		this.shareController.OnSharePreviewClosed += OnSharePreviewClosed;
		// false keeps the panel's local transform instead of preserving its world position.
		panel.transform.SetParent(this.gameObject.transform, false);
	}

	private void OnPictureShared() {
		Singleton<GeneralManager>.Instance.PlayerObjectivesManager
			.TrackProgress(ObjectiveMessages.SharePictureSlot(this.animalUid, this.slot + 1));
	}

	private void OnSharePreviewClosed() {
		this.shareController = null;
	}

	/// <summary>
	/// The back press always counts as handled; with a share preview open, only the preview closes.
	/// </summary>
	public override bool OnBackButtonPressed() {
		if (this.shareController != null) {
			this.shareController.Close();
			return true;
		}
		this.Close();
		return true;
	}
}
