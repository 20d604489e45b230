/*
 * Protobuf contract for one daily snap entry and a named dictionary of them. It holds a daily
 * start time kept as a string, a duration, four keyword lists and a predicate string.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class DailySnapConfigDict: Dictionary<string, DailySnapConfig>
    {
    }

    [ProtoContract]
    public class DailySnapConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public string DailyStartTime { get; set; }

        [ProtoMember(3)]
        public double DurationTime { get; set; } //seconds

        /// <summary>
        /// The four keyword lists are separate tagged fields, so adding a fifth needs a new tag
        /// number.
        /// </summary>
        [ProtoMember(4)]
        public List<string> Keywords3 { get; set; }

        [ProtoMember(5)]
        public List<string> Keywords4 { get; set; }

        [ProtoMember(6)]
        public List<string> Keywords5 { get; set; }

        [ProtoMember(7)]
        public List<string> Keywords6 { get; set; }

        [ProtoMember(8)]
        public string Predicate { get; set; }
    }
}
