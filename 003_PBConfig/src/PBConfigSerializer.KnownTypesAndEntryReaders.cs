/*
 * Builds a static table that maps CLR types to integer keys for a protobuf-net TypeModel subclass,
 * and supplies one small reader for each string-keyed dictionary entry type. The static
 * constructor fills knownTypes once, before the class is first used: 49 config types share the key
 * 48, and every other type gets its own consecutive key from 49 to 196. Each entry reader takes
 * the untyped object-and-ProtoReader shape and passes the value on to a strongly typed Read
 * overload for one KeyValuePair<string, T>. When an existing pair is passed, the reader unboxes
 * it; otherwise it starts from the default pair. The pair types these readers handle hold
 * consecutive keys in the table, so each reader lines up with exactly one key.
 */
using PBConfig;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// As a static constructor, the runtime runs this exactly once, before any instance is created
	/// or any static member is touched. An exception thrown here, such as from a duplicate Add,
	/// surfaces as a TypeInitializationException and leaves the whole type unusable for the rest of
	/// the process.
	/// </summary>
	static PBConfigSerializer()
	{
		// The capacity of 197 equals the number of Add calls below: 49 at key 48 plus 148 at keys
		// 49 through 196. The table therefore fills without resizing. A new registration should
		// raise this figure, or the dictionary will grow once.
		knownTypes = new Dictionary<Type, int>(197);
		// The dictionary is keyed by Type, so Add throws ArgumentException if any type appears
		// twice. Values may repeat, so every type from here through PBConfig.PBConfig can map to
		// 48 without error. A lookup by number alone cannot tell these 49 types apart.
		knownTypes.Add(typeof(MuseumConfig), 48);
		knownTypes.Add(typeof(LobbyConfig), 48);
		knownTypes.Add(typeof(LockItemConfig), 48);
		knownTypes.Add(typeof(LockReasonConfig), 48);
		knownTypes.Add(typeof(ParkingLotConfig), 48);
		knownTypes.Add(typeof(PictureScoreConfig), 48);
		knownTypes.Add(typeof(PlayerLevelConfig), 48);
		knownTypes.Add(typeof(ItemRewardCategoryConfig), 48);
		knownTypes.Add(typeof(ItemRewardConfig), 48);
		knownTypes.Add(typeof(ShopConfig), 48);
		knownTypes.Add(typeof(VehicleConfig), 48);
		knownTypes.Add(typeof(ZoneConfig), 48);
		knownTypes.Add(typeof(MarketConfig), 48);
		knownTypes.Add(typeof(MarketCategoryConfig), 48);
		knownTypes.Add(typeof(GiftRewardConfig), 48);
		knownTypes.Add(typeof(IslandConfig), 48);
		knownTypes.Add(typeof(SocialGiftRewardConfig), 48);
		knownTypes.Add(typeof(BuildingUnlockedItemsConfig), 48);
		knownTypes.Add(typeof(LevelUnlockedItemsConfig), 48);
		knownTypes.Add(typeof(IAPConfig), 48);
		knownTypes.Add(typeof(LocalNotificationConfig), 48);
		knownTypes.Add(typeof(AchievementConfig), 48);
		knownTypes.Add(typeof(MusicConfig), 48);
		knownTypes.Add(typeof(CameraIslandConfig), 48);
		knownTypes.Add(typeof(GameUpdateConfig), 48);
		knownTypes.Add(typeof(LevelConfig), 48);
		knownTypes.Add(typeof(QuestCategoryConfig), 48);
		knownTypes.Add(typeof(WorldDropRewardConfig), 48);
		knownTypes.Add(typeof(WorldDropsConfig), 48);
		knownTypes.Add(typeof(PromotionButtonConfig), 48);
		knownTypes.Add(typeof(PromotionModalConfig), 48);
		knownTypes.Add(typeof(LabConfig), 48);
		knownTypes.Add(typeof(SocialConfig), 48);
		knownTypes.Add(typeof(TextConfig), 48);
		knownTypes.Add(typeof(DailySnapConfig), 48);
		knownTypes.Add(typeof(DailySnapWeightsConfig), 48);
		knownTypes.Add(typeof(DailySnapCategoryConfig), 48);
		knownTypes.Add(typeof(DailySnapPrizeConfig), 48);
		knownTypes.Add(typeof(QuestConfig), 48);
		knownTypes.Add(typeof(AnimalConfig), 48);
		knownTypes.Add(typeof(IAPCategoryConfig), 48);
		knownTypes.Add(typeof(BankConfig), 48);
		knownTypes.Add(typeof(CameraConfig), 48);
		knownTypes.Add(typeof(CollectionConfig), 48);
		knownTypes.Add(typeof(DecorationConfig), 48);
		knownTypes.Add(typeof(DialogConfig), 48);
		knownTypes.Add(typeof(ExhibitConfig), 48);
		knownTypes.Add(typeof(ExplorerBuildingConfig), 48);
		// The type is qualified because the simple name PBConfig binds first to the namespace of
		// the same name in the global namespace. typeof(PBConfig) on its own would name a
		// namespace and fail to compile.
		knownTypes.Add(typeof(PBConfig.PBConfig), 48);
		// From here on each type gets its own key, one above the previous entry: LanguageConfig at
		// 49, LanguageConfigDict at 50, and so on down to ZoneAnimalProb at 196.
		knownTypes.Add(typeof(LanguageConfig), 49);
		knownTypes.Add(typeof(LanguageConfigDict), 50);
		knownTypes.Add(typeof(LocalizedTextConfig), 51);
		knownTypes.Add(typeof(LocalizedTextConfigDict), 52);
		knownTypes.Add(typeof(TextConfigDict), 53);
		knownTypes.Add(typeof(ShopConfigList), 54);
		knownTypes.Add(typeof(ExhibitConfigList), 55);
		knownTypes.Add(typeof(PBConfigMetadata), 56);
		knownTypes.Add(typeof(PBConfigMetadataDict), 57);
		knownTypes.Add(typeof(AchievementObjectiveConfig), 58);
		knownTypes.Add(typeof(AchievementConfigList), 59);
		knownTypes.Add(typeof(LockItemConfigList), 60);
		knownTypes.Add(typeof(LevelConfigList), 61);
		knownTypes.Add(typeof(LobbyConfigList), 62);
		knownTypes.Add(typeof(LockReasonConfigList), 63);
		knownTypes.Add(typeof(ItemRewardConfigList), 64);
		knownTypes.Add(typeof(ItemRewardCategoryConfigList), 65);
		knownTypes.Add(typeof(PictureScoreConfigList), 66);
		knownTypes.Add(typeof(DecorationConfigList), 67);
		knownTypes.Add(typeof(PlayerLevelConfigList), 68);
		knownTypes.Add(typeof(CollectionConfigList), 69);
		knownTypes.Add(typeof(SlotIconsInfo), 70);
		knownTypes.Add(typeof(SlotConfig), 71);
		knownTypes.Add(typeof(AnimalPreviewConfig), 72);
		knownTypes.Add(typeof(AnimalPreviewAnimationStateConfig), 73);
		knownTypes.Add(typeof(ExplorerBuildingConfigList), 74);
		knownTypes.Add(typeof(AnimalConfigList), 75);
		knownTypes.Add(typeof(BankConfigList), 76);
		knownTypes.Add(typeof(DialogConfigList), 77);
		knownTypes.Add(typeof(CameraConfigList), 78);
		knownTypes.Add(typeof(LabConfigList), 79);
		knownTypes.Add(typeof(VehicleConfigList), 80);
		knownTypes.Add(typeof(ParkingLotConfigList), 81);
		knownTypes.Add(typeof(PBAnimalLevelConfig.PBGroup), 82);
		knownTypes.Add(typeof(PBAnimalLevelConfig.PBVector3), 83);
		knownTypes.Add(typeof(PBAnimalLevelConfig.PBZoneAnimalInfo), 84);
		knownTypes.Add(typeof(PBAnimalLevelConfig.PBZoneAnimalInfoDict), 85);
		knownTypes.Add(typeof(BundleIndex.BundleIndexConfig), 86);
		knownTypes.Add(typeof(BundleIndex.BundleIndexMap), 87);
		knownTypes.Add(typeof(ZoneConfigList), 88);
		knownTypes.Add(typeof(EncounterConfig), 89);
		knownTypes.Add(typeof(EncountersGroupConfig), 90);
		// Unlike most config types whose dictionaries appear in this stretch, VisitorConfig has
		// its own key, 104, instead of sharing 48.
		knownTypes.Add(typeof(MuseumConfigDict), 91);
		knownTypes.Add(typeof(InstantFinishPriceElem), 92);
		knownTypes.Add(typeof(IslandConfigDict), 93);
		knownTypes.Add(typeof(MarketConfigDict), 94);
		knownTypes.Add(typeof(MarketCategoryConfigDict), 95);
		knownTypes.Add(typeof(GiftRewardConfigDict), 96);
		knownTypes.Add(typeof(IAPConfigDict), 97);
		knownTypes.Add(typeof(SocialGiftRewardConfigDict), 98);
		knownTypes.Add(typeof(LocalNotificationConfigDict), 99);
		knownTypes.Add(typeof(LevelUnlockedItemsConfigDict), 100);
		knownTypes.Add(typeof(BuildingUnlockedItemsConfigDict), 101);
		knownTypes.Add(typeof(BuildingUnlockIconsConfig), 102);
		knownTypes.Add(typeof(MusicConfigDict), 103);
		knownTypes.Add(typeof(VisitorConfig), 104);
		knownTypes.Add(typeof(VisitorConfigDict), 105);
		knownTypes.Add(typeof(CameraIslandConfigDict), 106);
		knownTypes.Add(typeof(GameUpdateConfigDict), 107);
		knownTypes.Add(typeof(QuestObjectiveConfig), 108);
		knownTypes.Add(typeof(QuestConfigDict), 109);
		knownTypes.Add(typeof(QuestCategoryConfigDict), 110);
		knownTypes.Add(typeof(WorldDropRewardDataConfig), 111);
		knownTypes.Add(typeof(WorldDropRewardConfigDict), 112);
		knownTypes.Add(typeof(WorldDropLimitsConfig), 113);
		knownTypes.Add(typeof(WorldDropsConfigDict), 114);
		knownTypes.Add(typeof(WorldDropTypeConfig), 115);
		knownTypes.Add(typeof(PromotionButtonConfigDict), 116);
		knownTypes.Add(typeof(TimeRange), 117);
		knownTypes.Add(typeof(PromotionModalConfigDict), 118);
		knownTypes.Add(typeof(AdRewardConfig), 119);
		knownTypes.Add(typeof(IAPCategoryConfigDict), 120);
		knownTypes.Add(typeof(SocialConfigDict), 121);
		knownTypes.Add(typeof(DailySnapConfigDict), 122);
		knownTypes.Add(typeof(DailySnapWeightsConfigDict), 123);
		knownTypes.Add(typeof(TourList), 124);
		knownTypes.Add(typeof(EncounterToursConfig), 125);
		knownTypes.Add(typeof(EncounterToursConfigDict), 126);
		knownTypes.Add(typeof(DailySnapCategoryConfigDict), 127);
		knownTypes.Add(typeof(DailySnapPrizeConfigDict), 128);
		// Each closed generic is a distinct Type, so every value type used in a string-keyed pair
		// needs its own entry. For example, KeyValuePair<string, int> at 132 and
		// KeyValuePair<string, long> at 194 are separate keys.
		knownTypes.Add(typeof(KeyValuePair<string, string>), 129);
		knownTypes.Add(typeof(Price), 130);
		knownTypes.Add(typeof(KeyValuePair<string, TourEncountersConfig>), 131);
		knownTypes.Add(typeof(KeyValuePair<string, int>), 132);
		knownTypes.Add(typeof(KeyValuePair<string, List<int>>), 133);
		knownTypes.Add(typeof(KeyValuePair<string, float>), 134);
		knownTypes.Add(typeof(KeyValuePair<string, ZoneAnimalProb>), 135);
		knownTypes.Add(typeof(PrizeProb), 136);
		knownTypes.Add(typeof(KeyValuePair<string, LanguageConfig>), 137);
		knownTypes.Add(typeof(KeyValuePair<string, LocalizedTextConfig>), 138);
		knownTypes.Add(typeof(KeyValuePair<string, TextConfig>), 139);
		knownTypes.Add(typeof(KeyValuePair<string, ShopConfig>), 140);
		knownTypes.Add(typeof(KeyValuePair<string, ExhibitConfig>), 141);
		knownTypes.Add(typeof(KeyValuePair<string, PBConfigMetadata>), 142);
		knownTypes.Add(typeof(KeyValuePair<string, AchievementConfig>), 143);
		knownTypes.Add(typeof(KeyValuePair<string, LockItemConfig>), 144);
		knownTypes.Add(typeof(KeyValuePair<string, LevelConfig>), 145);
		knownTypes.Add(typeof(KeyValuePair<string, LobbyConfig>), 146);
		knownTypes.Add(typeof(KeyValuePair<string, LockReasonConfig>), 147);
		knownTypes.Add(typeof(KeyValuePair<string, ItemRewardConfig>), 148);
		knownTypes.Add(typeof(KeyValuePair<string, ItemRewardCategoryConfig>), 149);
		knownTypes.Add(typeof(KeyValuePair<string, PictureScoreConfig>), 150);
		knownTypes.Add(typeof(KeyValuePair<string, DecorationConfig>), 151);
		knownTypes.Add(typeof(KeyValuePair<string, PlayerLevelConfig>), 152);
		knownTypes.Add(typeof(KeyValuePair<string, CollectionConfig>), 153);
		knownTypes.Add(typeof(KeyValuePair<string, ExplorerBuildingConfig>), 154);
		knownTypes.Add(typeof(KeyValuePair<string, AnimalConfig>), 155);
		knownTypes.Add(typeof(KeyValuePair<string, BankConfig>), 156);
		knownTypes.Add(typeof(KeyValuePair<string, DialogConfig>), 157);
		knownTypes.Add(typeof(KeyValuePair<string, CameraConfig>), 158);
		knownTypes.Add(typeof(KeyValuePair<string, LabConfig>), 159);
		knownTypes.Add(typeof(KeyValuePair<string, VehicleConfig>), 160);
		knownTypes.Add(typeof(KeyValuePair<string, ParkingLotConfig>), 161);
		// The pair's value type here is the interface IList<PBAnimalLevelConfig.PBGroup>, and that
		// exact closed type is the key. A pair declared with List<PBAnimalLevelConfig.PBGroup>
		// would be a different Type and would not find this entry.
		knownTypes.Add(typeof(KeyValuePair<string, IList<PBAnimalLevelConfig.PBGroup>>), 162);
		knownTypes.Add(typeof(KeyValuePair<string, PBAnimalLevelConfig.PBZoneAnimalInfo>), 163);
		knownTypes.Add(typeof(KeyValuePair<string, BundleIndex.BundleIndexConfig>), 164);
		knownTypes.Add(typeof(KeyValuePair<string, ZoneConfig>), 165);
		knownTypes.Add(typeof(KeyValuePair<string, MuseumConfig>), 166);
		knownTypes.Add(typeof(KeyValuePair<string, IslandConfig>), 167);
		knownTypes.Add(typeof(KeyValuePair<string, MarketConfig>), 168);
		knownTypes.Add(typeof(KeyValuePair<string, MarketCategoryConfig>), 169);
		knownTypes.Add(typeof(KeyValuePair<string, GiftRewardConfig>), 170);
		knownTypes.Add(typeof(KeyValuePair<string, IAPConfig>), 171);
		knownTypes.Add(typeof(KeyValuePair<string, SocialGiftRewardConfig>), 172);
		knownTypes.Add(typeof(KeyValuePair<string, LocalNotificationConfig>), 173);
		knownTypes.Add(typeof(KeyValuePair<string, LevelUnlockedItemsConfig>), 174);
		knownTypes.Add(typeof(KeyValuePair<string, BuildingUnlockedItemsConfig>), 175);
		knownTypes.Add(typeof(KeyValuePair<string, MusicConfig>), 176);
		knownTypes.Add(typeof(KeyValuePair<string, VisitorConfig>), 177);
		knownTypes.Add(typeof(KeyValuePair<string, CameraIslandConfig>), 178);
		knownTypes.Add(typeof(KeyValuePair<string, GameUpdateConfig>), 179);
		knownTypes.Add(typeof(KeyValuePair<string, QuestConfig>), 180);
		knownTypes.Add(typeof(KeyValuePair<string, QuestCategoryConfig>), 181);
		knownTypes.Add(typeof(KeyValuePair<string, WorldDropRewardConfig>), 182);
		knownTypes.Add(typeof(KeyValuePair<string, WorldDropsConfig>), 183);
		knownTypes.Add(typeof(KeyValuePair<string, PromotionButtonConfig>), 184);
		knownTypes.Add(typeof(KeyValuePair<string, PromotionModalConfig>), 185);
		knownTypes.Add(typeof(KeyValuePair<string, IAPCategoryConfig>), 186);
		knownTypes.Add(typeof(KeyValuePair<string, SocialConfig>), 187);
		knownTypes.Add(typeof(KeyValuePair<string, DailySnapConfig>), 188);
		knownTypes.Add(typeof(KeyValuePair<string, DailySnapWeightsConfig>), 189);
		knownTypes.Add(typeof(KeyValuePair<string, TourList>), 190);
		knownTypes.Add(typeof(KeyValuePair<string, EncounterToursConfig>), 191);
		knownTypes.Add(typeof(KeyValuePair<string, DailySnapCategoryConfig>), 192);
		knownTypes.Add(typeof(KeyValuePair<string, DailySnapPrizeConfig>), 193);
		knownTypes.Add(typeof(KeyValuePair<string, long>), 194);
		// TourEncountersConfig and ZoneAnimalProb are added after the pair types that use them
		// (131 and 135). The dictionary imposes no order, so only the numbers matter.
		knownTypes.Add(typeof(TourEncountersConfig), 195);
		knownTypes.Add(typeof(ZoneAnimalProb), 196);
	}

	/// <summary>
	/// Each of these methods reads one entry of the dictionary its name gives. Deserialize calls
	/// them for the keys their pair types receive in the static constructor: 168 for
	/// KeyValuePair&lt;string, MarketConfig&gt;, running through 194 for KeyValuePair&lt;string,
	/// long&gt; (Price's currencies). When a type is renumbered, keep its case in Deserialize and
	/// the table entry in step.
	/// </summary>
	internal static object ReadMarketConfigDictEntry(object value, ProtoReader reader)
	{
		// A non-null value must be a boxed KeyValuePair<string, MarketConfig>; unboxing a boxed
		// pair of any other type throws InvalidCastException. Unboxing yields a copy, so the
		// object passed in is never changed, and whatever Read produces reaches the caller only
		// through the return value.
		if (value != null)
		{
			return Read((KeyValuePair<string, MarketConfig>)value, reader);
		}
		// With no existing entry, the read starts from default(KeyValuePair<string,
		// MarketConfig>), whose Key is null and whose Value is default(MarketConfig). Every entry
		// reader below follows this same two-branch pattern for its own pair type.
		return Read(default(KeyValuePair<string, MarketConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at key 169. Its dictionary type, MarketCategoryConfigDict,
	/// sits at 95, and its value type, MarketCategoryConfig, shares 48.
	/// </summary>
	internal static object ReadMarketCategoryConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, MarketCategoryConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, MarketCategoryConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 170. GiftRewardConfigDict is at 96, and
	/// GiftRewardConfig shares 48.
	/// </summary>
	internal static object ReadGiftRewardConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, GiftRewardConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, GiftRewardConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 171, which pairs with IAPConfigDict at 97.
	/// </summary>
	internal static object ReadIAPConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, IAPConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, IAPConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 172, which pairs with SocialGiftRewardConfigDict at 98.
	/// </summary>
	internal static object ReadSocialGiftRewardConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, SocialGiftRewardConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, SocialGiftRewardConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 173, which pairs with LocalNotificationConfigDict at
	/// 99.
	/// </summary>
	internal static object ReadLocalNotificationConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, LocalNotificationConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, LocalNotificationConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 174, which pairs with LevelUnlockedItemsConfigDict at
	/// 100.
	/// </summary>
	internal static object ReadLevelUnlockedItemsConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, LevelUnlockedItemsConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, LevelUnlockedItemsConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 175, which pairs with BuildingUnlockedItemsConfigDict
	/// at 101.
	/// </summary>
	internal static object ReadBuildingUnlockedItemsConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, BuildingUnlockedItemsConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, BuildingUnlockedItemsConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 176, which pairs with MusicConfigDict at 103.
	/// </summary>
	internal static object ReadMusicConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, MusicConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, MusicConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 177. Its value type, VisitorConfig, has its own key,
	/// 104, and VisitorConfigDict is at 105.
	/// </summary>
	internal static object ReadVisitorConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, VisitorConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, VisitorConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 178, which pairs with CameraIslandConfigDict at 106.
	/// </summary>
	internal static object ReadCameraIslandConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, CameraIslandConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, CameraIslandConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 179, which pairs with GameUpdateConfigDict at 107.
	/// </summary>
	internal static object ReadGameUpdateConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, GameUpdateConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, GameUpdateConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 180, which pairs with QuestConfigDict at 109.
	/// </summary>
	internal static object ReadQuestConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, QuestConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, QuestConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 181, which pairs with QuestCategoryConfigDict at 110.
	/// </summary>
	internal static object ReadQuestCategoryConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, QuestCategoryConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, QuestCategoryConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 182, which pairs with WorldDropRewardConfigDict at 112.
	/// </summary>
	internal static object ReadWorldDropRewardConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, WorldDropRewardConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, WorldDropRewardConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 183, which pairs with WorldDropsConfigDict at 114.
	/// </summary>
	internal static object ReadWorldDropsConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, WorldDropsConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, WorldDropsConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 184, which pairs with PromotionButtonConfigDict at 116.
	/// </summary>
	internal static object ReadPromotionButtonConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, PromotionButtonConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, PromotionButtonConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 185, which pairs with PromotionModalConfigDict at 118.
	/// </summary>
	internal static object ReadPromotionModalConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, PromotionModalConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, PromotionModalConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 186, which pairs with IAPCategoryConfigDict at 120.
	/// </summary>
	internal static object ReadIAPCategoryConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, IAPCategoryConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, IAPCategoryConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 187, which pairs with SocialConfigDict at 121.
	/// </summary>
	internal static object ReadSocialConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, SocialConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, SocialConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 188, which pairs with DailySnapConfigDict at 122.
	/// </summary>
	internal static object ReadDailySnapConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, DailySnapConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, DailySnapConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 189, which pairs with DailySnapWeightsConfigDict at
	/// 123.
	/// </summary>
	internal static object ReadDailySnapWeightsConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, DailySnapWeightsConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, DailySnapWeightsConfig>), reader);
	}
	/// <summary>
	/// Despite the method's name, the pair read here is KeyValuePair&lt;string, TourList&gt;, at
	/// key 190, and its value type TourList is at 124. A boxed pair of any other value type makes
	/// the cast below throw.
	/// </summary>
	internal static object ReadEncounterTourListEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, TourList>)value, reader);
		}
		return Read(default(KeyValuePair<string, TourList>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 191. EncounterToursConfig has its own key, 125, and
	/// EncounterToursConfigDict is at 126.
	/// </summary>
	internal static object ReadEncounterToursConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, EncounterToursConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, EncounterToursConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 192, which pairs with DailySnapCategoryConfigDict at
	/// 127.
	/// </summary>
	internal static object ReadDailySnapCategoryConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, DailySnapCategoryConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, DailySnapCategoryConfig>), reader);
	}
	/// <summary>
	/// This reader handles the pair type at 193, which pairs with DailySnapPrizeConfigDict at 128.
	/// </summary>
	internal static object ReadDailySnapPrizeConfigDictEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, DailySnapPrizeConfig>)value, reader);
		}
		return Read(default(KeyValuePair<string, DailySnapPrizeConfig>), reader);
	}
	/// <summary>
	/// This reader handles KeyValuePair&lt;string, long&gt;, at 194, the last key given to a pair
	/// type. Price itself is at 130.
	/// </summary>
	internal static object ReadPriceCurrencyEntry(object value, ProtoReader reader)
	{
		if (value != null)
		{
			return Read((KeyValuePair<string, long>)value, reader);
		}
		// Here the default pair has a null Key and a Value of 0, since long is a value type.
		return Read(default(KeyValuePair<string, long>), reader);
	}
}
