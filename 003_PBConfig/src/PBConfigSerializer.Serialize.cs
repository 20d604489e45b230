/*
 * Sends protobuf-net serialization of a config object to a writer for its exact type, chosen by an
 * integer key. protobuf-net calls the overridden Serialize with three things: a key for the
 * value's type, the value boxed as object, and the ProtoWriter to write into. The switch casts the
 * value to the type tied to that key and passes it to the Write overload for that type. The C#
 * compiler picks that overload from the static type after the cast, so no reflection runs per
 * call. Keys run from 0 to 196 with no gaps, one type per key. They cover config records, their
 * List and Dict containers, and the KeyValuePair entries those containers hold.
 */
using PBConfig;
using ProtoBuf.Meta;
using System.Collections.Generic;

public sealed partial class PBConfigSerializer : TypeModel {
    /// <summary>
    /// The key must be the one paired with the runtime type of value. If value has a different
    /// type, the cast in the chosen case throws InvalidCastException before any Write runs, so
    /// nothing of that value reaches dest. A key outside 0 through 196 matches no case. The method
    /// then returns without writing or throwing, so a wrong key shows up only as missing data, not
    /// as an error.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoBuf.ProtoWriter dest) {
        // Each case ends in break after one Write call, so at most one writer runs per call. The
        // switch keeps no state between calls; anything built up lives only in dest.
        switch (key) {
            // Keys 0 through 47 are the single config records. The numbers are the contract with
            // whoever passes the key. So a new type should take the next free key, 197, and no
            // existing number should move. Renumbering sends each value to the wrong case, where
            // the cast throws.
            case 0: Write((MuseumConfig)value, dest); break;
            case 1: Write((LobbyConfig)value, dest); break;
            case 2: Write((LockItemConfig)value, dest); break;
            case 3: Write((LockReasonConfig)value, dest); break;
            case 4: Write((ParkingLotConfig)value, dest); break;
            case 5: Write((PictureScoreConfig)value, dest); break;
            case 6: Write((PlayerLevelConfig)value, dest); break;
            case 7: Write((ItemRewardCategoryConfig)value, dest); break;
            case 8: Write((ItemRewardConfig)value, dest); break;
            case 9: Write((ShopConfig)value, dest); break;
            case 10: Write((VehicleConfig)value, dest); break;
            case 11: Write((ZoneConfig)value, dest); break;
            case 12: Write((MarketConfig)value, dest); break;
            case 13: Write((MarketCategoryConfig)value, dest); break;
            case 14: Write((GiftRewardConfig)value, dest); break;
            case 15: Write((IslandConfig)value, dest); break;
            case 16: Write((SocialGiftRewardConfig)value, dest); break;
            case 17: Write((BuildingUnlockedItemsConfig)value, dest); break;
            case 18: Write((LevelUnlockedItemsConfig)value, dest); break;
            case 19: Write((IAPConfig)value, dest); break;
            case 20: Write((LocalNotificationConfig)value, dest); break;
            case 21: Write((AchievementConfig)value, dest); break;
            case 22: Write((MusicConfig)value, dest); break;
            case 23: Write((CameraIslandConfig)value, dest); break;
            case 24: Write((GameUpdateConfig)value, dest); break;
            case 25: Write((LevelConfig)value, dest); break;
            case 26: Write((QuestCategoryConfig)value, dest); break;
            case 27: Write((WorldDropRewardConfig)value, dest); break;
            case 28: Write((WorldDropsConfig)value, dest); break;
            case 29: Write((PromotionButtonConfig)value, dest); break;
            case 30: Write((PromotionModalConfig)value, dest); break;
            case 31: Write((LabConfig)value, dest); break;
            case 32: Write((SocialConfig)value, dest); break;
            case 33: Write((TextConfig)value, dest); break;
            case 34: Write((DailySnapConfig)value, dest); break;
            case 35: Write((DailySnapWeightsConfig)value, dest); break;
            case 36: Write((DailySnapCategoryConfig)value, dest); break;
            case 37: Write((DailySnapPrizeConfig)value, dest); break;
            case 38: Write((QuestConfig)value, dest); break;
            case 39: Write((AnimalConfig)value, dest); break;
            case 40: Write((IAPCategoryConfig)value, dest); break;
            case 41: Write((BankConfig)value, dest); break;
            case 42: Write((CameraConfig)value, dest); break;
            case 43: Write((CollectionConfig)value, dest); break;
            case 44: Write((DecorationConfig)value, dest); break;
            case 45: Write((DialogConfig)value, dest); break;
            case 46: Write((ExhibitConfig)value, dest); break;
            case 47: Write((ExplorerBuildingConfig)value, dest); break;
            // PBConfig.PBConfig is written out in full because the using directive at the top
            // imports a namespace that is also named PBConfig. A bare PBConfig here would bind to
            // that namespace, not to the type, and the cast would not compile.
            case 48: Write((PBConfig.PBConfig)value, dest); break;
            // From this key on, leaf records such as LanguageConfig and LocalizedTextConfig are
            // mixed with their Dict and List wrappers. The numbering does not group these by kind,
            // so find a type by searching the cases, not by guessing a range.
            case 49: Write((LanguageConfig)value, dest); break;
            case 50: Write((LanguageConfigDict)value, dest); break;
            case 51: Write((LocalizedTextConfig)value, dest); break;
            case 52: Write((LocalizedTextConfigDict)value, dest); break;
            case 53: Write((TextConfigDict)value, dest); break;
            case 54: Write((ShopConfigList)value, dest); break;
            case 55: Write((ExhibitConfigList)value, dest); break;
            case 56: Write((PBConfigMetadata)value, dest); break;
            case 57: Write((PBConfigMetadataDict)value, dest); break;
            case 58: Write((AchievementObjectiveConfig)value, dest); break;
            case 59: Write((AchievementConfigList)value, dest); break;
            case 60: Write((LockItemConfigList)value, dest); break;
            case 61: Write((LevelConfigList)value, dest); break;
            case 62: Write((LobbyConfigList)value, dest); break;
            case 63: Write((LockReasonConfigList)value, dest); break;
            case 64: Write((ItemRewardConfigList)value, dest); break;
            case 65: Write((ItemRewardCategoryConfigList)value, dest); break;
            case 66: Write((PictureScoreConfigList)value, dest); break;
            case 67: Write((DecorationConfigList)value, dest); break;
            case 68: Write((PlayerLevelConfigList)value, dest); break;
            case 69: Write((CollectionConfigList)value, dest); break;
            case 70: Write((SlotIconsInfo)value, dest); break;
            case 71: Write((SlotConfig)value, dest); break;
            case 72: Write((AnimalPreviewConfig)value, dest); break;
            case 73: Write((AnimalPreviewAnimationStateConfig)value, dest); break;
            case 74: Write((ExplorerBuildingConfigList)value, dest); break;
            case 75: Write((AnimalConfigList)value, dest); break;
            case 76: Write((BankConfigList)value, dest); break;
            case 77: Write((DialogConfigList)value, dest); break;
            case 78: Write((CameraConfigList)value, dest); break;
            case 79: Write((LabConfigList)value, dest); break;
            case 80: Write((VehicleConfigList)value, dest); break;
            case 81: Write((ParkingLotConfigList)value, dest); break;
            // These four types are named through PBAnimalLevelConfig, and the next two through
            // BundleIndex. The using directives at the top do not bring those scopes in, so the
            // qualified names are required.
            case 82: Write((PBAnimalLevelConfig.PBGroup)value, dest); break;
            case 83: Write((PBAnimalLevelConfig.PBVector3)value, dest); break;
            case 84: Write((PBAnimalLevelConfig.PBZoneAnimalInfo)value, dest); break;
            case 85: Write((PBAnimalLevelConfig.PBZoneAnimalInfoDict)value, dest); break;
            case 86: Write((BundleIndex.BundleIndexConfig)value, dest); break;
            case 87: Write((BundleIndex.BundleIndexMap)value, dest); break;
            case 88: Write((ZoneConfigList)value, dest); break;
            case 89: Write((EncounterConfig)value, dest); break;
            case 90: Write((EncountersGroupConfig)value, dest); break;
            case 91: Write((MuseumConfigDict)value, dest); break;
            case 92: Write((InstantFinishPriceElem)value, dest); break;
            case 93: Write((IslandConfigDict)value, dest); break;
            case 94: Write((MarketConfigDict)value, dest); break;
            case 95: Write((MarketCategoryConfigDict)value, dest); break;
            case 96: Write((GiftRewardConfigDict)value, dest); break;
            case 97: Write((IAPConfigDict)value, dest); break;
            case 98: Write((SocialGiftRewardConfigDict)value, dest); break;
            case 99: Write((LocalNotificationConfigDict)value, dest); break;
            case 100: Write((LevelUnlockedItemsConfigDict)value, dest); break;
            case 101: Write((BuildingUnlockedItemsConfigDict)value, dest); break;
            case 102: Write((BuildingUnlockIconsConfig)value, dest); break;
            case 103: Write((MusicConfigDict)value, dest); break;
            case 104: Write((VisitorConfig)value, dest); break;
            case 105: Write((VisitorConfigDict)value, dest); break;
            case 106: Write((CameraIslandConfigDict)value, dest); break;
            case 107: Write((GameUpdateConfigDict)value, dest); break;
            case 108: Write((QuestObjectiveConfig)value, dest); break;
            case 109: Write((QuestConfigDict)value, dest); break;
            case 110: Write((QuestCategoryConfigDict)value, dest); break;
            case 111: Write((WorldDropRewardDataConfig)value, dest); break;
            case 112: Write((WorldDropRewardConfigDict)value, dest); break;
            case 113: Write((WorldDropLimitsConfig)value, dest); break;
            case 114: Write((WorldDropsConfigDict)value, dest); break;
            case 115: Write((WorldDropTypeConfig)value, dest); break;
            case 116: Write((PromotionButtonConfigDict)value, dest); break;
            // TimeRange and the Price, PrizeProb and InstantFinishPriceElem cases follow the same
            // pattern. Each is a single record type whose cast must match exactly, even though it
            // sits between container and entry keys.
            case 117: Write((TimeRange)value, dest); break;
            case 118: Write((PromotionModalConfigDict)value, dest); break;
            case 119: Write((AdRewardConfig)value, dest); break;
            case 120: Write((IAPCategoryConfigDict)value, dest); break;
            case 121: Write((SocialConfigDict)value, dest); break;
            case 122: Write((DailySnapConfigDict)value, dest); break;
            case 123: Write((DailySnapWeightsConfigDict)value, dest); break;
            case 124: Write((TourList)value, dest); break;
            case 125: Write((EncounterToursConfig)value, dest); break;
            case 126: Write((EncounterToursConfigDict)value, dest); break;
            case 127: Write((DailySnapCategoryConfigDict)value, dest); break;
            case 128: Write((DailySnapPrizeConfigDict)value, dest); break;
            // KeyValuePair is a struct, so this cast unboxes. value must be a boxed KeyValuePair
            // with exactly these type arguments, and a null value throws NullReferenceException
            // instead of passing null on. For example, a boxed KeyValuePair<string, string> fits
            // only this key. The same pair boxed under another key fails the cast there.
            case 129: Write((KeyValuePair<string, string>)value, dest); break;
            case 130: Write((Price)value, dest); break;
            // Each closed KeyValuePair type is a separate runtime type. Every value type stored in
            // a dictionary therefore needs its own key, even though all these pairs share string
            // as the key type.
            case 131: Write((KeyValuePair<string, TourEncountersConfig>)value, dest); break;
            case 132: Write((KeyValuePair<string, int>)value, dest); break;
            // The pair must be built with List<int> exactly. A KeyValuePair<string, IList<int>> or
            // KeyValuePair<string, int[]> is a different struct type, and unboxing it here throws
            // InvalidCastException.
            case 133: Write((KeyValuePair<string, List<int>>)value, dest); break;
            case 134: Write((KeyValuePair<string, float>)value, dest); break;
            case 135: Write((KeyValuePair<string, ZoneAnimalProb>)value, dest); break;
            case 136: Write((PrizeProb)value, dest); break;
            case 137: Write((KeyValuePair<string, LanguageConfig>)value, dest); break;
            case 138: Write((KeyValuePair<string, LocalizedTextConfig>)value, dest); break;
            case 139: Write((KeyValuePair<string, TextConfig>)value, dest); break;
            case 140: Write((KeyValuePair<string, ShopConfig>)value, dest); break;
            case 141: Write((KeyValuePair<string, ExhibitConfig>)value, dest); break;
            case 142: Write((KeyValuePair<string, PBConfigMetadata>)value, dest); break;
            case 143: Write((KeyValuePair<string, AchievementConfig>)value, dest); break;
            case 144: Write((KeyValuePair<string, LockItemConfig>)value, dest); break;
            case 145: Write((KeyValuePair<string, LevelConfig>)value, dest); break;
            case 146: Write((KeyValuePair<string, LobbyConfig>)value, dest); break;
            case 147: Write((KeyValuePair<string, LockReasonConfig>)value, dest); break;
            case 148: Write((KeyValuePair<string, ItemRewardConfig>)value, dest); break;
            case 149: Write((KeyValuePair<string, ItemRewardCategoryConfig>)value, dest); break;
            case 150: Write((KeyValuePair<string, PictureScoreConfig>)value, dest); break;
            case 151: Write((KeyValuePair<string, DecorationConfig>)value, dest); break;
            case 152: Write((KeyValuePair<string, PlayerLevelConfig>)value, dest); break;
            case 153: Write((KeyValuePair<string, CollectionConfig>)value, dest); break;
            case 154: Write((KeyValuePair<string, ExplorerBuildingConfig>)value, dest); break;
            case 155: Write((KeyValuePair<string, AnimalConfig>)value, dest); break;
            case 156: Write((KeyValuePair<string, BankConfig>)value, dest); break;
            case 157: Write((KeyValuePair<string, DialogConfig>)value, dest); break;
            case 158: Write((KeyValuePair<string, CameraConfig>)value, dest); break;
            case 159: Write((KeyValuePair<string, LabConfig>)value, dest); break;
            case 160: Write((KeyValuePair<string, VehicleConfig>)value, dest); break;
            case 161: Write((KeyValuePair<string, ParkingLotConfig>)value, dest); break;
            // Here the value type is IList of PBGroup, not List. A pair declared as
            // KeyValuePair<string, List<PBAnimalLevelConfig.PBGroup>> is a different type, so the
            // unboxing cast rejects it even though its contents would fit.
            case 162: Write((KeyValuePair<string, IList<PBAnimalLevelConfig.PBGroup>>)value, dest); break;
            case 163: Write((KeyValuePair<string, PBAnimalLevelConfig.PBZoneAnimalInfo>)value, dest); break;
            case 164: Write((KeyValuePair<string, BundleIndex.BundleIndexConfig>)value, dest); break;
            case 165: Write((KeyValuePair<string, ZoneConfig>)value, dest); break;
            case 166: Write((KeyValuePair<string, MuseumConfig>)value, dest); break;
            case 167: Write((KeyValuePair<string, IslandConfig>)value, dest); break;
            case 168: Write((KeyValuePair<string, MarketConfig>)value, dest); break;
            case 169: Write((KeyValuePair<string, MarketCategoryConfig>)value, dest); break;
            case 170: Write((KeyValuePair<string, GiftRewardConfig>)value, dest); break;
            case 171: Write((KeyValuePair<string, IAPConfig>)value, dest); break;
            case 172: Write((KeyValuePair<string, SocialGiftRewardConfig>)value, dest); break;
            case 173: Write((KeyValuePair<string, LocalNotificationConfig>)value, dest); break;
            case 174: Write((KeyValuePair<string, LevelUnlockedItemsConfig>)value, dest); break;
            case 175: Write((KeyValuePair<string, BuildingUnlockedItemsConfig>)value, dest); break;
            case 176: Write((KeyValuePair<string, MusicConfig>)value, dest); break;
            case 177: Write((KeyValuePair<string, VisitorConfig>)value, dest); break;
            case 178: Write((KeyValuePair<string, CameraIslandConfig>)value, dest); break;
            case 179: Write((KeyValuePair<string, GameUpdateConfig>)value, dest); break;
            case 180: Write((KeyValuePair<string, QuestConfig>)value, dest); break;
            case 181: Write((KeyValuePair<string, QuestCategoryConfig>)value, dest); break;
            case 182: Write((KeyValuePair<string, WorldDropRewardConfig>)value, dest); break;
            case 183: Write((KeyValuePair<string, WorldDropsConfig>)value, dest); break;
            case 184: Write((KeyValuePair<string, PromotionButtonConfig>)value, dest); break;
            case 185: Write((KeyValuePair<string, PromotionModalConfig>)value, dest); break;
            case 186: Write((KeyValuePair<string, IAPCategoryConfig>)value, dest); break;
            case 187: Write((KeyValuePair<string, SocialConfig>)value, dest); break;
            case 188: Write((KeyValuePair<string, DailySnapConfig>)value, dest); break;
            case 189: Write((KeyValuePair<string, DailySnapWeightsConfig>)value, dest); break;
            case 190: Write((KeyValuePair<string, TourList>)value, dest); break;
            case 191: Write((KeyValuePair<string, EncounterToursConfig>)value, dest); break;
            case 192: Write((KeyValuePair<string, DailySnapCategoryConfig>)value, dest); break;
            case 193: Write((KeyValuePair<string, DailySnapPrizeConfig>)value, dest); break;
            // Pairs with primitive values get separate keys: int at 132, float at 134 and long
            // here. A pair boxed as KeyValuePair<string, int> must use 132. Sending it with 194
            // throws, because unboxing does not widen int to long.
            case 194: Write((KeyValuePair<string, long>)value, dest); break;
            // TourEncountersConfig and ZoneAnimalProb also have entry cases, under keys 131 and
            // 135, which cast to KeyValuePair types. These last two keys cover the record types
            // themselves, standing alone outside any pair. Each needs its own case because the
            // record type and the pair that holds it are separate runtime types.
            case 195: Write((TourEncountersConfig)value, dest); break;
            // Key 196 is the highest handled. Any type added after it must get a new case here
            // with the next number, or its values will hit no case and be skipped without an
            // error.
            case 196: Write((ZoneAnimalProb)value, dest); break;
        }
    }
}
