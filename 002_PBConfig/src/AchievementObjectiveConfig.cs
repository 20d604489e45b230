/*
 * Protobuf contract for one achievement objective, read and written through ProtoBuf by the
 * numeric tags on each property. It also fills the IPlayerObjectiveConfig shape so code can treat
 * it and QuestObjectiveConfig alike. The tag numbers identify fields in serialized data, so
 * changing one breaks reading data written earlier.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{

    [ProtoContract]
    public class AchievementObjectiveConfig : PBConfig, IPlayerObjectiveConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public string AchievementId { get; set; }

        [ProtoMember(3)]
        public string Desc { get; set; }

        [ProtoMember(4)]
        public string Message { get; set; }

        [ProtoMember(5)]
        public string CompleteCondition { get; set; }

        [ProtoMember(6)]
        public string Parent { get; set; }

        [ProtoMember(7)]
        public Dictionary<string, string> Reward { get; set; }

        [ProtoMember(8)]
        public string MessageFilter { get; set; }

        [ProtoMember(9)]
        public int PlayerXP { get; set; }

        /// <summary>
        /// Pairs with ProgressCondition below; nothing in this class ties the two together.
        /// </summary>
        [ProtoMember(10)]
        public int ProgressObjective { get; set; }

        [ProtoMember(11)]
        public string ProgressCondition { get; set; }

        [ProtoMember(12)]
        public string GoogleAchievementId { get; set; }

        /// <summary>
        /// Not serialized, since it has no ProtoMember tag. It maps the interface's parent id to
        /// AchievementId, not to the Parent property above.
        /// </summary>
        public string ParentUid { get { return AchievementId; } }
    }

}
