/*
 * Picks a promotion config, decides whether the promotion modal should appear, and drives the
 * modal window that shows it. The static GetConfig and ShouldShow calls run before any window
 * exists: a Lua predicate named in the museum config chooses the promo, and ShouldShow then
 * applies a tutorial check, an auto-evaluation filter, a show-count check, a time range and a
 * duration limit to it. Init fills the text and image, starts the duration clock in the player's
 * promotion records, and bumps the display counters that ShouldShow later reads. Update then polls
 * a countdown that closes the window when the promo expires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoVo;
using PBConfig;
using PBGame;

using UnityEngine;

using Text = UnityEngine.UI.Text;

public class PromotionModalController : WindowController
{
	public AsyncRawImage asyncRawImage;
	public LocalizedText descriptionText1;
	public LocalizedText descriptionText2;
	public LocalizedText buttonText;
	public Text timerText;

	private PromotionModalConfig config;
	private ILocalizationManager localizationManager;
	private float updateTime;
	private bool timed;
	private UIAudioSource uiAudioSource;

	private static Dictionary<string, int> PromoNumTimesDisplayed = new Dictionary<string, int>();

	/// <summary>
	/// Returns the config whose key equals the string returned by the museum's PromoModalPredicate
	/// Lua function, when that key exists. Otherwise it returns the first value the dictionary
	/// enumerates. It returns null when there is no config dictionary or it is empty.
	/// </summary>
	public static PromotionModalConfig GetConfig()
	{
		GeneralManager gm = Singleton<GeneralManager>.Instance;
		var config = gm.Config;
		MuseumConfig museumConfig = config.Get<MuseumConfig>()["Museum"] as MuseumConfig;
		var promoConfig = config.Get<PromotionModalConfig>() as Dictionary<string, PromotionModalConfig>;
		if (promoConfig != null && promoConfig.Count > 0)
		{
			string selectedModal = null;
			if (museumConfig.PromoModalPredicate != null)
			{
				selectedModal = gm.LuaManager.EvaluateFunction<string>(museumConfig.PromoModalPredicate);
			}
			if (selectedModal != null && promoConfig.ContainsKey(selectedModal))
			{
				return promoConfig[selectedModal];
			}
			return promoConfig.Values.First();
		}
		return null;
	}

	/// <summary>
	/// Plain lookup by id with no predicate. It returns null when there is no config dictionary or
	/// the id is not one of its keys.
	/// </summary>
	public static PromotionModalConfig GetConfig(string modalId)
	{
		PromotionModalConfig ret = null;
		GeneralManager gm = Singleton<GeneralManager>.Instance;
		var config = gm.Config;
		var promoConfig = config.Get<PromotionModalConfig>() as Dictionary<string, PromotionModalConfig>;
		if (promoConfig != null)
		{
			// promotion indentified by id
			if (promoConfig.ContainsKey(modalId))
			{
				ret = promoConfig[modalId];
			}
		}
		return ret;
	}

	/// <returns>true if it should be shown, false if not</returns>
	public static bool ShouldShow(bool autoEvaluate = false)
	{
		var show = false;
		//skip launch promos during tutorial
		if (!Tutorial.IsRunning())
		{
			var config = GetConfig();
			if (config != null && !string.IsNullOrEmpty(config.ShowCondition))
			{
				var gm = Singleton<GeneralManager>.Instance;
				var time = gm.TimeManager.CurrentTimeStamp();
				//skip if config is non-auto and we're evaluating for auto
				if (autoEvaluate && config.AutoEvaluate || !autoEvaluate)
				{
					//skip auto promos that were already shown
					var autoEvaluated = config.AutoEvaluate;
					var notShownYet = true;
					if (autoEvaluated)
					{
						int showCount = 0;
						string promoKey = string.Format("Promot_{0}", config.Uid);
						string numShown = string.Empty;
						gm.Player.Flags.TryGetValue(promoKey, out numShown);
						// This flag holds the persisted count that InitWithConfig writes. An auto
						// promo is therefore offered only until its first display, and after that
						// it is never shown again.
						showCount = string.IsNullOrEmpty(numShown) ? 0 : int.Parse(numShown);
						notShownYet = showCount < 1;
					}
					if (notShownYet)
					{
						//skip if promo is out of range
						if (config.TimeRange == null || TimeRangeIncludes(config.TimeRange, time))
						{
							var lm = gm.LuaManager;
							show = lm.CachedEvaluateExpression(config.ShowCondition);

							//check if the promo needs to continue being displayed
							PBPromotionInfo promotionInfo;
							// Duration is counted from the Start that InitWithConfig stores on
							// first display. Example: DurationTime 3600 and Start 1000 give
							// show=true at time 4000 (3000 < 3600) and false at 4600. With no
							// stored record the duration does not limit the promo.
							if (show && config.DurationTime > 0 && gm.Player.Promotions.TryGetValue(config.Uid, out promotionInfo))
							{
								show = (time - promotionInfo.Start) < config.DurationTime;
							}
						}
					}
				}
			}
		}
		return show;
	}

	/// <summary>
	/// Both ends are inclusive, so a point equal to Start or End counts as inside the range.
	/// </summary>
	private static bool TimeRangeIncludes(TimeRange timeRange, double point)
	{
		return timeRange.Start <= point && timeRange.End >= point;
	}

    /// <summary>
    /// Fetches the image of the currently selected config ahead of time on the caller's
    /// MonoBehaviour. It returns null when there is no config or no image, so callers must allow
    /// for null.
    /// </summary>
    public static Coroutine PredownloadImage(MonoBehaviour routineHolder)
    {
		var cfg = PromotionModalController.GetConfig();
		if (cfg == null)
		{
			return null;
		}

		if (string.IsNullOrEmpty(cfg.Image))
		{
			return null;
		}

        return routineHolder.StartCoroutine(RemoteAssetLoader.PredownloadFileRoutine(cfg.Image));
    }

	/// <summary>
	/// The following counters live in PlayerPrefs, so they are per device rather than per player
	/// profile.
	/// </summary>
	private static int TimesShownToday
	{
		get { return PlayerPrefs.GetInt("PromotionModal/TimesShownToday", 0); }
		set { PlayerPrefs.SetInt("PromotionModal/TimesShownToday", value); }
	}

	private static int ShownDay
	{
		get { return PlayerPrefs.GetInt("PromotionModal/ShownDay", 0); }
		set { PlayerPrefs.SetInt("PromotionModal/ShownDay", value); }
	}

	private static int LastShownLoginCount
	{
		// The -100 default means GetLoginsSinceLastShown returns a large count before the first
		// display. For example, a login count of 3 gives 103.
		get { return PlayerPrefs.GetInt("PromotionModal/LastShownLoginCount", -100); }
		set { PlayerPrefs.SetInt("PromotionModal/LastShownLoginCount", value); }
	}

	private static long LastShownTimestamp
	{
		get
		{
			// The value is stored as a string because PlayerPrefs has no long type. A value that
			// fails to parse leaves value at 0.
			string stored = PlayerPrefs.GetString("PromotionModal/LastShownTimestamp", "0");
			long value;
			long.TryParse(stored, out value);
			return value;
		}
		set { PlayerPrefs.SetString("PromotionModal/LastShownTimestamp", value.ToString()); }
	}

	/**
	 * Gets the number of times the modal has been shown today.
	 */
	public static int GetNumberOfTimesShownToday()
	{
		// The reset runs first so that a count left over from an earlier day reads as 0.
		ResetNumberOfTimesShownIfDayChanged();
		return TimesShownToday;
	}

	/**
	 * Gets the timestamp since the last time the modal was shown.
	 */
	public static long GetTimeSinceLastShown()
	{
		long currentTime = (long)Singleton<GeneralManager>.Instance.TimeManager.CurrentTimeStamp();
		// If the modal has never been shown, the stored timestamp is 0 and the result equals the
		// current timestamp.
		return currentTime - LastShownTimestamp;
	}

	/**
	 * Gets the number of logins since the last time the modal was shown.
	 */
	public static int GetLoginsSinceLastShown()
	{
		int currentLoginCount = LoginCounter.GetCount();
		return currentLoginCount - LastShownLoginCount;
	}

	/**
	 * Set the data of the last time this modal was shown.
	 */
	private static void OnShownToday()
	{
		ResetNumberOfTimesShownIfDayChanged();
		TimesShownToday++;
		LastShownTimestamp = (long)Singleton<GeneralManager>.Instance.TimeManager.CurrentTimeStamp();
		LastShownLoginCount = LoginCounter.GetCount();
		PlayerPrefs.Save();
	}

	/**
	 * Resets the number of times shown if today is not the day this modal was last shown.
	 */
	private static void ResetNumberOfTimesShownIfDayChanged()
	{
		// Only the day-of-year number (1–366) is compared against ShownDay. When it differs,
		// today's number is stored and the count is zeroed before the caller increments it.
		var time = Singleton<GeneralManager>.Instance.TimeManager.GetCurrentDateTime();
		var today = time.DayOfYear;
		var shownDay = ShownDay;
		if (shownDay != today)
		{
			ShownDay = today;
			TimesShownToday = 0;
		}
	}

	private void Awake()
	{
		// Provides the audio source that OnButtonClick plays its click sound through.
		this.uiAudioSource = this.gameObject.AddComponent<UIAudioSource>();
		this.localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;
	}

	public void Init()
	{
		config = GetConfig();
		InitWithConfig(config);
	}

	public void Init(string modalId)
	{
		config = GetConfig(modalId);
		InitWithConfig(config);
	}

	/// <summary>
	/// Content types other than TEXT and IAP set no content. The order matters: the promotion
	/// record is created before the counters are updated, and OnShownToday runs last whether or not
	/// a config was found.
	/// </summary>
	private void InitWithConfig(PromotionModalConfig config)
	{
		if (config != null)
		{
			switch ((ContentType)config.ContentType)
			{
				case ContentType.TEXT:
					ShowTextPromotion(config);
					break;
				case ContentType.IAP:
					ShowIAPPromotion(config);
					break;
			}

			// Timed drives whether UpdateTimer shows a countdown. It becomes true for a time range
			// here, or for a positive duration below.
			timed = config.TimeRange != null;

			if (config.DurationTime > 0)
			{
				//added initialization here just to be safe
				if (!Singleton<GeneralManager>.Instance.Player.Promotions.ContainsKey(config.Uid))
				{
					var info = new PBPromotionInfo()
					{
						Start = Singleton<GeneralManager>.Instance.TimeManager.CurrentTimeStamp()
					};
					Singleton<GeneralManager>.Instance.Player.Promotions[config.Uid] = info;
				}
				timed = true;
			}

			// update the number of times this promo has shown on the player profile
			GeneralManager gm = Singleton<GeneralManager>.Instance;
			int showCount = 0;
			int showCountTemp = 0;
			string promoKey = String.Format("Promot_{0}", config.Uid);

			// set number of times shown this session
			PromoNumTimesDisplayed.TryGetValue(promoKey, out showCountTemp);
			// The dictionary is static, so this session count is shared across every modal
			// instance for the life of the process.
			PromoNumTimesDisplayed[promoKey] = showCountTemp + 1;

			// update number of times shown on player profile, persisting
			string numShown = string.Empty;
			gm.Player.Flags.TryGetValue(promoKey, out numShown);
			// Example: a stored flag of "2" becomes "3", and a missing flag becomes "1".
			// ShouldShow reads this flag to suppress auto promos that have already been shown.
			showCount = string.IsNullOrEmpty(numShown) ? 1 : int.Parse(numShown) + 1;
			gm.Player.Flags[promoKey] = showCount.ToString();
		}
		OnShownToday();
	}

	/// <summary>
	/// Only a TEXT promo that has both TakeMe fields navigates. Every click still plays the sound
	/// and closes the window.
	/// </summary>
	public void OnButtonClick()
	{
		if (config != null)
		{
			//check for button type
			if (config.ContentType == (int)ContentType.TEXT)
			{
				//action
				if (!String.IsNullOrEmpty(config.TakeMeUid) && !String.IsNullOrEmpty(config.TakeMeAction))
				{
					//take me there
					TakeMeThere tmt = Singleton<GeneralManager>.Instance.TakeMeThere;
					tmt.GoTo(config.TakeMeUid, config.TakeMeAction);
				}
			}
			else if (config.ContentType == (int)ContentType.IAP)
			{
			}
		}
		uiAudioSource.Play ("Ticker_Pop_SFX_2");
		Close();
	}

	/// <summary>
	/// The window is destroyed rather than hidden, and UnloadUnusedAssets lets assets that are no
	/// longer referenced, such as the promo image, be released.
	/// </summary>
	public override void OnClose()
	{
		UnityEngine.Object.Destroy(this.gameObject);
		UnityEngine.Resources.UnloadUnusedAssets();
	}

	private void ShowTextPromotion(PromotionModalConfig config)
	{
		// These calls take localization keys from the config, not display strings.
		descriptionText1.SetTextId(config.DescriptionText1);
		descriptionText2.SetTextId(config.DescriptionText2);
		buttonText.SetTextId(config.ButtonText);

		//show image
		asyncRawImage.Load(config.Image, false, null);
	}

	private void ShowIAPPromotion(PromotionModalConfig config)
	{

	}

	/// <summary>
	/// The remaining time is the smaller of the duration left and the time until the range ends.
	/// Example: DurationTime 600 with 100 s elapsed gives 500; if the range ends in 300 s, 300 is
	/// shown. A negative result clears the text and closes the window.
	/// </summary>
	private void UpdateTimer()
	{
		updateTime = 0.5f;
		if (config != null)
		{
			if (timed)
			{
				float timeToExpire = float.MaxValue;

				double timeStamp = Singleton<GeneralManager>.Instance.TimeManager.CurrentTimeStamp();

				//check for duration
				PBPromotionInfo info;
				if (config.DurationTime > 0 && Singleton<GeneralManager>.Instance.Player.Promotions.TryGetValue(config.Uid, out info))
				{
					timeToExpire = (float)((config.DurationTime - (timeStamp - info.Start)));
				}

				//now check for time range
				if (config.TimeRange != null)
				{
					timeToExpire = Mathf.Min((float)(config.TimeRange.End - timeStamp), timeToExpire);
				}

				if (timeToExpire < 0)
				{
					timerText.text = String.Empty;
					Close();
				}
				else
				{
					timerText.text = Util.SecondsToStringFormat(timeToExpire, TimeStringFormatType.ALL, 2); ;
				}
			}
			else
			{
				timerText.text = String.Empty;
			}
		}
	}

	private void Update()
	{
		// Unscaled delta time keeps the countdown moving while Time.timeScale is zero.
		updateTime -= Time.unscaledDeltaTime;
		if (updateTime < 0.5)
		{
			UpdateTimer();
		}
	}
}
