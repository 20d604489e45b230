/*
 * Protobuf contracts for promotion buttons and the TimeRange type they use, which
 * PromotionModalConfig also uses. A button holds text, an image, a take-me target and action, a
 * time range and a duration.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class PromotionButtonConfigDict: Dictionary<string, PromotionButtonConfig>
    {
    }

    [ProtoContract]
    public class PromotionButtonConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public TimeRange TimeRange { get; set; }

        [ProtoMember(3)]
        public string Text { get; set; }

        /// <summary>
        /// Tag 4 is not used in this class.
        /// </summary>
        [ProtoMember(5)]
        public string Image { get; set; }

        [ProtoMember(6)]
        public string TakeMeUid { get; set; }

        [ProtoMember(7)]
        public string TakeMeAction { get; set; }

        [ProtoMember(8)]
        public double DurationTime { get; set; } //seconds
    }

    /// <summary>
    /// Start and End are doubles. Their unit and how they compare to the current time are left to
    /// the caller.
    /// </summary>
    [ProtoContract]
    public class TimeRange
    {
        [ProtoMember(1)]
        public double Start { get; set; }

        [ProtoMember(2)]
        public double End { get; set; }
    }
}
