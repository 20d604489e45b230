using System;
using MinoVo;
using PBConfig;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Controls the camera upgrade cells
/// </summary>
public class CameraUpgradeCellController: MonoBehaviour {

	// Thumbnail image
	public Image thumbnail;

	// Zoom icon 
	public Image zoom;

	// Capacity icon 
	public Image capacity;

	// Stability icon 
	public Image stability;

	// Camera level text
	public Text level;

	// Camera name text
	public Text cameraName;

	// Remaining time text
	public Text remainingTime;

	// Camera upgrade button
	public UnityEngine.GameObject upgradeButton;

	// The progress image
	public Slider progressBar;

	// The sprites that will serve as status
	public Sprite[] statusIcons;

	// Reference to the camera config
	private CameraConfig cameraConfig;

	// Refewrence to the camera real data
	private PhotoCamera photoCamera;

	// Reference to the lab
	private Lab lab;

	// Seconds to update
	private float updateTime;

	/// <summary>
	/// Upgrade delegate
	/// </summary>
	public delegate void UpgradeDelegate(String cameraUid);

	/// <summary>
	/// Raised with the config uid when the upgrade button is pressed.
	/// </summary>
	public event UpgradeDelegate OnUpgrade;

	/// <summary>
	/// Inits the cell
	/// </summary>
	public void Init (PhotoCamera photoCamera, CameraConfig cameraConfig, Lab lab) {
		// Stores the instances
		this.photoCamera = photoCamera;
		this.cameraConfig = cameraConfig;
		this.lab = lab;
		// The references must be set before RefreshCell, since it reads all three.
		RefreshCell();

		// Adds callback for work completed
		Lab.OnWorkCompleted += OnWorkCompleted;
	}

	private void Update () {
		// Updates the time
		updateTime += Time.deltaTime;
		// Timers are redrawn about twice a second rather than every frame.
		if (updateTime > 0.5f) {
			// Refreshes the timer
			UpdateTimers();
			updateTime = 0;
		}
	}

	/// <summary>
	/// Refreshes the cell
	/// </summary>
	private void RefreshCell () {
		// Refreshes the name and level
		cameraName.text = cameraConfig.Name;
		// The level text is set to the camera name here.
		level.text = cameraConfig.Name;

		// Sets the image 
		if (photoCamera != null) {
			SetImage("Camera01");
		} else {
			SetImage("lock");
		}

		// Gets the button
		Button but = upgradeButton.GetComponent<Button>();
		// A null photoCamera means the camera is not owned, so the cell shows as locked.
		if (photoCamera != null) {
			// Sets the icons
			zoom.sprite = statusIcons[photoCamera.ZoomUpgrade];
			capacity.sprite = statusIcons[photoCamera.CapacityUpgrade];
			stability.sprite = statusIcons[photoCamera.StabilityUpgrade];

			// The camera is owned and can be upgraded
			but.interactable = true;
		} else {
			// All stars are off
			zoom.sprite = statusIcons[0];
			capacity.sprite = statusIcons[0];
			stability.sprite = statusIcons[0];

			// Cannot get the camera from the server
			but.interactable = false;
		}

		// Checks if the user is upgrading this camera
		if (lab.CameraUpgradeInProgress() && cameraConfig.Uid.Equals(lab.GetCameraUid())) {
			progressBar.gameObject.SetActive(true);
		} else {
			progressBar.gameObject.SetActive(false);
		}

		// Updates the timers
		UpdateTimers();
	}

	/// <summary>
	/// Updates the remaining time and progress of the upgrade
	/// </summary>
	private void UpdateTimers () {
		// Other cells keep their current text and progress value.
		if (lab.CameraUpgradeInProgress() && cameraConfig.Uid.Equals(lab.GetCameraUid())) {
			remainingTime.text = Util.SecondsToStringFormat(lab.GetWorkRemainingTime(), TimeStringFormatType.ALL, 3);
			progressBar.value = lab.GetWorkPercentage();
		}
	}

	/// <summary>
	/// Sets the image.
	/// </summary>
	/// <param name="imageName">Image name.</param>
	public void SetImage (string imageName) {
		// Gets the loader
		RemoteAssetLoader ral = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
		ral.LoadAssetAsync<Sprite>(imageName, OnImageLoaded, AssetDownloadManager.Priority.NORMAL, null);
	}
	
	/// <summary>
	/// Callback for when the sprite is ready
	/// </summary>
	/// <param name="sprite">Sprite.</param>
	private void OnImageLoaded(UnityEngine.Object sprite) {
		// A failed load leaves the current thumbnail unchanged.
		if(sprite != null) {
			thumbnail.sprite = (Sprite) sprite;
		}
	}
	
	public void Upgrade() {
		// Nothing happens when no listener is subscribed.
		if(OnUpgrade != null) {
			OnUpgrade(cameraConfig.Uid);
		}
	}

	/// <summary>
	/// Callback when work is completed
	/// </summary>
	private void OnWorkCompleted() {
		// Refreshes the cell
		RefreshCell();
	}
	
	void OnDestroy() {
		Lab.OnWorkCompleted -= OnWorkCompleted;
	}
}
