/*
 * Roots the config types in one abstract protobuf-net base so entries can be serialized
 * polymorphically. A ProtoInclude tag records which subclass a message holds. The only shared
 * members are the Uid contract and a required-files hook. A string-keyed metadata dictionary holds
 * one hash per key. A second namespace defines the zone animal info contracts, built from groups
 * of integer lists and a node list.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
    // Each ProtoInclude number is written on the wire to mark the subtype, so changing or reusing
    // one breaks data written before. Every type listed here must derive from PBConfig.
    [ProtoContract]
    [ProtoInclude(100, typeof(AchievementConfig))]
    [ProtoInclude(101, typeof(AnimalConfig))]
    [ProtoInclude(102, typeof(BankConfig))]
    [ProtoInclude(103, typeof(CameraConfig))]
    [ProtoInclude(104, typeof(CollectionConfig))]
    [ProtoInclude(105, typeof(DecorationConfig))]
    [ProtoInclude(106, typeof(DialogConfig))]
    [ProtoInclude(107, typeof(ExhibitConfig))]
    [ProtoInclude(108, typeof(ExplorerBuildingConfig))]
    [ProtoInclude(109, typeof(LabConfig))]
    [ProtoInclude(110, typeof(LevelConfig))]
    [ProtoInclude(111, typeof(LobbyConfig))]
    [ProtoInclude(112, typeof(LockItemConfig))]
    [ProtoInclude(113, typeof(LockReasonConfig))]
    [ProtoInclude(114, typeof(ParkingLotConfig))]
    [ProtoInclude(115, typeof(PictureScoreConfig))]
    [ProtoInclude(116, typeof(PlayerLevelConfig))]
    [ProtoInclude(117, typeof(ItemRewardCategoryConfig))]
    [ProtoInclude(118, typeof(ItemRewardConfig))]
    [ProtoInclude(120, typeof(ShopConfig))]
    [ProtoInclude(121, typeof(VehicleConfig))]
    [ProtoInclude(122, typeof(ZoneConfig))]
    [ProtoInclude(123, typeof(MarketConfig))]
    [ProtoInclude(124, typeof(MarketCategoryConfig))]
    [ProtoInclude(125, typeof(GiftRewardConfig))]
    [ProtoInclude(126, typeof(IslandConfig))]
    [ProtoInclude(127, typeof(SocialGiftRewardConfig))]
    [ProtoInclude(128, typeof(BuildingUnlockedItemsConfig))]
    [ProtoInclude(129, typeof(LevelUnlockedItemsConfig))]
    [ProtoInclude(130, typeof(IAPConfig))]
    [ProtoInclude(131, typeof(LocalNotificationConfig))]
    [ProtoInclude(132, typeof(MuseumConfig))]
    [ProtoInclude(133, typeof(MusicConfig))]
    [ProtoInclude(134, typeof(CameraIslandConfig))]
    [ProtoInclude(135, typeof(GameUpdateConfig))]
    [ProtoInclude(136, typeof(QuestConfig))]
    [ProtoInclude(137, typeof(QuestCategoryConfig))]
    [ProtoInclude(138, typeof(WorldDropRewardConfig))]
    [ProtoInclude(139, typeof(WorldDropsConfig))]
    [ProtoInclude(140, typeof(PromotionButtonConfig))]
    [ProtoInclude(141, typeof(PromotionModalConfig))]
    [ProtoInclude(142, typeof(IAPCategoryConfig))]
    [ProtoInclude(143, typeof(SocialGiftRewardConfig))]
    [ProtoInclude(144, typeof(SocialConfig))]
    [ProtoInclude(145, typeof(TextConfig))]
    [ProtoInclude(146, typeof(DailySnapConfig))]
    [ProtoInclude(147, typeof(DailySnapWeightsConfig))]
    [ProtoInclude(148, typeof(DailySnapCategoryConfig))]
    [ProtoInclude(149, typeof(DailySnapPrizeConfig))]
    public abstract class PBConfig
    {
        // Abstract and unattributed, so each subclass declares and tags its own Uid override.
        public abstract string Uid { get; set; }
        // The default returns null, meaning no files. AnimalConfig overrides it, so callers must
        // accept either null or a list of string lists.
        public virtual IList<IList<string>> GetRequiredFiles() { return null; }
    }

    [ProtoContract]
    public class PBConfigMetadataDict : Dictionary<string, PBConfigMetadata>
    {
        public PBConfigMetadataDict() { }
    }

    [ProtoContract]
    public class PBConfigMetadata
    {
        /// <summary>
        /// This is the only field, and nothing here computes or checks the hash.
        /// </summary>
        [ProtoMember(1)] public string Hash { get; set; }
    }
}


namespace PBAnimalLevelConfig
{
    [ProtoContract]
    public class PBZoneAnimalInfoDict : Dictionary<string, PBZoneAnimalInfo>
    {
        public PBZoneAnimalInfoDict() { }
    }

    [ProtoContract]
    public class PBGroup
    {
        /// <summary>
        /// Left and right point lists sit side by side with a UseBothSide flag. They are plain int
        /// lists, and this type fixes no relation between them.
        /// </summary>
        [ProtoMember(1)] public IList<int> WaypointsLeft { get; set; }
        [ProtoMember(2)] public IList<int> SpawnpointsLeft { get; set; }
        [ProtoMember(3)] public IList<int> Idlepoints { get; set; }
        [ProtoMember(4)] public IList<int> WaypointsRight { get; set; }
        [ProtoMember(5)] public IList<int> SpawnpointsRight { get; set; }
        [ProtoMember(6)] public bool UseBothSide { get; set; }
    }

    [ProtoContract]
    public class PBZoneAnimalInfo
    {
        /// <summary>
        /// Maps a string key to a list of groups, so several groups can share one key. Nodes is a
        /// separate list of PBVector3 values.
        /// </summary>
        [ProtoMember(1)] public IDictionary<string, IList<PBGroup>> Animals { get; set; }
        [ProtoMember(2)] public IList<PBVector3> Nodes { get; set; }
    }
}
