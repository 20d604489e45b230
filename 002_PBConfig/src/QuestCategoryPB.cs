/*
 * Protobuf contract for a quest category, with a name, a thumbnail and an integer priority, plus a
 * named dictionary type.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class QuestCategoryConfigDict: Dictionary<string, QuestCategoryConfig>
    {
    }

    [ProtoContract]
    public class QuestCategoryConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public string Thumbnail { get; set; }

        [ProtoMember(4)]
        public int Priority { get; set; }
    }

}
