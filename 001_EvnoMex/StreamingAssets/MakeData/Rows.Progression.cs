// Rows the progression tests need: locks of every type the lock manager evaluates (none passes for the
// starter save), one album page of the Dino exhibit, achievements, quests, Captain dialogs and their texts. Lua
// conditions are written for Lua 5.4.
using System.Collections.Generic;
using System.Linq;
using PBConfig;

static partial class MakeData
{
	/// <summary>
	/// This method runs last of the three Rows methods in ordinal order, so its keyed assignments
	/// win over any same key set earlier. Main's "start" lock keeps its own key and stays.
	/// </summary>
	static void RowsProgression()
	{
		LockItemConfigList locks = Table<LockItemConfigList>("LockItemConfig");
		// Each lock is keyed by uid, so calling this again with a uid replaces that lock. Level
		// and both values are strings whatever the type is. The arguments come in the order level,
		// Value_1, Value_2.
		void Lock(string uid, LockItemType type, LockTargetType targetType, string target, string level, string value1, string value2 = null)
		{
			locks[uid] = new LockItemConfig { Uid = uid, Type = (int)type, TargetType = (int)targetType, Target = target, Level = level, Value_1 = value1, Value_2 = value2 };
		}
		// The three Aviary locks share one Building target and differ in Level ("1", "2", "3") and
		// in type.
		Lock("aviary_player", LockItemType.Player, LockTargetType.Building, "Aviary", "1", "3");
		Lock("aviary_building", LockItemType.Building, LockTargetType.Building, "Aviary", "2", "Gallery");
		Lock("aviary_level", LockItemType.BuildingLevel, LockTargetType.Building, "Aviary", "3", "Gallery", "2");
		Lock("reef_museum", LockItemType.Museum, LockTargetType.Island, "Reef", "0", "500");
		// For a Predicate lock, Value_1 holds the Lua condition and Value_2 a text id. Texts turns
		// "LOCKREASON_LIGHTHOUSE" into a row with the text "Lockreason lighthouse".
		Lock("lighthouse_predicate", LockItemType.Predicate, LockTargetType.Island, "Lighthouse", "0", "GetPlayerLevel() >= 3 and collections:TotalPictures() >= 1", "LOCKREASON_LIGHTHOUSE");
		Lock("dino_night_pics", LockItemType.PicsPerRegion, LockTargetType.MiniLevel, "Dino_Night", "0", "DinoExhibit", "1");
		Lock("dino_dawn_score", LockItemType.TotalScore, LockTargetType.MiniLevel, "Dino_Dawn", "0", "DinoExhibit", "5");
		// Value_1 holds the SHOP enum's number as text. Texts parses it back with int.Parse and
		// writes a row BUILDINGTYPE_<number> with the text "shop".
		Lock("binoculars_shops", LockItemType.BuildingsType, LockTargetType.LevelItem, "Binoculars", "0", ((int)BuildingType.SHOP).ToString(), "1");
		Lock("binoculars_mastery", LockItemType.TotalMasteryLevel, LockTargetType.LevelItem, "Binoculars", "0", "1", "2");
		// Slot levels "2" and "3" of the Dino_Raptor album each get two locks of different types.
		Lock("raptor_2_pics", LockItemType.TotalPics, LockTargetType.AlbumSlot, "Dino_Raptor", "2", "1");
		Lock("raptor_2_keys", LockItemType.KeysRequired, LockTargetType.AlbumSlot, "Dino_Raptor", "2", "3");
		Lock("raptor_3_mastery", LockItemType.TotalMasterySlots, LockTargetType.AlbumSlot, "Dino_Raptor", "3", "1");
		Lock("raptor_3_exhibit", LockItemType.MasterySlotsExhibit, LockTargetType.AlbumSlot, "Dino_Raptor", "3", "1", "DinoExhibit");

		// One lock reason per lock type, shown as LOCKREASON_<Uid>_DESC.
		LockReasonConfigList reasons = Table<LockReasonConfigList>("LockReasonConfig");
		// This makes one reason for each LockItemType value, with the value's name in upper case
		// as its uid. For example, PicsPerRegion gives "PICSPERREGION". Texts then writes
		// LOCKREASON_PICSPERREGION_DESC, taking "Take {1} pictures in {0}" from FormattedTexts.
		foreach (LockItemType type in System.Enum.GetValues(typeof(LockItemType)))
			reasons[type.ToString().ToUpperInvariant()] = new LockReasonConfig { Uid = type.ToString().ToUpperInvariant(), Type = (int)type };

		// Each call builds a new list, so the three slots never share one instance. Each slot
		// needs score "5" on "swamp".
		List<SlotConfig> Slot() => new List<SlotConfig> { new SlotConfig { type = "score", score = "5", encounter = new List<string> { "swamp" } } };
		Table<CollectionConfigList>("CollectionConfig")["Dino_Raptor"] = SlotValues(new CollectionConfig {
			Uid = "Dino_Raptor", ExhibitUid = "DinoExhibit", AnimalUid = "Raptor", Description = "ALBUM_RAPTOR_DESC", Slot_1 = Slot(), Slot_2 = Slot(), Slot_3 = Slot(),
			SlotTitles = new List<string> { "RAPTOR_1", "RAPTOR_2", "RAPTOR_3" }, HiddenSlots = new List<bool> { false, false, false },
			SlotDescriptions = new List<string> { "RAPTOR_1_DESC", "RAPTOR_2_DESC", "RAPTOR_3_DESC" }, SlotThumbnails = new List<string> { "Raptor_1", "Raptor_2", "Raptor_3" },
			SlotIcons = new List<SlotIconsInfo> { new SlotIconsInfo(), new SlotIconsInfo(), new SlotIconsInfo() },
			SlotLevelUids = new List<string> { "Dino_Swamp", "Dino_Swamp", "Dino_Swamp" },
		});

		// A one-currency reward whose amount is kept as a string, such as regular → "100".
		Dictionary<string, string> Reward(string currency, string amount) => new Dictionary<string, string> { [currency] = amount };
		AchievementConfigList achievements = Table<AchievementConfigList>("AchievementConfig");
		// The second objective names the first as its Parent. Each objective's ProgressObjective
		// (2, then 4) equals the number that its CompleteCondition compares accumulator with.
		achievements["ach_raptor"] = new AchievementConfig { Uid = "ach_raptor", Name = "ACH_RAPTOR", Category = "Archipelago", Priority = 1,
			Objectives = new List<AchievementObjectiveConfig> {
				new AchievementObjectiveConfig { Uid = "ach_raptor_1", AchievementId = "ach_raptor", Desc = "ACH_RAPTOR_1", Message = "picture-Raptor",
					MessageFilter = "score >= 8", CompleteCondition = "accumulator >= 2", ProgressObjective = 2, Reward = Reward("regular", "100"), GoogleAchievementId = "gp_ach_raptor_1" },
				new AchievementObjectiveConfig { Uid = "ach_raptor_2", AchievementId = "ach_raptor", Parent = "ach_raptor_1", Desc = "ACH_RAPTOR_2", Message = "picture-Raptor",
					MessageFilter = "score >= 8", CompleteCondition = "accumulator >= 4", ProgressObjective = 4, Reward = Reward("premium", "5") },
			} };
		// The objective's ProgressObjective of 3 matches the level of 3 that its CompleteCondition
		// asks for.
		achievements["ach_level"] = new AchievementConfig { Uid = "ach_level", Name = "ACH_LEVEL", Category = "Archipelago", Priority = 2, EnableCondition = "GetPlayerLevel() >= 1",
			Objectives = new List<AchievementObjectiveConfig> {
				new AchievementObjectiveConfig { Uid = "ach_level_1", AchievementId = "ach_level", Desc = "ACH_LEVEL_1", ProgressCondition = "player.CurrentLevel",
					CompleteCondition = "GetPlayerLevel() >= 3", ProgressObjective = 3, Reward = Reward("regular", "10") },
			} };

		QuestConfigDict quests = Table<QuestConfigDict>("QuestConfig");
		// The Title, Desc and CompleteDesc ids sit inside the Objectives list. Texts reads only a
		// row's own properties, so it does not reach them.
		quests["q_raptor"] = new QuestConfig { Uid = "q_raptor", Category = "Photo", Priority = 2, Reward = Reward("regular", "50"),
			Objectives = new List<QuestObjectiveConfig> {
				new QuestObjectiveConfig { Uid = "q_raptor_1", QuestId = "q_raptor", Title = "QUEST_RAPTOR_1", Desc = "QUEST_RAPTOR_1_DESC", CompleteDesc = "QUEST_RAPTOR_1_DONE", Message = "picture-Raptor",
					CompleteCondition = "accumulator >= 1", ProgressObjective = 1, TakeMeUid = "DinoExhibit", TakeMeAction = "tour" },
			} };
		// This is the only quest with a DurationTime (3600). Its objective counts "picture_taken"
		// messages, not "picture-Raptor" messages.
		quests["q_rush"] = new QuestConfig { Uid = "q_rush", Category = "Photo", Priority = 1, DurationTime = 3600, DurationVisible = true, Reward = Reward("premium", "2"),
			Objectives = new List<QuestObjectiveConfig> {
				new QuestObjectiveConfig { Uid = "q_rush_1", QuestId = "q_rush", Title = "QUEST_RUSH_1", Desc = "QUEST_RUSH_1_DESC", Message = "picture_taken",
					CompleteCondition = "accumulator >= 3", ProgressObjective = 3 },
			} };
		// The starter save has Level 1 (set in Player's initializer), which is below this
		// EnableCondition of 2.
		quests["q_level"] = new QuestConfig { Uid = "q_level", Category = "Museum", Priority = 1, EnableCondition = "player.CurrentLevel >= 2", Reward = Reward("regular", "30"),
			Objectives = new List<QuestObjectiveConfig> {
				new QuestObjectiveConfig { Uid = "q_level_1", QuestId = "q_level", Title = "QUEST_LEVEL_1", Desc = "QUEST_LEVEL_1_DESC", ProgressCondition = "player.CurrentLevel",
					CompleteCondition = "GetPlayerLevel() >= 3", ProgressObjective = 3 },
			} };

		// The Captain's building dialog, and two tour-summary lines of which the higher priority needs level 3.
		DialogConfigList dialogs = Table<DialogConfigList>("DialogConfig");
		dialogs["dlg_captain_general"] = new DialogConfig { Uid = "dlg_captain_general", NPCId = "Captain", Category = (int)DialogCategory.GENERAL, Priority = 1,
			Predicate = "player.CurrentLevel >= 1", Text = new List<string> { "DLG_CAPTAIN_GENERAL_TITLE", "DLG_CAPTAIN_GENERAL_TEXT" }, TakeMeThereUid = "DinoExhibit", TakeMeThereParam = "focus" };
		// The two ITEM_REWARDS rows differ only in Priority, in the last text id, and in the pro
		// row's Predicate of level 3.
		dialogs["dlg_captain_rewards"] = new DialogConfig { Uid = "dlg_captain_rewards", NPCId = "Captain", Category = (int)DialogCategory.ITEM_REWARDS, Priority = 1,
			Text = new List<string> { "DLG_CAPTAIN_REWARDS_TITLE", "DLG_CAPTAIN_REWARDS_TEXT" } };
		dialogs["dlg_captain_rewards_pro"] = new DialogConfig { Uid = "dlg_captain_rewards_pro", NPCId = "Captain", Category = (int)DialogCategory.ITEM_REWARDS, Priority = 2,
			Predicate = "player.CurrentLevel >= 3", Text = new List<string> { "DLG_CAPTAIN_REWARDS_TITLE", "DLG_CAPTAIN_REWARDS_PRO_TEXT" } };
		TextConfigDict texts = Table<TextConfigDict>("TextConfigEN");
		// These rows are written by hand. Texts returns early for any id that is already present,
		// so it keeps these texts. Without this step, each id would get a text made from its own
		// words, such as "Dlg captain rewards text".
		foreach (string[] text in new[] {
			new[] { "DLG_CAPTAIN_GENERAL_TITLE", "<name>" }, new[] { "DLG_CAPTAIN_GENERAL_TEXT", "Visitors love <name>." },
			new[] { "DLG_CAPTAIN_REWARDS_TITLE", "Captain" }, new[] { "DLG_CAPTAIN_REWARDS_TEXT", "Well done." }, new[] { "DLG_CAPTAIN_REWARDS_PRO_TEXT", "Splendid work." },
		}) texts[text[0]] = new TextConfig { Uid = text[0], Text = text[1] };
	}

	/// <summary>The album row's per-slot lists that CollectionManager reads, one entry a slot (as its titles): sell
	/// price, XP and museum value, and those of mastery, rising with the slot.</summary>
	static CollectionConfig SlotValues(CollectionConfig album)
	{
		// The count of entries follows SlotTitles, so SlotTitles must be set before this call. The
		// value for a slot is first × (slot + 1). With three titles, Each(30) gives [30, 60, 90].
		List<int> Each(int first) => album.SlotTitles.Select((title, slot) => first * (slot + 1)).ToList();
		album.SlotPictureSellPrices = Each(30);
		album.SlotXPValues = Each(10);
		album.SlotMVValues = Each(5);
		album.SlotMasteryXPValues = Each(30);
		album.SlotMasteryMVValues = Each(15);
		// The same row object comes back, so callers can pass it straight into a table assignment.
		return album;
	}
}
