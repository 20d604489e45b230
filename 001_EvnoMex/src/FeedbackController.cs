/*
 * Feedback window with three mood options (happy, confused, not happy). Choosing one greys out the
 * other two, shows a matching localized description and reveals one follow-up action: rate, FAQ or
 * contact. Each action records an objective progress step before opening the store review link or
 * the support screens. Init must supply the config and objectives manager before any action is
 * used.
 */
using UnityEngine;
using System.Collections;
using MinoVo;
using UnityEngine.UI;
using PBConfig;

public class FeedbackController : WindowController {
	public GameObject happyPanel;
	public GameObject confusedPanel;
	public GameObject notHappyPanel;
	
	public GameObject rateButton;
	public GameObject faqButton;
	public GameObject contactButton;
	
	public LocalizedText description;
	public Material grayScale;
	
	IConfig config;
	PlayerObjectivesManager playerObjectivesManager;
	
	public void Init(IConfig config, PlayerObjectivesManager playerObjectivesManager) {
		this.config = config;
		this.playerObjectivesManager = playerObjectivesManager;
	}
	
	/// <summary>
	/// Resets to the neutral state: every option in colour, no description, and no action button
	/// shown.
	/// </summary>
	public override void OnShow ()
	{
		EnableOption(happyPanel);
		EnableOption(confusedPanel);
		EnableOption(notHappyPanel);
		
		description.text = string.Empty;
		
		rateButton.SetActive(false);
		faqButton.SetActive(false);
		contactButton.SetActive(false);
	}
	
	void EnableOption(GameObject option, bool enabled = true) {
		Image buttonIcon = option.GetComponentInChildren<Image>();
		Text buttonText = option.GetComponentInChildren<Text>();
		// A null material returns the icon and text to their default look. The grayScale material
		// dims them.
		buttonIcon.material = enabled? null : grayScale;
		buttonText.material = enabled? null : grayScale;
	}
	
	public void SelectHappy() {
		EnableOption(happyPanel);
		EnableOption(confusedPanel, false);
		EnableOption(notHappyPanel, false);
		
		description.SetTextId("FEEDBACK_HAPPY_DESC");
		
		rateButton.SetActive(true);
		faqButton.SetActive(false);
		contactButton.SetActive(false);
	}

	public void SelectConfused() {
		EnableOption(happyPanel, false);
		EnableOption(confusedPanel);
		EnableOption(notHappyPanel, false);
		
		description.SetTextId("FEEDBACK_CONFUSED_DESC");
		
		rateButton.SetActive(false);
		faqButton.SetActive(true);
		contactButton.SetActive(false);
	}
	
	public void SelectNotHappy() {
		EnableOption(happyPanel, false);
		EnableOption(confusedPanel, false);
		EnableOption(notHappyPanel);
		
		description.SetTextId("FEEDBACK_NOTHAPPY_DESC");
		
		rateButton.SetActive(false);
		faqButton.SetActive(false);
		contactButton.SetActive(true);
	}
	
	public void ContactUs() {
		playerObjectivesManager.TrackProgress(ObjectiveMessages.OPEN_CONTACT_US, 1f);
		Singleton<GeneralManager>.Instance.GetComponent<HelpshiftHelper>().ShowContactUs();
	}

	public void Rate() {

		playerObjectivesManager.TrackProgress(ObjectiveMessages.RATE_US, 1f);
		GameUpdateConfig gameUpdateConfig = GetGameUpdateConfig();
		// Opens the ReviewURL from the platform's update config. GetGameUpdateConfig returns null
		// when that platform has no entry.
		Application.OpenURL(gameUpdateConfig.ReviewURL);
	}

	public void OpenFaq() {
		playerObjectivesManager.TrackProgress(ObjectiveMessages.OPEN_FAQ, 1f);
		Singleton<GeneralManager>.Instance.GetComponent<HelpshiftHelper>().ShowFAQs();
	}
	
	GameUpdateConfig GetGameUpdateConfig() {
		// The platform key comes from PlatformUtil, given IOS_IDENTIFIER, and is then looked up in
		// the GameUpdateConfig table.
		string platform = PlatformUtil.GetPlatform(PlatformUtil.IOS_IDENTIFIER);
		
		IDictionary gameUpdateConfigs = config.Get<GameUpdateConfig>();
		GameUpdateConfig gameUpdateConfig = null;
		if(gameUpdateConfigs != null && gameUpdateConfigs.Contains(platform)) {
			gameUpdateConfig = (GameUpdateConfig)gameUpdateConfigs[platform];
		}
		return gameUpdateConfig;	
	}
}
