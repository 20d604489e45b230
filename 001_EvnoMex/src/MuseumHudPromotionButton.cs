/*
 * Shows one promotion button on the museum HUD, chosen from the PromotionButtonConfig entries at
 * Start. GetCurrentPromotion picks the config. Start fills the label and image, and records when a
 * duration promotion was first shown. UpdateTimer, run from Update, shows the time left and
 * deactivates the whole object once the promotion has expired or when none was found. OnClick
 * sends the player to the config's take-me-there target.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Linq;
using PBConfig;
using MinoVo;

public class MuseumHudPromotionButton : MonoBehaviour {
	public Text labelText;
	public Text timerText;
	public AsyncRawImage image;
	public GameObject contents;
	public Animator badgeAnimator;

	Graphic imageGraphic;
	enum PromotionButtonType {
		IAP,
		WelcomeModal
	}
	double expireTime;
	float updateTime;
	PromotionButtonConfig config;
	bool timed;

	static PromotionButtonConfig GetCurrentPromotion() {
		GeneralManager gm = GeneralManager.Instance;
		var gameConfig = gm.Config;
		var museumConfig = gameConfig.Get<MuseumConfig>()["Museum"] as MuseumConfig;
		var allPromoButtons = gameConfig.Get<PromotionButtonConfig>() as System.Collections.Generic.Dictionary<string, PromotionButtonConfig>;
		PromotionButtonConfig result = null;
		if (allPromoButtons != null) {
			// A config qualifies when it has no time range, or when now lies inside the range with
			// both ends inclusive. With a positive DurationTime and a recorded start, it also
			// needs now - start < DurationTime. For example, with duration 3600 and start 1000,
			// now 4500 passes and now 4600 fails. Without a recorded start it qualifies, since
			// Start records one afterwards.
			Func<PromotionButtonConfig, double, PromotionButtonConfig> check = (PromotionButtonConfig config, double time) => {
				PromotionButtonConfig bestConfig = null;
				if (config.TimeRange == null || TimeRangeIncludes(config.TimeRange, time)) {
					PBGame.PBPromotionInfo info;
					if (config.DurationTime > 0 && gm.Player.Promotions.TryGetValue(config.Uid, out info)) {
						bestConfig = time - info.Start < config.DurationTime ? config : null;
					} else {
						bestConfig = config;
					}
				}
				return bestConfig;
			};
			// When the Lua predicate names an existing key, only that config is checked and a null
			// result is returned as is. Otherwise the first qualifying config in dictionary order
			// wins.
			string selectedKey = null;
			if (museumConfig.PromoButtonPredicate != null) {
				selectedKey = GeneralManager.Instance.LuaManager.EvaluateFunction<string>(museumConfig.PromoButtonPredicate);
			}
			double now = gm.TimeManager.CurrentTimeStamp();
			if (selectedKey != null && allPromoButtons.ContainsKey(selectedKey)) {
				var promoConfig = allPromoButtons[selectedKey];
				result = check(promoConfig, now);
			} else {
				foreach (var promoConfig in allPromoButtons.Values) {
					result = check(promoConfig, now);
					if (result != null) {
						break;
					}
				}
			}
		}
		return result;
	}

	static bool TimeRangeIncludes(TimeRange timeRange, double point) {
		return timeRange.Start <= point && timeRange.End >= point;
	}

	void Start() {
		config = GetCurrentPromotion();
		// Runs before the rest of setup, so with no config the object is deactivated here.
		UpdateTimer();
		// The badge stays hidden until the image has loaded. It then animates for five seconds
		// before its animator is disabled.
		badgeAnimator.gameObject.SetActive(false);
		imageGraphic = image.GetComponent<Graphic>();
		if (config != null) {
			var gm = GeneralManager.Instance;
			labelText.text = gm.LocalizationManager.getLocalizedText(config.Text);
			image.Load(config.Image, false, () => {
				badgeAnimator.gameObject.SetActive(true);
				StartCoroutine(DisableBadgeAnimator());
			});
			timed = config.TimeRange != null;
			if (config.DurationTime > 0) {
				// Only the first showing stores a start time, and DurationTime is counted from it
				// on every later check.
				if (!gm.Player.Promotions.ContainsKey(config.Uid)) {
					var promo = new PBGame.PBPromotionInfo {
						Start = gm.TimeManager.CurrentTimeStamp()
					};
					gm.Player.Promotions[config.Uid] = promo;
				}
				timed = true;
			}
		}
	}

	void UpdateTimer() {
		updateTime = 0.5f;
		if (config != null) {
			if (timed) {
				// Remaining time is the smaller of the duration left and the time to the range
				// end. A duration of 3600 started at 1000, with now at 2000, leaves 2600; a range
				// ending at 2500 leaves 500, so 500 is shown.
				var remainingTime = float.MaxValue;
				var now = GeneralManager.Instance.TimeManager.CurrentTimeStamp();
				PBGame.PBPromotionInfo info;
				if (config.DurationTime > 0 && GeneralManager.Instance.Player.Promotions.TryGetValue(config.Uid, out info)) {
					remainingTime = (float)(config.DurationTime - now + info.Start);
				}
				if (config.TimeRange != null) {
					remainingTime = Mathf.Min((float)(config.TimeRange.End - now), remainingTime);
				}
				// A negative remainder means the promotion expired while shown, and clearing
				// config makes the check below hide the button.
				if (remainingTime < 0) {
					config = null;
				} else {
					timerText.text = Util.SecondsToStringFormat(remainingTime, TimeStringFormatType.ALL, 2);
				}
			} else {
				timerText.text = string.Empty;
			}
		}
		if (config == null) {
			gameObject.SetActive(false);
		}
	}

	void Update() {
		// Contents are visible only while the image's graphic is enabled.
		contents.SetActive(imageGraphic.enabled);
		updateTime -= Time.unscaledDeltaTime;
		if (updateTime < 0.5f) {
			UpdateTimer();
		}
	}

	IEnumerator DisableBadgeAnimator() {
		yield return new WaitForSeconds(5);
		badgeAnimator.enabled = false;
	}

	public void OnClick() {
		// Clicks do nothing unless a promotion is active and both the target uid and the action
		// are set.
		if (config == null || string.IsNullOrEmpty(config.TakeMeUid) || string.IsNullOrEmpty(config.TakeMeAction)) {
			return;
		}
		TakeMeThere takeMeThere = GeneralManager.Instance.TakeMeThere;
		takeMeThere.GoTo(config.TakeMeUid, config.TakeMeAction);
		badgeAnimator.gameObject.SetActive(false);
	}
}
