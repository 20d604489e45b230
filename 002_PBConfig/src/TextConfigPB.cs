/*
 * Protobuf contract for one text entry, an id and its text, plus a named dictionary type.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class TextConfigDict: Dictionary<string, TextConfig>
    {
    }

    [ProtoContract]
    public class TextConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public string Text { get; set; }
    }

}
