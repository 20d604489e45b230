/*
 * Drives a debug panel whose sliders tune the scene's CameraController, TakeShot and photo camera,
 * with each slider position from 0 to 1 mapped onto a fixed value range per setting. Awake finds
 * those components, moves the sliders to match the components' current values while init is set,
 * then refreshes the labels and selects color mode. After that, OnSliderUpdated writes every
 * slider's mapped value back to the components and redraws the labels. Showing and hiding the
 * panel raises the static OnDebugOpened and OnDebugClosed events.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using RalraNia;


public class DebugWindowController : MonoBehaviour {

	public Slider swipeCapSlider;
	public Slider yawSpeedSlider;
	public Slider pitchSpeedSlider;
	public Slider zoomSpeedSlider;
	public Slider maxZoomSlider;
	public Slider minZoomSlider;
    public Slider pinchRatioSlider;
	public Slider minPinchDistanceSlider;
	public Slider zoomPanFactorSlider;
	public Slider doubleTapTimeSlider;
    public Slider doubleTapThresholdSlider;

	public Slider capacitySlider;
	public Slider stabilitySlider;

    public Text swipeCapText;
	public Text yawSpeedText;
	public Text pitchSpeedText;
	public Text zoomSpeedText;
	public Text maxZoomText;
	public Text minZoomText;
    public Text pinchRatioText;
	public Text minPinchDistanceText;
	public Text zoomPanFactorText;
	public Text doubleTapTimeText;
    public Text doubleTapThresholdText;

	public Text capacityText;
	public Text stabilityText;
	/// <summary>
	/// Found by a scene-wide search in Awake, as are levelSession and takeShot; the panel keeps no
	/// other link to them.
	/// </summary>
	private CameraController cameraController;
	/// <summary>
	/// In each range, x is the value at slider position 0 and y the value at position 1. SaveValues
	/// maps a position to a value inside the range, and SetInitValues maps a value back to a
	/// position; for example, a swipeCap of 200 with range (100, 300) puts the slider at 0.5.
	/// </summary>
	public Vector2 swipeCapRange = new Vector2(100, 300);
    public Vector2 yawSpeedRange = new Vector2(0, 0.2f);
    public Vector2 pitchSpeedRange = new Vector2(0, 0.2f);
    public Vector2 zoomSpeedRange = new Vector2(0, 3f);
    public Vector2 maxZoomRange = new Vector2(1, 5f);
    public Vector2 minZoomRange = new Vector2(0, 1f);
    public Vector2 pinchRatioRange = new Vector2(0.025f, 0.5f);
    public Vector2 minPinchDistanceRange = new Vector2(0.05f, 0.2f);
    public Vector2 zoomPanFactorRange = new Vector2(0, 1f);
    public Vector2 doubleTapTimeRange = new Vector2(0, 1);
    public Vector2 doubleTapThresholdRange = new Vector2(0, 2);

	public Vector2 capacityRange = new Vector2(0, 50);
	public Vector2 stabilityRange = new Vector2(0, 101);

    public Text cameraModeText;

	/// <summary>
	/// True only while SetInitValues is moving the sliders, so OnSliderUpdated returns early and
	/// does not write half-filled slider values back to the components.
	/// </summary>
	private bool init;
	private LevelSession levelSession;

	private TakeShot takeShot;

	/// <summary>
	/// Static, so listeners can subscribe without holding a reference to the panel; raised from
	/// OnEnable and OnDisable.
	/// </summary>
	public static event DebugOpened OnDebugOpened;
	public static event DebugClosed OnDebugClosed;


	private void Awake() {
        try {
            cameraController = FindObjectOfType(typeof(CameraController)) as CameraController;
            levelSession = FindObjectOfType<LevelSession>();
            takeShot = FindObjectOfType<TakeShot>();
            try {
                // init must be set before the sliders are moved and cleared before UpdateValues,
                // so the labels show the values read from the components.
                init = true;
                SetInitValues();
                init = false;
                UpdateValues();
                // Each time Awake runs it puts the camera in color mode, whatever mode TakeShot
                // had before.
                SetColorCamera();
            }
            catch
            {
                // ignored
            }
        } catch {
            // ignored
        }
	
	}

	private void OnEnable() {
		if (OnDebugOpened != null) {
			OnDebugOpened();
		} 

		UpdateLoadedEncounters();
	}

	private void OnDisable() {
		if (OnDebugClosed != null) {
			OnDebugClosed();
		}
	}



	/// <summary>
	/// Public entry point for the sliders; it saves first so the components and the labels both
	/// reflect the same slider state.
	/// </summary>
	public void OnSliderUpdated() {
		if (init) {
			return;
		}
        
		SaveValues();
		UpdateValues();
	}

	private void SaveValues() {
        try
        {
		    // Mathf.Lerp clamps the slider value to 0..1. For example, a yawSpeed slider at 0.25
		    // with range (0, 0.2) stores 0.05.
		    cameraController.swipeCap = Mathf.Lerp(swipeCapRange.x, swipeCapRange.y, swipeCapSlider.value);
		    cameraController.yawSpeed = Mathf.Lerp(yawSpeedRange.x, yawSpeedRange.y, yawSpeedSlider.value);
		    cameraController.pitchSpeed = Mathf.Lerp(pitchSpeedRange.x, pitchSpeedRange.y, pitchSpeedSlider.value);
		    cameraController.zoomSpeed = Mathf.Lerp(zoomSpeedRange.x, zoomSpeedRange.y, zoomSpeedSlider.value);
		    cameraController.maxZoom =  Mathf.Lerp(maxZoomRange.x, maxZoomRange.y, maxZoomSlider.value);
            cameraController.pinchRatio = Mathf.Lerp(pinchRatioRange.x, pinchRatioRange.y, pinchRatioSlider.value);
		    cameraController.minPinchDistance = Mathf.Lerp(minPinchDistanceRange.x, minPinchDistanceRange.y, minPinchDistanceSlider.value);
		    cameraController.zoomPanFactor = Mathf.Lerp(zoomPanFactorRange.x, zoomPanFactorRange.y, zoomPanFactorSlider.value);
		    takeShot.doubleTapTime = Mathf.Lerp(doubleTapTimeRange.x, doubleTapTimeRange.y, doubleTapTimeSlider.value);
            takeShot.doubleTapThreshold = Mathf.Lerp(doubleTapThresholdRange.x, doubleTapThresholdRange.y, doubleTapThresholdSlider.value);

		    // Convert.ToInt32 rounds halves to the even integer, so a capacity slider at 0.25
		    // gives 12.5 and becomes 12 pictures.
		    int totalPics = Convert.ToInt32(Mathf.Lerp(capacityRange.x, capacityRange.y, capacitySlider.value));
		    takeShot.SetTotalPics(totalPics);
		    takeShot.stability = Convert.ToInt32(Mathf.Lerp(stabilityRange.x, stabilityRange.y, stabilitySlider.value));
		    // TakeShot gets the rounded integer stability, but the photo camera gets the unrounded
		    // float from the same slider.
		    levelSession.PhotoCamera.SetStability(Mathf.Lerp(stabilityRange.x, stabilityRange.y, stabilitySlider.value));
        }catch
        {
            // ignored
        }

	}

	/// <summary>
	/// Inverts the Lerp in SaveValues: (value - x) / (y - x). For example, a maxZoom of 3 with
	/// range (1, 5) gives a slider position of 0.5.
	/// </summary>
	private void SetInitValues() {
		swipeCapSlider.value = (cameraController.swipeCap - swipeCapRange.x)/(swipeCapRange.y - swipeCapRange.x);
		yawSpeedSlider.value = (cameraController.yawSpeed - yawSpeedRange.x)/(yawSpeedRange.y - yawSpeedRange.x);
		pitchSpeedSlider.value = (cameraController.pitchSpeed - pitchSpeedRange.x)/(pitchSpeedRange.y - pitchSpeedRange.x);
		zoomSpeedSlider.value = (cameraController.zoomSpeed - zoomSpeedRange.x)/(zoomSpeedRange.y - zoomSpeedRange.x);
		maxZoomSlider.value = (cameraController.maxZoom - maxZoomRange.x)/(maxZoomRange.y - maxZoomRange.x);
		pinchRatioSlider.value = (cameraController.pinchRatio - pinchRatioRange.x)/(pinchRatioRange.y - pinchRatioRange.x);
		minPinchDistanceSlider.value = (cameraController.minPinchDistance - minPinchDistanceRange.x)/(minPinchDistanceRange.y - minPinchDistanceRange.x);
		zoomPanFactorSlider.value = (cameraController.zoomPanFactor - zoomPanFactorRange.x)/(zoomPanFactorRange.y - zoomPanFactorRange.x);
		doubleTapTimeSlider.value = (takeShot.doubleTapTime - doubleTapTimeRange.x)/(doubleTapTimeRange.y - doubleTapTimeRange.x);
		doubleTapThresholdSlider.value = (takeShot.doubleTapThreshold - doubleTapThresholdRange.x)/(doubleTapThresholdRange.y - doubleTapThresholdRange.x);

		// totalPics and stability are integers but are subtracted from float range ends, so the
		// division is done in floating point.
		capacitySlider.value = (takeShot.totalPics - capacityRange.x)/(capacityRange.y - capacityRange.x);
		stabilitySlider.value = (takeShot.stability - stabilityRange.x)/(stabilityRange.y - stabilityRange.x);
	}

	/// <summary>
	/// Labels are computed from the slider positions with the same formula as the Lerp, not read
	/// back from the components.
	/// </summary>
	private void UpdateValues() {
		swipeCapText.text = (swipeCapRange.x + swipeCapSlider.value*(swipeCapRange.y - swipeCapRange.x)).ToString();
		yawSpeedText.text = (yawSpeedRange.x + yawSpeedSlider.value*(yawSpeedRange.y - yawSpeedRange.x)).ToString();
		pitchSpeedText.text = (pitchSpeedRange.x + pitchSpeedSlider.value*(pitchSpeedRange.y - pitchSpeedRange.x)).ToString();
		zoomSpeedText.text = (zoomSpeedRange.x + zoomSpeedSlider.value*(zoomSpeedRange.y - zoomSpeedRange.x)).ToString();
		maxZoomText.text = (maxZoomRange.x + maxZoomSlider.value*(maxZoomRange.y - maxZoomRange.x)).ToString();
		// This label always shows "NA"; no value is computed for it.
		minZoomText.text = "NA";
        pinchRatioText.text = (pinchRatioRange.x + pinchRatioSlider.value*(pinchRatioRange.y - pinchRatioRange.x)).ToString();
		minPinchDistanceText.text = (minPinchDistanceRange.x + minPinchDistanceSlider.value*(minPinchDistanceRange.y - minPinchDistanceRange.x)).ToString();
		zoomPanFactorText.text = (zoomPanFactorRange.x + zoomPanFactorSlider.value*(zoomPanFactorRange.y - zoomPanFactorRange.x)).ToString();
		doubleTapTimeText.text = (doubleTapTimeRange.x + doubleTapTimeSlider.value*(doubleTapTimeRange.y - doubleTapTimeRange.x)).ToString();
		doubleTapThresholdText.text = (doubleTapThresholdRange.x + doubleTapThresholdSlider.value*(doubleTapThresholdRange.y - doubleTapThresholdRange.x)).ToString();

        // Rounded with Convert.ToInt32, as in SaveValues, so these labels match the integers sent
        // to TakeShot.
        capacityText.text = Convert.ToInt32(capacityRange.x + capacitySlider.value*(capacityRange.y - capacityRange.x)).ToString();
		stabilityText.text = Convert.ToInt32(stabilityRange.x + stabilitySlider.value*(stabilityRange.y - stabilityRange.x)).ToString();
	}

	/// <summary>
	/// Deactivating the object runs OnDisable, which raises OnDebugClosed.
	/// </summary>
	public void OnCloseButton() {
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Each of the three mode setters updates the label, TakeShot's colorMode and the photo camera
	/// together, so all three stay the same.
	/// </summary>
	public void SetColorCamera() {
		cameraModeText.text = "Color";
		takeShot.colorMode = PhotoCamera.ColorMode.COLOR;
		levelSession.PhotoCamera.SetColorMode(PhotoCamera.ColorMode.COLOR);
	}
	
	public void SetBnWCamera() {
		cameraModeText.text = "B & W";
		takeShot.colorMode = PhotoCamera.ColorMode.BnW;
		levelSession.PhotoCamera.SetColorMode(PhotoCamera.ColorMode.BnW);
	}
	
	public void SetSepiaCamera() {
		cameraModeText.text = "Sepia";
		takeShot.colorMode = PhotoCamera.ColorMode.SEPIA;
		levelSession.PhotoCamera.SetColorMode(PhotoCamera.ColorMode.SEPIA);
	}

	private void Update() {
		// Releasing H hides the panel, which raises OnDebugClosed through OnDisable.
		if (Input.GetKeyUp(KeyCode.H) && gameObject.activeSelf) {
			gameObject.SetActive(false);
		}
    }

	private void UpdateLoadedEncounters() {
	}

	public delegate void DebugClosed();

	public delegate void DebugOpened();
}
