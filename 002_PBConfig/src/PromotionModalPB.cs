/*
 * Protobuf contract for promotion modals and a named dictionary of them. Each modal holds two text
 * blocks, an image, a show condition, a button with a take-me target, a content type, an IAP id, a
 * TimeRange, a duration and display counters.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class PromotionModalConfigDict: Dictionary<string, PromotionModalConfig>
    {
    }

    [ProtoContract]
    public class PromotionModalConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public string DescriptionText1 { get; set; }

        [ProtoMember(3)]
        public string DescriptionText2 { get; set; }

        [ProtoMember(4)]
        public string Image { get; set; }

        [ProtoMember(5)]
        public string ShowCondition { get; set; }

        [ProtoMember(6)]
        public string ButtonText { get; set; }

        [ProtoMember(7)]
        public string TakeMeUid { get; set; }

        [ProtoMember(8)]
        public string TakeMeAction { get; set; }

        [ProtoMember(9)]
        public int ContentType { get; set; }

        [ProtoMember(10)]
        public string IAPUid { get; set; }

        [ProtoMember(11)]
        public TimeRange TimeRange { get; set; }

        [ProtoMember(12)]
        public double DurationTime { get; set; } //seconds

        /// <summary>
        /// Serialized with the rest, so whoever reads this flag decides when the condition is
        /// evaluated.
        /// </summary>
        [ProtoMember(13)]
        public bool AutoEvaluate { get; set; }

        /// <summary>
        /// Two counters are stored: a per-session one and one without a session scope. Both travel
        /// with the config when it is serialized.
        /// </summary>
        [ProtoMember(14)]
        public int NumTimesDisplayedPerSession { get; set; }
        [ProtoMember(15)]
        public int NumTimesDisplayed { get; set; }
    }
}
