/*
 * Drives one album cell for a collection slot: ScrollCellIndex pulls the cell's row from the
 * parent CollectionController's list, sets the title, the stage name and the tool icons, then
 * calls UpdateView. UpdateView picks the badge, the thumbnails and the mastery stars from the lock
 * flags and the slot state. Presses take two paths: a click calls Select, while rising pressure
 * opens a peek panel with the silhouette image's texture and, if held past a higher threshold,
 * also selects. While a badge is active, Select goes to OnBadgeClicked, which sets the slot state
 * to CURRENT, fires the reveal trigger and shows a floating message for the earlier state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoVo;
using PBConfig;
using PBGame;
using UnityEngine;
using UnityEngine.UI;

public class CollectionRequirementCellController : MonoBehaviour {
	/// <summary>
	/// Indexes into lowerIcons; SetIcon uses these positions to toggle the ball, flute and zoom
	/// markers.
	/// </summary>
	const int BALL_POSITION = 0;
	const int FLUTE_POSITION = 1;
	const int ZOOM_POSITION = 2;
	/// <summary>
	/// Normalized pressure thresholds: above 0.65 opens the peek panel, below 0.3 hides it and
	/// above 0.95 selects. The gap between 0.3 and 0.65 keeps the panel from opening and closing as
	/// pressure wavers around one value.
	/// </summary>
	const float SHOW_PEEKPANEL = 0.65f;
	const float HIDE_PEEKPANEL = 0.3f;
	const float SELECT_PICTURE = 0.95f;
	static private string QUESTION_MARK = "Generic_QuestionMark2_Image.png";
	static private string LOCK_OPEN = "Slot_LockOpen_Icon.png";
	public AsyncRawImage silhouette;
	public AsyncRawImage thumbnail;
	public LocalizedText description;
	public Image[] masteryIcons;
	public Image[] lowerIcons;
	public int slotIdx;
	public bool locked;
	public LocalizedText stageText;
	public PressureButton button;
	public Sprite newBadgeSprite;
	public Sprite fillBadgeSprite;
	public Image badge;
	public GameObject badgeObject;
	public GameObject specularEffect;
	/// <summary>
	/// True while a new-slot or fill badge is shown; it blocks the peek and sends Select to
	/// OnBadgeClicked.
	/// </summary>
	private bool badgeActive;
	public Animator transitionAnimator;
	public LocalizedText lockText;

	private PBCollectionSlot collectionSlot;
	private CollectionConfig collectionConfig;

	/// <summary>
	/// Animator hash of the reveal trigger, computed in Start.
	/// </summary>
	int TRANSITION_TRIGGER;
	private bool transitionOnStart;
	private bool animalUnlocked;

	ICollectionManager collectionManager;
	public CollectionController.OnSelectRequirementDelegate onSelect;
	public CollectionController.OnBadgeSelectRequirementDelegate onBadgeSelect;
	/// <summary>
	/// Peek panel taken from the data row; whether it is active decides how clicks and pressure are
	/// handled.
	/// </summary>
	private CollectionPicturePeekController peekPanel;
	/// <summary>
	/// Texture source for the peek panel: the silhouette image after ScrollCellIndex, switched to
	/// the thumbnail image once a badge is accepted.
	/// </summary>
	private RawImage peekImage;
	public UIAudioSource UiAudioSource;
	/// <summary>
	/// Last value passed to SetMastery; OnBadgeClicked uses it to choose the bronze, silver or gold
	/// message.
	/// </summary>
	private int masteryNum;
	private ILocalizationManager localizationManager;

	/// <summary>
	/// The button handlers and collectionManager are wired here, so presses and badge handling only
	/// work after Start has run.
	/// </summary>
	void Start() {
		localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;
		TRANSITION_TRIGGER = Animator.StringToHash("RawImage_Activate");
		if (transitionOnStart) {
			transitionAnimator.SetTrigger(TRANSITION_TRIGGER);
		}
		button.OnButtonClick += OnButtonClick;
		button.OnPressureChanged += OnButtonPressureChanged;
		collectionManager = Singleton<GeneralManager>.Instance.CollectionManager;
	}

	/// <summary>
	/// Binds this cell to row idx of the parent controller's animalPicturesDataList, copying its
	/// lock flags, slot data and callbacks, then redraws everything through UpdateView.
	/// </summary>
	public void ScrollCellIndex(int idx) {
		CollectionController collectionController = GetComponentInParent<CollectionController>();
		CollectionController.AnimalPictureCellData data = collectionController.animalPicturesDataList[idx];

		this.peekPanel = data.picturePeekController;

		this.locked = data.locked;
		this.slotIdx = data.slotIdx;
		this.lockText.text = data.lockReason;
		this.animalUnlocked = data.animalUnlocked;

		this.collectionSlot = data.collectionSlot;
		this.collectionConfig = data.collectionConfig;
		this.onSelect = data.onSelect;
		this.onBadgeSelect = data.onBadgeSelect;

		// Puts the animator back in the question-mark state before the new content loads;
		// OnBadgeClicked later fires TRANSITION_TRIGGER from here.
		this.transitionAnimator.Play("PhotoPanel_Transition_QuestionMark_Active");

		// The titles list may be shorter than the slot count; a missing entry shows the literal
		// "(null)" instead of throwing.
		if (collectionConfig.SlotTitles.Count > slotIdx) {
			description.SetTextId(collectionConfig.SlotTitles[slotIdx]);
		} else {
			description.text = "(null)";
		}

		// Unlike the titles, SlotLevelUids and SlotIcons are indexed without a bounds check, so
		// slotIdx must be valid for both lists.
		string levelUid = collectionConfig.SlotLevelUids[slotIdx];
		string levelName = Singleton<GeneralManager>.Instance.GetLevelName(levelUid);
		stageText.SetTextId(levelName);

		// Icons parses to a list of tags; for example, ["ball","zoom"] shows the ball and zoom
		// icons and hides the flute.
		List<string> icons = collectionConfig.SlotIcons[slotIdx].Icons.GET<List<string>>();
		bool unlockedHasFlute = icons.Contains("flute");
		bool unlockedHasZoom = icons.Contains("zoom");
		bool unlockedHasBall = icons.Contains("ball");

		SetIcon(unlockedHasFlute, FLUTE_POSITION);
		SetIcon(unlockedHasZoom, ZOOM_POSITION);
		SetIcon(unlockedHasBall, BALL_POSITION);

		// By default the peek shows the silhouette image's texture.
		this.peekImage = this.silhouette.GetComponent<RawImage>();

		UpdateView();
	}

	/// <summary>
	/// Locked takes precedence over a hidden animal: a locked slot shows its lock thumbnail, while
	/// an open slot of an animal not yet unlocked shows a question mark. Both get no badge, no
	/// mastery and the visible lock reason.
	/// </summary>
	public void UpdateView() {
		if (locked || !animalUnlocked) {
			SetNoBadge();
			if (locked) {
				ShowLockThumbnail();
			} else {
				ShowQuestionMark();
			}
			SetMastery(0);
			lockText.gameObject.SetActive(true);
			return;
		} else {
			lockText.gameObject.SetActive(false);
		}

		// A null slot counts as UNKNWON_SLOT_HISTORY and lands in the plain no-badge branch.
		switch (this.collectionSlot != null ?
			(CollectionSlotState)this.collectionSlot.State : CollectionSlotState.UNKNWON_SLOT_HISTORY) {
		// ShowLockThumbnail's image is replaced at once by the lock-open icon that
		// ShowNewSilhouetteThumbnail loads into silhouette; the slot thumbnail goes into
		// thumbnail, ready for the reveal.
		case CollectionSlotState.UNLOCKED:
			SetUnlockedBadge();
			ShowLockThumbnail();
			ShowNewSilhouetteThumbnail();
			break;
		// collectionSlot is non-null in these cases because a null slot maps to
		// UNKNWON_SLOT_HISTORY. silhouette gets the slot outline and thumbnail gets the new photo.
		case CollectionSlotState.FIRST_TIME:
		case CollectionSlotState.FIRST_TIME_MASTERY:
			SetNewPicture();
			ShowSilhouetteThumbnail();
			SetNewPicture(this.collectionSlot.Picture.Filename);
			break;
		case CollectionSlotState.REPLACE_PICTURE:
		case CollectionSlotState.REPLACE_PICTURE_MASTERY:
			// This is the case where the best achievement has improved. Smaller "NEW" via the "NEW" badge
			// is displayed along with the previously achieved image in the same cell.
			SetNewPicture();
			SetCurrentPicture(this.collectionSlot.PreviousPicture.Filename);
			SetNewPicture(this.collectionSlot.Picture.Filename);
			break;
		// default is grouped with the no-badge cases, so any unlisted state shows the saved
		// picture, or the outline when there is no picture.
		default:
		case CollectionSlotState.NOT_UNLOCKED:
		case CollectionSlotState.CURRENT:
		case CollectionSlotState.UNKNWON_SLOT_HISTORY:
			SetNoBadge();
			if (this.collectionSlot == null || this.collectionSlot.Picture == null) {
				ShowSilhouetteThumbnail();
			} else {
				SetCurrentPicture(this.collectionSlot.Picture.Filename);
			}
			break;
		}

		SetMastery(this.collectionSlot != null ? this.collectionSlot.Mastery : 0);
	}

	/// <summary>
	/// silhouette holds the current picture and thumbnail the incoming one; both paths go through
	/// GetPictureThumbnailPath.
	/// </summary>
	public void SetCurrentPicture(string filename) {
		silhouette.LoadFile(filename.GetPictureThumbnailPath(), this);
	}

	public void SetNewPicture(string filename) {
		thumbnail.LoadFile(filename.GetPictureThumbnailPath(), this);
	}

	/// <summary>
	/// Clicks are ignored while the peek panel is open, because in that mode the pressure handler
	/// does the selecting.
	/// </summary>
	private void OnButtonClick() {
		if (!this.peekPanel.gameObject.activeSelf)
			Select();
	}

	/// <summary>
	/// Example: pressure 0.7 with the panel closed opens it. Falling to 0.2 then hides it unless
	/// lockPeekPanel is set. Rising to 0.97 once GetShowingTime() exceeds 0.5 selects and sets
	/// lockPeekPanel, so a later drop does not hide the panel.
	/// </summary>
	private void OnButtonPressureChanged(PressureButton button) {
		if (locked) {
			return;
		}

		if (badgeActive) {
			return;
		}

		if (this.peekPanel.gameObject.activeSelf == false) {
			// Each fresh open clears the lock left by the previous select.
			this.lockPeekPanel = false;
			float normPressure = button.GetNormalizedPressure();
			if (normPressure > SHOW_PEEKPANEL) {
				this.peekPanel.ShowPicture(this.peekImage.texture, this.silhouette.transform);
			}
		} else {
			float normPressure = button.GetNormalizedPressure();
			if (normPressure < HIDE_PEEKPANEL && (lockPeekPanel == false)) {
				this.peekPanel.Hide();
			} else if (normPressure > SELECT_PICTURE && this.peekPanel.GetShowingTime() > 0.5f) {
				Select();
				this.lockPeekPanel = true;
			}
		}
	}

	/// <summary>
	/// A normal selection needs an unlocked slot, an unlocked animal and no badge. With a badge
	/// active the press accepts the badge instead; otherwise nothing happens.
	/// </summary>
	public void Select() {
		if (!locked && !badgeActive && animalUnlocked) {
			onSelect(slotIdx);
		} else if (badgeActive) {
			OnBadgeClicked();
		}
	}

	/// <summary>
	/// Set after a pressure select so the panel stays open even when pressure falls below
	/// HIDE_PEEKPANEL.
	/// </summary>
	private bool lockPeekPanel;

	/// <summary>
	/// Example: mastery 2 with three icons activates icons 0 and 1 and hides icon 2; a mastery of 0
	/// hides every icon.
	/// </summary>
	public void SetMastery(int mastery) {
		this.masteryNum = mastery;
		for (int i = 0; i < masteryIcons.Length; i++)
			masteryIcons[i].gameObject.SetActive(mastery >= (i + 1));
	}

	public void SetIcon(bool value, int position) {
		lowerIcons[position].gameObject.SetActive(value);
	}

	/// <summary>
	/// The manager and the objectives take one-based slot numbers, hence slotIdx + 1.
	/// </summary>
	public void OnBadgeClicked() {
		badgeActive = false;
		lockText.gameObject.SetActive(false);

		if (collectionManager.IsSlotFirsTimeFill(collectionConfig.ExhibitUid, collectionConfig.AnimalUid, slotIdx + 1)) {
			Singleton<GeneralManager>.Instance.PlayerObjectivesManager
				.TrackProgress(ObjectiveMessages.AlbumPlaceSlot(collectionConfig.AnimalUid, slotIdx + 1));
		}

		// The state is read before being overwritten with CURRENT, so the message switch below
		// reflects what was accepted.
		CollectionSlotState state = collectionSlot != null ? (CollectionSlotState)collectionSlot.State : CollectionSlotState.UNKNWON_SLOT_HISTORY;

		collectionSlot.State = (int)CollectionSlotState.CURRENT;
		transitionAnimator.SetTrigger(TRANSITION_TRIGGER);
		// After acceptance the peek shows the thumbnail image, which now holds the new content.
		this.peekImage = this.thumbnail.GetComponent<RawImage>();

		if (this.onBadgeSelect != null) {
			this.onBadgeSelect(slotIdx);
		}

		switch (state) {
		case CollectionSlotState.UNLOCKED:
			this.UiAudioSource.Play();
			NotificationCenter.TriggerOnFloatingText(this.localizationManager.getLocalizedText("FLEETING_ALBUM_NEW_FRAME"));
			break;
		case CollectionSlotState.FIRST_TIME:
			this.UiAudioSource.Play();
			NotificationCenter.TriggerOnFloatingText(this.localizationManager.getLocalizedText("FLEETING_ALBUM_NEW_PIC"));
			break;
		case CollectionSlotState.REPLACE_PICTURE:
			this.UiAudioSource.Play();
			NotificationCenter.TriggerOnFloatingText(this.localizationManager.getLocalizedText("FLEETING_ALBUM_HIGHER_SCORE"));
			break;
		case CollectionSlotState.FIRST_TIME_MASTERY:
		case CollectionSlotState.REPLACE_PICTURE_MASTERY:
			this.UiAudioSource.Play();

			// Any mastery other than 1 or 2 gives the gold message.
			if (this.masteryNum == 1)
				NotificationCenter.TriggerOnFloatingText(this.localizationManager.getLocalizedText("FLEETING_ALBUM_BRONZE_MASTERY"));
			else if (this.masteryNum == 2)
				NotificationCenter.TriggerOnFloatingText(this.localizationManager.getLocalizedText("FLEETING_ALBUM_SILVER_MASTERY"));
			else
				NotificationCenter.TriggerOnFloatingText(this.localizationManager.getLocalizedText("FLEETING_ALBUM_GOLD_MASTERY"));
			break;
		default:
			break;
		}
	}

	public void SetUnlockedBadge() {
		badgeActive = true;
		badge.sprite = newBadgeSprite;
		badgeObject.SetActive(true);
		specularEffect.SetActive(true);
	}

	/// <summary>
	/// Differs from SetUnlockedBadge only in its sprite. The argument-free overload shows the fill
	/// badge, while the string overload loads a photo into thumbnail.
	/// </summary>
	public void SetNewPicture() {
		badgeActive = true;
		badge.sprite = fillBadgeSprite;
		badgeObject.SetActive(true);
		specularEffect.SetActive(true);
	}

	public void SetNoBadge() {
		badgeActive = false;
		badgeObject.SetActive(false);
		specularEffect.SetActive(false);
	}

	/// <summary>
	/// When no lock thumbnail exists for the slot, nothing is cleared and the previous image stays.
	/// </summary>
	public void ShowLockThumbnail() {
		if (collectionConfig.SlotLockThumbnails != null && slotIdx < collectionConfig.SlotLockThumbnails.Count) {
			silhouette.Clear();
			silhouette.Load(collectionConfig.SlotLockThumbnails[slotIdx]);
		}
	}

	public void ShowQuestionMark() {
		silhouette.Clear();
		silhouette.Load(QUESTION_MARK);
	}

	public void ShowSilhouetteThumbnail() {
		if (collectionConfig.SlotThumbnails != null && slotIdx < collectionConfig.SlotThumbnails.Count) {
			silhouette.Clear();
			silhouette.Load(collectionConfig.SlotThumbnails[slotIdx], true);
		}
	}

	public void ShowNewSilhouetteThumbnail() {
		if (collectionConfig.SlotThumbnails != null && slotIdx < collectionConfig.SlotThumbnails.Count) {
			thumbnail.Clear();
			thumbnail.Load(collectionConfig.SlotThumbnails[slotIdx], true);
		}
		silhouette.Clear();
		silhouette.Load(LOCK_OPEN);
	}
}
