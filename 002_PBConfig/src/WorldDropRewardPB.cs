/*
 * Protobuf contracts for world drop rewards: a drop type and player level with weighted currency
 * entries. It also declares a separate contract holding gift and trash limits.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class WorldDropRewardConfigDict: Dictionary<string, WorldDropRewardConfig>
    {
    }

    /// <summary>
    /// Configuration used for world drops.
    /// </summary>
    [ProtoContract]
    public class WorldDropRewardConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public int DropType { get; set; }

        [ProtoMember(3)]
        public int PlayerLevel { get; set; }

        [ProtoMember(4)]
        public List<WorldDropRewardDataConfig> Rewards { get; set; }
    }

    /// <summary>
    /// One weighted reward option with an integer min and max. Nothing here checks that Min is not
    /// above Max.
    /// </summary>
    [ProtoContract]
    public class WorldDropRewardDataConfig
    {
        [ProtoMember(1)]
        public string CurrencyType { get; set; }

        [ProtoMember(2)]
        public int Min { get; set; }

        [ProtoMember(3)]
        public int Max { get; set; }

        /// <summary>
        /// A float, unlike the integer weights in PrizeProb.
        /// </summary>
        [ProtoMember(4)]
        public float Weight { get; set; }
    }

    /// <summary>
    /// No property in this document has this type.
    /// </summary>
    [ProtoContract]
    public class WorldDropLimitsConfig
    {
        [ProtoMember(1)]
        public int Gift { get; set; }

        [ProtoMember(2)]
        public int Trash { get; set; }
    }

}
