/*
 * Runs the daily snap window. A static check decides, from a per-day show count and timestamp kept
 * in PlayerPrefs, whether the window should open. Each time it opens, OnShow rebuilds the
 * silhouette and keyword-letter objects from the player's current snap. Taps on a silhouette reach
 * OnDailySnapSillhouetteClicked, which either moves the selector onto a silhouette with no photo
 * yet or unveils one that has a photo. The selected silhouette drives OnTakeMeThereButton, which
 * picks an encounter and tour and loads that level in exchange for a ticket. CheckForCompletion
 * unlocks reward collection once the manager reports the snap complete.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MinoVo;
using MinoVo.Messaging;
using MinoVo.Messaging.Pub;
using System;
using System.Linq;
using UnityEngine.UI;

public class DailySnapController : WindowController
{
	public  GameObject              silPrefab;
    public GameObject keywordLetterPrefab;

    public Button             		takeMeThereButton;
	public Text						takeMeThereTimerText;

    public Button					collectRewardButton;

	/// <summary>
	/// Only the first two rows are ever used, because OnShow advances row_index once at most; a
	/// second row must exist whenever there are more silhouettes than the row division.
	/// </summary>
	public List<HorizontalLayoutGroup> silsRows;
    public LayoutGroup keywordLetters;

    public GameObject sillhouetteSelector;

	public Text						prizeAmount;
	public Image prizeIcon;
    public Sprite gemsIcon;
    public Sprite coinsIcon;
    public Sprite rollsIcon;

    public AudioClip silTapSFX;
    public AudioClip silUnveiledSFX;
    public AudioClip letterAppearSFX;
    public AudioClip silsCompletedSFX;
    public AudioClip showSFX;


    public GameObject ribbon;
    public LocalizedText ribbonText, description;

    /// <summary>
    /// Set only at the end of SelectSillhouetteCoroutine. OnShow clears it, so the first selection
    /// after opening snaps the selector into place instead of tweening it.
    /// </summary>
    DailySnapSillhouette silSelected;

    float updateTime;

	UIAudioSource uiAudioSource;

	/// <summary>
	/// Every sound in this window plays through this one source, by swapping audioClip before
	/// calling Play.
	/// </summary>
	void Awake(){
		uiAudioSource = this.gameObject.AddComponent<UIAudioSource>();
	}

    /// <summary>
    /// Incremented in OnShow and reset to zero by ResetNumberOfTimesShownIfDayChanged.
    /// </summary>
    static int TimesShownToday {
        get {
            return PlayerPrefs.GetInt("DailySnap/TimesShownToday", 0);
        }
        set {
            PlayerPrefs.SetInt("DailySnap/TimesShownToday", value);
        }
    }

    /// <summary>
    /// Stored as a string because PlayerPrefs has no long type. A missing or unparsable value
    /// yields 0.
    /// </summary>
    static long LastShownTimestamp {
        get {
            string tsStr = PlayerPrefs.GetString("DailySnap/LastShownTimestamp", "0");
            long tsLong;
            long.TryParse(tsStr, out tsLong);
            return tsLong;
        }
        set {
            PlayerPrefs.SetString(
                "DailySnap/LastShownTimestamp", value.ToString()
            );
        }
    }

    /// <summary>
    /// Returns false during the tutorial, when there is no snap config, or when the manager is
    /// unavailable. Otherwise it returns true if new silhouettes were completed, the window has not
    /// been shown today, or the app was launched from the daily snap notification action.
    /// </summary>
    public static bool ShouldShow() {
        bool shouldShow = false;
        if (!Tutorial.IsRunning()) {
            var dailySnapConfig = GeneralManager.Instance.DailySnapManager.GetConfig() as PBConfig.DailySnapConfig;
            if (dailySnapConfig != null) {
                var dailySnapManager = GeneralManager.Instance.DailySnapManager;
                if (dailySnapManager.isAvailable) {
                    // Runs before TimesShownToday is read, so a count left over from an earlier
                    // day does not block the first showing today.
                    ResetNumberOfTimesShownIfDayChanged();
                    bool launchedFromNotification = LaunchedWithLocalNotification();
                    shouldShow = dailySnapManager.hasNewSilsCompleted || TimesShownToday == 0 || launchedFromNotification;
                }
            }
        }
        return shouldShow;
    }

    static bool LaunchedWithLocalNotification() {
        var localNotificationManager = GeneralManager.Instance.LocalNotificationManager;
        return localNotificationManager.DidLaunchWithAction("DAILY_SNAP");
    }

    /// <summary>
    /// Compares only day-of-year numbers. For example, last shown on day 120 and now day 121 resets
    /// the count, while two times on day 121 keep it. A stored timestamp of 0 converts to the Unix
    /// epoch date.
    /// </summary>
    static void ResetNumberOfTimesShownIfDayChanged() {
        DateTime dateTime = GeneralManager.Instance.TimeManager.GetCurrentDateTime();
        int today = dateTime.DayOfYear;
        int lastShown = Util.UnixTimeStampToDateTime(LastShownTimestamp).DayOfYear;
        if (lastShown != today) {
            TimesShownToday = 0;
        }
    }

	/// <summary>
	/// Expects silSelected to have been set by SelectSillhouetteCoroutine. Among the selected
	/// slot's entries, the first one with a non-null encounter list supplies a random encounter
	/// uid, and that list must not be empty.
	/// </summary>
	public void OnTakeMeThereButton(){
		int slotIndex = silSelected.dailySnapSil.SlotIndex;
		var collectionConfig = GeneralManager.Instance.CollectionManager.GetCollectionConfig(silSelected.dailySnapSil.ExhibitUid)[silSelected.dailySnapSil.AnimalUid];
		// save tour level info
		string levelUid = collectionConfig.SlotLevelUids[slotIndex];
        var slotsList = GeneralManager.Instance.CollectionManager.GetSlots(collectionConfig);

        var slots = slotsList[slotIndex];
        var slot = slots.First(x => x.encounter != null);
		// save encounter data
		string encounterUid = slot.encounter[UnityEngine.Random.Range(0, slot.encounter.Count)];

		var encounderToursConfig = ConfigProvider.GetConfig().Get<PBConfig.EncounterToursConfig>();
		var levelConfig = ConfigProvider.GetConfig().Get<PBConfig.LevelConfig>()[levelUid] as PBConfig.LevelConfig;

        // average tours of this encounter (from Player.Museum)
		var museum = GeneralManager.Instance.Player.Museum;
		// Tours greater than this value mark the end of the range that a tour is drawn from.
		var maxTour = museum.MaxTourOnLevel(levelConfig.ExhibitUid, levelConfig.Uid);

		var encounterToursConfigForLevel = (PBConfig.EncounterToursConfig)encounderToursConfig[levelUid];
		int tourCount = encounterToursConfigForLevel.TourList [encounterUid].Tours.Count;

        // The argument is from and to. If it creates any input error it will return -1, so ignore it since average tour is always >= 1
        var indexOfFirstElementBiggerThanAverage = encounterToursConfigForLevel.TourList[encounterUid].Tours.FindIndex(
            0, tourCount, (int x) => x > maxTour);
        // Worked example: with Tours [2, 4, 6, 8] and maxTour 5, the index is 2, so the integer
        // Random.Range draws tour 0 or 1. If Tours[0] already exceeds maxTour, the index is 0 and
        // tour stays 0.
        int tour = 0;
        if (indexOfFirstElementBiggerThanAverage > 0)
        {
            tour = UnityEngine.Random.Range(0, indexOfFirstElementBiggerThanAverage);
        }
        else if (indexOfFirstElementBiggerThanAverage == -1)
        {
            // If there isnt any element bigger than average, then generate a random level with all the tour list (can happen with smaller levels)
            tour = UnityEngine.Random.Range(0, tourCount);
        }


		TicketManager ticketManager = GeneralManager.Instance.TicketManager;

        long numberOfTickets = ticketManager.GetCurrentAmountOfTickets();

        // With no tickets, nothing is consumed and no level is loaded.
        if (numberOfTickets > 0)
        {
            Singleton<GeneralManager>.Instance.TicketManager.ConsumeTicket(false);
            // Consumes a ticket, then loads the level at the chosen tour value. The window closes
            // only when loading ends.
            var loading = Singleton<GeneralManager>.Instance.LoadLevelOnTourBucket(levelConfig, encounterToursConfigForLevel.TourList[encounterUid].Tours[tour], false);
            loading.OnLoadingEnd += CloseWhenDone;
        }
        else
        {
            // Hands this same method to the no-more-rolls modal as its callback.
            dialogModalManager.ShowNoMoreRollsModal(OnTakeMeThereButton, string.Empty);
        }
	}

    /// <summary>
    /// Subscribed to the loader's OnLoadingEnd, so it runs after the level has finished loading.
    /// </summary>
    public void CloseWhenDone(LevelLoaderConfig loading) {
        // Running here, because MuseumScene.Show is too late to prevent camera moving to the center of the view
        WorldCameraDisableOnFullscreen.ForceStayDisabled();

        // UI
        var uiGO = GameObject.Find("/MuseumScene/UI");
        if (uiGO != null) uiGO.SetActive(false);

        Close();
    }

    public void OnCollectRewardButton()
    {
        PBGame.PBDailySnap dailySnap = GeneralManager.Instance.Player.DailySnap;

        if (dailySnap.Prize != null)
        {
            // Converts the button's local rect centre to a world point, so the collect effect
            // starts over the button.
            var rt = collectRewardButton.transform as RectTransform;
            Vector2 localPointCenter = rt.rect.center;
            Vector3 worldPointCenter = new Vector3(localPointCenter.x, localPointCenter.y, 0);
            worldPointCenter = rt.TransformPoint(worldPointCenter);

            HUDCollectEffectManager.Create(worldPointCenter, dailySnap.Prize.Type, dailySnap.Prize.Amount, true, true);
        }

        GeneralManager.Instance.DailySnapManager.CollectRewardAndComplete();

        // Track Daily Snap Completed
        GeneralManager.Instance.PlayerObjectivesManager.TrackProgress(ObjectiveMessages.DAILY_SNAP_COMPLETED, 1);

        // The window closes after this coroutine's one-second wait, not here.
        StartCoroutine(WaitAndShowFerrisWheel());
    }

    public override void OnShow()
    {
        PBGame.PBDailySnap dailySnap = GeneralManager.Instance.Player.DailySnap;
        var currentSils = dailySnap.CurrentSils;

        // Recording the show here is what makes ShouldShow return false later the same day, unless
        // new silhouettes are completed or the app is launched from the notification.
        TimesShownToday++;
        LastShownTimestamp = (long)GeneralManager.Instance.TimeManager.CurrentTimeStamp();

        // Reset state
        silSelected = null;

        // Even counts split into two equal rows: 6 silhouettes give 3 + 3. Odd counts put 3 in the
        // first row and the rest in the second: 5 give 3 + 2, and 7 give 3 + 4.
        int rowDivision = currentSils.Count % 2 == 0 ? currentSils.Count / 2 : 3;

        // 1. Delete Previous Sils (if it's a new snap)
        foreach(var row in silsRows) {
            // Unity's Destroy takes effect at the end of the frame, so these children still exist
            // while the new ones are added below.
            foreach (Transform child in row.transform)
            {
                Destroy(child.gameObject);
            }
        }
        foreach (Transform child in keywordLetters.transform)
        {
            Destroy(child.gameObject);
        }

        int row_index = 0;
        DailySnapSillhouette clickMeSil = null;
        // 2. Add sils both from current snap and new snap
        for (int sil_i = 0; sil_i < currentSils.Count; sil_i++)
        {
            // Since rowDivision is at least 1 for any non-empty list, this increments exactly once
            // whenever the count exceeds rowDivision, which keeps every silhouette in row 0 or row
            // 1.
            if (sil_i == rowDivision) row_index++;
            var sil = currentSils[sil_i];

            GameObject silGO = Instantiate(silPrefab) as GameObject;
            silGO.transform.SetParent(silsRows[row_index].transform);
            silGO.transform.localScale = Vector3.one;

            GameObject keywordLetter = Instantiate(keywordLetterPrefab) as GameObject;
            keywordLetter.transform.SetParent(keywordLetters.transform);
            keywordLetter.GetComponent<Animator>().SetBool("Unveiled", sil.Unveiled);
            Text keywordLetterTxt = keywordLetter.GetComponentInChildren<Text>();
            keywordLetterTxt.text = sil.KeywordLetter.ToString();

            var silCompo = silGO.GetComponentInChildren<DailySnapSillhouette>();
            silCompo.Setup(sil);

            // If it doesnt contain a picture yet and it hasnt been unveiled (which it wont be if it doesnt have a pic yet),
            // we want to show the hand cursor and the animation blinking on it
            bool canBeClicked = sil.Picture == null && !sil.Unveiled;
            // Only the first clickable silhouette becomes the initial selection. A silhouette that
            // has a photo but is still veiled instead gets a handler that animates its own keyword
            // letter, because keywordLetter is declared inside the loop.
            if (canBeClicked) {
                // Will only add the very first one that doesnt have a pic
                if (clickMeSil == null) clickMeSil = silCompo;
            } else if(!sil.Unveiled){
                silCompo.OnKeywordLetterUnveiled += () =>{
                    keywordLetter.GetComponent<Animator>().SetTrigger("CompleteAndTapped");
                    uiAudioSource.audioClip = letterAppearSFX;
                    uiAudioSource.Play();
                };
            }
        }

        DailySnapManager snap = GeneralManager.Instance.DailySnapManager;
        // Take-me-there is enabled only when some silhouette still lacks a photo.
        if (clickMeSil != null) {
            sillhouetteSelector.SetActive(true);

            takeMeThereButton.interactable = true;
            StartCoroutine(SelectSillhouetteCoroutine(clickMeSil));
        } else {
            sillhouetteSelector.SetActive(false);

            takeMeThereButton.interactable = false;
        }

        if (dailySnap.Prize != null) {
            prizeAmount.text = dailySnap.Prize.Amount.ToString();
            prizeIcon.enabled = true;
            // Any other prize type leaves the icon showing its previous sprite.
            switch (dailySnap.Prize.Type) {
                case "premium":
                    prizeIcon.sprite = gemsIcon;
                    break;
                case "regular":
                    prizeIcon.sprite = coinsIcon;
                    break;
                case "tickets":
                    prizeIcon.sprite = rollsIcon;
                    break;
            }
        } else {
            prizeAmount.text = string.Empty;
            prizeIcon.enabled = false;
            UnityEngine.Debug.LogWarning("No Prize for DailySnap Event???!!");
        }

        // Clears the flag that would make ShouldShow open the window again.
        snap.hasNewSilsCompleted = false;

        // Starts disabled. CheckForCompletion below enables it when the snap is already complete.
        collectRewardButton.interactable = false;

        var config = ConfigProvider.GetConfig().Get<PBConfig.DailySnapWeightsConfig>();
        var weightsConfig = config[dailySnap.WeightsConfigUid] as PBConfig.DailySnapWeightsConfig;
        ribbon.SetActive(false);
        // The ribbon appears only when the weights config has a non-empty badge text id.
        if (!string.IsNullOrEmpty(weightsConfig.Badge))
        {
            ribbonText.SetTextId(weightsConfig.Badge);
            ribbon.SetActive(true);
        }
        description.SetTextId(weightsConfig.Description);

        CheckForCompletion();
    }

    public override void OnClose()
    {
    }

    /// <summary>
    /// Reached through SendMessageUpwards from a tapped silhouette. A silhouette without a photo
    /// becomes the selection. One with a photo is marked unveiled, which may complete the snap, so
    /// CheckForCompletion runs afterwards.
    /// </summary>
    public void OnDailySnapSillhouetteClicked(DailySnapSillhouette silGO) {
        var silComponent = silGO.GetComponent<DailySnapSillhouette>();
        DailySnapManager snap = GeneralManager.Instance.DailySnapManager;

        if (silComponent.dailySnapSil.Picture == null) {
            // select if without photo
            StartCoroutine(SelectSillhouetteCoroutine(silComponent));
            Debug.Log("Selected Sillhouette: " + silComponent.dailySnapSil.AnimalUid);
            uiAudioSource.audioClip = silTapSFX;
        } else if (!silComponent.dailySnapSil.Unveiled) {
            silComponent.GetComponent<Animator>().SetTrigger("CompleteAndTapped");
            silComponent.dailySnapSil.Unveiled = true;

            CheckForCompletion();

            uiAudioSource.audioClip = silUnveiledSFX;
        } else {
            Debug.LogWarning("Should not have reached here... if the snap is unveiled, it should not be available for clicking");
        }

        // Plays whichever clip a branch set. In the warning branch, this replays the last clip
        // used.
        uiAudioSource.Play();
    }

    /// <summary>
    /// Refreshes the countdown text every frame while the snap is available.
    /// </summary>
    public void Update() {
        if (GeneralManager.Instance.DailySnapManager.isAvailable) {
            takeMeThereTimerText.text = Util.SecondsToStringFormat(GeneralManager.Instance.DailySnapManager.timeLeft, TimeStringFormatType.ALL, 3);
        }
    }

    /// <summary>
    /// Called at the end of OnShow and after each unveil. It swaps the enabled buttons, starts the
    /// WinLoop animation on every keyword letter and on the window, and plays the completion sound.
    /// </summary>
    public void CheckForCompletion() {
        if (GeneralManager.Instance.DailySnapManager.isComplete) {
            takeMeThereButton.interactable = false;
            collectRewardButton.interactable = true;
            foreach (Transform keywordLetter in keywordLetters.transform) {
                keywordLetter.GetComponent<Animator>().SetBool("WinLoop", true);
            }
            GetComponent<Animator>().SetBool("WinLoop", true);

            uiAudioSource.audioClip = silsCompletedSFX;
            uiAudioSource.Play();
        }
    }

    /// <summary>
    /// The button is disabled for the one-second wait, presumably to block repeat taps, and
    /// re-enabled before the window closes so it is usable the next time the window opens.
    /// </summary>
    IEnumerator WaitAndShowFerrisWheel() {
        collectRewardButton.interactable = false;
        yield return new WaitForSeconds(1);
        collectRewardButton.interactable = true;
        Close();
        dialogModalManager.ShowFerrisWheelModalDelayed();
    }

    /// <summary>
    /// The three frame waits let the freshly built layout settle before the silhouette's world
    /// position is read.
    /// </summary>
    IEnumerator SelectSillhouetteCoroutine(DailySnapSillhouette dailySnapSil) {
        // wait until layout rebuilt, then set sillhouette selector position
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        if (this.silSelected == null) {
            sillhouetteSelector.transform.position = dailySnapSil.gameObject.transform.position;
        } else {
            // Stops any tween still in progress, so quick successive taps do not leave competing
            // moves running.
            iTween.Stop(sillhouetteSelector);
            iTween.MoveTo(sillhouetteSelector, dailySnapSil.gameObject.transform.position, 1f);
        }

        this.silSelected = dailySnapSil;
    }
}
