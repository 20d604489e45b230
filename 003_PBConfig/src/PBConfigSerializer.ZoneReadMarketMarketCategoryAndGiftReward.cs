public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills a ZoneConfig from the current message or sub-item. If the caller passes an object, the
    /// fields merge into it; otherwise a new one is created. The loop runs until ReadFieldHeader
    /// returns 0, which marks the end of the enclosing message. Fields may therefore arrive in any
    /// order: a repeated scalar field overwrites the earlier value, and repeated map entries are
    /// added to Animals.
    /// </summary>
    private static global::PBConfig.ZoneConfig Read(global::PBConfig.ZoneConfig __pb__obj, global::ProtoBuf.ProtoReader source)
    {
        // Holds the field number decoded from the header just read. A value of 0 ends the loop.
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            string item;
            switch (num)
            {
                // Each case creates the object only when the first field arrives. NoteObject is
                // called right after creation, so the reader records the new instance before any
                // value is read into it.
                case 1: // Uid
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.ZoneConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // A null from ReadString is ignored and the current Uid stays. An empty string
                    // is not null, so it is still assigned.
                    item = source.ReadString();
                    if (item != null)
                        __pb__obj.Uid = item;
                    break;
                case 2: // Name
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.ZoneConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // Name follows the same rule as Uid: a null result is dropped, and anything
                    // else replaces the current value.
                    item = source.ReadString();
                    if (item != null)
                        __pb__obj.Name = item;
                    break;
                case 3: // LevelId
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.ZoneConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // LevelId is a string field like Uid and Name, so it uses the same null guard.
                    item = source.ReadString();
                    if (item != null)
                        __pb__obj.LevelId = item;
                    break;
                case 4: // Priority
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.ZoneConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        // Scalar fields are assigned unconditionally, so if field 4 appears twice
                        // in the input, the later value wins.
                        int tmp = source.ReadInt32();
                        __pb__obj.Priority = tmp;
                    }
                    break;
                case 5: // PlayerLevel
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.ZoneConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        int tmp = source.ReadInt32();
                        __pb__obj.PlayerLevel = tmp;
                    }
                    break;
                case 6: // MuseumValue
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.ZoneConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        // MuseumValue is the only 64-bit field of ZoneConfig. It is read with
                        // ReadInt64, so values above int.MaxValue are kept whole.
                        long tmp = source.ReadInt64();
                        __pb__obj.MuseumValue = tmp;
                    }
                    break;
                case 7: // NumberPlays
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.ZoneConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        int tmp = source.ReadInt32();
                        __pb__obj.NumberPlays = tmp;
                    }
                    break;
                case 8: // MinAnimals
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.ZoneConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        int tmp = source.ReadInt32();
                        __pb__obj.MinAnimals = tmp;
                    }
                    break;
                case 9: // MaxAnimals
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.ZoneConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        int tmp = source.ReadInt32();
                        __pb__obj.MaxAnimals = tmp;
                    }
                    break;
                case 10: // SpawnPointMax
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.ZoneConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        int tmp = source.ReadInt32();
                        __pb__obj.SpawnPointMax = tmp;
                    }
                    break;
                case 11: // WaypointsMax
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.ZoneConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        int tmp = source.ReadInt32();
                        __pb__obj.WaypointsMax = tmp;
                    }
                    break;
                case 12: // Animals
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.ZoneConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // Starts from the existing Animals dictionary. Merging into a passed-in object
                    // therefore adds entries to it instead of replacing it.
                    System.Collections.Generic.Dictionary<string, global::PBConfig.ZoneAnimalProb> __key0 = __pb__obj.Animals;
                    System.Collections.Generic.Dictionary<string, global::PBConfig.ZoneAnimalProb> __pbn__key0 = __key0;
                    // A new dictionary is allocated only when the property is null.
                    if (__key0 == null)
                        {__key0 = new System.Collections.Generic.Dictionary<string, global::PBConfig.ZoneAnimalProb>();}
                    // Remembers field number 12. The do-while below can then consume several
                    // consecutive entries with that number without returning to the outer switch.
                    int _field = source.FieldNumber;
                    // The loop first reads the entry already announced by the current header.
                    // TryReadFieldHeader then consumes the next header only if it is field 12
                    // again; otherwise it leaves the header for the outer loop. For example,
                    // headers 12, 12, 5 give two entries here, and field 5 goes through the
                    // switch.
                    do
                    {
                        // Each map entry is encoded as its own length-delimited sub-message
                        // holding a key and a value. The pair starts as default, with a null key
                        // and null value, and the KeyValuePair overload of Read fills it in.
                        System.Collections.Generic.KeyValuePair<string, global::PBConfig.ZoneAnimalProb> __value = default(System.Collections.Generic.KeyValuePair<string, global::PBConfig.ZoneAnimalProb>);
                        System.Collections.Generic.KeyValuePair<string, global::PBConfig.ZoneAnimalProb> __pair = __value;
                        // StartSubItem limits the reader to this entry's length, so the nested
                        // Read stops at the entry's end. The token must be passed back to
                        // EndSubItem to restore the outer limit.
                        global::ProtoBuf.SubItemToken __token_value = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    
                        __value = Read(__pair, source);
                    
                        // After the entry is closed, it is added through
                        // ICollection<KeyValuePair>.Add. That call throws ArgumentException when
                        // the key is already present, so a key that repeats in the input does not
                        // overwrite the earlier entry.
                        global::ProtoBuf.ProtoReader.EndSubItem(__token_value, source);
                        ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, global::PBConfig.ZoneAnimalProb>>)__key0).Add(__value);
                    } while (source.TryReadFieldHeader(_field));
                    // If __key0 is still the same instance as the property, the entries were added
                    // in place and no assignment is needed. Only a dictionary created above is
                    // written back to Animals.
                    __pbn__key0 = __key0 == __pb__obj.Animals ? null : __key0;
                    if (__pbn__key0 != null)
                        __pb__obj.Animals = __key0;
                    break;
                // Field numbers not listed are stepped over by SkipField, which uses the header's
                // wire type to find the payload's length. The object is still created, so a
                // message with only unknown fields returns a non-null ZoneConfig.
                default:
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.ZoneConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    source.SkipField();
                    break;
            }
        }
        // Handles input with no fields at all, so this method never returns null.
        if (__pb__obj == null) {__pb__obj = new global::PBConfig.ZoneConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
        return __pb__obj;
    }
    /// <summary>
    /// Writes a MarketConfig as field 1 (Uid) followed by one entry of field 2 for each string in
    /// Categories.
    /// </summary>
    private static void Write(global::PBConfig.MarketConfig obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Requires the exact type. A subclass instance is rejected by ThrowUnexpectedSubtype,
        // because only the fields listed here would be written.
        if (obj.GetType() != typeof(global::PBConfig.MarketConfig))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.MarketConfig), obj.GetType());
        }
        {
            // A null Uid is left out completely: both checks skip the header and the value
            // together, so a header is never written without its payload. For example, Uid "a" is
            // written as 0A 01 61, which is field 1 with wire type 2, length 1, then the byte.
            string value = obj.Uid;
            if (value != null)
                {global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);}
            if (value != null)
                {global::ProtoBuf.ProtoWriter.WriteString(value, dest);}
        }
        {
            // A null list and an empty list both write nothing, so a reader sees no field 2 in
            // either case and cannot tell them apart.
            System.Collections.Generic.List<string> list = obj.Categories;
            if (list != null)
            {
                // Strings cannot be packed, so every element gets its own header byte 0x12 (field
                // 2, wire type 2) followed by a length and the UTF-8 bytes.
                System.Collections.Generic.List<string>.Enumerator enumerator = list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string value = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(value, dest);
                }
            }
        }
    }

    /// <summary>
    /// Fills a MarketConfig from the current message with the same loop as ZoneConfig. It creates
    /// the object on the first field, merges into a passed-in object, and skips unknown fields.
    /// </summary>
    private static global::PBConfig.MarketConfig Read(global::PBConfig.MarketConfig __pb__obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            string item;
            switch (num)
            {
                case 1: // Uid
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.MarketConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // A null string leaves Uid unchanged; any other value replaces it.
                    item = source.ReadString();
                    if (item != null)
                        __pb__obj.Uid = item;
                    break;
                case 2: // Categories
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.MarketConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // Reuses the existing Categories list, so when merging, items are appended and
                    // duplicates are kept. For example, an object holding ["x"] that reads "x"
                    // ends with ["x", "x"].
                    System.Collections.Generic.List<string> __key0 = __pb__obj.Categories;
                    System.Collections.Generic.List<string> __pbn__key0 = __key0;
                    if (__key0 == null)
                        {__key0 = new System.Collections.Generic.List<string>();}
                    // Gathers consecutive field-2 entries in one pass, as the Animals case does
                    // for field 12. Later, separated occurrences re-enter this case and append to
                    // the same list.
                    int _field = source.FieldNumber;
                    do
                    {
                        __key0.Add(source.ReadString());
                    } while (source.TryReadFieldHeader(_field));
                    // Assigns the list back only when a new one was created, because a list filled
                    // in place is already the property's value.
                    __pbn__key0 = __key0 == __pb__obj.Categories ? null : __key0;
                    if (__pbn__key0 != null)
                        __pb__obj.Categories = __key0;
                    break;
                // Unknown fields are skipped, but a MarketConfig is still created.
                default:
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.MarketConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    source.SkipField();
                    break;
            }
        }
        // Guarantees a non-null result for an empty message.
        if (__pb__obj == null) {__pb__obj = new global::PBConfig.MarketConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
        return __pb__obj;
    }

    /// <summary>
    /// Writes a MarketCategoryConfig in ascending field order: three optional strings (fields 1 to
    /// 3), then three repeated lists (fields 4 to 6).
    /// </summary>
    private static void Write(global::PBConfig.MarketCategoryConfig obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::PBConfig.MarketCategoryConfig))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.MarketCategoryConfig), obj.GetType());
        }
        {
            // Uid, Icon and Badge share the same rule: the field is written only when the string
            // is non-null.
            string value = obj.Uid;
            if (value != null)
                {global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);}
            if (value != null)
                {global::ProtoBuf.ProtoWriter.WriteString(value, dest);}
        }
        {
            // Icon is field 2 with header byte 0x12.
            string value = obj.Icon;
            if (value != null)
                {global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);}
            if (value != null)
                {global::ProtoBuf.ProtoWriter.WriteString(value, dest);}
        }
        {
            // Badge is field 3 with header byte 0x1A.
            string value = obj.Badge;
            if (value != null)
                {global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);}
            if (value != null)
                {global::ProtoBuf.ProtoWriter.WriteString(value, dest);}
        }
        {
            // ItemsType is written unpacked, with a separate varint header 0x20 (field 4) before
            // each value. For example, [3, 300] becomes 20 03 20 AC 02. The reader accepts this
            // form as well as the packed one.
            System.Collections.Generic.List<int> list = obj.ItemsType;
            if (list != null)
            {
                System.Collections.Generic.List<int>.Enumerator enumerator = list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    int value = enumerator.Current;
                    // WriteInt32 sign-extends negative values to 64 bits, so -1 takes ten varint
                    // bytes on the wire.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
                }
            }
        }
        {
            // Tags are written as field 5 strings with header 0x2A, one header per element.
            System.Collections.Generic.List<string> list = obj.Tags;
            if (list != null)
            {
                System.Collections.Generic.List<string>.Enumerator enumerator = list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string value = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(value, dest);
                }
            }
        }
        {
            // ExcludeTags are written as field 6 strings with header 0x32, one header per element.
            System.Collections.Generic.List<string> list = obj.ExcludeTags;
            if (list != null)
            {
                System.Collections.Generic.List<string>.Enumerator enumerator = list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    string value = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(value, dest);
                }
            }
        }
    }

    /// <summary>
    /// Fills a MarketCategoryConfig with the merge loop. The three repeated cases each append to an
    /// existing list or allocate a new one, and write back only a newly created list.
    /// </summary>
    private static global::PBConfig.MarketCategoryConfig Read(global::PBConfig.MarketCategoryConfig __pb__obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            string item;
            switch (num)
            {
                case 1: // Uid
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.MarketCategoryConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // Uid, Icon and Badge keep their current value when ReadString returns null.
                    item = source.ReadString();
                    if (item != null)
                        __pb__obj.Uid = item;
                    break;
                case 2: // Icon
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.MarketCategoryConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    item = source.ReadString();
                    if (item != null)
                        __pb__obj.Icon = item;
                    break;
                case 3: // Badge
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.MarketCategoryConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    item = source.ReadString();
                    if (item != null)
                        __pb__obj.Badge = item;
                    break;
                case 4: // ItemsType
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.MarketCategoryConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // Starting from the current ItemsType list makes merged input append to it.
                    System.Collections.Generic.List<int> __key0 = __pb__obj.ItemsType;
                    System.Collections.Generic.List<int> __pbn__key0 = __key0;
                    if (__key0 == null)
                        {__key0 = new System.Collections.Generic.List<int>();}
                    // On a numeric repeated field, wire type String means the packed form: one
                    // length-delimited block of varints. Any other wire type is the unpacked form
                    // with one value per header, which is what Write produces. Both are accepted.
                    if (source.WireType != global::ProtoBuf.WireType.String)
                    {
                        // Unpacked form: reads the value already announced, then keeps going while
                        // the next header is also field 4.
                        int _field = source.FieldNumber;
                        do
                        {
                            __key0.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(_field));
                    }
                    else
                    {
                        // Packed form: StartSubItem limits reading to the block's length, and
                        // HasSubValue stays true while bytes remain. For example, 22 03 01 AC 02
                        // gives [1, 300]; an empty block (22 00) adds nothing.
                        global::ProtoBuf.SubItemToken __subToken_value = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                            {__key0.Add(source.ReadInt32());}

                        // Closes the packed block and restores the outer limit. The outer loop
                        // then continues after it.
                        global::ProtoBuf.ProtoReader.EndSubItem(__subToken_value, source);
                    }
                    // Writes back only a list allocated above.
                    __pbn__key0 = __key0 == __pb__obj.ItemsType ? null : __key0;
                    if (__pbn__key0 != null)
                        __pb__obj.ItemsType = __key0;
                    break;
                case 5: // Tags
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.MarketCategoryConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // Tags are strings, so only the unpacked form is read, one header per element.
                    System.Collections.Generic.List<string> __key1 = __pb__obj.Tags;
                    System.Collections.Generic.List<string> __pbn__key1 = __key1;
                    if (__key1 == null)
                        {__key1 = new System.Collections.Generic.List<string>();}
                    {
                        int _field = source.FieldNumber;
                        do
                        {
                            __key1.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(_field));
                    }
                    // A Tags list that already existed was filled in place; a new one is assigned.
                    __pbn__key1 = __key1 == __pb__obj.Tags ? null : __key1;
                    if (__pbn__key1 != null)
                        __pb__obj.Tags = __key1;
                    break;
                case 6: // ExcludeTags
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.MarketCategoryConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // ExcludeTags follows the same unpacked-string pattern as Tags, using field 6.
                    System.Collections.Generic.List<string> __key2 = __pb__obj.ExcludeTags;
                    System.Collections.Generic.List<string> __pbn__key2 = __key2;
                    if (__key2 == null)
                        {__key2 = new System.Collections.Generic.List<string>();}
                    {
                        int _field = source.FieldNumber;
                        do
                        {
                            __key2.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(_field));
                    }
                    // Assigns the ExcludeTags list only when it was created here.
                    __pbn__key2 = __key2 == __pb__obj.ExcludeTags ? null : __key2;
                    if (__pbn__key2 != null)
                        __pb__obj.ExcludeTags = __key2;
                    break;
                default:
                    // Unknown fields in a category are skipped.
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.MarketCategoryConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    source.SkipField();
                    break;
            }
        }
        // An empty message still yields a MarketCategoryConfig.
        if (__pb__obj == null) {__pb__obj = new global::PBConfig.MarketCategoryConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
        return __pb__obj;
    }

    /// <summary>
    /// Writes a GiftRewardConfig as 14 fields in ascending order. Each weight or scalar comes
    /// before its related list or string, in the same numbering that Read switches on.
    /// </summary>
    private static void Write(global::PBConfig.GiftRewardConfig obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::PBConfig.GiftRewardConfig))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.GiftRewardConfig), obj.GetType());
        }
        {
            // Null Uid is omitted, as in the other writers.
            string value = obj.Uid;
            if (value != null)
                {global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);}
            if (value != null)
                {global::ProtoBuf.ProtoWriter.WriteString(value, dest);}
        }
        {
            // Integer fields equal to 0 are omitted, so a 0 and a missing field read back the same
            // way. A negative PlayerLevel is nonzero and is written.
            int value = obj.PlayerLevel;
            if (value != 0)
                {global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);}
            if (value != 0)
                {global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
        }
        {
            // RegularWeight is field 3, with header byte 0x18 when nonzero.
            int value = obj.RegularWeight;
            if (value != 0)
                {global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);}
            if (value != 0)
                {global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
        }
        {
            // Regular is written as unpacked 64-bit varints, with header 0x20 (field 4) repeated
            // before each element.
            System.Collections.Generic.List<long> list = obj.Regular;
            if (list != null)
            {
                System.Collections.Generic.List<long>.Enumerator enumerator = list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    long value = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, dest);
                }
            }
        }
        {
            // PremiumWeight is field 5, with header 0x28, and is omitted when 0.
            int value = obj.PremiumWeight;
            if (value != 0)
                {global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);}
            if (value != 0)
                {global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
        }
        {
            // Premium is field 6, with header 0x30 before each long value.
            System.Collections.Generic.List<long> list = obj.Premium;
            if (list != null)
            {
                System.Collections.Generic.List<long>.Enumerator enumerator = list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    long value = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, dest);
                }
            }
        }
        {
            // TicketsWeight is field 7, with header 0x38, and is omitted when 0.
            int value = obj.TicketsWeight;
            if (value != 0)
                {global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);}
            if (value != 0)
                {global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
        }
        {
            // Tickets is a list of int rather than long. It is written as field 8 with header 0x40
            // per element, using WriteInt32.
            System.Collections.Generic.List<int> list = obj.Tickets;
            if (list != null)
            {
                System.Collections.Generic.List<int>.Enumerator enumerator = list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    int value = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
                }
            }
        }
        {
            // ResourceWeight is field 9, with header 0x48, and is omitted when 0.
            int value = obj.ResourceWeight;
            if (value != 0)
                {global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);}
            if (value != 0)
                {global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
        }
        {
            // ResourceUid is field 10, a string with header 0x52, and is omitted when null.
            string value = obj.ResourceUid;
            if (value != null)
                {global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);}
            if (value != null)
                {global::ProtoBuf.ProtoWriter.WriteString(value, dest);}
        }
        {
            // ResourceAmount is field 11, with header 0x58 before each long value.
            System.Collections.Generic.List<long> list = obj.ResourceAmount;
            if (list != null)
            {
                System.Collections.Generic.List<long>.Enumerator enumerator = list.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    long value = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt64(value, dest);
                }
            }
        }
        {
            // RareItemWeight is field 12, with header 0x60, and is omitted when 0.
            int value = obj.RareItemWeight;
            if (value != 0)
                {global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);}
            if (value != 0)
                {global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
        }
        {
            // RareItemAmount is a single int, unlike ResourceAmount which is a list. It is field
            // 13 with header 0x68.
            int value = obj.RareItemAmount;
            if (value != 0)
                {global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);}
            if (value != 0)
                {global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);}
        }
        {
            // RareItemUid is field 14, a string with header 0x72, and is the last field written.
            string value = obj.RareItemUid;
            if (value != null)
                {global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);}
            if (value != null)
                {global::ProtoBuf.ProtoWriter.WriteString(value, dest);}
        }
    }

    /// <summary>
    /// Fills a GiftRewardConfig with the merge loop. The four numeric lists (Regular, Premium,
    /// Tickets, ResourceAmount) each accept both packed and unpacked input and append to any
    /// existing list.
    /// </summary>
    private static global::PBConfig.GiftRewardConfig Read(global::PBConfig.GiftRewardConfig __pb__obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            string item;
            switch (num)
            {
                case 1: // Uid
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // Uid keeps its current value when ReadString returns null.
                    item = source.ReadString();
                    if (item != null)
                        __pb__obj.Uid = item;
                    break;
                case 2: // PlayerLevel
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        // Integer fields are assigned directly, so the last occurrence wins.
                        int tmp = source.ReadInt32();
                        __pb__obj.PlayerLevel = tmp;
                    }
                    break;
                case 3: // RegularWeight
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        int tmp = source.ReadInt32();
                        __pb__obj.RegularWeight = tmp;
                    }
                    break;
                case 4: // Regular
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // Regular starts from the existing list, so merged input appends to it.
                    System.Collections.Generic.List<long> __key0 = __pb__obj.Regular;
                    System.Collections.Generic.List<long> __pbn__key0 = __key0;
                    if (__key0 == null)
                        {__key0 = new System.Collections.Generic.List<long>();}
                    // A String wire type here means a packed block of int64 varints; anything else
                    // is one value per header.
                    if (source.WireType != global::ProtoBuf.WireType.String)
                    {
                        int _field = source.FieldNumber;
                        do
                        {
                            __key0.Add(source.ReadInt64());
                        } while (source.TryReadFieldHeader(_field));
                    }
                    else
                    {
                        // Reads packed longs until the block's length is used up. For example, 22
                        // 02 05 07 adds 5 and 7.
                        global::ProtoBuf.SubItemToken __subToken_value = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                            {__key0.Add(source.ReadInt64());}

                        global::ProtoBuf.ProtoReader.EndSubItem(__subToken_value, source);
                    }
                    // Writes Regular back only when the list was created here.
                    __pbn__key0 = __key0 == __pb__obj.Regular ? null : __key0;
                    if (__pbn__key0 != null)
                        __pb__obj.Regular = __key0;
                    break;
                case 5: // PremiumWeight
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        int tmp = source.ReadInt32();
                        __pb__obj.PremiumWeight = tmp;
                    }
                    break;
                case 6: // Premium
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // Premium follows the same dual-encoding read as Regular, using field 6.
                    System.Collections.Generic.List<long> __key1 = __pb__obj.Premium;
                    System.Collections.Generic.List<long> __pbn__key1 = __key1;
                    if (__key1 == null)
                        {__key1 = new System.Collections.Generic.List<long>();}
                    if (source.WireType != global::ProtoBuf.WireType.String)
                    {
                        int _field = source.FieldNumber;
                        do
                        {
                            __key1.Add(source.ReadInt64());
                        } while (source.TryReadFieldHeader(_field));
                    }
                    else
                    {
                        // Packed Premium values are read until the block ends.
                        global::ProtoBuf.SubItemToken __subToken_value = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                            {__key1.Add(source.ReadInt64());}

                        global::ProtoBuf.ProtoReader.EndSubItem(__subToken_value, source);
                    }
                    // Writes Premium back only if it was newly allocated.
                    __pbn__key1 = __key1 == __pb__obj.Premium ? null : __key1;
                    if (__pbn__key1 != null)
                        __pb__obj.Premium = __key1;
                    break;
                case 7: // TicketsWeight
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        int tmp = source.ReadInt32();
                        __pb__obj.TicketsWeight = tmp;
                    }
                    break;
                case 8: // Tickets
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // Tickets holds int values, so both encodings read with ReadInt32.
                    System.Collections.Generic.List<int> __key2 = __pb__obj.Tickets;
                    System.Collections.Generic.List<int> __pbn__key2 = __key2;
                    if (__key2 == null)
                        {__key2 = new System.Collections.Generic.List<int>();}
                    if (source.WireType != global::ProtoBuf.WireType.String)
                    {
                        int _field = source.FieldNumber;
                        do
                        {
                            __key2.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(_field));
                    }
                    else
                    {
                        // Packed Tickets values are read until the block ends.
                        global::ProtoBuf.SubItemToken __subToken_value = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                            {__key2.Add(source.ReadInt32());}

                        global::ProtoBuf.ProtoReader.EndSubItem(__subToken_value, source);
                    }
                    // Writes Tickets back only when it was created here.
                    __pbn__key2 = __key2 == __pb__obj.Tickets ? null : __key2;
                    if (__pbn__key2 != null)
                        __pb__obj.Tickets = __key2;
                    break;
                case 9: // ResourceWeight
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        int tmp = source.ReadInt32();
                        __pb__obj.ResourceWeight = tmp;
                    }
                    break;
                case 10: // ResourceUid
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // ResourceUid keeps its current value on a null read.
                    item = source.ReadString();
                    if (item != null)
                        __pb__obj.ResourceUid = item;
                    break;
                case 11: // ResourceAmount
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // ResourceAmount holds long values and uses the same dual-encoding read as
                    // Regular, for field 11.
                    System.Collections.Generic.List<long> __key3 = __pb__obj.ResourceAmount;
                    System.Collections.Generic.List<long> __pbn__key3 = __key3;
                    if (__key3 == null)
                        {__key3 = new System.Collections.Generic.List<long>();}
                    if (source.WireType != global::ProtoBuf.WireType.String)
                    {
                        int _field = source.FieldNumber;
                        do
                        {
                            __key3.Add(source.ReadInt64());
                        } while (source.TryReadFieldHeader(_field));
                    }
                    else
                    {
                        // Packed ResourceAmount values are read until the block ends.
                        global::ProtoBuf.SubItemToken __subToken_value = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                            {__key3.Add(source.ReadInt64());}

                        global::ProtoBuf.ProtoReader.EndSubItem(__subToken_value, source);
                    }
                    // Writes ResourceAmount back only when the list was newly created.
                    __pbn__key3 = __key3 == __pb__obj.ResourceAmount ? null : __key3;
                    if (__pbn__key3 != null)
                        __pb__obj.ResourceAmount = __key3;
                    break;
                case 12: // RareItemWeight
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        int tmp = source.ReadInt32();
                        __pb__obj.RareItemWeight = tmp;
                    }
                    break;
                case 13: // RareItemAmount
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    {
                        int tmp = source.ReadInt32();
                        __pb__obj.RareItemAmount = tmp;
                    }
                    break;
                case 14: // RareItemUid
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    // RareItemUid keeps its current value on a null read.
                    item = source.ReadString();
                    if (item != null)
                        __pb__obj.RareItemUid = item;
                    break;
                default:
                    // Unknown fields are skipped by wire type, so input with extra fields still
                    // loads.
                    if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
                    source.SkipField();
                    break;
            }
        }
        // An empty message yields a default GiftRewardConfig rather than null.
        if (__pb__obj == null) {__pb__obj = new global::PBConfig.GiftRewardConfig(); global::ProtoBuf.ProtoReader.NoteObject(__pb__obj, source);}
        return __pb__obj;
    }

}
