// Rows the tour tests need: one tour level on its own exhibit and island, with a Lua-conditioned encounter
// group, its camera, the Lion animal and album page (two slots; the second locked until 5 pictures), the other levels'
// animals, the picture score tables, item rewards for the level, mini-roll prices and the level 1 tour bonus.
using System;
using System.Collections.Generic;
using System.Linq;
using PBConfig;

static partial class MakeData
{
	static void RowsTours()
	{
		MuseumConfig museum = Table<MuseumConfigDict>("MuseumConfig")["Museum"];
		museum.MiniRollsPrice = 5;
		museum.MiniRollsAmount = 3;
		// Film is offered to a player who can pay for it.
		museum.EnableMiniRollsSell = true;
		museum.MiniRollsEnablePredicate = "player.Wallet:GetAmount('premium') >= 5";
		museum.TourBucketSize = 8;
		museum.CurrentTourBucketProb = 50;
		PlayerLevelConfig level1 = Table<PlayerLevelConfigList>("PlayerLevelConfig")["1"];
		level1.TourXP = 4;
		level1.TourMV = 6;

		Table<ExhibitConfigList>("ExhibitConfig")["SavannaExhibit"] = new ExhibitConfig {
			Uid = "SavannaExhibit", Name = "SavannaExhibit", Type = (int)BuildingType.EXHIBIT, FinishedPrefabs = new List<string> { "Exhibit_Savanna_0", "Exhibit_Savanna_1" },
			ConstructionTimes = new List<float> { 1 }, Prices = new List<Price> { new Price { Currencies = new Dictionary<string, long> { ["regular"] = 100 } } },
			MuseumValues = new List<long> { 10 },
		};
		Table<IslandConfigDict>("IslandConfig")["Savanna"] = new IslandConfig { Uid = "Savanna", Name = "Savanna", ExhibitId = "SavannaExhibit", Order = 3 };
		// Prefab names start with the 8-character "Savanna_" that the debug encounter list cuts off.
		EncounterConfig Encounter(string prefab, string condition) => new EncounterConfig { Prefab = prefab, Weight = 50, Condition = condition };
		Table<LevelConfigList>("LevelConfig")["Savanna_1"] = new LevelConfig {
			Uid = "Savanna_1", Name = "Savanna_1", ExhibitUid = "SavannaExhibit", Order = 1, SceneName = "Savanna_1_Scene", CameraUid = "SavannaCamera",
			TourEncounters = new Dictionary<string, TourEncountersConfig> {
				["1"] = new TourEncountersConfig { Groups = new List<EncountersGroupConfig> { new EncountersGroupConfig { Encounters = new List<EncounterConfig> {
					Encounter("Savanna_LionPride", "GetPlayerLevel() >= 1"), Encounter("Savanna_LionNight", "GetPlayerLevel() >= 5") } } } },
			},
		};
		Table<CameraConfigList>("CameraConfig")["SavannaCamera"] = new CameraConfig {
			Uid = "SavannaCamera", Name = "SavannaCamera", IslandUid = "Savanna", Order = 2,
			ZoomUpgrades = new List<float> { 1.5f }, StabilityUpgrades = new List<float> { 50 }, CapacityUpgrades = new List<int> { 2 },
		};

		// The lion, and the animals that the other levels' encounters spawn (Rows.World, Rows.Events).
		string[] animals = { "Lion", "Raptor", "Turtle", "Stego", "Monkey", "Bear" };
		foreach (string animal in animals)
			Table<AnimalConfigList>("AnimalConfig")[animal] = new AnimalConfig { Uid = animal, Name = "ANIMAL_" + animal.ToUpperInvariant(), PictureSellPrice = 20, PictureXP = 5, PictureMuseumValue = 3 };
		Table<CollectionConfigList>("CollectionConfig")["Savanna_Lion"] = new CollectionConfig {
			Uid = "Savanna_Lion", ExhibitUid = "SavannaExhibit", AnimalUid = "Lion", Thumbnail = "Lion_Thumb", Description = "ALBUM_LION_DESC",
			Slot_1 = new List<SlotConfig> { new SlotConfig { type = "score", score = "9" } },
			Slot_2 = new List<SlotConfig> { new SlotConfig { type = "size", minsize = "10", maxsize = "100" } },
			SlotLevelUids = new List<string> { "Savanna_1", "Savanna_1" }, SlotTitles = new List<string> { "SLOT_LION_1", "SLOT_LION_2" },
			SlotDescriptions = new List<string> { "SLOT_LION_1_DESC", "SLOT_LION_2_DESC" },
			SlotThumbnails = new List<string> { "Lion_Slot_1", "Lion_Slot_2" },
			SlotIcons = new List<SlotIconsInfo> { new SlotIconsInfo { Icons = new List<string> { "ball" } }, new SlotIconsInfo { Icons = new List<string>() } },
			SlotXPValues = new List<int> { 10, 20 }, SlotMVValues = new List<int> { 5, 8 }, SlotMasteryXPValues = new List<int> { 30, 40 },
			SlotMasteryMVValues = new List<int> { 15, 20 }, SlotPictureSellPrices = new List<int> { 30, 60 }, HiddenSlots = new List<bool> { false, false },
		};
		Table<LockItemConfigList>("LockItemConfig")["savanna_lion_2"] = new LockItemConfig {
			Uid = "savanna_lion_2", Type = (int)LockItemType.TotalPics, TargetType = (int)LockTargetType.AlbumSlot, Target = "Savanna_Lion", Level = "2", Value_1 = "5",
		};

		// Scores: a centred, front-facing animal filling 60% of the frame scores 10 on every award; the default is the same.
		PictureScoreConfigList scores = Table<PictureScoreConfigList>("PictureScoreConfig");
		foreach (string uid in animals.Prepend("Default")) scores[uid] = new PictureScoreConfig {
			Uid = uid, Size = new Dictionary<string, int> { ["60"] = 100, ["20"] = 40 }, Position = new Dictionary<string, int> { ["5"] = 100, ["50"] = 20 },
			Facing = new Dictionary<string, int> { ["10"] = 100, ["90"] = 20 }, Pose = new Dictionary<string, List<int>> { ["roar"] = new List<int> { 0, 10, 20 } },
			Group = new Dictionary<string, int> { ["2"] = 10 }, PositionCenter = new List<float> { 0.5f, 0.5f },
			HeadSize = new Dictionary<string, int> { ["30"] = 100 }, HeadPosition = new Dictionary<string, int> { ["5"] = 100 }, HeadHitbox = "Head",
		};

		// One item of each reward category on the level (amounts are [min, max) ranges); the categories are shared.
		ItemRewardsOn("Savanna_1", "Savanna_", i => new List<int> { 10, 11 }, new List<int> { 2, 3 }, new List<int> { 1, 2 });
	}

	/// <summary>One item of each reward category on the level; the categories are shared between levels.</summary>
	static void ItemRewardsOn(string levelUid, string prefix, Func<int, List<int>> currencyAmount, List<int> museumValue, List<int> playerXP)
	{
		ItemRewardCategoryConfigList categories = Table<ItemRewardCategoryConfigList>("ItemRewardCategoryConfig");
		ItemRewardConfigList items = Table<ItemRewardConfigList>("ItemRewardConfig");
		int[] chances = { 20, 30, 50, 15, 10, 10 };
		string[] names = { "GiftShopItem", "Uncommon", "Common", "Artifact", "Premium", "Resource" };
		for (int i = 0; i < names.Length; i++) {
			categories.TryAdd(names[i], new ItemRewardCategoryConfig { Uid = names[i], Name = names[i], Probability = chances[i] });
			items[prefix + names[i]] = new ItemRewardConfig {
				Uid = prefix + names[i], Name = prefix + names[i], CategoryUid = names[i], LevelUid = levelUid, CurrencyType = i == 4 ? "premium" : "regular",
				CurrencyAmount = currencyAmount(i), MuseumValue = museumValue, PlayerXP = playerXP, Weight = 1,
			};
		}
	}
}
