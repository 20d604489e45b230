/*
 * Fills one achievement cell from the parent menu's list and lets the player claim a finished
 * objective's reward. ScrollCellIndex picks the config by index from
 * AchievementsMenuController.achievementCellConfigs, resets the three stars and their animations,
 * and then calls RefreshCell. RefreshCell reads the shared AchievementManager and treats the
 * achievement as completed, in progress or locked, then sets stars, description, progress bar,
 * reward and claim button to match. Select acts only after RefreshCell has found a DONE objective:
 * it claims that reward, redraws the cell and plays the intro animation on the rightmost full
 * star.
 */
using System.Collections.Generic;
using PBConfig;
using UnityEngine;
using UnityEngine.UI;


public class AchievementCellController : MonoBehaviour {

	public GameObject[] 	emptyStars;
	public GameObject[] 	fullStars;
	public LocalizedText 	achievementName;
	public Text 			progressText;
	public Image 			rewardIcon;
	public Text 			rewardAmount;
	public Image 			rewardButtonIcon;
	public Text 			rewardButtonAmount;
	public LocalizedText 	descriptionText;
	public Slider 			progressBar;
	public Button 			actionButton;
	public Button 			skipButton;
	
	public Sprite 			regularCurrencyIcon;
	public Sprite 			premiumCurrencyIcon;
	
	public Sprite			fullStar;
	public Sprite			emptyStar;
	
	public GameObject 		progressPanel;
	
	public Animator[]		starsAnim;
	public Animator			descriptionAnim;
	
	private AchievementConfig achievement;
	private bool isDone = false;
	private string currentObjUid = null;
	private int numStars = 0;
	
	private static Dictionary<string, int> ank;

	public void ScrollCellIndex(int idx) {
		AchievementsMenuController achievementsMenuController = GetComponentInParent<AchievementsMenuController>();
		achievement = achievementsMenuController.achievementCellConfigs[idx];
		// Stars are reset here, before RefreshCell, because RefreshCell only ever switches stars
		// on, so a reused cell would otherwise keep the previous achievement's stars.
		for(int i = 0; i < 3; i++) {
			fullStars[i].SetActive(false);
			emptyStars[i].SetActive(true);
			starsAnim[i].ResetTrigger("Intro");
			starsAnim[i].Play("Achievement_Star_Initial", 0);
		}
		RefreshCell ();
	}

	public void RefreshCell() {

		AchievementManager achievementManager = Singleton<GeneralManager>.Instance.AchievementManager;

		achievementName.SetTextId (achievement.Name);
		// Every visual returns to a neutral state first, so a cell reused for another achievement
		// keeps nothing from the one it showed before.
		actionButton.interactable = true;
		actionButton.gameObject.SetActive (false);
		rewardIcon.enabled = true;
		rewardAmount.enabled = true;
		progressBar.enabled = true;
		isDone = false;
		currentObjUid = null;
		progressPanel.SetActive(true);
		descriptionAnim.Play("AchievementCell_Description_Initial", 0);
		
		if (achievementManager.IsAchievementCompleted (achievement)) {
			for(int i = 0; i < 3; i++) {
				fullStars[i].SetActive(true);
				emptyStars[i].SetActive(false);
			}
			descriptionText.SetTextId ("ACHIEVEMENTS_COMPLETED");
			actionButton.gameObject.SetActive(false);
			progressPanel.SetActive(false);
			numStars = 3;
		}
		else if (achievementManager.IsAchievementInProgress (achievement)) {
			// Objectives are walked in order. Each COMPLETED one adds a star, and the last
			// IN_PROGRESS or DONE objective seen decides the description, bar and reward. For
			// example, COMPLETED, COMPLETED, IN_PROGRESS gives two full stars and the third
			// objective's text.
			numStars = 0;
			foreach (AchievementObjectiveConfig obj in achievement.Objectives) {
				ObjectiveState objectiveState = achievementManager.GetObjectiveStatus (obj.AchievementId, obj.Uid);
				
				if (objectiveState == ObjectiveState.COMPLETED) {
					progressBar.value = 1f;
					numStars++;				
				} else if (objectiveState == ObjectiveState.IN_PROGRESS) {
					float progress = achievementManager.GetObjectiveCompletionProgress (obj.AchievementId, obj.Uid);
					progressBar.value = progress;
					descriptionText.SetTextId (obj.Desc);
					
					currentObjUid = obj.Uid;
					
					float goal = achievementManager.GetObjectiveCompletionGoal (obj.AchievementId, obj.Uid);
					// Progress is a fraction of the goal, so 0.4 of a goal of 24 gives 9.6, which
					// is floored and shown as "9 / 24".
					int progressInt = Mathf.FloorToInt(progress * goal);
					progressText.text = progressInt.ToString() + " / " + goal.ToString("F0");
				} else if(objectiveState == ObjectiveState.DONE) {
					progressBar.value = 1f;
					progressPanel.SetActive(false);
					descriptionText.SetTextId (obj.Desc);
					actionButton.gameObject.SetActive(true);
					descriptionAnim.SetTrigger("Sparks");
					// Select later reads isDone and currentObjUid to claim this objective's
					// reward.
					isDone = true;
					currentObjUid = obj.Uid;
				}
				
				if (objectiveState == ObjectiveState.IN_PROGRESS || objectiveState == ObjectiveState.DONE) {
					// Only the keys "premium" and "regular" change the reward icons, and any other
					// key is ignored. If both keys appear, the one the dictionary enumerates last
					// sets the icons.
					foreach (string currency in obj.Reward.Keys) {
						switch (currency) {
						case "premium":
							rewardIcon.sprite = premiumCurrencyIcon;
							rewardAmount.text = obj.Reward[currency];
							rewardButtonIcon.sprite = premiumCurrencyIcon;
							rewardButtonAmount.text = obj.Reward[currency];
							break;
							
						case "regular":
							rewardIcon.sprite = regularCurrencyIcon;
							rewardAmount.text = obj.Reward[currency];
							rewardButtonIcon.sprite = regularCurrencyIcon;
							rewardButtonAmount.text = obj.Reward[currency];
							break;
						}
					}
				}
			}
			// Stars fill from the left, one for each completed objective.
			for(int i = 0; i < numStars; i++) {
				fullStars[i].SetActive(true);
				emptyStars[i].SetActive(false);
			}
		}
		else {
			// The achievement is neither completed nor in progress, so the cell shows the locked
			// text with no reward, progress or claim button.
			actionButton.gameObject.SetActive (false);
			actionButton.interactable = false;
			rewardIcon.enabled = false;
			rewardAmount.enabled = false;
			progressBar.value = 0f;
			progressBar.enabled = false;
			descriptionText.SetTextId ("ACHIEVEMENTS_LOCKED");
			progressText.text = string.Empty;
			progressPanel.SetActive(false);
		}
	}
	
	public void Select() {
		if (isDone) {
			AchievementManager achievementManager = Singleton<GeneralManager>.Instance.AchievementManager;
			// RefreshCell runs before the star trigger so that numStars reflects the state after
			// the claim. The trigger then goes to the rightmost full star.
			achievementManager.ClaimReward (achievement.Uid, currentObjUid);
			RefreshCell ();
			starsAnim[numStars - 1].SetTrigger("Intro");
			descriptionAnim.SetTrigger("ButtonClicked");
		}
	}
}
