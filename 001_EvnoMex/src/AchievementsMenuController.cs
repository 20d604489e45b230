/*
 * Drives the achievements window. It groups every achievement by category once. On each show it
 * highlights a category button and gives that category's unlocked achievements to a looping
 * horizontal scroll. Init must run before OnShow, because OnShow and PopulateCells use the manager
 * and the grouped dictionary that Init fills. ScrollToAchievement, called before showing, changes
 * the opening category and the cell to scroll to. OnClose puts both back, so the next opening
 * starts from the default.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class AchievementsMenuController : WindowController{

	public LoopHorizontalScrollRect loopHorizontalScrollRect;
	
	/// <summary>
	/// PopulateCells rebuilds this list on every category change, and AchievementCellController
	/// reads it by cell index.
	/// </summary>
	[HideInInspector]
	public List<PBConfig.AchievementConfig> achievementCellConfigs = new List<PBConfig.AchievementConfig>();
	
	public List<AchievementCategoryButtonController> categoryButtons;
	
	private AchievementManager AchievementManager;
	private ICollection<PBConfig.AchievementConfig> achievements;
	private IDictionary<string, ICollection<PBConfig.AchievementConfig>> achievementsByCategory;
	
	/// <summary>
	/// OnShow opens this category. ScrollToAchievement may replace it, and OnClose restores it.
	/// </summary>
	private string defaultCategory = "Archipelago";
	
	private AchievementCategoryButtonController currentCategoryButton;
	private Dictionary<string, AchievementCategoryButtonController> buttonsByCategory;

	private string scrollToAchievement;
	
	private void Awake() {
	}
	
	public void Init() {
		AchievementManager = Singleton<GeneralManager>.Instance.AchievementManager;
		achievements = AchievementManager.GetAll();
		achievementsByCategory = new Dictionary<string, ICollection<PBConfig.AchievementConfig>>();
		foreach (PBConfig.AchievementConfig achievement in achievements) {
			if (!achievementsByCategory.ContainsKey(achievement.Category)) {
				achievementsByCategory[achievement.Category] = new List<PBConfig.AchievementConfig>();
			}
			achievementsByCategory[achievement.Category].Add(achievement);
		}
	}

	public override void OnClose() {

		defaultCategory = "Archipelago";
		scrollToAchievement = null;

	}
	
	public override void OnShow() {

		ManageCategoryButtons();

		// If no button exists for the chosen category, the first key the dictionary enumerates is
		// used instead.
		if (!buttonsByCategory.ContainsKey(defaultCategory)) {
			foreach (string key in achievementsByCategory.Keys) {
				defaultCategory = key;
				break;
			}
		}
		UpdateScreen(defaultCategory);
	}
	
	public void ManageCategoryButtons() {
		buttonsByCategory = new Dictionary<string, AchievementCategoryButtonController>();
		foreach (AchievementCategoryButtonController ctrl in categoryButtons) {
			ctrl.SetAchievementsMenuController(this);
			// If two buttons share a category, the later one replaces the earlier one in the
			// lookup.
			buttonsByCategory[ctrl.category] = ctrl;
		}
	}
	
	public void UpdateScreen(string category) {
		MarkButtonAsSelected(category);
		PopulateCells(category);

	}
	
	public void MarkButtonAsSelected(string category) {
		AchievementCategoryButtonController controller = buttonsByCategory[category];
		// Choosing the current button again returns early and leaves all button states as they
		// are.
		if (controller == currentCategoryButton) {
			return;
		}
		if (currentCategoryButton != null) {
			currentCategoryButton.SetActivated(true);
		}
		currentCategoryButton = controller;
		currentCategoryButton.SetActivated(false);
	}
	
	private void PopulateCells(string category) {
		achievementCellConfigs.Clear();
		
		// A category with no achievements gets an empty list, so the loop below runs zero times
		// and the scroll is cleared to no cells.
		if (!achievementsByCategory.ContainsKey(category)) {
			achievementsByCategory[category] = new List<PBConfig.AchievementConfig>();
		}
		int index = 0;
		foreach(PBConfig.AchievementConfig achievementConfig in achievementsByCategory[category]) {
			// Locked achievements are skipped and get no cell.
			bool unckecked = AchievementManager.IsAchievementLocked(achievementConfig.Uid);
			if (unckecked) {
				continue;
			}
			// index counts positions in the filtered list, not in the category. If the second of
			// three unlocked achievements matches, index is 1. With no match, the scroll starts at
			// cell 0.
			if (scrollToAchievement != null && achievementConfig.Uid.ToString() == scrollToAchievement) {
				index = achievementCellConfigs.Count;
			}
			achievementCellConfigs.Add(achievementConfig);
		}
		
		loopHorizontalScrollRect.ClearCells();
		loopHorizontalScrollRect.totalCount = achievementCellConfigs.Count;
		// RefillCells is called only when there is at least one cell.
		if (achievementCellConfigs.Count > 0) {
			loopHorizontalScrollRect.RefillCells(index);
		}
	}

	/// <summary>
	/// Only records the request, which takes effect on the next OnShow. An id with no config leaves
	/// the category and target unchanged.
	/// </summary>
	public void ScrollToAchievement(string achievementId) {
		PBConfig.AchievementConfig achievementConfig = AchievementManager.GetAchievementConfig(achievementId);

		if (achievementConfig != null) {
			defaultCategory = achievementConfig.Category;
			scrollToAchievement = achievementId;
		}
	}
}
