/*
 * Protobuf contracts for daily snap prizes by player level. Regular, premium and ticket prizes are
 * lists of PrizeProb entries, and mini levels are lists of ints keyed by string. PrizeProb is also
 * used by DailySnapWeightsConfig.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class DailySnapPrizeConfigDict: Dictionary<string, DailySnapPrizeConfig>
    {
    }

    [ProtoContract]
    public class DailySnapPrizeConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public int PlayerLevel { get; set; }

        [ProtoMember(3)]
        public List<PrizeProb> Regular { get; set; }

        /// <summary>
        /// Tags 4, 7 and 8 are not used in this class. New fields can take other numbers, but
        /// existing ones must keep theirs.
        /// </summary>
        [ProtoMember(5)]
        public List<PrizeProb> Premium { get; set; }

        [ProtoMember(6)]
        public List<PrizeProb> Tickets { get; set; }

        [ProtoMember(9)]
        public Dictionary<string, List<int>> MiniLevels { get; set; }

        [ProtoMember(10)]
        public List<int> ReSpinPrice { get; set; }

        [ProtoMember(11)]
        public string Predicate { get; set; }
    }

    /// <summary>
    /// A list of ints as a range, with two separate integer weights. Nothing here defines how Range
    /// is read or how the weights differ.
    /// </summary>
    [ProtoContract]
    public class PrizeProb
    {
        [ProtoMember(1)]
        public List<int> Range { get; set; }

        [ProtoMember(2)]
        public int SelWeight { get; set; }

        [ProtoMember(3)]
        public int Weight { get; set; }
    }
}
