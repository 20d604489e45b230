using System;
using System.Collections.Generic;
using System.Linq;
using PBGame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Progression: Lua conditions, locks, objectives, achievements, quests, tutorials, end of game, NPC dialogs, on the
// shipped config (MakeData/Rows.Progression.cs).
public class ProgressionTests
{
	/// <summary>Errors and exceptions the engine logs from now on.</summary>
	static List<string> Errors() => WorldScene.Log((text, stack, type) => type == LogType.Error || type == LogType.Exception ? text : null);

	static PBPlayer NewSave(float level = 1)
	{
		return new PBPlayer { Museum = GameBoot.NewMuseum(), Level = level };
	}

	/// <summary>Runs frames until the lock manager has finished a whole pass begun after this call.</summary>
	static bool RunLockPass(GameBoot boot)
	{
		int ends = 0;
		NotificationCenter.AllLocksEvaluated counted = () => ends++;
		NotificationCenter.OnAllLocksEvaluated += counted;
		try { return boot.RunUntil(() => ends >= 2, 30); }
		finally { NotificationCenter.OnAllLocksEvaluated -= counted; }
	}

	[Fact]
	public void LuaFormsReachTheGameObjectsUnderLua54()
	{
		using (GameBoot boot = new GameBoot()) {
			Assert.True(boot.Start());
			List<string> errors = Errors();
			LuaManager lua = boot.Game.LuaManager;
			// As MuseumManager does when the World scene starts.
			lua.SetLocks(boot.Game.LockManager);
			foreach (string expression in new[] {
				"player.CurrentLevel == 1", "timemanager:CurrentTimeStamp() > 0", "museum.Value == 0 and not museum:IsIslandUnlocked('Reef')",
				"collections:TotalPictures() == 0", "buildings:HasBuilding('Gallery') == false", "social:HasFriendRequest() == false",
				"gifts:GiftsUnopened() == 0", "locks:IsLocked('Aviary', 1)", "GetPlayerLevel() == 1", "CountryCode() ~= 'XX'",
				"promotionmodal:TimesShown() >= 0", "logincounter:Count() >= 0",
			}) Assert.True(lua.CachedEvaluateExpression(expression), expression);
			Assert.True(lua.CachedEvaluateExpression("accumulator == 2.5 and duration == 60 and activeTime == -1",
				new ObjectiveCompleteConditionLuaParams { accumulator = 2.5f, duration = 60, activeTime = -1 }));
			Assert.True(lua.EvaluateExpression("score >= 8 and animalId == 'Raptor' and postcard",
				new Dictionary<string, object> { ["score"] = 9.5f, ["animalId"] = "'Raptor'", ["postcard"] = true }));
			Assert.Equal(1.0, lua.Evaluate<double>("player.CurrentLevel"));
			Assert.Equal(2.5, lua.Evaluate<double>("5 / 2"));
			Assert.Equal("promo", lua.EvaluateFunction<string>("return 'promo'"));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
	}

	[Fact]
	public void FailingLuaGetsTheManagersOwnAnswer()
	{
		using (GameBoot boot = new GameBoot()) {
			Assert.True(boot.Start());
			List<string> errors = Errors();
			LuaManager lua = boot.Game.LuaManager;
			Assert.False(lua.CachedEvaluateExpression("player.CurrentLevel >="));
			Assert.False(lua.CachedEvaluateExpression("player.CurrentLevel >="));
			Assert.False(lua.CachedEvaluateExpression("explorer:IsExploring()"));
			Assert.False(lua.CachedEvaluateExpression("nil"));
			Assert.False(lua.CachedEvaluateExpression("accumulator", new ObjectiveCompleteConditionLuaParams()));
			Assert.False(lua.EvaluateExpression("unpack({true})", null));
			Assert.ThrowsAny<Exception>(() => lua.Evaluate<double>("nil"));
			// Each failure is logged once, the cached syntax error only when it is compiled.
			Assert.Equal(1, errors.Count(e => e.StartsWith("Lua Expression Syntax Error")));
			Assert.Equal(5, errors.Count(e => e.StartsWith("Lua Expression")));
		}
	}

	[Fact]
	public void EvaluateLocksUnlocksEachTargetWhoseLocksPass()
	{
		using (GameBoot boot = new GameBoot()) {
			PBPlayer saved = NewSave(3);
			saved.Museum.Value = 500;
			saved.Wallet["social_keys"] = new PBWalletCurrency { Earned = 3 };
			PBCollectionSlot shot = new PBCollectionSlot { State = (int)AnimalCollectionSlotState.NEW, Mastery = 3, Picture = new PBPicture { MainAnimal = "Raptor" } };
			saved.Museum.Collections = new Dictionary<string, PBCollection> { ["DinoExhibit"] = new PBCollection { TotalScore = 5,
				CollectionData = new Dictionary<string, PBAnimalCollection> { ["Raptor"] = new PBAnimalCollection { AnimalUid = "Raptor", UsedSlots = 1,
					Slots = new Dictionary<int, PBCollectionSlot> { [0] = shot } } } } };
			WorldScene.ServerSave(boot, saved);
			Assert.True(boot.Start());
			GeneralManager game = boot.Game;
			LockManager locks = game.LockManager;
			List<string> unlocked = new List<string>();
			locks.OnBuildingUnlocked += (uid, level) => unlocked.Add(uid + level);
			// The Gallery shop at level 2, registered as the World scene registers a saved building.
			new Shop(game.Config, boot.Player.Museum, boot.Player, "Gallery", null, null, game.PlayerManager, locks, game.BuildingManager, null, null)
				.SetBuildingDO(new PBBuilding { Uid = "Gallery", State = (int)BuildingStatus.FINISHED, UpgradeLevel = 2 });

			Assert.True(RunLockPass(boot));

			Assert.Equal(new[] { "Aviary2", "Aviary3", "Dino_Bridge_21" }, unlocked.OrderBy(u => u));
			Assert.False(locks.IsLocked("Aviary", 1) || locks.IsLocked("Aviary", 2) || locks.IsLocked("Aviary", 3));
			Assert.False(locks.IsLocked("Reef", LockTargetType.Island) || locks.IsLocked("Lighthouse", LockTargetType.Island));
			Assert.False(locks.IsMiniLevelLocked("Dino_Night") || locks.IsMiniLevelLocked("Dino_Dawn") || locks.IsLevelItemLocked("Binoculars"));
			Assert.False(locks.IsAlbumSlotLocked("Dino_Raptor", 2) || locks.IsAlbumSlotLocked("Dino_Raptor", 3));
			Dictionary<int, PBCollectionSlot> slots = boot.Player.Museum.Collections["DinoExhibit"].CollectionData["Raptor"].Slots;
			Assert.Equal((int)AnimalCollectionSlotState.EMPTY, slots[1].State);
			Assert.Equal((int)AnimalCollectionSlotState.EMPTY, slots[2].State);
		}
	}

	[Fact]
	public void ABuildingLockWithABlankLevelUnlocksTheBuildingAtLevelZero()
	{
		using (GameBoot boot = new GameBoot()) {
			Assert.True(boot.Start());
			LockManager locks = boot.Game.LockManager;
			// A row with no level, which the lock keys file under level 0, passed by the player's level 1.
			((IDictionary<string, PBConfig.LockItemConfig>)boot.Game.Config.Get<PBConfig.LockItemConfig>())["aviary_blank"] = new PBConfig.LockItemConfig {
				Uid = "aviary_blank", Type = (int)LockItemType.Player, TargetType = (int)LockTargetType.Building, Target = "Aviary", Level = "", Value_1 = "1" };
			locks.Init();
			List<string> unlocked = new List<string>();
			locks.OnBuildingUnlocked += (uid, level) => unlocked.Add(uid + level);

			locks.EvaluateAllLocks();

			Assert.Contains("Aviary0", unlocked);
			Assert.False(locks.IsLocked("Aviary", 0));
		}
	}

	[Fact]
	public void LocksHoldWhileTheirConditionsFail()
	{
		using (GameBoot boot = new GameBoot()) {
			Assert.True(boot.Start());
			List<string> errors = Errors();
			LockManager locks = boot.Game.LockManager;
			Assert.True(RunLockPass(boot));
			Assert.DoesNotContain(errors, e => e.StartsWith("Lua"));
			Assert.True(locks.IsLocked("Aviary", 1) && locks.IsLocked("Aviary", 2) && locks.IsLocked("Aviary", 3));
			Assert.True(locks.IsLocked("Reef", LockTargetType.Island) && locks.IsLocked("Lighthouse", LockTargetType.Island));
			Assert.True(locks.IsMiniLevelLocked("Dino_Night") && locks.IsMiniLevelLocked("Dino_Dawn") && locks.IsLevelItemLocked("Binoculars"));
			Assert.Equal(("Take 1 pictures in Dino exhibit", "Score 5 in Dino exhibit"), (locks.MiniLevelLockedReasonText("Dino_Night"), locks.MiniLevelLockedReasonText("Dino_Dawn")));
			Assert.True(locks.IsAlbumSlotLocked("Dino_Raptor", 2) && locks.IsAlbumSlotLocked("Dino_Raptor", 3));
			// A building lock leads to the prerequisite building, which has no lock of its own.
			Assert.Equal("aviary_building", locks.LockedReason("Aviary", LockTargetType.Building, 2).Uid);
		}
	}

	/// <summary>What PictureScoreController hands TrackProgress with a picture of an animal.</summary>
	static Dictionary<string, object> Shot(float score)
	{
		return new Dictionary<string, object> { ["score"] = score, ["level"] = "'Dino_Day'", ["postcard"] = true, ["scoreType"] = 0, ["animalId"] = "'Raptor'" };
	}

	/// <summary>The modal backdrop every window puts behind itself on its first Show.</summary>
	static void PlaceModalBackground()
	{
		GameObject shelf = new GameObject("Prefabs");
		shelf.SetActive(false);
		EngineLoop.AddResource("ModalBackground_P", WorldScene.Add<Button>(shelf, "ModalBackground_P").gameObject);
	}

	static GameObject[] Three(GameObject parent, string name)
	{
		return new[] { WorldScene.Child(parent, name + 0), WorldScene.Child(parent, name + 1), WorldScene.Child(parent, name + 2) };
	}

	[Fact]
	public void TrackProgressFiltersAndCompletesTheMigratedObjective()
	{
		using (GameBoot boot = new GameBoot()) {
			PBPlayer saved = NewSave();
			saved.InProgressAchievements = new Dictionary<string, PBAchievementProgress> { ["ach_raptor"] = new PBAchievementProgress {
				Objectives = { ["ach_raptor_1"] = new PBAchievementObjectiveProgress { Uid = "ach_raptor_1", State = (int)ObjectiveState.IN_PROGRESS, Accumulator = 1 } } } };
			WorldScene.ServerSave(boot, saved);
			Assert.True(boot.Start());
			PlayerObjectivesManager objectives = boot.Game.PlayerObjectivesManager;
			PBObjectiveProgress progress = boot.Player.PlayerDO.ObjectivesInProgress["ach_raptorach_raptor_1"];
			Assert.Same(progress, objectives.GetObjectiveProgress("ach_raptor", "ach_raptor_1"));
			Assert.Null(boot.Player.InProgressAchievements);

			objectives.TrackProgress("picture-Raptor", 1, Shot(6.5f));
			Assert.Equal(1, progress.Accumulator);
			objectives.TrackProgress("picture-Raptor", 1, Shot(9.5f));
			Assert.Equal(2, progress.Accumulator);
			Assert.True(boot.RunUntil(() => progress.State == (int)ObjectiveState.DONE, 10));
			// The next objective waits for the reward to be claimed.
			Assert.Equal(ObjectiveState.LOCKED, objectives.GetObjectiveStatus("ach_raptor", "ach_raptor_2"));
		}
	}

	[Fact]
	public void ClaimingAnAchievementPaysAndStartsItsNextObjective()
	{
		using (GameBoot boot = new GameBoot()) {
			Assert.True(boot.Start());
			// The objective's Google achievement, as the example registers the shipped rows: two steps, from its ProgressObjective.
			GooglePlayGames.PlayGamesPlatform.RegisterAchievement("gp_ach_raptor_1", "ACH_RAPTOR_1", 2);
			GooglePlayGames.BasicApi.Achievement google = GooglePlayGames.PlayGamesPlatform.Instance.GetAchievement("gp_ach_raptor_1");
			GooglePlayGames.PlayGamesPlatform.Instance.Authenticate(null);
			try {
				AchievementManager achievements = boot.Game.AchievementManager;
				boot.Game.PlayerObjectivesManager.TrackProgress("picture-Raptor", 1, Shot(9));
				// Half the objective's progress reveals the achievement on Google Play and sets one of its two steps.
				Assert.True(boot.RunUntil(() => google.IsRevealed && google.CurrentSteps == 1, 10));
				Assert.False(google.IsUnlocked);
				boot.Game.PlayerObjectivesManager.TrackProgress("picture-Raptor", 1, Shot(8));
				Assert.True(boot.RunUntil(() => achievements.HasAchievementsToClaim(), 10));

				// The achievements window with its Archipelago tab, and one recycled cell of its scroll.
				PlaceModalBackground();
				AchievementsMenuController menu = WorldScene.Add<AchievementsMenuController>(null, "Achievements", 1);
				AchievementCategoryButtonController tab = WorldScene.Add<AchievementCategoryButtonController>(menu.gameObject, "Archipelago");
				tab.gameObject.AddComponent<Button>();
				tab.category = "Archipelago";
				menu.categoryButtons.Add(tab);
				AchievementCellController cell = WorldScene.Add<AchievementCellController>(menu.gameObject, "Cell", 1);
				cell.fullStars = Three(cell.gameObject, "Full");
				cell.emptyStars = Three(cell.gameObject, "Empty");
				cell.starsAnim = Three(cell.gameObject, "Star").Select(star => star.AddComponent<Animator>()).ToArray();
				menu.Init();
				menu.Show();
				cell.ScrollCellIndex(menu.achievementCellConfigs.FindIndex(a => a.Uid == "ach_raptor"));
				Assert.True(cell.actionButton.gameObject.activeSelf);

				cell.Select();

				Assert.Equal(100, boot.Player.Wallet.GetAmount("regular"));
				Assert.Equal(ObjectiveState.COMPLETED, achievements.GetObjectiveStatus("ach_raptor", "ach_raptor_1"));
				Assert.Equal(ObjectiveState.IN_PROGRESS, achievements.GetObjectiveStatus("ach_raptor", "ach_raptor_2"));
				Assert.True(cell.fullStars[0].activeSelf && !cell.fullStars[1].activeSelf);
				Assert.Equal("2 / 4", cell.progressText.text);
				// The level achievement's progress comes from its Lua ProgressCondition.
				cell.ScrollCellIndex(menu.achievementCellConfigs.FindIndex(a => a.Uid == "ach_level"));
				Assert.Equal("1 / 3", cell.progressText.text);
				Assert.True(boot.RunUntil(() => google.IsUnlocked, 10));
				Assert.Equal(2, google.CurrentSteps);
			} finally {
				GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
			}
		}
	}

	[Fact]
	public void QuestRunsFromTheListToItsClaimedReward()
	{
		using (GameBoot boot = new GameBoot()) {
			WorldScene.ServerSave(boot, NewSave(2));
			Assert.True(boot.Start());
			QuestManager quests = boot.Game.QuestManager;
			// One quest per category: q_rush waits behind q_raptor; q_level's Lua enable condition passes at level 2.
			Assert.True(boot.RunUntil(() => quests.IsQuestInProgress("q_raptor") && quests.IsQuestInProgress("q_level"), 10));
			Assert.False(quests.IsQuestInProgress("q_rush"));
			boot.Game.PlayerObjectivesManager.TrackProgress("picture-Raptor", 1, Shot(9));
			Assert.True(boot.RunUntil(() => quests.HasQuestsToClaim(), 10));

			// The HUD's quest list and the quest window it opens.
			PlaceModalBackground();
			GameObject shelf = new GameObject("Prefabs");
			shelf.SetActive(false);
			QuestController window = WorldScene.Add<QuestController>(null, "Quest", 1);
			window.gameObject.SetActive(false);
			window.RewardCell = WorldScene.Add<RewardItem>(shelf, "RewardCell", 1).gameObject;
			window.Init(quests, boot.Game.TakeMeThere);
			QuestListController list = WorldScene.Add<QuestListController>(null, "QuestList", 1);
			list.gameObject.AddComponent<Animator>();
			list.QuestCellPrefab = WorldScene.Add<QuestListCell>(shelf, "QuestCell", 1).gameObject;
			list.Init(window, quests);
			list.Show();
			QuestListCell[] cells = list.scrollContent.GetComponentsInChildren<QuestListCell>();
			Assert.Equal(2, cells.Length);
			cells.Single(c => !c.completeBadge.activeSelf).OnSelectClicked();
			Assert.Equal("2 / 3", window.progressText.text);
			cells.Single(c => c.completeBadge.activeSelf).OnSelectClicked();
			Assert.True(window.completedView.activeSelf);

			window.OnCollectRewardClicked();

			Assert.Equal(50, boot.Player.Wallet.GetAmount("regular"));
			Assert.Contains("q_raptor", boot.Player.CompletedQuests);
			Assert.True(boot.RunUntil(() => quests.IsQuestInProgress("q_rush"), 10));
			Assert.True(quests.IsTimeLimitedVisible("q_rush", "q_rush_1"));
			Assert.InRange(quests.GetRemainingActiveTime("q_rush", "q_rush_1"), 3590, 3600);
		}
	}

	[Fact]
	public void TimedQuestExpiresAndFreesItsCategory()
	{
		using (GameBoot boot = new GameBoot()) {
			PBPlayer saved = NewSave();
			saved.ObjectivesInProgress = new Dictionary<string, PBObjectiveProgress> { ["q_rushq_rush_1"] = new PBObjectiveProgress { Uid = "q_rush_1", ParentUid = "q_rush",
				Type = (int)PlayerObjectiveType.QUEST, State = (int)ObjectiveState.IN_PROGRESS, Duration = 3600, CreatedAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 4000 } };
			WorldScene.ServerSave(boot, saved);
			Assert.True(boot.Start());
			QuestManager quests = boot.Game.QuestManager;
			Assert.True(boot.RunUntil(() => quests.IsQuestExpired("q_rush") && quests.IsQuestInProgress("q_raptor"), 10));
			Assert.Null(quests.GetObjectiveProgress("q_rush", "q_rush_1"));
			Assert.Contains("q_rush", boot.Player.ExpiredQuests);
		}
	}

	[Fact]
	public void ADoneQuestObjectiveNoLongerInTheConfigPaysNothing()
	{
		using (GameBoot boot = new GameBoot()) {
			PBPlayer saved = NewSave();
			saved.ObjectivesInProgress = new Dictionary<string, PBObjectiveProgress> { ["q_raptorq_raptor_0"] = new PBObjectiveProgress { Uid = "q_raptor_0", ParentUid = "q_raptor",
				Type = (int)PlayerObjectiveType.QUEST, State = (int)ObjectiveState.DONE } };
			WorldScene.ServerSave(boot, saved);
			Assert.True(boot.Start());
			long coins = boot.Player.Wallet.GetAmount("regular");
			boot.Game.QuestManager.ClaimReward("q_raptor", "q_raptor_0");
			boot.Game.QuestManager.ClaimReward("q_raptor", "q_raptor_0");
			Assert.Equal(coins, boot.Player.Wallet.GetAmount("regular"));
		}
	}

	static PBBuilding Exhibit(int level)
	{
		return new PBBuilding { Uid = "DinoExhibit", Type = (int)BuildingType.EXHIBIT, State = (int)BuildingStatus.FINISHED, UpgradeLevel = level,
			Position = new List<float> { 12, 0, 5 }, Rotation = new List<float> { 0, 90, 0 }, Scale = new List<float> { 1, 1, 1 } };
	}

	/// <summary>The World scene around a saved DinoExhibit (as the World tests build it), for this game's managers.</summary>
	static WorldScene BuildWorld()
	{
		WorldScene world = new WorldScene();
		world.Prefab<ExhibitState>(BuildingsFactory.EXHIBIT_PREFAB).gameObject.AddComponent<BoxCollider>();
		for (int level = 0; level < 3; level++) world.Prefab("Exhibit_Dino_" + level).AddComponent<BoxCollider>();
		world.BuildMuseum();
		return world;
	}

	[Fact]
	public void CaptainsDialogTakesThePlayerToItsBuilding()
	{
		using (GameBoot boot = new GameBoot()) {
			PBPlayer saved = NewSave();
			saved.Museum.Buildings = new List<PBBuilding> { Exhibit(1) };
			WorldScene.ServerSave(boot, saved);
			Assert.True(boot.Start());
			List<IDictionary<string, object>> trips = new List<IDictionary<string, object>>();
			boot.Game.TakeMeThere.RegisterListener(TakeMeThere.TargetType.Building, target => { trips.Add(target); return false; });
			WorldScene world = BuildWorld();
			ExhibitState exhibit = null;
			// The dialog engine hands the Captain's exhibit the general dialog whose predicate passes.
			Assert.True(boot.RunUntil(() => (exhibit = world.Placement.buildingsHolder.GetComponentInChildren<ExhibitState>()) != null
				&& exhibit.GetDialog() != null && exhibit.GetDialog().GetCurrentStep() != null, 10));

			world.Dialogs.ShowDialogModal(exhibit.GetDialog(), exhibit, NPCManager.CAPTAIN_ID);
			DialogModalController modal = world.Dialogs.GetComponentInChildren<DialogModalController>();
			Assert.Equal("Visitors love Dino exhibit.", modal.messageText.text);
			modal.OnCallToAction();

			Assert.False(modal.gameObject.activeSelf);
			Assert.Equal("DinoExhibit", trips.Single()[TakeMeThere.BUILDING_ID_KEY]);
			Assert.Equal(TakeMeThere.FOCUS_ACTION, trips.Single()[TakeMeThere.ACTION_KEY]);
			Assert.Equal(1, boot.Player.DialogsShown["dlg_captain_general"]);
		}
	}

	[Theory]
	[InlineData(1, "Well done.")]
	[InlineData(3, "Splendid work.")]
	public void SpecificDialogIsTheHighestPriorityWhosePredicatePasses(float level, string text)
	{
		using (GameBoot boot = new GameBoot()) {
			WorldScene.ServerSave(boot, NewSave(level));
			Assert.True(boot.Start());
			DialogManager dialogs = new DialogManager(boot.Game.Config, boot.Game.LuaManager, boot.Player);
			DialogStep step = dialogs.GetSpecificDialog(NPCManager.CAPTAIN_ID, DialogCategory.ITEM_REWARDS);
			Assert.Equal("Captain", step.NextLine());
			Assert.Equal(text, step.NextLine());
		}
	}

	[Fact]
	public void EndOfGameMilestonesEachShowTheirModalOnce()
	{
		// The museum's top level and every DinoExhibit album slot, from the shipped config.
		Dictionary<string, int> slots = new Dictionary<string, int>();
		int top;
		using (GameBoot boot = new GameBoot(online: false)) {
			Assert.True(boot.Start());
			top = boot.Game.PlayerManager.MaxMuseumLevel();
			CollectionManager collections = boot.Game.CollectionManager;
			foreach (KeyValuePair<string, PBConfig.CollectionConfig> page in collections.GetCollectionConfig("DinoExhibit"))
				slots[page.Key] = collections.GetCollectionSlotsCount(new Dictionary<string, PBConfig.CollectionConfig> { [page.Key] = page.Value });
		}
		using (GameBoot boot = new GameBoot()) {
			// The museum at its top level, and a picture with mastery 1 in every slot: all milestones but Mastery.
			PBPlayer saved = NewSave();
			saved.Museum.Buildings = new List<PBBuilding> { Exhibit(top) };
			saved.Museum.Collections = new Dictionary<string, PBCollection> { ["DinoExhibit"] = new PBCollection {
				CollectionData = slots.ToDictionary(page => page.Key, page => new PBAnimalCollection { AnimalUid = page.Key, UsedSlots = page.Value,
					Slots = Enumerable.Range(0, page.Value).ToDictionary(i => i, i => new PBCollectionSlot { State = (int)AnimalCollectionSlotState.NEW, Mastery = 1, Picture = new PBPicture() }) }) } };
			WorldScene.ServerSave(boot, saved);
			Assert.True(boot.Start());
			WorldScene world = BuildWorld();
			Func<int> shown = () => world.Dialogs.GetComponentsInChildren<EndOfGameController>().Length;
			Assert.True(boot.RunUntil(() => shown() == 3, 10));
			Assert.Equal(new[] { "END_GAME_CaptainPics", "END_GAME_Museum", "END_GAME_PerfectScore" }, boot.Player.Flags.Keys.Where(k => k.StartsWith("END_GAME_")).OrderBy(k => k));

			foreach (EndOfGameController modal in world.Dialogs.GetComponentsInChildren<EndOfGameController>()) modal.Close();
			world.RunFrames(70);
			Assert.Equal(0, shown());
		}
	}

	[Fact]
	public void HarmonicaTutorialRunsItsStepsAndSetsItsFlag()
	{
		using (GameBoot boot = new GameBoot()) {
			TutorialPrefabs();
			PBPlayer saved = NewSave();
			saved.TutorialStep = 2;
			saved.TutorialFlags = (int)Tutorial.Flags.IrisDone;
			WorldScene.ServerSave(boot, saved);
			Assert.True(boot.Start());
			// Loading's Tutorial.Init starts no beginner tutorial for a player past it.
			Assert.False(Tutorial.IsRunning());
			BuildWorld();
			new GameObject("TouchScript");

			Tutorial.SpawnHarmonicaTutorial();
			Assert.True(Tutorial.IsRunning());
			TutorialMessageController speech = UnityEngine.Object.FindObjectOfType<Tutorial>().tutorialMessage;
			for (int line = 1; line <= 2; line++) {
				Assert.True(boot.RunUntil(() => speech.gameObject.activeSelf && speech.messageText.text == "Tut harmonica " + line, 10));
				speech.continueButton.onClick.Invoke();
			}
			Assert.True(boot.RunUntil(() => !Tutorial.IsRunning(), 10));

			Assert.Equal(Tutorial.Flags.IrisDone | Tutorial.Flags.HarmonicaDone, boot.Player.TutorialFlags);
		}
	}

	/// <summary>
	/// The host's tutorial prefabs, kept across level loads: Tutorial_P (the tutorial with its canvas, hands and the speech
	/// box it instantiates) and the tutorial worlds' resources (NPCs, the intro and its balloon).
	/// </summary>
	static void TutorialPrefabs()
	{
		GameObject shelf = new GameObject("Prefabs");
		shelf.SetActive(false);
		UnityEngine.Object.DontDestroyOnLoad(shelf);
		Tutorial prefab = WorldScene.Add<Tutorial>(shelf, "Tutorial_P", 1);
		prefab.canvas.gameObject.AddComponent<GraphicRaycaster>();
		prefab.dialogPrefab = WorldScene.Add<TutorialMessageController>(shelf, "TutorialMessage", 1).gameObject;
		// The first tour's stop point, which its camera (at the start, facing +z) has passed, and the raptor's spot ahead.
		prefab.cameraStopper.transform.position = new Vector3(0, 0, -1);
		prefab.cameraLookAtTarget.position = new Vector3(0, 0, 4);
		// Its hands are hidden until it shows them.
		prefab.handTapObject.SetActive(false);
		prefab.handPanObject.SetActive(false);
		EngineLoop.AddResource("Tutorial_P", prefab.gameObject);
		EngineLoop.AddResource("TutorialWorldNPCResources_P", WorldScene.Add<TutorialWorldNPCResources>(shelf, "NPCs", 1).gameObject);
		EngineLoop.AddResource("TutorialWorldIntroResources_P", WorldScene.Add<TutorialWorldIntroResources>(shelf, "Intro", 1).gameObject);
		EngineLoop.AddResource("TutorialWorldFirstExpansionResources_P", WorldScene.Add<TutorialWorldFirstExpansionResources>(shelf, "Boat", 1).gameObject);
	}

	/// <summary>Runs until the tutorial's speech box shows the line's text, then taps its continue button when told to.</summary>
	static void Line(GameBoot boot, string id, bool next = true)
	{
		string line = boot.Game.LocalizationManager.getLocalizedText(id) ?? id;
		TutorialMessageController speech = UnityEngine.Object.FindObjectOfType<Tutorial>().tutorialMessage;
		Assert.True(boot.RunUntil(() => speech.gameObject.activeSelf && speech.messageText.text == line, 20), speech.messageText.text);
		if (next) speech.continueButton.onClick.Invoke();
	}

	/// <summary>Taps the building on the map, as a touch on its model does.</summary>
	static void Tap(WorldScene world, BuildingState building)
	{
		world.Map.GetComponent<Tap>().At(world.MainCamera.WorldToScreenPoint(building.GetContextMenuPosition()));
	}

	[Fact]
	public void IrisTutorialWaitsForTheLabTapThenSetsItsFlag()
	{
		using (GameBoot boot = new GameBoot()) {
			TutorialPrefabs();
			PBPlayer saved = NewSave();
			saved.TutorialStep = 2;
			saved.Museum.Buildings = new List<PBBuilding> { new PBBuilding { Uid = "Lab", Type = (int)BuildingType.LAB, State = (int)BuildingStatus.FINISHED, UpgradeLevel = 1,
				Position = new List<float> { -20, 0, 5 }, Rotation = new List<float> { 0, 0, 0 }, Scale = new List<float> { 1, 1, 1 } } };
			WorldScene.ServerSave(boot, saved);
			Assert.True(boot.Start());
			WorldScene world = new WorldScene();
			world.Prefab<LabState>(BuildingsFactory.LAB_PREFAB).gameObject.AddComponent<BoxCollider>();
			for (int level = 0; level < 3; level++) world.Prefab("Lab_" + level).AddComponent<BoxCollider>();
			world.Prefab<LabContextMenu>("Lab_Context_P");
			WorldmapControls.startMode = WorldmapControls.StartMode.IslandView;
			world.BuildMuseum();
			new GameObject("TouchScript");
			world.RunFrames(30);

			Tutorial.SpawnIrisTutorial();
			Line(boot, "TUT_IRIS_1");
			Line(boot, "TUT_IRIS_2", next: false);
			// Iris waits for the lab's tap, which alone the map lets through.
			world.RunFrames(90);
			Assert.True(Tutorial.IsRunning());
			Assert.Equal(boot.Game.LocalizationManager.getLocalizedText("TUT_IRIS_2") ?? "TUT_IRIS_2", UnityEngine.Object.FindObjectOfType<Tutorial>().tutorialMessage.messageText.text);
			Tap(world, boot.Game.BuildingManager.GetBuildingState("Lab") as BuildingState);
			Line(boot, "TUT_IRIS_3");

			Assert.True(boot.RunUntil(() => !Tutorial.IsRunning(), 10));
			Assert.Equal(Tutorial.Flags.IrisDone, boot.Player.TutorialFlags);
		}
	}

	[Fact]
	public void ANewPlayersBeginnerTutorialRunsThroughTheFirstTourThenBuildsTheBridgeAndTicketBoothAndEnds()
	{
		using (TourTests.Tour tour = new TourTests.Tour(new GameBoot())) {
			GameBoot boot = tour.Boot;
			TutorialPrefabs();
			// The starter save is a new player's: the start spawns the beginner tutorial.
			Assert.True(boot.Start());
			Assert.True(Tutorial.IsRunning());
			WorldScene world = new WorldScene();
			world.StarterPrefabs();
			world.Prefab<ExhibitContextMenu>("Exhibit_Context_P");
			world.Prefab("SubmenuTitle_Dino_P");
			// The level window: its close button, which the tutorial hides, its slot cell, and the Dino exhibit's map with
			// its first level.
			world.BuildMuseum(w => {
				GameObject levels = w.Dialogs.levelSelectionModalPrefab;
				WorldScene.Child(levels, "Close_Image");
				levels.GetComponent<LevelSelectionController>().slotCellPrefab = WorldScene.Add<LevelSelectionSlotController>(w.Shelf, "SlotCell", 1).gameObject;
				LevelSelectionMapController map = WorldScene.Add<LevelSelectionMapController>(levels, "DinoMap", 0);
				map.exhibitUid = "DinoExhibit";
				map.levelButtons = new[] { WorldScene.Add<LevelSelectionButtonController>(map.gameObject, "Level1", 1).gameObject.AddComponent<Button>() };
			});
			new GameObject("TouchScript");
			// The first tour's encounter: a raptor in front of the tour camera.
			tour.Started("Dino_Swamp_Raptor", "Raptor");

			// The intro cutscene plays and removes itself; the Captain then speaks and points at the exhibit.
			GameObject intro = null;
			Assert.True(boot.RunUntil(() => (intro = GameObject.Find("introPrefab(Clone)")) != null, 10));
			UnityEngine.Object.Destroy(intro);
			Line(boot, "TUT_INTRO_1");
			Line(boot, "TUT_INTRO_2", next: false);
			world.RunFrames(90);
			Assert.Null(world.Menus.GetComponentInChildren<ExhibitContextMenu>());
			Tap(world, boot.Game.BuildingManager.GetBuildingState("DinoExhibit") as BuildingState);

			// The tap opens the exhibit's menu; the tutorial makes its tour button shimmer and waits for it.
			ExhibitContextMenu shown = null;
			Assert.True(boot.RunUntil(() => (shown = world.Menus.GetComponentInChildren<ExhibitContextMenu>()) != null
				&& shown.tourButton.transform.Find("contextShimmerPrefab(Clone)") != null, 10));
			// The button's click, and its handler as the prefab wires it.
			shown.tourButton.onClick.Invoke();
			shown.OnStartTourButton();
			Line(boot, "TUT_INTRO_3");

			// The level selection, in tutorial mode, starts the first tour: Dino_Swamp.
			TourTests.Tour.LoaderScene();
			Assert.True(boot.RunUntil(() => Application.loadedLevelName == "Dino_Swamp", 20));
			// Its scene: the camera with its controller, which the tutorial turns to the raptor for the first shot, and the
			// rail. With the camera's one picture taken, the Captain ends the tour.
			tour.BuildTourScene(camera => { camera.AddComponent<CameraController>(); tour.Ride = tour.Rail(); });
			Line(boot, "TUT_JNG_TakePic", next: false);
			Tutorial tutorial = UnityEngine.Object.FindObjectOfType<Tutorial>();
			Assert.True(boot.RunUntil(() => tutorial.handTapObject.activeSelf, 5));
			tutorial.inputBlockerButton.onClick.Invoke();
			Capture capture = tour.Taken(0);
			Assert.Equal("Raptor", capture.MainAnimalId);
			Line(boot, "TUT_JNG_AimCamera", next: false);
			Line(boot, "TUT_JNG_OutOfPictures1");
			Line(boot, "TUT_JNG_OutOfPictures2");
			tour.EndTour();

			// Picture selection: the Captain has the picture dragged into a slot; it is scored into the Dino album, and the
			// summary goes back to World.
			tour.PostTourScene();
			Line(boot, "TUT_PICSEL_Intro");
			Line(boot, "TUT_PICSEL_SelectFirstPic", next: false);
			tour.Select(capture);
			Line(boot, "TUT_PICSEL_Done");
			tour.Selection.RatePictures();
			tour.Selection.OnOutroEnd();
			tour.Frames(3);
			tour.Score.OnNextButtonClicked();
			Assert.True(boot.Game.CollectionManager.IsSlotCompleted("DinoExhibit", "Raptor", tour.Score.CurrentPicture.Slot + 1));
			TourTests.Tour.LoaderScene();
			tour.Summary.OnNextClicked();
			Assert.True(tour.Until(() => Application.loadedLevelName == "World"));
			Assert.True(tour.Errors.Count == 0, string.Join("\n", tour.Errors));

			// Back in World, Lou and Rose arrive.
			world = new WorldScene();
			world.StarterPrefabs();
			world.Prefab<ConstructionTooltip>("ConstructionTooltip_P");
			world.Prefab<CompleteTooltip>("CompleteTooltip_P");
			world.Prefab("SubmenuTitle_Dino_P");
			world.UpgradeEffectPrefabs();
			// The HUD's achievement ribbon, with its three stars, for the objective that completes back in World.
			world.BuildMuseum(w => {
				AchievementHUDRibbon ribbon = w.Dialogs.worldHudPrefab.GetComponent<MuseumHUD>().achievementRibbon;
				ribbon.fullStars = Three(ribbon.gameObject, "Full");
				ribbon.emptyStars = Three(ribbon.gameObject, "Empty");
			});
			new GameObject("TouchScript");
			IBuildingManager buildings = boot.Game.BuildingManager;
			List<string> errors = WorldScene.Log((text, stack, type) => type == LogType.Exception ? text + stack : null);

			Line(boot, "TUT_FIRSTEXP_1");
			Line(boot, "TUT_FIRSTEXP_2");
			Line(boot, "TUT_FIRSTEXP_3", next: false);
			// The picture has unlocked the bridge, built at once; the booth waits for the bridge. The tutorial waits for each
			// one's tap, then for its completion.
			Assert.True(buildings.GetBuildingState("Dino_Booth_Ticket_2").IsEmpty());
			foreach (string uid in new[] { "Dino_Bridge_2", "Dino_Booth_Ticket_2" }) {
				BuildingState building = buildings.GetBuildingState(uid) as BuildingState;
				Assert.True(boot.RunUntil(() => building.CurrenTooltipType == TooltipType.Complete, 10));
				world.RunFrames(1);
				Tap(world, building);
				Assert.True(boot.RunUntil(() => building.IsFinished(), 10));
				if (uid == "Dino_Bridge_2") Line(boot, "TUT_FIRSTEXP_4", next: false);
			}

			Assert.True(boot.RunUntil(() => !Tutorial.IsRunning(), 10));
			Assert.Equal(2, boot.Player.TutorialStep);
			Assert.Equal(Tutorial.Flags.FirstTourDone | Tutorial.Flags.LouAndRoseDone, boot.Player.TutorialFlags);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
	}
}
