/*
 * Routes protobuf-net deserialization to per-type readers. The library's TypeModel calls the
 * overridden Deserialize with an integer key, and a switch casts the incoming object to the type
 * that key stands for, so that the matching Read overload of this class is picked at compile time.
 * Keys 0–167, 195 and 196 go straight to typed Read overloads. Reference types are cast directly,
 * while KeyValuePair structs are first unboxed into a local. Keys 168–194 pass the untyped value
 * to named entry readers. Whatever the reader returns is handed back as the deserialized object,
 * and a key the switch does not know yields null.
 */
using System.Collections.Generic;
using ProtoBuf;

#pragma warning disable CS0612, CS0618, CS1591, CS1573, CS3021
public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel {
   #region Sub-type handlers
   /// <summary>
   /// The key is the only thing that decides which reader runs, so every caller must use the same
   /// numbering as this switch. Renumbering a case, or inserting a type in the middle, sends data
   /// to the wrong reader or makes the cast throw InvalidCastException. The value argument is
   /// either an existing instance or null, and the result of the chosen reader, not the original
   /// value, is returned. For example, key 5 with a PictureScoreConfig instance calls
   /// Read(PictureScoreConfig, source) and returns that call's result boxed as object.
   /// </summary>
   protected override object Deserialize(int key, object value, ProtoReader source) {
      switch(key) {
         // Each reference-type case casts value to the concrete class. A null value casts without
         // error to a null reference of that type, so null reaches Read unchanged. A non-null
         // value of any other type throws InvalidCastException here, before the source is read.
         case  0: // PBConfig.MuseumConfig
            return Read((((PBConfig.MuseumConfig)value)), source);
         case 1: // PBConfig.LobbyConfig
            return Read((((PBConfig.LobbyConfig)value)), source);
         case 2: // PBConfig.LockItemConfig
            return Read((((PBConfig.LockItemConfig)value)), source);
         case 3: // PBConfig.LockReasonConfig
            return Read((((PBConfig.LockReasonConfig)value)), source);
         case 4: // PBConfig.ParkingLotConfig
            return Read((((PBConfig.ParkingLotConfig)value)), source);
         case 5: // PBConfig.PictureScoreConfig
            return Read((((PBConfig.PictureScoreConfig)value)), source);
         case 6: // PBConfig.PlayerLevelConfig
            return Read((((PBConfig.PlayerLevelConfig)value)), source);
         case 7: // PBConfig.ItemRewardCategoryConfig
            return Read((((PBConfig.ItemRewardCategoryConfig)value)), source);
         case 8: // PBConfig.ItemRewardConfig
            return Read((((PBConfig.ItemRewardConfig)value)), source);
         case 9: // PBConfig.ShopConfig
            return Read((((PBConfig.ShopConfig)value)), source);
         case 10: // PBConfig.VehicleConfig
            return Read((((PBConfig.VehicleConfig)value)), source);
         case 11: // PBConfig.ZoneConfig
            return Read((((PBConfig.ZoneConfig)value)), source);
         case 12: // PBConfig.MarketConfig
            return Read((((PBConfig.MarketConfig)value)), source);
         case 13: // PBConfig.MarketCategoryConfig
            return Read((((PBConfig.MarketCategoryConfig)value)), source);
         case 14: // PBConfig.GiftRewardConfig
            return Read((((PBConfig.GiftRewardConfig)value)), source);
         case 15: // PBConfig.IslandConfig
            return Read((((PBConfig.IslandConfig)value)), source);
         case 16: // PBConfig.SocialGiftRewardConfig
            return Read((((PBConfig.SocialGiftRewardConfig)value)), source);
         case 17: // PBConfig.BuildingUnlockedItemsConfig
            return Read((((PBConfig.BuildingUnlockedItemsConfig)value)), source);
         case 18: // PBConfig.LevelUnlockedItemsConfig
            return Read((((PBConfig.LevelUnlockedItemsConfig)value)), source);
         // The type PBConfig.PBConfig shares its name with its namespace. The fully qualified cast
         // is what makes the compiler bind to this class and not to the namespace.
         case 19: // PBConfig.IAPConfig
            return Read((((PBConfig.IAPConfig)value)), source);
         case 20: // PBConfig.LocalNotificationConfig
            return Read((((PBConfig.LocalNotificationConfig)value)), source);
         case 21: // PBConfig.AchievementConfig
            return Read((((PBConfig.AchievementConfig)value)), source);
         case 22: // PBConfig.MusicConfig
            return Read((((PBConfig.MusicConfig)value)), source);
         // The comment on each case names the type its cast uses. When adding a type, keep the
         // comment, the cast and the key in step, because only the cast affects which overload
         // runs.
         case 23: // PBConfig.CameraIslandConfig
            return Read((((PBConfig.CameraIslandConfig)value)), source);
         case 24: // PBConfig.GameUpdateConfig
            return Read((((PBConfig.GameUpdateConfig)value)), source);
         case 25: // PBConfig.LevelConfig
            return Read((((PBConfig.LevelConfig)value)), source);
         case 26: // PBConfig.QuestCategoryConfig
            return Read((((PBConfig.QuestCategoryConfig)value)), source);
         case 27: // PBConfig.WorldDropRewardConfig
            return Read((((PBConfig.WorldDropRewardConfig)value)), source);
         case 28: // PBConfig.WorldDropsConfig
            return Read((((PBConfig.WorldDropsConfig)value)), source);
         case 29: // PBConfig.PromotionButtonConfig
            return Read((((PBConfig.PromotionButtonConfig)value)), source);
         case 30: // PBConfig.PromotionModalConfig
            return Read((((PBConfig.PromotionModalConfig)value)), source);
         case 31: // PBConfig.LabConfig
            return Read((((PBConfig.LabConfig)value)), source);
         case 32: // PBConfig.SocialConfig
            return Read((((PBConfig.SocialConfig)value)), source);
         case 33: // PBConfig.TextConfig
            return Read((((PBConfig.TextConfig)value)), source);
         case 34: // PBConfig.DailySnapConfig
            return Read((((PBConfig.DailySnapConfig)value)), source);
         case 35: // PBConfig.DailySnapWeightsConfig
            return Read((((PBConfig.DailySnapWeightsConfig)value)), source);
         case 36: // PBConfig.DailySnapCategoryConfig
            return Read((((PBConfig.DailySnapCategoryConfig)value)), source);
         case 37: // PBConfig.DailySnapPrizeConfig
            return Read((((PBConfig.DailySnapPrizeConfig)value)), source);
         case 38: // PBConfig.QuestConfig
            return Read((((PBConfig.QuestConfig)value)), source);
         case 39: // PBConfig.AnimalConfig
            return Read((((PBConfig.AnimalConfig)value)), source);
         case 40: // PBConfig.IAPCategoryConfig
            return Read((((PBConfig.IAPCategoryConfig)value)), source);
         case 41: // PBConfig.BankConfig
            return Read((((PBConfig.BankConfig)value)), source);
         case 42: // PBConfig.CameraConfig
            return Read((((PBConfig.CameraConfig)value)), source);
         case 43: // PBConfig.CollectionConfig
            return Read((((PBConfig.CollectionConfig)value)), source);
         case 44: // PBConfig.DecorationConfig
            return Read((((PBConfig.DecorationConfig)value)), source);
         case 45: // PBConfig.DialogConfig
            return Read((((PBConfig.DialogConfig)value)), source);
         case 46: // PBConfig.ExhibitConfig
            return Read((((PBConfig.ExhibitConfig)value)), source);
         case 47: // PBConfig.ExplorerBuildingConfig
            return Read((((PBConfig.ExplorerBuildingConfig)value)), source);
         // Like every other plain-class case, this one just casts and reads. The switch treats
         // this type no differently from the smaller config types around it, even though other
         // cases read types it may contain.
         case 48: // PBConfig.PBConfig
            return Read((((PBConfig.PBConfig)value)), source);
         case 49: // PBConfig.LanguageConfig
            return Read((((PBConfig.LanguageConfig)value)), source);
         case 50: // PBConfig.LanguageConfigDict
            return Read((((PBConfig.LanguageConfigDict)value)), source);
         case 51: // PBConfig.LocalizedTextConfig
            return Read((((PBConfig.LocalizedTextConfig)value)), source);
         case 52: // PBConfig.LocalizedTextConfigDict
            return Read((((PBConfig.LocalizedTextConfigDict)value)), source);
         case 53: // PBConfig.TextConfigDict
            return Read((((PBConfig.TextConfigDict)value)), source);
         case 54: // PBConfig.ShopConfigList
            return Read((((PBConfig.ShopConfigList)value)), source);
         case 55: // PBConfig.ExhibitConfigList
            return Read((((PBConfig.ExhibitConfigList)value)), source);
         case 56: // PBConfig.PBConfigMetadata
            return Read((((PBConfig.PBConfigMetadata)value)), source);
         case 57: // PBConfig.PBConfigMetadataDict
            return Read((((PBConfig.PBConfigMetadataDict)value)), source);
         case 58: // PBConfig.AchievementObjectiveConfig
            return Read((((PBConfig.AchievementObjectiveConfig)value)), source);
         case 59: // PBConfig.AchievementConfigList
            return Read((((PBConfig.AchievementConfigList)value)), source);
         case 60: // PBConfig.LockItemConfigList
            return Read((((PBConfig.LockItemConfigList)value)), source);
         case 61: // PBConfig.LevelConfigList
            return Read((((PBConfig.LevelConfigList)value)), source);
         case 62: // PBConfig.LobbyConfigList
            return Read((((PBConfig.LobbyConfigList)value)), source);
         case 63: // PBConfig.LockReasonConfigList
            return Read((((PBConfig.LockReasonConfigList)value)), source);
         case 64: // PBConfig.ItemRewardConfigList
            return Read((((PBConfig.ItemRewardConfigList)value)), source);
         case 65: // PBConfig.ItemRewardCategoryConfigList
            return Read((((PBConfig.ItemRewardCategoryConfigList)value)), source);
         case 66: // PBConfig.PictureScoreConfigList
            return Read((((PBConfig.PictureScoreConfigList)value)), source);
         case 67: // PBConfig.DecorationConfigList
            return Read((((PBConfig.DecorationConfigList)value)), source);
         case 68: // PBConfig.PlayerLevelConfigList
            return Read((((PBConfig.PlayerLevelConfigList)value)), source);
         case 69: // PBConfig.CollectionConfigList
            return Read((((PBConfig.CollectionConfigList)value)), source);
         case 70: // PBConfig.SlotIconsInfo
            return Read((((PBConfig.SlotIconsInfo)value)), source);
         case 71: // PBConfig.SlotConfig
            return Read((((PBConfig.SlotConfig)value)), source);
         case 72: // PBConfig.AnimalPreviewConfig
            return Read((((PBConfig.AnimalPreviewConfig)value)), source);
         case 73: // PBConfig.AnimalPreviewAnimationStateConfig
            return Read((((PBConfig.AnimalPreviewAnimationStateConfig)value)), source);
         case 74: // PBConfig.ExplorerBuildingConfigList
            return Read((((PBConfig.ExplorerBuildingConfigList)value)), source);
         case 75: // PBConfig.AnimalConfigList
            return Read((((PBConfig.AnimalConfigList)value)), source);
         case 76: // PBConfig.BankConfigList
            return Read((((PBConfig.BankConfigList)value)), source);
         case 77: // PBConfig.DialogConfigList
            return Read((((PBConfig.DialogConfigList)value)), source);
         case 78: // PBConfig.CameraConfigList
            return Read((((PBConfig.CameraConfigList)value)), source);
         case 79: // PBConfig.LabConfigList
            return Read((((PBConfig.LabConfigList)value)), source);
         case 80: // PBConfig.VehicleConfigList
            return Read((((PBConfig.VehicleConfigList)value)), source);
         case 81: // PBConfig.ParkingLotConfigList
            return Read((((PBConfig.ParkingLotConfigList)value)), source);
         // Keys 82–85 cast to types from the PBAnimalLevelConfig namespace and keys 86–87 to types
         // from BundleIndex. The dispatch is the same as for PBConfig types: the cast alone
         // selects the Read overload.
         case 82: // PBAnimalLevelConfig.PBGroup
            return Read((((PBAnimalLevelConfig.PBGroup)value)), source);
         case 83: // PBAnimalLevelConfig.PBVector3
            return Read((((PBAnimalLevelConfig.PBVector3)value)), source);
         case 84: // PBAnimalLevelConfig.PBZoneAnimalInfo
            return Read((((PBAnimalLevelConfig.PBZoneAnimalInfo)value)), source);
         case 85: // PBAnimalLevelConfig.PBZoneAnimalInfoDict
            return Read((((PBAnimalLevelConfig.PBZoneAnimalInfoDict)value)), source);
         case 86: // BundleIndex.BundleIndexConfig
            return Read((((BundleIndex.BundleIndexConfig)value)), source);
         case 87: // BundleIndex.BundleIndexMap
            return Read((((BundleIndex.BundleIndexMap)value)), source);
         // The key order does not follow namespace or type family. ZoneConfigList sits here, after
         // the BundleIndex types, rather than next to the other *ConfigList keys, so look a key up
         // by its case and not by its place in a family.
         case 88: // PBConfig.ZoneConfigList
            return Read((((PBConfig.ZoneConfigList)value)), source);
         case 89: // PBConfig.EncounterConfig
            return Read((((PBConfig.EncounterConfig)value)), source);
         case 90: // PBConfig.EncountersGroupConfig
            return Read((((PBConfig.EncountersGroupConfig)value)), source);
         case 91: // PBConfig.MuseumConfigDict
            return Read((((PBConfig.MuseumConfigDict)value)), source);
         case 92: // PBConfig.InstantFinishPriceElem
            return Read((((PBConfig.InstantFinishPriceElem)value)), source);
         case 93: // PBConfig.IslandConfigDict
            return Read((((PBConfig.IslandConfigDict)value)), source);
         case 94: // PBConfig.MarketConfigDict
            return Read((((PBConfig.MarketConfigDict)value)), source);
         case 95: // PBConfig.MarketCategoryConfigDict
            return Read((((PBConfig.MarketCategoryConfigDict)value)), source);
         case 96: // PBConfig.GiftRewardConfigDict
            return Read((((PBConfig.GiftRewardConfigDict)value)), source);
         case 97: // PBConfig.IAPConfigDict
            return Read((((PBConfig.IAPConfigDict)value)), source);
         case 98: // PBConfig.SocialGiftRewardConfigDict
            return Read((((PBConfig.SocialGiftRewardConfigDict)value)), source);
         case 99: // PBConfig.LocalNotificationConfigDict
            return Read((((PBConfig.LocalNotificationConfigDict)value)), source);
         case 100: // PBConfig.LevelUnlockedItemsConfigDict
            return Read((((PBConfig.LevelUnlockedItemsConfigDict)value)), source);
         case 101: // PBConfig.BuildingUnlockedItemsConfigDict
            return Read((((PBConfig.BuildingUnlockedItemsConfigDict)value)), source);
         case 102: // PBConfig.BuildingUnlockIconsConfig
            return Read((((PBConfig.BuildingUnlockIconsConfig)value)), source);
         case 103: // PBConfig.MusicConfigDict
            return Read((((PBConfig.MusicConfigDict)value)), source);
         case 104: // PBConfig.VisitorConfig
            return Read((((PBConfig.VisitorConfig)value)), source);
         case 105: // PBConfig.VisitorConfigDict
            return Read((((PBConfig.VisitorConfigDict)value)), source);
         case 106: // PBConfig.CameraIslandConfigDict
            return Read((((PBConfig.CameraIslandConfigDict)value)), source);
         case 107: // PBConfig.GameUpdateConfigDict
            return Read((((PBConfig.GameUpdateConfigDict)value)), source);
         case 108: // PBConfig.QuestObjectiveConfig
            return Read((((PBConfig.QuestObjectiveConfig)value)), source);
         case 109: // PBConfig.QuestConfigDict
            return Read((((PBConfig.QuestConfigDict)value)), source);
         case 110: // PBConfig.QuestCategoryConfigDict
            return Read((((PBConfig.QuestCategoryConfigDict)value)), source);
         // Keys 108–118 mix element types (QuestObjectiveConfig, WorldDropRewardDataConfig,
         // TimeRange) with their *Dict containers. Each one still maps to its own typed Read
         // overload.
         case 111: // PBConfig.WorldDropRewardDataConfig
            return Read((((PBConfig.WorldDropRewardDataConfig)value)), source);
         case 112: // PBConfig.WorldDropRewardConfigDict
            return Read((((PBConfig.WorldDropRewardConfigDict)value)), source);
         case 113: // PBConfig.WorldDropLimitsConfig
            return Read((((PBConfig.WorldDropLimitsConfig)value)), source);
         case 114: // PBConfig.WorldDropsConfigDict
            return Read((((PBConfig.WorldDropsConfigDict)value)), source);
         case 115: // PBConfig.WorldDropTypeConfig
            return Read((((PBConfig.WorldDropTypeConfig)value)), source);
         case 116: // PBConfig.PromotionButtonConfigDict
            return Read((((PBConfig.PromotionButtonConfigDict)value)), source);
         case 117: // PBConfig.TimeRange
            return Read((((PBConfig.TimeRange)value)), source);
         case 118: // PBConfig.PromotionModalConfigDict
            return Read((((PBConfig.PromotionModalConfigDict)value)), source);
         case 119: // PBConfig.AdRewardConfig
            return Read((((PBConfig.AdRewardConfig)value)), source);
         case 120: // PBConfig.IAPCategoryConfigDict
            return Read((((PBConfig.IAPCategoryConfigDict)value)), source);
         case 121: // PBConfig.SocialConfigDict
            return Read((((PBConfig.SocialConfigDict)value)), source);
         case 122: // PBConfig.DailySnapConfigDict
            return Read((((PBConfig.DailySnapConfigDict)value)), source);
         case 123: // PBConfig.DailySnapWeightsConfigDict
            return Read((((PBConfig.DailySnapWeightsConfigDict)value)), source);
         case 124: // PBConfig.TourList
            return Read((((PBConfig.TourList)value)), source);
         case 125: // PBConfig.EncounterToursConfig
            return Read((((PBConfig.EncounterToursConfig)value)), source);
         case 126: // PBConfig.EncounterToursConfigDict
            return Read((((PBConfig.EncounterToursConfigDict)value)), source);
         case 127: // PBConfig.DailySnapCategoryConfigDict
            return Read((((PBConfig.DailySnapCategoryConfigDict)value)), source);
         case 128: // PBConfig.DailySnapPrizeConfigDict
            return Read((((PBConfig.DailySnapPrizeConfigDict)value)), source);
         // From here, key-value pairs are structs, and unboxing a null object to a struct throws
         // NullReferenceException. So the case checks for null first and uses
         // default(KeyValuePair<string,string>) instead, which has a null Key and a null Value. A
         // boxed pair such as ("a","b") is unboxed into tmp as it is.
         case 129: // System.Collections.Generic.KeyValuePair<string,string>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,string>) : (System.Collections.Generic.KeyValuePair<string,string>)value;
            // KeyValuePair is immutable and tmp is passed by value, so Read cannot fill tmp in
            // place. The pair it returns, boxed here as object, is the only result, and the caller
            // must use that returned object rather than the value it passed in.
            return Read(tmp, source);
         }
         case 130: // PBConfig.Price
            return Read((((PBConfig.Price)value)), source);
         case 131: // System.Collections.Generic.KeyValuePair<string,PBConfig.TourEncountersConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.TourEncountersConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.TourEncountersConfig>)value;
            return Read(tmp, source);
         }
         // Key 132 shows the null path with a value-typed member. A null value becomes
         // default(KeyValuePair<string,int>), that is Key null and Value 0, before Read runs. A
         // boxed pair ("x", 3) is unboxed with Key "x" and Value 3.
         case 132: // System.Collections.Generic.KeyValuePair<string,int>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,int>) : (System.Collections.Generic.KeyValuePair<string,int>)value;
            return Read(tmp, source);
         }
         // The value type here is List<int>, so the default pair made for a null input carries a
         // null list, not an empty one. The braces give each case's tmp its own scope, which lets
         // every case reuse the same local name.
         case 133: // System.Collections.Generic.KeyValuePair<string,System.Collections.Generic.List<int>>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,System.Collections.Generic.List<int>>) : (System.Collections.Generic.KeyValuePair<string,System.Collections.Generic.List<int>>)value;
            return Read(tmp, source);
         }
         // Same pattern for a float value. A null input gives Value 0f, and a boxed pair whose
         // value is some other numeric type fails the unboxing cast with InvalidCastException,
         // because unboxing needs the exact struct type.
         case 134: // System.Collections.Generic.KeyValuePair<string,float>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,float>) : (System.Collections.Generic.KeyValuePair<string,float>)value;
            return Read(tmp, source);
         }
         case 135: // System.Collections.Generic.KeyValuePair<string,PBConfig.ZoneAnimalProb>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.ZoneAnimalProb>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.ZoneAnimalProb>)value;
            return Read(tmp, source);
         }
         // PrizeProb is a class, so key 136 falls back to the direct-cast pattern in the middle of
         // the KeyValuePair run. Whether a case uses the null-guard block depends on whether the
         // cast type is a struct, not on where the case sits.
         case 136: // PBConfig.PrizeProb
            return Read((((PBConfig.PrizeProb)value)), source);
         // Keys 137–167 each pair a string key with one config class. The null guard and the use
         // of the returned pair work exactly as for key 129.
         case 137: // System.Collections.Generic.KeyValuePair<string,PBConfig.LanguageConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.LanguageConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.LanguageConfig>)value;
            return Read(tmp, source);
         }
         case 138: // System.Collections.Generic.KeyValuePair<string,PBConfig.LocalizedTextConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.LocalizedTextConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.LocalizedTextConfig>)value;
            return Read(tmp, source);
         }
         case 139: // System.Collections.Generic.KeyValuePair<string,PBConfig.TextConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.TextConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.TextConfig>)value;
            return Read(tmp, source);
         }
         case 140: // System.Collections.Generic.KeyValuePair<string,PBConfig.ShopConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.ShopConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.ShopConfig>)value;
            return Read(tmp, source);
         }
         case 141: // System.Collections.Generic.KeyValuePair<string,PBConfig.ExhibitConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.ExhibitConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.ExhibitConfig>)value;
            return Read(tmp, source);
         }
         case 142: // System.Collections.Generic.KeyValuePair<string,PBConfig.PBConfigMetadata>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.PBConfigMetadata>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.PBConfigMetadata>)value;
            return Read(tmp, source);
         }
         case 143: // System.Collections.Generic.KeyValuePair<string,PBConfig.AchievementConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.AchievementConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.AchievementConfig>)value;
            return Read(tmp, source);
         }
         case 144: // System.Collections.Generic.KeyValuePair<string,PBConfig.LockItemConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.LockItemConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.LockItemConfig>)value;
            return Read(tmp, source);
         }
         case 145: // System.Collections.Generic.KeyValuePair<string,PBConfig.LevelConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.LevelConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.LevelConfig>)value;
            return Read(tmp, source);
         }
         case 146: // System.Collections.Generic.KeyValuePair<string,PBConfig.LobbyConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.LobbyConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.LobbyConfig>)value;
            return Read(tmp, source);
         }
         case 147: // System.Collections.Generic.KeyValuePair<string,PBConfig.LockReasonConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.LockReasonConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.LockReasonConfig>)value;
            return Read(tmp, source);
         }
         case 148: // System.Collections.Generic.KeyValuePair<string,PBConfig.ItemRewardConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.ItemRewardConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.ItemRewardConfig>)value;
            return Read(tmp, source);
         }
         case 149: // System.Collections.Generic.KeyValuePair<string,PBConfig.ItemRewardCategoryConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.ItemRewardCategoryConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.ItemRewardCategoryConfig>)value;
            return Read(tmp, source);
         }
         case 150: // System.Collections.Generic.KeyValuePair<string,PBConfig.PictureScoreConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.PictureScoreConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.PictureScoreConfig>)value;
            return Read(tmp, source);
         }
         case 151: // System.Collections.Generic.KeyValuePair<string,PBConfig.DecorationConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.DecorationConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.DecorationConfig>)value;
            return Read(tmp, source);
         }
         case 152: // System.Collections.Generic.KeyValuePair<string,PBConfig.PlayerLevelConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.PlayerLevelConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.PlayerLevelConfig>)value;
            return Read(tmp, source);
         }
         case 153: // System.Collections.Generic.KeyValuePair<string,PBConfig.CollectionConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.CollectionConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.CollectionConfig>)value;
            return Read(tmp, source);
         }
         case 154: // System.Collections.Generic.KeyValuePair<string,PBConfig.ExplorerBuildingConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.ExplorerBuildingConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.ExplorerBuildingConfig>)value;
            return Read(tmp, source);
         }
         case 155: // System.Collections.Generic.KeyValuePair<string,PBConfig.AnimalConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.AnimalConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.AnimalConfig>)value;
            return Read(tmp, source);
         }
         case 156: // System.Collections.Generic.KeyValuePair<string,PBConfig.BankConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.BankConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.BankConfig>)value;
            return Read(tmp, source);
         }
         case 157: // System.Collections.Generic.KeyValuePair<string,PBConfig.DialogConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.DialogConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.DialogConfig>)value;
            return Read(tmp, source);
         }
         case 158: // System.Collections.Generic.KeyValuePair<string,PBConfig.CameraConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.CameraConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.CameraConfig>)value;
            return Read(tmp, source);
         }
         case 159: // System.Collections.Generic.KeyValuePair<string,PBConfig.LabConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.LabConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.LabConfig>)value;
            return Read(tmp, source);
         }
         case 160: // System.Collections.Generic.KeyValuePair<string,PBConfig.VehicleConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.VehicleConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.VehicleConfig>)value;
            return Read(tmp, source);
         }
         case 161: // System.Collections.Generic.KeyValuePair<string,PBConfig.ParkingLotConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.ParkingLotConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.ParkingLotConfig>)value;
            return Read(tmp, source);
         }
         // Here the pair's value is declared as IList<PBGroup>, an interface. The unboxing cast
         // therefore needs a boxed KeyValuePair with exactly that generic argument. A pair whose
         // value is declared as List<PBGroup> is a different struct type and fails the cast.
         case 162: // System.Collections.Generic.KeyValuePair<string,System.Collections.Generic.IList<PBAnimalLevelConfig.PBGroup>>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,System.Collections.Generic.IList<PBAnimalLevelConfig.PBGroup>>) : (System.Collections.Generic.KeyValuePair<string,System.Collections.Generic.IList<PBAnimalLevelConfig.PBGroup>>)value;
            return Read(tmp, source);
         }
         case 163: // System.Collections.Generic.KeyValuePair<string,PBAnimalLevelConfig.PBZoneAnimalInfo>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBAnimalLevelConfig.PBZoneAnimalInfo>) : (System.Collections.Generic.KeyValuePair<string,PBAnimalLevelConfig.PBZoneAnimalInfo>)value;
            return Read(tmp, source);
         }
         // This pair's value type comes from the BundleIndex namespace. The guard and unboxing are
         // the same as for the PBConfig pairs around it.
         case 164: // System.Collections.Generic.KeyValuePair<string,BundleIndex.BundleIndexConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,BundleIndex.BundleIndexConfig>) : (System.Collections.Generic.KeyValuePair<string,BundleIndex.BundleIndexConfig>)value;
            return Read(tmp, source);
         }
         case 165: // System.Collections.Generic.KeyValuePair<string,PBConfig.ZoneConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.ZoneConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.ZoneConfig>)value;
            return Read(tmp, source);
         }
         case 166: // System.Collections.Generic.KeyValuePair<string,PBConfig.MuseumConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.MuseumConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.MuseumConfig>)value;
            return Read(tmp, source);
         }
         case 167: // System.Collections.Generic.KeyValuePair<string,PBConfig.IslandConfig>
         {
            var tmp = value == null ? default(System.Collections.Generic.KeyValuePair<string,PBConfig.IslandConfig>) : (System.Collections.Generic.KeyValuePair<string,PBConfig.IslandConfig>)value;
            return Read(tmp, source);
         }
         // Keys 168–194 do not cast here. They pass the raw object to a dedicated method, so any
         // null handling, cast or unboxing for these keys happens inside that method, and its
         // return value goes straight back to the caller.
         case 168:
            return ReadMarketConfigDictEntry(value, source);
         case 169:
            return ReadMarketCategoryConfigDictEntry(value, source);
         case 170:
            return ReadGiftRewardConfigDictEntry(value, source);
         case 171:
            return ReadIAPConfigDictEntry(value, source);
         case 172:
            return ReadSocialGiftRewardConfigDictEntry(value, source);
         case 173:
            return ReadLocalNotificationConfigDictEntry(value, source);
         // Each entry reader in this run is named after a *ConfigDict type dispatched earlier,
         // from MarketConfigDict at key 94 to DailySnapPrizeConfigDict at key 128. Keep the
         // pairing in mind when renaming either side.
         case 174:
            return ReadLevelUnlockedItemsConfigDictEntry(value, source);
         case 175:
            return ReadBuildingUnlockedItemsConfigDictEntry(value, source);
         case 176:
            return ReadMusicConfigDictEntry(value, source);
         case 177:
            return ReadVisitorConfigDictEntry(value, source);
         case 178:
            return ReadCameraIslandConfigDictEntry(value, source);
         case 179:
            return ReadGameUpdateConfigDictEntry(value, source);
         case 180:
            return ReadQuestConfigDictEntry(value, source);
         case 181:
            return ReadQuestCategoryConfigDictEntry(value, source);
         case 182:
            return ReadWorldDropRewardConfigDictEntry(value, source);
         case 183:
            return ReadWorldDropsConfigDictEntry(value, source);
         case 184:
            return ReadPromotionButtonConfigDictEntry(value, source);
         case 185:
            return ReadPromotionModalConfigDictEntry(value, source);
         case 186:
            return ReadIAPCategoryConfigDictEntry(value, source);
         case 187:
            return ReadSocialConfigDictEntry(value, source);
         case 188:
            return ReadDailySnapConfigDictEntry(value, source);
         case 189:
            return ReadDailySnapWeightsConfigDictEntry(value, source);
         // Keys 190, 191 and 194 break the *ConfigDictEntry naming (ReadEncounterTourListEntry,
         // ReadPriceCurrencyEntry). Each still gets only the untyped value and the reader, like
         // the rest of this run.
         case 190:
            return ReadEncounterTourListEntry(value, source);
         case 191:
            return ReadEncounterToursConfigDictEntry(value, source);
         case 192:
            return ReadDailySnapCategoryConfigDictEntry(value, source);
         case 193:
            return ReadDailySnapPrizeConfigDictEntry(value, source);
         case 194:
            return ReadPriceCurrencyEntry(value, source);
         // Keys 195 and 196 go back to direct casts to classes, after the entry-reader run. This
         // shows that new types get keys added at the end rather than slotted next to related
         // ones, which keeps every existing key number stable.
         case 195: // PBConfig.TourEncountersConfig
            return Read((((PBConfig.TourEncountersConfig)value)), source);
         // ZoneAnimalProb is cast as a class. Compare key 135, where it appears only as the value
         // inside a KeyValuePair and so needs the null-guarded unboxing.
         case 196: // PBConfig.ZoneAnimalProb
            return Read((((PBConfig.ZoneAnimalProb)value)), source);
         // Any key outside the handled set, for example -1 or 197, reads nothing from source and
         // returns null. A caller that gets null back cannot tell this apart from a reader that
         // returned null.
         default:
             return null;
      }
   }
   #endregion
}
