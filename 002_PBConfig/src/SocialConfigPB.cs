/*
 * Protobuf contract for social settings: daily limits on tickets, coins, premium and social keys,
 * a gift cooldown and a HUD predicate string.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class SocialConfigDict: Dictionary<string, SocialConfig>
    {
    }

    [ProtoContract]
    public class SocialConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public int LimitTicketsPerDay { get; set; }

        [ProtoMember(3)]
        public int LimitCoinsPerDay { get; set; }

        [ProtoMember(4)]
        public int LimitPremiumPerDay { get; set; }

        [ProtoMember(5)]
        public int CooldownTimeGifts { get; set; }

        [ProtoMember(6)]
        public string HUDPredicate { get; set; }

        /// <summary>
        /// Tag 7 sits after HUDPredicate, so tag order does not follow the grouping of the limits.
        /// </summary>
        [ProtoMember(7)]
        public int LimitSocialKeysPerDay { get; set; }
    }

}
