/*
 * Shows a world-space tooltip for one exhibit with its upgrade level, localized name, optional
 * gallery badge and a star rating of collected versus total pictures for its region. Awake fetches
 * the collection manager and subscribes UpdateInfo to slot changes, and OnDestroy unsubscribes it.
 * Init must run before UpdateInfo because UpdateInfo reads the exhibit state that Init stores.
 * OnEnable and LateUpdate keep the tooltip turned to the main camera's view direction.
 */
using PBConfig;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MuseumTooltip : MonoBehaviour
{
	public Sprite emptyStarSprite;

	public Sprite fullStarSprite;

	public List<Image> starsList;

	public GameObject starsHolder;

	public Text totalImagesText;

	public Text completedImageText;

	public Text level;

	public LocalizedText museumName;

	public GameObject galleryBadge;

	private IConfig config;

	private CollectionManager collectionManager;

	private ExhibitState exhibitState;

	private IDialogModalManager dialogModalManager;

	private void Awake()
	{
		collectionManager = Singleton<GeneralManager>.Instance.CollectionManager;
		config = ConfigProvider.GetConfig();
		collectionManager.OnAvailableSlotsChanged += UpdateInfo;
	}

	private void OnEnable()
	{
		// Aims the tooltip along the camera's forward, using the camera's up, so it faces the view
		// as soon as it is enabled.
		Vector3 worldPosition = base.transform.position + Camera.main.transform.rotation * Vector3.forward;
		Vector3 up = Camera.main.transform.rotation * Vector3.up;
		base.transform.LookAt(worldPosition, up);
	}

	private void OnDestroy()
	{
		collectionManager.OnAvailableSlotsChanged -= UpdateInfo;
	}

	public void Init(ExhibitState exhibitState, bool galleryBadge, IDialogModalManager dialogModalManager)
	{
		this.exhibitState = exhibitState;
		this.dialogModalManager = dialogModalManager;
		level.text = exhibitState.UpgradeLevel.ToString();
		ExhibitConfig exhibitConfig = (ExhibitConfig)exhibitState.BuildingConfig;
		museumName.SetTextId(exhibitConfig.Name);
		starsHolder.SetActive(true);
		this.galleryBadge.SetActive(galleryBadge);
		UpdateInfo();
	}

	private void LateUpdate()
	{
		if (Camera.main != null)
		{
			// LateUpdate runs after every Update call, so camera moves made this frame are already
			// applied when the tooltip turns.
			base.transform.rotation = Quaternion.LookRotation(Camera.main.transform.forward);
		}
	}

	public void OpenAlbumModal()
	{
		exhibitState.ClearGalleryNewsTooltip();
		dialogModalManager.ShowAlbumCollection(exhibitState.BuildingConfig.Uid, null, 0);
	}

	private void UpdateInfo()
	{
		foreach (Image stars in starsList)
		{
			stars.sprite = emptyStarSprite;
		}
		string uid = exhibitState.GetUid();
		int collectedCount = collectionManager.NumOfPicturesPerRegion(uid);
		int totalCount = collectionManager.TotalNumOfPicturesPerRegion(uid);
		totalImagesText.text = totalCount.ToString();
		completedImageText.text = collectedCount.ToString();
		int fullStars = 0;
		if (totalCount > 0)
		{
			// With three stars, 5 of 12 collected gives 5/12*3 = 1.25, floored to 1 full star, and
			// only a full collection fills all three. A total of zero leaves every star empty.
			fullStars = Mathf.FloorToInt((float)collectedCount / totalCount * starsList.Count);
		}
		for (int i = 0; i < fullStars && i < starsList.Count; i++)
		{
			Image image = starsList[i];
			image.sprite = fullStarSprite;
		}
	}
}
