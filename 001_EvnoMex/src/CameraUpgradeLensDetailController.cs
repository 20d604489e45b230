/*
 * Drives a panel that shows one camera's zoom-lens upgrade state, with its level text, its flavor
 * text, and whether the normal or the locked view is visible. Callers set the dialog and camera
 * managers first, because SetCamera stores the camera, its config and its list cell and then calls
 * RefreshScreen, which uses both. An upgrade click starts work in Lab, and on success it refreshes
 * and tries to fast-finish at once. Lab's work-completed event re-fetches the camera and refreshes
 * again, so Lab must be assigned before Awake subscribes to it.
 */
using UnityEngine;
using PBGame;
using PBConfig;
using PBSpecies;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System;

public class CameraUpgradeLensDetailController: MonoBehaviour 
{
	public LocalizedText nameText;
	public LocalizedText flavorText;
	public GameObject normalView;
	public GameObject lockedView;
	
	public Text lockedText;

	public Text currentZoomLevelText;

	public Lab Lab { get; set; }
	private CameraUpgradeHorizontalCell currentCell;

	private float updateTime = 0;
	private PhotoCamera photoCamera;
	private ICameraManager cameraManager;
	private IDialogModalManager dialogModalManager;
	private PBConfig.CameraConfig cameraConfig;

	private bool isUpgrading = false;
	private bool isLocked = false;
	private bool hasUpgradeAvailable = false;

	private ILocalizationManager localizationManager;
	private string FREE_TEXT;

	// Use this for initialization
	private void Awake() 
	{
		Lab.OnWorkCompleted += OnWorkCompleted;
		this.localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;
		FREE_TEXT = this.localizationManager.getLocalizedText ("UPGRADE_FREE");
	}

	private void OnDestroy()
	{
		Lab.OnWorkCompleted -= OnWorkCompleted;
	}

	public void SetDialogModalManager(IDialogModalManager manager)
	{
		this.dialogModalManager = manager;
	}
	
	public void SetCameraManager(ICameraManager cameraManager)
	{
		this.cameraManager = cameraManager;
	}

	public void SetCamera(PhotoCamera camera, PBConfig.CameraConfig cameraConfig, CameraUpgradeHorizontalCell cell)
	{
		this.cameraConfig = cameraConfig;
		this.photoCamera = camera;
		this.currentCell = cell;
		this.RefreshScreen();
	}

	public void SetSelectedRegion(string regionName)
	{
		this.nameText.SetTextId(regionName);
	}

	private void RefreshScreen()
	{
		this.hasUpgradeAvailable = this.cameraManager.IsZoomUpgradeAvailable(this.photoCamera.Uid);
		// The upgrading state applies only when the lab is busy with a camera upgrade whose uid
		// matches this camera, not with another camera.
		this.isUpgrading = this.Lab.CameraUpgradeInProgress() && photoCamera.Uid.Equals(this.Lab.GetCameraUid());
		// Lock state is checked only when this camera isn't upgrading, so an in-progress upgrade
		// never shows the locked message.
		this.isLocked = !this.isUpgrading && this.cameraManager.IsZoomUpgradeLocked(this.photoCamera.Uid);

		this.flavorText.SetTextId(this.cameraConfig.ZoomDescription);
		// ZoomUpgrade is shown one-based. For example, ZoomUpgrade 0 with AvailableZoomUpgrades 3
		// gives "Name - Lens 1/3".
		this.currentZoomLevelText.text = string.Format("{0} - {1} {2}/{3}", 
		                                               localizationManager.getLocalizedText(cameraConfig.Name), 
		                                               localizationManager.getLocalizedText("LAB_ZOOM_LENS"), 
		                                               photoCamera.ZoomUpgrade + 1, 
		                                               photoCamera.AvailableZoomUpgrades);
		
		// The upgrade controls appear only when all three conditions allow it, which is the same
		// case as the third branch below.
		this.normalView.SetActive(!this.isUpgrading && !this.isLocked && this.hasUpgradeAvailable);

		this.lockedView.SetActive(this.isLocked);
		this.lockedView.SetActive(false);

		// The branches are checked in priority order: upgrading, then locked, then upgrade
		// available. The final else means none of these hold, so the camera is treated as maxed
		// out.
		if (this.isUpgrading)
		{
		}
		else if (this.isLocked)
		{
			lockedView.SetActive(true);
			lockedText.text = this.cameraManager.ZoomLockedReason(this.photoCamera.Uid);

		}
		else if (this.hasUpgradeAvailable)
		{
		}
		else
		{			
			lockedView.SetActive(true);
			lockedText.text = this.localizationManager.getLocalizedText("LAB_MAXEDOUT");
			
			// Maxed-out cameras also switch off their list cell.
			currentCell.TurnOff();
		}
	}

	private void UpdateRegionTitle()
	{
	}

	public void OnUpgradeClick()
	{
		StartCameraUpgradeResult workResult = this.Lab.StartCameraUpgrade(photoCamera.Uid, "Zoom");
		if(workResult == StartCameraUpgradeResult.LAB_NOT_AVAILABLE)
		{
			dialogModalManager.ShowGenericModal("GENERIC_LAB_BUSY_TITLE", "GENERIC_LAB_BUSY_DESC");
		}
		else if(workResult == StartCameraUpgradeResult.NOT_ENOUGH_MONEY)
		{
			// OnUpgradeClick is passed as the purchase callback, so the upgrade is retried after
			// the missing currency is bought.
			this.dialogModalManager.ShowNoMoreCurrencyModal(this.cameraManager.GetZoomUpgradePrice(this.photoCamera.Uid), new NotEnoughController.ResourcePurchasedCallback(OnUpgradeClick), this.photoCamera.Uid);
		}
		else if(workResult == StartCameraUpgradeResult.SUCCESS)
		{
			this.RefreshScreen();
			// A successful start goes straight to fast-finish without the price confirmation that
			// InstantFinish would show.
			OnInstantFinishConfirmation();
		}
	}

	private void UpdateTimers()
	{
	}

	void OnWorkCompleted()
	{
		// The camera is fetched again so the new ZoomUpgrade level is read; a panel never shown
		// a camera has nothing to refresh.
		if (this.photoCamera == null)
		{
			return;
		}
		// The camera is looked up again by uid, and a later refresh must read the newly returned
		// object.
		this.photoCamera = this.cameraManager.GetCamera(this.photoCamera.Uid);
		this.RefreshScreen();
	}

	public void InstantFinish()
	{
		// A price of zero skips the premium confirmation and finishes directly.
		if(this.Lab.GetFastFinishWorkPrice() > 0)
		{
			this.dialogModalManager.ShowPremiumConfirmation(this.Lab.GetFastFinishWorkPrice(), new PremiumConfirmationController.ConfirmCallback(this.OnInstantFinishConfirmation), null);
		}
		else
		{
			OnInstantFinishConfirmation();
		}
	}

	public void OnInstantFinishConfirmation()
	{
		// If FastFinishWork reports failure, the premium purchase modal opens instead of the
		// floating text.
		if(!this.Lab.FastFinishWork())
		{
			this.dialogModalManager.ShowPremiumIAPModal("LensUpgrade", null);
		}
		else
		{
			// The localized message is used as a format string, with the localized camera name as
			// its first argument.
			string text = string.Format(this.localizationManager.getLocalizedText("FLEETING_CAMERA_UPGRADE"), this.localizationManager.getLocalizedText(this.cameraConfig.Name));
			NotificationCenter.TriggerOnFloatingText(text);
		}
	}
}
