/*
 * Declares IShopItem, a read-only shop item shape in the global namespace, not in PBConfig. It
 * also declares the protobuf contract for daily snap weights by minimum player level.
 */
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Only getters, so the interface lets implementers keep their own setters. It lives outside the
/// PBConfig namespace and needs no using directive to reach.
/// </summary>
public interface IShopItem
{
    string Uid { get; }
    string Name { get; }
    string Thumbnail { get; }
    string CurrencyType { get; }
    bool HideFromShop { get; }
    int Type { get; }
    int ShopOrder { get; }
    List<string> Tags { get; }
}

namespace PBConfig
{
    [ProtoContract]
    public class DailySnapWeightsConfigDict: Dictionary<string, DailySnapWeightsConfig>
    {
    }

    [ProtoContract]
    public class DailySnapWeightsConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        /// <summary>
        /// Named MinPlayerLevel, while the category and prize configs use PlayerLevel.
        /// </summary>
        [ProtoMember(2)]
        public int MinPlayerLevel { get; set; }

        [ProtoMember(3)]
        public List<int> NumSilsWeights { get; set; }

        [ProtoMember(4)]
        public List<int> SilsTypeWeights { get; set; }

        /// <summary>
        /// Each of the three prizes is a single PrizeProb here, not a list as in
        /// DailySnapPrizeConfig.
        /// </summary>
        [ProtoMember(5)]
        public PrizeProb PrizeGems { get; set; }

        [ProtoMember(6)]
        public PrizeProb PrizeCoins { get; set; }

        [ProtoMember(7)]
        public PrizeProb PrizeRolls { get; set; }

        [ProtoMember(8)]
        public string Condition { get; set; }

        [ProtoMember(9)]
        public string SilsPredicate { get; set; }

        [ProtoMember(10)]
        public string Badge { get; set; }

        [ProtoMember(11)]
        public string Description { get; set; }
    }

}
