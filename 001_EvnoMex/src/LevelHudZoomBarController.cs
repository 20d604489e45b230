/*
 * Drives a HUD zoom bar for a photo camera. SetPhotoCamera comes first: it sets the label, the
 * maximum zoom and the unlocked fill from the camera's upgrade level. SetZoom then turns the
 * current zoom into a fraction, which is scaled by the unlocked fill.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelHudZoomBarController : MonoBehaviour {
	public Image unlockedBarImage;
	public Image currentZoomBarImage;
	
	public Text text;
	public Text upgradeText;

	public void SetPhotoCamera(PhotoCamera photoCamera) {
		text.text = photoCamera.GetLevelName();
		maxZoom = photoCamera.GetMaxZoom();
		SetUnlockLevel(photoCamera.ZoomUpgrade);

		shouldShowUpgradeMessage = photoCamera.ZoomUpgrade < 2;
	}

	public void SetZoom(float currentZoom) {
		if (maxZoom > 1.0f) {
			// Zoom 1 maps to 0 and maxZoom maps to 1. With maxZoom 3 and zoom 2, the factor is
			// 0.5. A max of 1 or less would divide by zero, so it gives 0.
			zoomFactor = (currentZoom - 1.0f) / (maxZoom - 1.0f);
		} else {
			zoomFactor = 0.0f;
		}
		UpdateCurrentZoomBar();
	}

	private void SetUnlockLevel(int level) {
		float unlockAmount;
		if (level <= 0) {
			unlockAmount = 0.0f;
		} else if (level == 1) {
			unlockAmount = 0.513f;
		} else {
			unlockAmount = 1.0f;
		}

		unlockedBarImage.fillAmount = unlockAmount;
		UpdateCurrentZoomBar();
	}

	private float maxZoom = 1.0f;
	private float zoomFactor = 0.0f;

	private bool shouldShowUpgradeMessage = false;
	private bool showingUpgradeMessage = false;
	
	private void UpdateCurrentZoomBar() {
		// The current bar never exceeds the unlocked part: a factor of 0.5 at level 1 gives 0.5 ×
		// 0.513 ≈ 0.257.
		currentZoomBarImage.fillAmount = zoomFactor * unlockedBarImage.fillAmount;
	}

	public void ShowUpgradeMessage() {
		// The flag prevents overlapping coroutines, so calls made during the 1.5-second text swap
		// are ignored.
		if (shouldShowUpgradeMessage && !showingUpgradeMessage) {
			StartCoroutine(ShowUpgradeMessageRoutine());
		}
	}

	private IEnumerator ShowUpgradeMessageRoutine() {
		showingUpgradeMessage = true;
		this.text.gameObject.SetActive(false);
		this.upgradeText.gameObject.SetActive(true);

		yield return new WaitForSeconds(1.5f);

		this.text.gameObject.SetActive(true);
		this.upgradeText.gameObject.SetActive(false);
		showingUpgradeMessage = false;
	}
}
