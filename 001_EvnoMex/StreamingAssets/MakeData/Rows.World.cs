// Rows the World tests need: the museum's own exhibit (DinoExhibit, whose level the HUD shows as the
// museum's) on its island, and the exhibit that a saved museum places on the map, on its island, with its album
// (one slot on the exhibit's tour encounter, as the daily snap reads a built exhibit's albums); one visitor type
// and its greeting; the exhibit's parking lot with its transport.
using System.Collections.Generic;
using PBConfig;
using PBGame;

static partial class MakeData
{
	static void RowsWorld()
	{
		ExhibitConfigList exhibits = Table<ExhibitConfigList>("ExhibitConfig");
		IslandConfigDict islands = Table<IslandConfigDict>("IslandConfig");
		int order = 1;
		foreach (string name in new[] { "Dino", "Reef", "Wilds" }) {
			exhibits[name + "Exhibit"] = new ExhibitConfig {
				Uid = name + "Exhibit", Name = name + "Exhibit", LevelName = name.ToUpperInvariant() + "_EXHIBIT", Type = (int)BuildingType.EXHIBIT,
				FinishedPrefabs = new List<string> { "Exhibit_" + name + "_0", "Exhibit_" + name + "_1" },
				ConstructionTimes = new List<float> { 1 },
				Prices = new List<Price> { new Price { Currencies = new Dictionary<string, long> { ["regular"] = 100 } } },
				MuseumValues = new List<long> { 10 }, PicSlots = new List<int> { 3 },
				CollectCurrencyType = "regular", CollectTimes = new List<float> { 10 }, CollectAmounts = new List<long> { 50 },
			};
			// The museum's own island is "Dino", the uid that the tutorial and the map's titles name.
			string island = name == "Dino" ? name : name + "Island";
			islands[island] = new IslandConfig { Uid = island, Name = island, ExhibitId = name + "Exhibit", Order = order++ };
		}
		Table<CollectionConfigList>("CollectionConfig")["Reef_Turtle"] = SlotValues(new CollectionConfig {
			Uid = "Reef_Turtle", ExhibitUid = "ReefExhibit", AnimalUid = "Turtle", Description = "ALBUM_TURTLE_DESC",
			Slot_1 = new List<SlotConfig> { new SlotConfig { type = "score", score = "5", encounter = new List<string> { "swim" } } },
			SlotLevelUids = new List<string> { "Reef_1" }, SlotTitles = new List<string> { "TURTLE_1" }, SlotDescriptions = new List<string> { "TURTLE_1_DESC" }, SlotThumbnails = new List<string> { "Turtle_1" }, SlotIcons = new List<SlotIconsInfo> { new SlotIconsInfo() },
			HiddenSlots = new List<bool> { false },
		});
		Table<LevelConfigList>("LevelConfig")["Reef_1"] = TourLevel("Reef_1", "ReefExhibit", 1, "Reef_1_Turtle");
		Table<EncounterToursConfigDict>("EncounterToursConfig")["Reef_1"] = new EncounterToursConfig {
			Uid = "Reef_1", TourList = new Dictionary<string, TourList> { ["swim"] = new TourList { Tours = new List<int> { 1 } } },
		};
		// The new player's museum (the starter save): the Dino exhibit, its dock and, to build in the tutorial's first
		// expansion, its bridge and ticket booth; the exhibit's tour level, the scene the tutorial's first tour waits for.
		Table<ShopConfigList>("ShopConfig")["Dino_Bridge_2"] = DinoBuilding(new ShopConfig(), "Dino_Bridge_2", BuildingType.BRIDGE);
		Table<ShopConfigList>("ShopConfig")["Dino_Booth_Ticket_2"] = DinoBuilding(new ShopConfig(), "Dino_Booth_Ticket_2", BuildingType.TICKETBOOTH);
		ParkingLotConfig dock = DinoBuilding(new ParkingLotConfig(), "Dino_Parking_Boat_2", BuildingType.PARKING);
		dock.MaxVisitors = new List<int> { 0, 4 };
		dock.NumVisitors = new List<int> { 0, 4 };
		dock.VisitorsType = new List<int> { 1, 1 };
		Table<ParkingLotConfigList>("ParkingLotConfig")["Dino_Parking_Boat_2"] = dock;
		Table<LevelConfigList>("LevelConfig")["Dino_Swamp"] = TourLevel("Dino_Swamp", "DinoExhibit", 1, "Dino_Swamp_Raptor");
		Table<EncounterToursConfigDict>("EncounterToursConfig")["Dino_Swamp"] = new EncounterToursConfig {
			Uid = "Dino_Swamp", TourList = new Dictionary<string, TourList> { ["swamp"] = new TourList { Tours = new List<int> { 1 } } },
		};
		Table<CameraConfigList>("CameraConfig")["DinoCamera"] = new CameraConfig {
			Uid = "DinoCamera", Name = "DinoCamera", IslandUid = "Dino", Order = 3,
			ZoomUpgrades = new List<float> { 1 }, StabilityUpgrades = new List<float> { 1 }, CapacityUpgrades = new List<int> { 1 },
		};
		// The bridge waits for the tutorial's first picture; without a lock an empty building is built at once.
		Table<LockItemConfigList>("LockItemConfig")["dino_bridge_pics"] = new LockItemConfig {
			Uid = "dino_bridge_pics", Type = (int)LockItemType.TotalPics, TargetType = (int)LockTargetType.Building, Target = "Dino_Bridge_2", Level = "1", Value_1 = "1",
		};
		// The booth waits for the bridge, as the tutorial builds them.
		Table<LockItemConfigList>("LockItemConfig")["dino_booth_bridge"] = new LockItemConfig {
			Uid = "dino_booth_bridge", Type = (int)LockItemType.BuildingLevel, TargetType = (int)LockTargetType.Building, Target = "Dino_Booth_Ticket_2", Level = "1", Value_1 = "Dino_Bridge_2", Value_2 = "1",
		};
		Player.TutorialStep = 0;
		Player.Cameras = new Dictionary<string, PBCamera> { ["DinoCamera"] = new PBCamera() };
		Player.Museum.Islands = new Dictionary<string, PBIsland> { ["Dino"] = new PBIsland { Status = (int)IslandStatus.UNLOCKED } };
		Player.Museum.Buildings = new List<PBBuilding> {
			Placed("DinoExhibit", BuildingType.EXHIBIT, BuildingStatus.FINISHED, 1, 0), Placed("Dino_Parking_Boat_2", BuildingType.PARKING, BuildingStatus.FINISHED, 1, 20),
			Placed("Dino_Bridge_2", BuildingType.BRIDGE, BuildingStatus.EMPTY, 0, 40), Placed("Dino_Booth_Ticket_2", BuildingType.TICKETBOOTH, BuildingStatus.EMPTY, 0, 60),
		};

		// The Wilds exhibit's jungle level (the debug panel's tour choice) and album.
		Table<LevelConfigList>("LevelConfig")["WildsJungle"] = TourLevel("WildsJungle", "WildsExhibit", 1, "WildsJungle_Monkey");
		Table<EncounterToursConfigDict>("EncounterToursConfig")["WildsJungle"] = new EncounterToursConfig {
			Uid = "WildsJungle", TourList = new Dictionary<string, TourList> { ["Monkey"] = new TourList { Tours = new List<int> { 1 } } },
		};
		Table<CollectionConfigList>("CollectionConfig")["Wilds_Monkey"] = SlotValues(new CollectionConfig {
			Uid = "Wilds_Monkey", ExhibitUid = "WildsExhibit", AnimalUid = "Monkey", Description = "ALBUM_MONKEY_DESC",
			Slot_1 = new List<SlotConfig> { new SlotConfig { type = "score", score = "5", encounter = new List<string> { "Monkey" } } },
			SlotLevelUids = new List<string> { "WildsJungle" }, SlotTitles = new List<string> { "MONKEY_1" }, SlotDescriptions = new List<string> { "MONKEY_1_DESC" },
			SlotThumbnails = new List<string> { "Monkey_1" }, SlotIcons = new List<SlotIconsInfo> { new SlotIconsInfo() }, HiddenSlots = new List<bool> { false },
		});

		Table<VisitorConfigDict>("VisitorConfig")["Tourist"] = new VisitorConfig { Uid = "Tourist", DialogId = new List<string> { "Tourist" }, Order = 1 };
		Table<DialogConfigList>("DialogConfig")["dlg_tourist_greeting"] = new DialogConfig {
			Uid = "dlg_tourist_greeting", NPCId = "Tourist", Category = (int)DialogCategory.GREETING, Text = new List<string> { "DLG_TOURIST_GREETING" } };
		// The exhibit's parking lot: four visitors a transport, one transport and one path (a parking spot's name).
		Table<ParkingLotConfigList>("ParkingLotConfig")["ReefParking"] = new ParkingLotConfig {
			Uid = "ReefParking", Name = "ReefParking", ExhibitUid = "ReefExhibit", Type = (int)BuildingType.PARKING,
			FinishedPrefabs = new List<string> { "Parking_Reef_0", "Parking_Reef_1" }, ConstructionTimes = new List<float> { 1 },
			Prices = new List<Price> { new Price { Currencies = new Dictionary<string, long> { ["regular"] = 100 } } },
			MuseumValues = new List<long> { 5 }, MaxVisitors = new List<int> { 4 }, NumVisitors = new List<int> { 4 }, VisitorsType = new List<int> { 1 },
			TransportPrefabs = new List<string> { "Transport_Reef" }, PossiblePaths = new List<string> { "ReefSpot" },
		};
	}

	/// <summary>A building of the Dino exhibit's island, built in one step.</summary>
	static T DinoBuilding<T>(T row, string uid, BuildingType type) where T : IBuildingConfig
	{
		row.Uid = uid;
		row.Name = uid;
		row.Type = (int)type;
		row.ExhibitUid = "DinoExhibit";
		row.FinishedPrefabs = new List<string> { uid + "_0", uid + "_1" };
		row.ConstructionTimes = new List<float> { 1 };
		row.Prices = new List<Price> { new Price { Currencies = new Dictionary<string, long> { ["regular"] = 0 } } };
		row.MuseumValues = new List<long> { 5 };
		return row;
	}

	/// <summary>A tour level (its scene of the same name) with one encounter on its first tour, seen with the Dino camera;
	/// encounter weights are percentages, so the encounter's 100 spawns it on every tour.</summary>
	static LevelConfig TourLevel(string uid, string exhibitUid, int order, string encounter)
	{
		return new LevelConfig {
			Uid = uid, Name = uid, ExhibitUid = exhibitUid, Order = order, SceneName = uid, CameraUid = "DinoCamera",
			TourEncounters = new Dictionary<string, TourEncountersConfig> {
				["1"] = new TourEncountersConfig { Groups = new List<EncountersGroupConfig> { new EncountersGroupConfig {
					Encounters = new List<EncounterConfig> { new EncounterConfig { Prefab = encounter, Weight = 100 } } } } },
			},
		};
	}

	static PBBuilding Placed(string uid, BuildingType type, BuildingStatus state, int level, float x)
	{
		return new PBBuilding { Uid = uid, Type = (int)type, State = (int)state, UpgradeLevel = level,
			Position = new List<float> { x, 0, 0 }, Rotation = new List<float> { 0, 0, 0 }, Scale = new List<float> { 1, 1, 1 } };
	}
}
