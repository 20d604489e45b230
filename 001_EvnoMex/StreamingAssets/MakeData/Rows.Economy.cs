// Rows the economy tests need: workers, instant-finish prices, tickets and exchange rates on the museum and
// player levels; one island with its exhibit, tour level and camera; the lab, the bank (and the starter save's bank
// record), and one decoration in one market category.
using System.Collections.Generic;
using PBConfig;
using PBGame;

static partial class MakeData
{
	/// <summary>
	/// Builds a price in one currency. For example, Cost("regular", 500) gives a Price whose
	/// Currencies map holds only regular → 500. Every price in this file is made this way.
	/// </summary>
	static Price Cost(string currency, long amount) => new Price { Currencies = new Dictionary<string, long> { [currency] = amount } };

	/// <summary>
	/// Main finds this method by reflection because its name starts with "Rows". In ordinal name
	/// order it runs before RowsEvents and RowsProgression, so a later method that assigns the same
	/// table key replaces the row made here. Texts runs only after all Rows methods, so the text
	/// ids named here still get rows.
	/// </summary>
	static void RowsEconomy()
	{
		// Main always adds the "Museum" row before the Rows loop, so this lookup finds it. The
		// lines below change that same row object rather than replacing it.
		MuseumConfig museum = Table<MuseumConfigDict>("MuseumConfig")["Museum"];
		museum.Workers = 1;
		// These are two points of time in seconds and their price: 60 s costs 1 and 3600 s costs
		// 30.
		museum.InstantFinishPrices = new List<InstantFinishPriceElem> { new InstantFinishPriceElem { Time = 60, Price = 1 }, new InstantFinishPriceElem { Time = 3600, Price = 30 } };
		museum.MaxTickets = 5;
		museum.TicketRefillTimes = new List<int> { 5, 10 };
		museum.MaxRollsToBuy = 3;

		PlayerLevelConfigList levels = Table<PlayerLevelConfigList>("PlayerLevelConfig");
		// TryAdd keeps any row already stored under "2" or "3". With Main's level 1, the levels
		// need 0, 100 and 300 XP.
		levels.TryAdd("2", new PlayerLevelConfig { Uid = "2", Level = 2, RequiredXP = 100 });
		levels.TryAdd("3", new PlayerLevelConfig { Uid = "3", Level = 3, RequiredXP = 300 });
		// Every level row present at this point gets its own new rates dictionary: 100 regular and
		// 1 tickets. This includes Main's level 1. A level row added by a later Rows method gets
		// no rates from this loop.
		foreach (PlayerLevelConfig level in levels.Values)
			level.ExchangeRates = new Dictionary<string, float> { ["regular"] = 100, ["tickets"] = 1 };

		// The island points to its exhibit through ExhibitId. Because Name matches the pattern in
		// Texts, the text id "Arctic" also gets a row, with the text "Arctic".
		Table<IslandConfigDict>("IslandConfig")["Arctic"] = new IslandConfig {
			Uid = "Arctic", Name = "Arctic", Order = 1, PlayerXP = 40, ExhibitId = "ArcticExhibit", UnlockPrice = Cost("regular", 500), UnlockDuration = 600,
		};
		// There are three finished prefabs. Each other per-level list holds two entries.
		Table<ExhibitConfigList>("ExhibitConfig")["ArcticExhibit"] = new ExhibitConfig {
			Uid = "ArcticExhibit", Name = "ArcticExhibit", Type = (int)BuildingType.EXHIBIT,
			FinishedPrefabs = new List<string> { "Exhibit_Arctic_0", "Exhibit_Arctic_1", "Exhibit_Arctic_2" },
			ConstructionTimes = new List<float> { 1, 2 }, Prices = new List<Price> { Cost("regular", 100), Cost("regular", 200) },
			MuseumValues = new List<long> { 10, 25 }, PicSlots = new List<int> { 3, 5 },
			CollectCurrencyType = "regular", CollectTimes = new List<float> { 10, 10 }, CollectAmounts = new List<long> { 100, 150 },
		};
		// The camera is set on the row before TryAdd. If "Arctic_1" already exists, TryAdd keeps
		// the old row and this camera setting is lost.
		LevelConfig arctic = TourLevel("Arctic_1", "ArcticExhibit", 1, "Arctic_1_Bear");
		arctic.CameraUid = "ArcticCamera";
		Table<LevelConfigList>("LevelConfig").TryAdd("Arctic_1", arctic);
		// The slot's "ice" encounter matches the "ice" key of the EncounterToursConfig row
		// "Arctic_1" below. With one title, SlotValues gives one-entry lists, for example a sell
		// price of [30].
		Table<CollectionConfigList>("CollectionConfig")["Arctic_Bear"] = SlotValues(new CollectionConfig {
			Uid = "Arctic_Bear", ExhibitUid = "ArcticExhibit", AnimalUid = "Bear", Description = "ALBUM_BEAR_DESC",
			Slot_1 = new List<SlotConfig> { new SlotConfig { type = "score", score = "5", encounter = new List<string> { "ice" } } },
			SlotLevelUids = new List<string> { "Arctic_1" }, SlotTitles = new List<string> { "BEAR_1" }, SlotDescriptions = new List<string> { "BEAR_1_DESC" },
			SlotThumbnails = new List<string> { "Bear_1" }, SlotIcons = new List<SlotIconsInfo> { new SlotIconsInfo() }, HiddenSlots = new List<bool> { false },
		});
		Table<EncounterToursConfigDict>("EncounterToursConfig")["Arctic_1"] = new EncounterToursConfig {
			Uid = "Arctic_1", TourList = new Dictionary<string, TourList> { ["ice"] = new TourList { Tours = new List<int> { 1 } } },
		};
		Table<CameraIslandConfigDict>("CameraIslandConfig")["Arctic"] = new CameraIslandConfig { Uid = "Arctic", Name = "Arctic", Order = 1 };
		// ZoomUpgrades has three values, and the zoom prices, times and XP have two each. Texts
		// writes LEVELHUD_LENS_0 to LEVELHUD_LENS_2 as "{0} level 1" to "{0} level 3". It also
		// writes CAMERA_ArcticCamera_NAME as "Camera arctic camera name".
		Table<CameraConfigList>("CameraConfig")["ArcticCamera"] = new CameraConfig {
			Uid = "ArcticCamera", Name = "ArcticCamera", IslandUid = "Arctic", Order = 1,
			ZoomPrices = new List<Price> { Cost("regular", 50), Cost("regular", 80) }, ZoomUpgrades = new List<float> { 1, 1.2f, 1.5f },
			ZoomUpgradeTimes = new List<float> { 2, 4 }, ZoomPlayerXP = new List<int> { 15, 25 },
			StabilityPrices = new List<Price> { Cost("regular", 50) }, StabilityUpgrades = new List<float> { 1, 1.2f }, StabilityUpgradeTimes = new List<float> { 2 }, StabilityPlayerXP = new List<int> { 15 },
			CapacityPrices = new List<Price> { Cost("regular", 50) }, CapacityUpgrades = new List<int> { 2, 3 }, CapacityUpgradeTimes = new List<float> { 2 }, CapacityPlayerXP = new List<int> { 15 },
		};
		Table<LabConfigList>("LabConfig")["Lab"] = new LabConfig {
			Uid = "Lab", Name = "Lab", Type = (int)BuildingType.LAB, NPCId = "Iris", FinishedPrefabs = new List<string> { "Lab_0", "Lab_1", "Lab_2" },
			ConstructionTimes = new List<float> { 1, 2 }, Prices = new List<Price> { Cost("regular", 100), Cost("regular", 300) }, MuseumValues = new List<long> { 10, 20 },
		};
		// RegularCapacity has three entries, while MaxLoans and MinNPC have two each.
		Table<BankConfigList>("BankConfig")["Bank"] = new BankConfig {
			Uid = "Bank", Name = "Bank", Type = (int)BuildingType.BANK, FinishedPrefabs = new List<string> { "Bank_0", "Bank_1", "Bank_2" },
			ConstructionTimes = new List<float> { 1, 2 }, Prices = new List<Price> { Cost("regular", 100), Cost("regular", 300) }, MuseumValues = new List<long> { 10, 20 },
			RegularCapacity = new List<int> { 1000, 5000, 20000 }, MaxLoans = new List<long> { 500, 2000 }, MinNPC = new List<long> { 5, 10 }, PaymentPercentage = 0.1f,
		};
		// The uid matches the BankConfig key above. Main writes Player to Game.bin after every
		// Rows method, so the starter save carries this bank record.
		Player.Museum.Bank = new PBBank { Uid = "Bank" };

		// Its DECORATION type is the one that the "Decorations" category lists in ItemsType.
		Table<DecorationConfigList>("DecorationConfig")["Bench"] = new DecorationConfig {
			Uid = "Bench", Name = "Bench", Type = (int)BuildingType.DECORATION, Price = Cost("regular", 30), MuseumValue = 5, IsPlaceable = true, Prefab = "Deco_Bench",
		};
		// The category name must match the MarketCategoryConfig key on the next line.
		Table<MarketConfigDict>("MarketConfig")["Market"] = new MarketConfig { Uid = "Market", Categories = new List<string> { "Decorations" } };
		Table<MarketCategoryConfigDict>("MarketCategoryConfig")["Decorations"] = new MarketCategoryConfig { Uid = "Decorations", ItemsType = new List<int> { (int)BuildingType.DECORATION } };
	}
}
