/*
 * Protobuf contract for a quest: category, thumbnail, priority, reward map, enable condition,
 * requirements and embedded objective configs, plus a named dictionary of quests.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class QuestConfigDict: Dictionary<string, QuestConfig>
    {
    }

    [ProtoContract]
    public class QuestConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public string Category { get; set; }

        [ProtoMember(3)]
        public string Thumbnail { get; set; }

        [ProtoMember(4)]
        public int Priority { get; set; }

        [ProtoMember(5)]
        public Dictionary<string, string> Reward { get; set; }

        [ProtoMember(6)]
        public string EnableCondition { get; set; }

        [ProtoMember(7)]
        public List<string> Requirements { get; set; }

        /// <summary>
        /// Nested messages: each objective is serialized in full inside its quest, not by
        /// reference.
        /// </summary>
        [ProtoMember(8)]
        public List<QuestObjectiveConfig> Objectives { get; set; }

        [ProtoMember(9)]
        public int PlayerXP { get; set; }

        /// <summary>
        /// An int here, while other configs store DurationTime as a double in seconds. The unit is
        /// not shown.
        /// </summary>
        [ProtoMember(10)]
        public int DurationTime { get; set; }

        [ProtoMember(11)]
        public bool DurationVisible { get; set; }
    }

}
