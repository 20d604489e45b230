/*
 * Fills a player-level bubble each time it is enabled, with the localized level label and the
 * progress in pictures since the current level's threshold.
 */
using PBConfig;
using UnityEngine;
using UnityEngine.UI;

public class PlayerLevelInfoBubbleController : MonoBehaviour
{
	public Text experienceLevel;
	public Text currentXP;

	private IPlayerManager playerManager;

	void OnEnable()
	{
		playerManager = GeneralManager.Instance.PlayerManager;
		string experienceLevelPrefix = GeneralManager.Instance.LocalizationManager.getLocalizedText("WORLDHUD_EXHIBIT_LEVEL");
		string expertiseStringBase = GeneralManager.Instance.LocalizationManager.getLocalizedText("WORLDHUD_EXHIBIT_INFO_DESC");

		experienceLevel.text = string.Format("{0} {1}", experienceLevelPrefix, playerManager.CurrentMuseumLevel());

		long threshold = playerManager.CurrentLevelPics;
		// Both values count from the current level's threshold: thresholds 50 and 80 with 65
		// pictures give 15 and 30.
		long pics = playerManager.CurrentPics - threshold;
		long targetMax = playerManager.NextLevelPics - threshold;

		// The localized description is the format string, with pics and targetMax as its first and
		// second arguments.
		currentXP.text = string.Format(expertiseStringBase, pics, targetMax);

	}
}
