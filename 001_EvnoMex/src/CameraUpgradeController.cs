/*
 * Runs the camera upgrade window. A vertical list shows camera regions, a horizontal list shows
 * the cameras of the selected region, and the selected camera is passed to a detail panel. Lab
 * must be set before OnShow, which finalises finished lab work with a floating message and works
 * out which camera to preselect. The preselection is the camera given to SetCurrentCamera,
 * otherwise the camera in the lab, otherwise the first camera of the first region. UpdateCameras
 * builds the region cells and picks a region. OnSelectRegion rebuilds the camera cells through
 * UpdateMiniLevelCameras. A cell's Select reaches OnSelectCamera, which clears both preselection
 * hints so that later region changes default to their first camera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using UnityEngine;


public class CameraUpgradeController : WindowController
{
	public GameObject verticalCellPrefab;
	public GameObject horizontalCellPrefab;
	public GameObject verticalScroll;
	public GameObject horizontalScroll;
	public CameraUpgradeLensDetailController cameraDetail;
	
	private IConfig config;
	private IDictionary cameraConfigs;
	
	private IPlayerManager playerManager;
	private ICameraManager cameraManager;
	
	private CameraIslandConfig selectedCameraIslandConfig;
	private PhotoCamera selectedCamera;
	private CameraConfig selectedCameraConfig;
	
	private CameraUpgradeVerticalCell previousCameraRegionSelected;
	private CameraUpgradeHorizontalCell previousCameraMiniLevelSelected;

	private CameraConfig cameraBeingUpgraded;

	private ILocalizationManager localizationManager;
	
	public Lab Lab {get; set;}

	/// <summary>
	/// This is the camera to preselect on the next show. SetCurrentCamera sets it, and selecting
	/// any camera cell clears it.
	/// </summary>
	private string defaultCameraUid = null;

	void Awake() {
		config = ConfigProvider.GetConfig ();
		cameraConfigs = config.Get<CameraConfig> ();

		playerManager = Singleton<GeneralManager>.Instance.GetComponent<PlayerManager> ();
		cameraManager = playerManager.CameraManager;
		cameraDetail.SetCameraManager (cameraManager);

		localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;
	}

	public void OnFullscreenFullyBlocked() {
		WorldCameraDisableOnFullscreen.SetFullscreenMenu (gameObject); 
	}
	
	protected override bool ShouldCloseWhenTouchingOutside() { 
		return false; 
	}

	public void SetCurrentCamera(string defaultCameraUid) {

		this.defaultCameraUid = defaultCameraUid;
	}

	public override void OnShow () {

		cameraDetail.Lab = Lab;
		cameraDetail.SetDialogModalManager (dialogModalManager);

		// Earlier selections are cleared so that OnSelectRegion's equality check does not treat a
		// region from a previous opening as already selected.
		selectedCameraIslandConfig = null;
		previousCameraRegionSelected = null;
		previousCameraMiniLevelSelected = null;

		cameraBeingUpgraded = null;

		// A lab camera, whether its work is running or finished, becomes the preselection
		// fallback. Finished work is finalised here and announced, with the camera's localised
		// name inserted into the FLEETING_CAMERA_UPGRADE text.
		if (Lab.CameraUpgradeInProgress () || Lab.IsLabWorkComplete ()) {
			cameraBeingUpgraded = cameraConfigs [Lab.GetCameraUid ()] as CameraConfig;

			if (Lab.IsLabWorkComplete ()) {
				Lab.FinalizeWork ();

				string floatingText = string.Format(localizationManager.getLocalizedText("FLEETING_CAMERA_UPGRADE"), localizationManager.getLocalizedText(cameraBeingUpgraded.Name));
				NotificationCenter.TriggerOnFloatingText(floatingText);
			}
		}

		UpdateCameras ();
	}

	public override void OnClose () {
		// Lab work is also finalised on close. All cells are destroyed so the next OnShow builds
		// them again.
		if (Lab != null) {
			Lab.FinalizeWork ();
		}
		ClearVerticalCells ();
		ClearHorizontalCells ();
	}

	private void UpdateCameras() {

		ClearVerticalCells ();

		CameraUpgradeVerticalCell selectedVerticalCell = null;
		CameraIslandConfig selectedVerticalConfig = null;
		// This is the camera whose region gets preselected: the default camera if one was set,
		// otherwise the camera in the lab, otherwise null.
		CameraConfig regionCamera = (defaultCameraUid != null ? cameraConfigs [defaultCameraUid] as CameraConfig : null) ?? cameraBeingUpgraded;

		List<CameraIslandConfig> cameraGroups = cameraManager.GetCameraIslands ();
		
		foreach (CameraIslandConfig cameraIslandConfig in cameraGroups) {
			var g = Instantiate (verticalCellPrefab) as GameObject;
			g.transform.SetParent(verticalScroll.transform, false);
			
			CameraUpgradeVerticalCell controller = g.GetComponent<CameraUpgradeVerticalCell> ();
			controller.SetCameraGroup (cameraIslandConfig);
			controller.SetName (cameraIslandConfig.Name);
			controller.OnSelect += OnSelectRegion;

			// With no default or lab camera, the first region is selected. Otherwise the region that
			// owns the default camera, or else the lab camera, is selected.
			if (regionCamera == null) {

				// Keeping the first value assigned makes the first region win.
				selectedVerticalConfig = selectedVerticalConfig == null ? cameraIslandConfig : selectedVerticalConfig;
				selectedVerticalCell = selectedVerticalCell == null ? controller : selectedVerticalCell;
			} else if (regionCamera.IslandUid.Equals (cameraIslandConfig.Uid)) {

				selectedVerticalConfig = cameraIslandConfig;
				selectedVerticalCell = controller;
			}
		}

		// This runs the same handler as a tap, which also builds the camera cells for the chosen
		// region.
		OnSelectRegion (selectedVerticalConfig, selectedVerticalCell);
	}

	private void UpdateMiniLevelCameras() {
		ClearHorizontalCells ();

		List<CameraConfig> islandLevelCameras = cameraManager.GetCamerasForIslandUid (selectedCameraIslandConfig.Uid);

		CameraUpgradeHorizontalCell selectedHorizontalCell = null;
		CameraUpgradeHorizontalCell firstHorizontalCell = null;


		foreach (CameraConfig cameraConfig in islandLevelCameras) {


			bool forceSelect = false;

			PhotoCamera camera = cameraManager.GetCamera(cameraConfig.Uid);

			var g = Instantiate(horizontalCellPrefab) as GameObject;
			g.transform.SetParent(horizontalScroll.transform, false);
			CameraUpgradeHorizontalCell horizontalCell = g.GetComponent<CameraUpgradeHorizontalCell>();
			horizontalCell.Lab = Lab;

			horizontalCell.SetCamera(camera, cameraConfig);
			horizontalCell.OnSelect += OnSelectCamera;

			// With no default and no lab camera, the first camera is kept. With only a lab camera,
			// that camera is forced. A default camera overrides both when its uid matches.
			if (defaultCameraUid == null && cameraBeingUpgraded == null) {

				selectedCamera = selectedCamera == null ? camera : selectedCamera;
				selectedCameraConfig = selectedCameraConfig == null ? cameraConfig : selectedCameraConfig;
				selectedHorizontalCell = selectedHorizontalCell == null ? horizontalCell : selectedHorizontalCell;
			} else if (defaultCameraUid == null && cameraBeingUpgraded != null && cameraBeingUpgraded.Uid.Equals(cameraConfig.Uid)) {

				forceSelect = true;
			}


			if (defaultCameraUid != null && defaultCameraUid.Equals(cameraConfig.Uid)) {

				forceSelect = true;
			}


			if (forceSelect) {
				selectedCamera = camera;
				selectedCameraConfig = cameraConfig;
				selectedHorizontalCell = horizontalCell;
			}

			// If no rule matched, the first cell is selected instead, so a region with at least
			// one camera always ends up with one selected.
			firstHorizontalCell = firstHorizontalCell == null ? horizontalCell : firstHorizontalCell;
		}

		// Select fires the cell's OnSelect event, which reaches OnSelectCamera. That handler
		// updates the detail panel and clears defaultCameraUid and cameraBeingUpgraded.
		if (selectedHorizontalCell != null) {
			selectedHorizontalCell.Select ();
		} else if (firstHorizontalCell != null) {
			firstHorizontalCell.Select ();
		}
	}

	public void ClearVerticalCells() {
		// Unity defers Destroy to the end of the frame, so the children are still present while
		// this loop runs.
		foreach (Transform child in verticalScroll.transform) {
			Destroy(child.gameObject);
		}
	}

	public void ClearHorizontalCells() {
		foreach (Transform child in horizontalScroll.transform) {
			Destroy(child.gameObject);
		}
	}

	private void OnSelectRegion(CameraIslandConfig cameraIslandConfig, CameraUpgradeVerticalCell controller) {
		// Choosing the region already shown is ignored, so its camera cells are not rebuilt.
		if (cameraIslandConfig.Equals(selectedCameraIslandConfig)) {
			return;
		}

		selectedCameraIslandConfig = cameraIslandConfig;

		// The selection is cleared before the rebuild so that UpdateMiniLevelCameras can take the
		// first camera of the new region.
		selectedCamera = null;
		selectedCameraConfig = null;

		UpdateMiniLevelCameras();
		
		// The highlight moves from the previous region cell to the new one.
		if (previousCameraRegionSelected != null) {
			previousCameraRegionSelected.SetStatus(false);
		}

		controller.SetStatus (true);
		previousCameraRegionSelected = controller;
		cameraDetail.SetSelectedRegion (cameraIslandConfig.Name);
	}

	private void OnSelectCamera(PhotoCamera photoCamera, CameraConfig cameraConfig, CameraUpgradeHorizontalCell cell) {
		cameraBeingUpgraded = null;
		defaultCameraUid = null;
		// Only the previous cell is deselected here. The new cell already turned its own mark on
		// in Select.
		if (previousCameraMiniLevelSelected != null) {
			previousCameraMiniLevelSelected.Deselect();
		}
		previousCameraMiniLevelSelected = cell;

		selectedCamera = photoCamera;
		selectedCameraConfig = cameraConfig;
		
		cameraDetail.SetCamera(photoCamera, cameraConfig, cell);
		cameraDetail.Lab = Lab;
	}
}
