/*
 * Drives the in-level HUD by turning static TakeShot and CameraController events into text,
 * animator triggers and zoom-bar updates, and by forwarding button presses to FollowPath,
 * TakeShot, PlayMusic and LevelUIController. Awake subscribes to those events and caches scene
 * components, OnDestroy removes the same handlers, and Start uses the LevelSession to lock the
 * ball and flute buttons for the current level. ShowDebugModal and Pause, including the H key in
 * Update, depend on SetLevelUIController having been called first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class HudActions : MonoBehaviour {
	/// <summary>
	/// Raised by OnThrowBallClicked with a null id; the null check there skips the call when
	/// nothing is subscribed.
	/// </summary>
	public delegate void ThrowItem(string ballId);
	public static event ThrowItem OnThrowItem;
	
	public LevelHudZoomBarController zoomBar;
	public LevelHudBallLockedInfoController ballLockedInfo;
	public LevelHudBallLockedInfoController quickZoomLockedInfo;
	public PressureButton quickZoomButton;
	public GameObject stopButton;
	public GameObject debugButton;
	public GameObject resumeButton;
	public GameObject pauseButton;
	public GameObject currentPlayPanel;
	public GameObject zoomPanel;
	public GameObject fpsPanel;
	public GameObject specialBallButton;
	public GameObject ballButton;
	public GameObject fluteButton;
	public Text picsLeftText;
	public Text currentPlay;
	public Text animalPointedText;
	public Text zoom;
	public Animator remainingPicsAnimator;
	public GameObject debugPictureInfoPanel;
	
	/// <summary>
	/// Looked up in Start and used by the stop and resume buttons.
	/// </summary>
	FollowPath followPath;
	TakeShot takeShot;
	PlayMusic flute;
	
	//for debug buttons
	LevelUIController levelUIController;
	
	// items
	ILockManager lockManager;
	// End items
	
	LevelSession levelSession;

	/// <summary>
	/// Size of the camera frame in world units, computed on the first GetFrameSize call and cached
	/// from then on.
	/// </summary>
	RectTransform frame;
	Vector2 frameSize;
	bool hasFrameSize;

	DebugPictureInfoPanel debugPictureInfo;
	bool debugInfoInPictures;

	// Remaining pics hashes
	int ROLL_NEXT_TO_LAST;
	/// <summary>
	/// Animator trigger ids are hashed once in Awake so every SetTrigger and ResetTrigger call uses
	/// the int overload.
	/// </summary>
	int ROLL_NEXT_TO_NEXT_TO_LAST;
	int ROLL_LAST;
	int ROLL_5to4;
	int ROLL_4to3;
	int DIRECT_JUMP;

	/// <summary>
	/// Previous pointed target, so the localized name is looked up only when the target changes.
	/// </summary>
	GameObject lastAnimalPointed;
	
	
	/// <summary>
	/// Every event added here is removed in OnDestroy, because static events would otherwise keep
	/// calling into a destroyed HUD.
	/// </summary>
	void Awake() {
		TakeShot.OnPictureCountUpdated += OnPictureCountUpdated;
		TakeShot.OnAnimalPointed += OnAnimalPointed;
		TakeShot.OnPrePictureShot += OnPrePictureShot;
		TakeShot.OnPostPictureShot += OnPostPictureShot;
		TakeShot.OnDebugPictureTaken += OnDebugPictureTaken;

		CameraController.OnZoomChanged += OnZoomChanged;
		CameraController.OnZoomInMaxed += OnZoomInMaxed;

		takeShot = FindObjectOfType<TakeShot>();
		flute = FindObjectOfType<PlayMusic>();

		lockManager = Singleton<GeneralManager>.Instance.LockManager;

		// Only a direct child with this exact name is found; GetFrameSize relies on it.
		frame = transform.FindChild("CameraFrame_RawImage") as RectTransform;
		hasFrameSize = false;

		if (debugPictureInfoPanel != null) {
			debugPictureInfo = debugPictureInfoPanel.GetComponent<DebugPictureInfoPanel>();
		}

		ROLL_NEXT_TO_NEXT_TO_LAST = Animator.StringToHash("NextToNextToLast");
		ROLL_NEXT_TO_LAST = Animator.StringToHash("NextToLast");
		ROLL_LAST = Animator.StringToHash("Last");
		ROLL_5to4 = Animator.StringToHash("5to4");
		ROLL_4to3 = Animator.StringToHash("4to3");
		DIRECT_JUMP = Animator.StringToHash("DirectJump");

		animalPointedText.text = string.Empty;
		pauseButton.SetActive(true);
	}
	
	/// <summary>
	/// LevelSession is looked up here, after all Awake calls have run, and both LockItems and the
	/// zoom bar need it.
	/// </summary>
	void Start() {
		followPath = FindObjectOfType(typeof(FollowPath)) as FollowPath;
		levelSession = UnityEngine.Object.FindObjectOfType<LevelSession>();

		LockItems();

		zoomBar.SetPhotoCamera(levelSession.PhotoCamera);

	}

	public TakeShot TakeShot {
		get { return takeShot; }
	}

	/// <summary>
	/// Uses the x scale from the local-to-world matrix for both axes and rounds the result.
	/// Example: a 400x300 rect at scale 1.5 gives (600, 450). Later layout or scale changes are not
	/// picked up.
	/// </summary>
	public Vector2 GetFrameSize() {
		if (!hasFrameSize) {
			float scale = frame.localToWorldMatrix[0,0];
			frameSize = new Vector2(Mathf.Round(frame.rect.size.x * scale), Mathf.Round(frame.rect.size.y * scale));
			hasFrameSize = true;
		}
		return frameSize;
	}

	void LockItems() {
		// Item ids are the level uid plus a suffix, so a levelUid of "forest" checks "forest_Ball"
		// and "forest_Flute".
		string ballId = string.Format("{0}_Ball", levelSession.levelUid);
		if (lockManager.IsLevelItemLocked(ballId)) {
			// A locked ball button stays visible but can't be pressed and shows the lock reason,
			// while a locked flute is hidden entirely.
			ballButton.GetComponent<Button>().interactable = false;
			
			ballLockedInfo.gameObject.SetActive(true);
			ballLockedInfo.text.text = lockManager.LockedReasonText(ballId, LockTargetType.LevelItem, 0, false);
		}
		
		if (lockManager.IsLevelItemLocked(string.Format("{0}_Flute", levelSession.levelUid))) {
			fluteButton.SetActive(false);
		}
	}
	
	public void SetLevelUIController(LevelUIController levelUIController) {
		this.levelUIController = levelUIController;
	}
	

	/// <summary>
	/// Stop and resume swap visibility so only one of the two buttons is shown at a time.
	/// </summary>
	public void OnStopButtonClicked() {
		followPath.StopMovement();
		stopButton.SetActive(false);
		resumeButton.SetActive(true);
	}

	public void OnResumeButtonClicked() {
		followPath.ResumeMovement();
		stopButton.SetActive(true);
		resumeButton.SetActive(false);
	}
	
	public void OnThrowBallClicked() {

		if (OnThrowItem != null) {
			OnThrowItem(null);
		}
		
	}
	
	public void OnThrowSpecialBallClicked() {
		
		if (OnThrowItem != null) {
		}
		
	}
	
	/// <summary>
	/// When TakeShot puts debug info into pictures, the whole HUD is switched off between the
	/// pre-shot and post-shot events, keeping it out of the captured frame.
	/// </summary>
	void OnPrePictureShot() {
		if (takeShot.debugInfoInPictures) {
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// On reactivation the debug panel opened by OnDebugPictureTaken is hidden again.
	/// </summary>
	void OnPostPictureShot() {
		if (takeShot.debugInfoInPictures) {
			gameObject.SetActive(true);
			if (debugPictureInfo != null) debugPictureInfo.gameObject.SetActive(false);
		}
	}
		
	/// <summary>
	/// Chooses the roll animation from the new count: 0 and 1 trigger Last, 2 NextToLast, 3
	/// NextToNextToLast, 4 4to3, anything above 4 5to4, and negative counts Last. Example: 7 shows
	/// "7" and fires 5to4.
	/// </summary>
	public void OnPictureCountUpdated(int pictureCount) {
		picsLeftText.text = pictureCount.ToString();

		switch(pictureCount) {
			case 0:
			case 1:
				remainingPicsAnimator.SetTrigger(ROLL_LAST);
			break;
			case 2:
				remainingPicsAnimator.SetTrigger(ROLL_NEXT_TO_LAST);
			break;
			case 3:
				remainingPicsAnimator.SetTrigger(ROLL_NEXT_TO_NEXT_TO_LAST);
			break;

			case 4:
				remainingPicsAnimator.SetTrigger(ROLL_4to3);
			break;

			default:
				if (pictureCount > 4) {
					remainingPicsAnimator.SetTrigger(ROLL_5to4);
				} else {
					remainingPicsAnimator.SetTrigger(ROLL_LAST);
				}
			break;
		}
	}
	
	public void TakePicture() {
		takeShot.TakePicture();
	}
	
	public void PlayFlute() {
		flute.OnPlayMusic();
	}
	
	public void ShowDebugModal() {
		levelUIController.ShowDebugModal();
		
	}
	
	public void Pause() {
		levelUIController.Pause();
		
	}
	
	/// <summary>
	/// A null target clears the label. The name is localized with the key
	/// ANIMAL_&lt;AnimalUId&gt;_NAME, and an object without an Animal component logs an error and
	/// also clears the label.
	/// </summary>
	void OnAnimalPointed(GameObject animal) {
		
		if (animal != lastAnimalPointed) {
			lastAnimalPointed = animal;

			string animalName = string.Empty;
			if (animal != null) {
				Animal animalComponent = animal.GetComponent<Animal>();
				if (animalComponent != null) {
					animalName = Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("ANIMAL_" + animalComponent.AnimalUId + "_NAME");
				} else {
					Debug.LogError("GameObject tagged as Animal without AnimalCompoment: " + animal);
				}
			}
			animalPointedText.text = animalName;
		}
	}
	
	void OnDestroy() {
		TakeShot.OnPictureCountUpdated -= OnPictureCountUpdated;
		TakeShot.OnAnimalPointed -= OnAnimalPointed;
		TakeShot.OnPrePictureShot -= OnPrePictureShot;
		TakeShot.OnPostPictureShot -= OnPostPictureShot;
		TakeShot.OnDebugPictureTaken -= OnDebugPictureTaken;

		CameraController.OnZoomChanged -= OnZoomChanged;
		CameraController.OnZoomInMaxed -= OnZoomInMaxed;
	}
	
	/// <summary>
	/// Fires on key release, so holding H opens the debug modal once.
	/// </summary>
	void Update() {
		if (Input.GetKeyUp(KeyCode.H)) ShowDebugModal();
		
		
	}
	private void OnZoomInMaxed()
	{
		zoomBar.ShowUpgradeMessage();
	}
	
	/// <summary>
	/// The label uses the float's default ToString formatting.
	/// </summary>
	private void OnZoomChanged(float zoom)
	{
		zoomBar.SetZoom(zoom);
		this.zoom.text = zoom.ToString();
	}

	void OnDebugPictureTaken(Capture capture) {
		debugPictureInfo.SetCapture(capture);
		debugPictureInfo.gameObject.SetActive(true);
	}

	/// <summary>
	/// Every pending roll trigger is cleared before DirectJump fires, so a trigger queued earlier
	/// can't play after the jump.
	/// </summary>
	public void MiniRollAdded() {
		remainingPicsAnimator.ResetTrigger(ROLL_5to4);
		remainingPicsAnimator.ResetTrigger(ROLL_4to3);
		remainingPicsAnimator.ResetTrigger(ROLL_NEXT_TO_NEXT_TO_LAST);
		remainingPicsAnimator.ResetTrigger(ROLL_NEXT_TO_LAST);
		remainingPicsAnimator.ResetTrigger(ROLL_LAST);
		remainingPicsAnimator.SetTrigger(DIRECT_JUMP);
	}
}
