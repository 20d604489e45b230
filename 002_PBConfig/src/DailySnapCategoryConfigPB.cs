/*
 * Protobuf contracts for daily snap categories by player level, plus a named dictionary type
 * holding many of them. Each of four categories (regular, premium, tickets, mini level) has a
 * weight and a quantity.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    /// <summary>
    /// A named subclass gives the string-keyed map a concrete type that ProtoBuf can be given as a
    /// root.
    /// </summary>
    [ProtoContract]
    public class DailySnapCategoryConfigDict: Dictionary<string, DailySnapCategoryConfig>
    {
    }

    [ProtoContract]
    public class DailySnapCategoryConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public int PlayerLevel { get; set; }

        /// <summary>
        /// The Weight and Quantity properties come in four pairs. How the weights are combined is
        /// not decided here.
        /// </summary>
        [ProtoMember(3)]
        public int RegularWeight { get; set; }

        [ProtoMember(4)]
        public int RegularQuantity { get; set; }

        [ProtoMember(5)]
        public int PremiumWeight { get; set; }

        [ProtoMember(6)]
        public int PremiumQuantity { get; set; }

        [ProtoMember(7)]
        public int TicketsWeight { get; set; }

        [ProtoMember(8)]
        public int TicketsQuantity { get; set; }

        [ProtoMember(9)]
        public int MiniLevelWeight { get; set; }

        [ProtoMember(10)]
        public int MiniLevelQuantity { get; set; }
    }
}
