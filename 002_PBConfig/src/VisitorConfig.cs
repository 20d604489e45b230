/*
 * Protobuf contract for a visitor's look and ordering: dialog ids, a texture id, head accessories,
 * a blendshape value and an order number, plus a named dictionary.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class VisitorConfigDict: Dictionary<string, VisitorConfig>
    {
    }

    [ProtoContract]
    public class VisitorConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public List<string> DialogId { get; set; }

        [ProtoMember(3)]
        public int TextureId { get; set; }

        [ProtoMember(4)]
        public List<string> HeadAccessories { get; set; }

        /// <summary>
        /// A float. Its range is not checked here.
        /// </summary>
        [ProtoMember(5)]
        public float BlendshapeValue { get; set; }

        [ProtoMember(6)]
        public int Order { get; set; }
    }

}
