// Rows the World jobs need (issue 15): the museum's own exhibit (DinoExhibit, whose level the HUD shows as the
// museum's) on its island, and the exhibit that a saved museum places on the map, on its island, with its album
// (one slot on the exhibit's tour encounter, as the daily snap reads a built exhibit's albums); one visitor type
// and its greeting; the exhibit's parking lot with its transport.
using System.Collections.Generic;
using PBConfig;

static partial class MakeData
{
	static void RowsWorld()
	{
		ExhibitConfigList exhibits = Table<ExhibitConfigList>("ExhibitConfig");
		IslandConfigDict islands = Table<IslandConfigDict>("IslandConfig");
		int order = 1;
		foreach (string name in new[] { "Dino", "Reef" }) {
			exhibits[name + "Exhibit"] = new ExhibitConfig {
				Uid = name + "Exhibit", Name = name + "Exhibit", Type = (int)BuildingType.EXHIBIT,
				FinishedPrefabs = new List<string> { "Exhibit_" + name + "_0", "Exhibit_" + name + "_1" },
				ConstructionTimes = new List<float> { 1 },
				Prices = new List<Price> { new Price { Currencies = new Dictionary<string, long> { ["regular"] = 100 } } },
				MuseumValues = new List<long> { 10 },
			};
			islands[name + "Island"] = new IslandConfig { Uid = name + "Island", Name = name + "Island", ExhibitId = name + "Exhibit", Order = order++ };
		}
		Table<CollectionConfigList>("CollectionConfig")["Reef_Turtle"] = new CollectionConfig {
			Uid = "Reef_Turtle", ExhibitUid = "ReefExhibit", AnimalUid = "Turtle",
			Slot_1 = new List<SlotConfig> { new SlotConfig { type = "score", score = "5", encounter = new List<string> { "swim" } } },
			SlotLevelUids = new List<string> { "Reef_1" }, SlotTitles = new List<string> { "TURTLE_1" }, SlotThumbnails = new List<string> { "Turtle_1" }, SlotIcons = new List<SlotIconsInfo> { new SlotIconsInfo() },
			HiddenSlots = new List<bool> { false },
		};
		Table<EncounterToursConfigDict>("EncounterToursConfig")["Reef_1"] = new EncounterToursConfig {
			Uid = "Reef_1", TourList = new Dictionary<string, TourList> { ["swim"] = new TourList { Tours = new List<int> { 1 } } },
		};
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
}
