/*
 * Declares the protobuf-net contracts for slot settings and animal preview settings, plus the
 * keyed collections that group them. SlotConfig holds fourteen string fields and one list of
 * strings. AnimalPreviewConfig holds two names, float lists for position and rotation, a scale and
 * a list of nested AnimalPreviewAnimationStateConfig entries. ExplorerBuildingConfig is a list of
 * SlotConfig, ExplorerBuildingConfigList maps string keys to such lists, and AnimalConfigList maps
 * string keys to AnimalConfig. PBConfigSerializer writes and matches these members by the numbers
 * in the ProtoMember attributes, so a number changed here must change there too.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace PBConfig
{

    [global::ProtoBuf.ProtoContract()]
    public partial class SlotConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Every SlotConfig member except encounter is a string that starts as "". This includes
        /// score and the min and max values, which are kept as raw text; nothing in these types
        /// converts them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string type { get; set; } = "";

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string score { get; set; } = "";

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"minsize", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string minsize { get; set; } = "";

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mingroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mingroup { get; set; } = "";


        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"partner", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string partner { get; set; } = "";

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"animation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string animation { get; set; } = "";

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"startframe", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string startframe { get; set; } = "";

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"endframe", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string endframe { get; set; } = "";

        /// <summary>
        /// encounter has no initializer, so it is null until it is assigned or a field-9 record is
        /// read. It is the only repeated field in SlotConfig, and it sits at number 9 between
        /// endframe and minposition.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name=@"encounter", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> encounter { get; set; }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"minposition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string minposition { get; set; } = "";

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"maxposition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string maxposition { get; set; } = "";

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"maxgroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string maxgroup { get; set; } = "";

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"maxsize", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string maxsize { get; set; } = "";

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"minfacingangle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string minfacingangle { get; set; } = "";

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"maxfacingangle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string maxfacingangle { get; set; } = "";

        /// <summary>
        /// Backing store for IExtensible extension data. It stays null until GetExtensionObject is
        /// called with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference. It passes the field by ref so the helper can create the store and keep it
        /// here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class ExplorerBuildingConfig : global::System.Collections.Generic.List<SlotConfig>
    {
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class ExplorerBuildingConfigList : global::System.Collections.Generic.Dictionary<string, ExplorerBuildingConfig>
    {
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class AnimalPreviewConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Prefab and AnimController are plain strings that start as "". Position and Rotation are
        /// float lists, and no length is enforced on them here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Prefab", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Prefab { get; set; } = "";

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AnimController", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string AnimController { get; set; } = "";

        /// <summary>
        /// FixedSize encodes each float as 4 bytes. The list has no initializer, so it is null
        /// until it is set or read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"Position", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public global::System.Collections.Generic.List<float> Position { get; set; }

        [global::ProtoBuf.ProtoMember(4, Name=@"Rotation", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public global::System.Collections.Generic.List<float> Rotation { get; set; }

        /// <summary>
        /// Scale defaults to 0, and the serializer omits a zero Scale when writing. A missing
        /// field-5 record therefore reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Scale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float Scale { get; set; }

        /// <summary>
        /// Each entry travels as a complete nested AnimalPreviewAnimationStateConfig message under
        /// field 6. The list is null until it is set or read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name=@"AnimStates", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AnimalPreviewAnimationStateConfig> AnimStates { get; set; }

        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class AnimalPreviewAnimationStateConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same transform fields as AnimalPreviewConfig, without the prefab and controller, so the
        /// numbers shift down by one: Name is 1, Position 2, Rotation 3 and Scale 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string Name { get; set; } = "";

        [global::ProtoBuf.ProtoMember(2, Name=@"Position", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public global::System.Collections.Generic.List<float> Position { get; set; }

        [global::ProtoBuf.ProtoMember(3, Name=@"Rotation", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public global::System.Collections.Generic.List<float> Rotation { get; set; }

        /// <summary>
        /// As in AnimalPreviewConfig, a Scale of 0 is not written, so 0 and absent look the same
        /// after a round trip.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Scale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float Scale { get; set; }

        /// <summary>
        /// Extension store for this message, created on demand through the explicit IExtensible
        /// member below.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class AnimalConfigList : global::System.Collections.Generic.Dictionary<string, AnimalConfig>
    {
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
