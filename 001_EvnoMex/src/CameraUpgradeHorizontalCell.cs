/*
 * One camera entry in the upgrade window's horizontal list. It shows the name, zoom level and
 * thumbnail, and reports selection through OnSelect. Lab must be assigned before SetCamera, which
 * subscribes to the static Lab.OnWorkCompleted so the cell can reload its camera when work
 * completes, and OnDestroy removes that subscription. Start dims the cell and shows the lock
 * circle when zoom upgrades are unavailable or locked, unless this camera is the one being
 * upgraded now.
 */
using System;
using PBConfig;
using UnityEngine;
using UnityEngine.UI;

public class CameraUpgradeHorizontalCell : MonoBehaviour
{
	public Image thumbnailBackground;
	public Image thumbnail;
	public AsyncImage thumbnailAsyncImage;
	public LocalizedText nameText;
	public Text zoomLevelText;
	public GameObject selectionMark;
	private PhotoCamera photoCamera;
	private CameraConfig cameraConfig;
	
	public GameObject lockedCircle;


	public Lab Lab { get; set; }


	private ILocalizationManager localizationManager;

	private bool isLocked;
	
	public delegate void SelectDelegate(PhotoCamera photoCamera, CameraConfig cameraConfig, CameraUpgradeHorizontalCell cell);
	public event SelectDelegate OnSelect;
	
	private void Awake() {


		localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;
	}

	private void OnDestroy() {
		if (Lab != null) {
			// The event is static, so the subscription would outlive the cell unless it is removed
			// here.
			global::Lab.OnWorkCompleted -= OnWorkCompleted;
		}
	}

	private void Start() {

		ICameraManager cameraManager = Singleton<GeneralManager>.Instance.GetComponent<PlayerManager>().CameraManager;

		// A camera that is being upgraded right now is never counted as locked.
		bool nowUpgrading = this.Lab.CameraUpgradeInProgress () && photoCamera.Uid.Equals (this.Lab.GetCameraUid ());

		isLocked = !nowUpgrading && cameraManager.IsZoomUpgradeLocked (photoCamera.Uid);
		bool zoomUpgradeUnavailable = !cameraManager.IsZoomUpgradeAvailable (photoCamera.Uid);

		if (zoomUpgradeUnavailable || isLocked) {
			TurnOff ();
		} else {
			lockedCircle.SetActive (false);
		}

	}

	public void TurnOff() {
		
		Color thumbnailColor = this.thumbnail.color;
		// Half transparency dims the thumbnail.
		thumbnailColor.a = 0.5f;
		this.thumbnail.color = thumbnailColor;
		
		this.thumbnailBackground.color = new Color32 (90, 162, 171, 255);
		this.lockedCircle.SetActive (true);
	}

	public void SetCamera(PhotoCamera photoCamera, CameraConfig cameraConfig) {
		this.photoCamera = photoCamera;
		this.cameraConfig = cameraConfig;

		if (this.Lab != null) {
			global::Lab.OnWorkCompleted += OnWorkCompleted;
		}
		RefreshScreen();
	}

	public void OnClick() {
		// A locked cell shows the FLEETING_CAMERA_LOCKED message but is still selected.
		if (isLocked) {
			NotificationCenter.TriggerOnFloatingText(localizationManager.getLocalizedText("FLEETING_CAMERA_LOCKED"));
		}
		Select ();
	}
	
	public void Select () {
		// Selecting a cell that is already marked does nothing, so OnSelect fires once for each
		// selection.
		if (!selectionMark.activeSelf) {
			selectionMark.SetActive(true);
			if (OnSelect != null) {
				OnSelect(photoCamera, cameraConfig, this);
			}
		}
	}

	public void Deselect() {
		selectionMark.SetActive (false);
	}
	
	private void RefreshScreen() {
		nameText.SetTextId(cameraConfig.Name);
		// ZoomUpgrade is shown plus one, so a camera with no upgrades reads as zoom 1.
		zoomLevelText.text = string.Format ("{0} {1}", localizationManager.getLocalizedText ("LAB_ZOOM"), photoCamera.ZoomUpgrade + 1);
		thumbnailAsyncImage.Load (cameraConfig.ZoomThumbnail, false, null);
	}

	private void OnWorkCompleted() {
		// Every cell hears every completed job. Only the cell for the lab's camera fetches its
		// PhotoCamera again and redraws.
		if (!Lab.GetCameraUid ().Equals (photoCamera.Uid)) {
			return;
		}
		ICameraManager cameraManager = Singleton<GeneralManager>.Instance.GetComponent<PlayerManager>().CameraManager;
		photoCamera = cameraManager.GetCamera(photoCamera.Uid);
		RefreshScreen();
	}
}
