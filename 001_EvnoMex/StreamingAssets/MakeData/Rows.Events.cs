// Rows the event tests need: the daily snap and its album (a Stego page in FossilExhibit, an exhibit kept
// out of the shop), the ferris wheel, world drops, promotions and item rewards.
using System.Collections.Generic;
using PBConfig;

static partial class MakeData
{
	static void RowsEvents()
	{
		Table<DailySnapConfigDict>("DailySnapConfig")["DailySnap"] = new DailySnapConfig {
			Uid = "DailySnap", DailyStartTime = "0", DurationTime = 86400, Keywords3 = new List<string> { "ZOO" }, Predicate = "GetPlayerLevel() >= 1",
		};
		// "Expert" is the later row but its condition fails at level 1, so "Daily" is used.
		DailySnapWeightsConfigDict weights = Table<DailySnapWeightsConfigDict>("DailySnapWeightsConfig");
		foreach (string uid in new[] { "Daily", "Expert" })
			weights[uid] = new DailySnapWeightsConfig {
				Uid = uid, MinPlayerLevel = uid == "Daily" ? 0 : 1, NumSilsWeights = new List<int> { 1 }, SilsTypeWeights = new List<int> { 1 },
				PrizeGems = EventPrize(5, 10, 1, 0), PrizeCoins = EventPrize(100, 200, 1, 0), PrizeRolls = EventPrize(2, 4, 1, 0),
				Condition = uid == "Daily" ? "GetPlayerLevel() >= 1" : "GetPlayerLevel() >= 5",
				SilsPredicate = "exhibitUid == 'FossilExhibit' and slot >= 0", Description = "DAILYSNAP_DESC",
			};
		// Three album slots needing scores 1, 4 and 7, all on the FossilValley level's "walk" encounter.
		Table<ExhibitConfigList>("ExhibitConfig")["FossilExhibit"] = new ExhibitConfig { Uid = "FossilExhibit", Name = "FossilExhibit", Type = (int)BuildingType.EXHIBIT, HideFromShop = true };
		CollectionConfig stego = new CollectionConfig {
			Uid = "Fossil_Stego", AnimalUid = "Stego", ExhibitUid = "FossilExhibit", Description = "ALBUM_STEGO_DESC",
			SlotLevelUids = new List<string> { "FossilValley", "FossilValley", "FossilValley" },
			SlotThumbnails = new List<string> { "Stego_1", "Stego_2", "Stego_3" }, SlotTitles = new List<string> { "STEGO_1", "STEGO_2", "STEGO_3" },
			SlotDescriptions = new List<string> { "STEGO_1_DESC", "STEGO_2_DESC", "STEGO_3_DESC" },
			SlotIcons = new List<SlotIconsInfo> { new SlotIconsInfo(), new SlotIconsInfo(), new SlotIconsInfo() }, HiddenSlots = new List<bool> { false, false, false },
		};
		stego.Slot_1 = EventSlot("1");
		stego.Slot_2 = EventSlot("4");
		stego.Slot_3 = EventSlot("7");
		Table<CollectionConfigList>("CollectionConfig")["Fossil_Stego"] = SlotValues(stego);
		// The Stego level on the exhibit's own island, where the snap's take-me-there goes.
		Table<IslandConfigDict>("IslandConfig")["Fossil"] = new IslandConfig { Uid = "Fossil", Name = "Fossil", ExhibitId = "FossilExhibit", Order = 5 };
		Table<LevelConfigList>("LevelConfig")["FossilValley"] = TourLevel("FossilValley", "FossilExhibit", 1, "FossilValley_Stego");
		Table<EncounterToursConfigDict>("EncounterToursConfig")["FossilValley"] = new EncounterToursConfig {
			Uid = "FossilValley", TourList = new Dictionary<string, TourList> { ["walk"] = new TourList { Tours = new List<int> { 1, 2 } } },
		};

		// Ferris wheel: ten slots of coins, gems and rolls; the first prize row's predicate fails at level 1.
		Table<DailySnapCategoryConfigDict>("DailySnapCategoryConfig")["1"] = new DailySnapCategoryConfig {
			Uid = "1", PlayerLevel = 1, RegularWeight = 2, RegularQuantity = 10, PremiumWeight = 1, PremiumQuantity = 2, TicketsWeight = 1, TicketsQuantity = 3,
		};
		// From level 2 one slot may be the golden ticket: a tour of the Dino exhibit's mini level Dino_Night.
		Table<DailySnapCategoryConfigDict>("DailySnapCategoryConfig")["2"] = new DailySnapCategoryConfig {
			Uid = "2", PlayerLevel = 2, RegularWeight = 2, RegularQuantity = 10, PremiumWeight = 1, PremiumQuantity = 2, TicketsWeight = 1, TicketsQuantity = 3,
			MiniLevelWeight = 1, MiniLevelQuantity = 1,
		};
		Table<LevelConfigList>("LevelConfig")["Dino_Night"] = TourLevel("Dino_Night", "DinoExhibit", 2, "Dino_Night_Raptor");
		DailySnapPrizeConfigDict prizes = Table<DailySnapPrizeConfigDict>("DailySnapPrizeConfig");
		foreach (string uid in new[] { "Expert", "Daily" })
			prizes[uid] = new DailySnapPrizeConfig {
				Uid = uid, PlayerLevel = 1, Predicate = uid == "Daily" ? "GetPlayerLevel() >= 1" : "GetPlayerLevel() >= 5",
				Regular = new List<PrizeProb> { EventPrize(100, 500, 1, 5) }, Premium = new List<PrizeProb> { EventPrize(1, 3, 1, 1) },
				Tickets = new List<PrizeProb> { EventPrize(1, 2, 1, 2) }, MiniLevels = new Dictionary<string, List<int>> { ["Dino_Night"] = new List<int> { 1, 1 } }, ReSpinPrice = uid == "Daily" ? new List<int> { 5, 10 } : new List<int> { 50 },
			};

		// World drops: DinoParking (on DinoExhibit's island) allows two gifts and two trash bags.
		Table<WorldDropsConfigDict>("WorldDropsConfig")["drops"] = new WorldDropsConfig {
			Uid = "drops", DropsDelay = 60, Types = new List<WorldDropTypeConfig> {
				new WorldDropTypeConfig { OfflineSpawnRate = 0.01f, OfflineMaxDrops = 2, SpawnWeight = 1 },
				new WorldDropTypeConfig { OfflineSpawnRate = 0.01f, OfflineMaxDrops = 2, SpawnWeight = 1 },
				new WorldDropTypeConfig { OfflineSpawnRate = 0, OfflineMaxDrops = 0, SpawnWeight = 0 },
			},
		};
		WorldDropRewardConfigDict dropRewards = Table<WorldDropRewardConfigDict>("WorldDropRewardConfig");
		dropRewards["gift1"] = new WorldDropRewardConfig { Uid = "gift1", DropType = 0, PlayerLevel = 1, Rewards = new List<WorldDropRewardDataConfig> { new WorldDropRewardDataConfig { CurrencyType = "premium", Min = 3, Max = 3, Weight = 1 } } };
		dropRewards["trash1"] = new WorldDropRewardConfig { Uid = "trash1", DropType = 1, PlayerLevel = 1, Rewards = new List<WorldDropRewardDataConfig> { new WorldDropRewardDataConfig { CurrencyType = "regular", Min = 5, Max = 5, Weight = 1 } } };
		Table<ParkingLotConfigList>("ParkingLotConfig")["DinoParking"] = new ParkingLotConfig {
			Uid = "DinoParking", Name = "DinoParking", ExhibitUid = "DinoExhibit", Type = (int)BuildingType.PARKING, MaxVisitors = new List<int> { 0, 5 },
			FinishedPrefabs = new List<string> { "Parking_Dino_0", "Parking_Dino_1" }, ConstructionTimes = new List<float> { 1 }, Prices = new List<Price> { Cost("regular", 100) },
			MuseumValues = new List<long> { 5 },
			WorldDropLimits = new WorldDropLimitsConfig { Gift = 2, Trash = 2 },
		};

		// Promotions: both point at the daily snap while it is on; otherwise the HUD button offers feedback.
		Table<MuseumConfigDict>("MuseumConfig")["Museum"].PromoButtonPredicate = "return dailySnap.isAvailable and 'snap' or 'feedback'";
		Table<PromotionModalConfigDict>("PromotionModalConfig")["snap"] = new PromotionModalConfig {
			Uid = "snap", ShowCondition = "dailySnap.isAvailable", ContentType = (int)ContentType.TEXT, TakeMeUid = "Museum", TakeMeAction = "show_dailysnap",
			DescriptionText1 = "PROMO_SNAP_DESC", DescriptionText2 = "PROMO_SNAP_DESC_2", ButtonText = "PROMO_SNAP_BUTTON", Image = "Promo_Snap",
		};
		PromotionButtonConfigDict buttons = Table<PromotionButtonConfigDict>("PromotionButtonConfig");
		buttons["feedback"] = new PromotionButtonConfig { Uid = "feedback", Text = "PROMO_FEEDBACK", Image = "Promo_Feedback", TakeMeUid = "Museum", TakeMeAction = "show_feedback_modal" };
		buttons["snap"] = new PromotionButtonConfig { Uid = "snap", Text = "PROMO_SNAP", Image = "Promo_Snap", TakeMeUid = "Museum", TakeMeAction = "show_dailysnap", DurationTime = 3600 };

		// Item rewards: one item per category on FossilValley.
		ItemRewardsOn("FossilValley", "Fossil_", i => new List<int> { 10 * (i + 1) }, new List<int> { 1 }, new List<int> { 1 });
	}

	static PrizeProb EventPrize(int min, int max, int selWeight, int weight)
	{
		return new PrizeProb { Range = new List<int> { min, max }, SelWeight = selWeight, Weight = weight };
	}

	static List<SlotConfig> EventSlot(string score)
	{
		return new List<SlotConfig> { new SlotConfig { type = "score", score = score, encounter = new List<string> { "walk" } } };
	}
}
