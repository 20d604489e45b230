/*
 * Protobuf contract for one quest objective. It also fills the IPlayerObjectiveConfig shape used
 * by achievement objectives. Objectives are embedded in QuestConfig.Objectives, so they travel
 * inside their quest's serialized data.
 */
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class QuestObjectiveConfig : PBConfig, IPlayerObjectiveConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public string QuestId { get; set; }

        [ProtoMember(3)]
        public string Title { get; set; }

        [ProtoMember(4)]
        public string Desc { get; set; }

        [ProtoMember(5)]
        public string CompleteDesc { get; set; }

        [ProtoMember(6)]
        public string Thumbnail { get; set; }

        [ProtoMember(7)]
        public string CompleteThumbnail { get; set; }

        [ProtoMember(8)]
        public string Message { get; set; }

        [ProtoMember(9)]
        public string CompleteCondition { get; set; }

        /// <summary>
        /// Separate from ParentUid, which does not read this field.
        /// </summary>
        [ProtoMember(10)]
        public string Parent { get; set; }

        [ProtoMember(11)]
        public string MessageFilter { get; set; }

        [ProtoMember(12)]
        public int ProgressObjective { get; set; }

        [ProtoMember(13)]
        public string ProgressCondition { get; set; }

        /// <summary>
        /// The take-me pair matches the fields in the promotion configs.
        /// </summary>
        [ProtoMember(14)]
        public string TakeMeUid { get; set; }

        [ProtoMember(15)]
        public string TakeMeAction { get; set; }

        /// <summary>
        /// Not serialized. It returns QuestId, not Parent, so the interface's parent is the quest.
        /// </summary>
        public string ParentUid { get { return QuestId; } }
    }

}
