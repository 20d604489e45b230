public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Reads one ExhibitConfig message field by field and returns it. When obj is non-null, the
        /// decoded values are merged into that instance; when it is null, a fresh instance is
        /// built. Each case handles one field number and matches the wire format it expects:
        /// strings, Fixed32 floats, varint ints, longs and bools, packed or repeated lists, and
        /// nested Price and BuildingUnlockIconsConfig messages decoded by their own Read overloads.
        /// </summary>
        private static global::PBConfig.ExhibitConfig Read(global::PBConfig.ExhibitConfig obj, global::ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            // ReadFieldHeader returns 0 once the current message or stream is exhausted, which
            // ends the loop. A header that has been read must be consumed by its case, or by
            // SkipField in default, before the next header is read.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        // The instance is created lazily on the first field seen, so a
                        // caller-supplied obj is never replaced. NoteObject registers the new
                        // instance with the reader before any of its fields are filled.
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string p_1 = reader.ReadString();
                        // A null result leaves whatever Uid the target already had. A non-null
                        // string, including an empty one, overwrites it. The same rule holds for
                        // every string field below.
                        if (p_1 != null) obj.Uid = p_1;
                        break;
                    case 2:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string p_2 = reader.ReadString();
                        if (p_2 != null) obj.Name = p_2;
                        break;
                    case 3:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string p_3 = reader.ReadString();
                        if (p_3 != null) obj.EmptyPlotPrefab = p_3;
                        break;
                    case 4:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string p_4 = reader.ReadString();
                        if (p_4 != null) obj.ConstructionPrefab = p_4;
                        break;
                    case 5:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // oldList is the list the items go into, and newList remembers the
                        // original reference. Together they decide after the loop whether the
                        // property setter has to be called at all.
                        System.Collections.Generic.List<string> oldList_5 = obj.FinishedPrefabs, newList_5 = oldList_5;
                        // With no existing list, a new one is made. Existing lists are appended to
                        // rather than cleared, so merging into a populated obj adds to its items.
                        if (oldList_5 == null) oldList_5 = new System.Collections.Generic.List<string>();
                        // The field number is captured before the loop because TryReadFieldHeader
                        // compares the next header against it.
                        int fieldNumber_5 = reader.FieldNumber;
                        // The first value's header is already consumed, so do-while reads it
                        // unconditionally. TryReadFieldHeader only advances when the next header
                        // has the same field number; any other header is left for the outer loop.
                        do oldList_5.Add(reader.ReadString());
                        while (reader.TryReadFieldHeader(fieldNumber_5));
                        // If the original list was reused, the reference is unchanged, newList
                        // becomes null and the setter is skipped. Example: FinishedPrefabs null →
                        // new list, oldList ≠ null → assigned. FinishedPrefabs holding 2 items →
                        // appended in place to 2 + n items, no assignment.
                        newList_5 = oldList_5 == newList_5 ? null : oldList_5;
                        if (newList_5 != null) obj.FinishedPrefabs = newList_5;
                        break;
                    case 6:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // ConstructionTimes accepts both encodings of a repeated float, so data
                        // written packed or unpacked decodes to the same list.
                        System.Collections.Generic.List<float> oldList_6 = obj.ConstructionTimes, newList_6 = oldList_6;
                        if (oldList_6 == null) oldList_6 = new System.Collections.Generic.List<float>();
                        // A length-delimited wire type on a float field means a packed block: one
                        // header, one length, then back-to-back 4-byte values.
                        if (reader.WireType == ProtoBuf.WireType.String)
                        {
                            // StartSubItem reads the block length and limits reading to it.
                            // HasSubValue keeps returning true while bytes remain, reading Fixed32
                            // values. EndSubItem then restores the outer limit. Example: length 12
                            // yields three floats.
                            var _knownLength = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Fixed32, reader)) oldList_6.Add(reader.ReadSingle());
                            ProtoBuf.ProtoReader.EndSubItem(_knownLength, reader);
                        }
                        else
                        {
                            // Otherwise every float arrived as its own Fixed32 field occurrence,
                            // read the same way as the repeated strings above.
                            int fieldNumber_6 = reader.FieldNumber;
                            do oldList_6.Add(reader.ReadSingle());
                            while (reader.TryReadFieldHeader(fieldNumber_6));
                        }

                        // The same reuse test as the string list: only a freshly created list is
                        // assigned back to the property.
                        newList_6 = oldList_6 == newList_6 ? null : oldList_6;
                        if (newList_6 != null) obj.ConstructionTimes = newList_6;
                        break;
                    case 7:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string p_7 = reader.ReadString();
                        if (p_7 != null) obj.CurrencyType = p_7;
                        break;
                    case 8:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // Prices holds nested messages, which are never packed. Each element is
                        // its own length-delimited field occurrence.
                        System.Collections.Generic.List<global::PBConfig.Price> oldList_8 = obj.Prices, newList_8 = oldList_8;
                        if (oldList_8 == null) oldList_8 = new System.Collections.Generic.List<global::PBConfig.Price>();
                        int fieldNumber_8 = reader.FieldNumber;
                        do
                        {
                            // The token bounds the reader to this Price's bytes, so the nested
                            // Read stops at the element's end rather than the parent's.
                            var token_8 = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Null is passed as the target, so each element is decoded on its own
                            // rather than merged into an existing Price.
                            global::PBConfig.Price item_8 = Read((global::PBConfig.Price)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token_8, reader);
                            // Items are added in wire order, so list order matches the order of
                            // occurrences in the data.
                            oldList_8.Add(item_8);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber_8));
                        newList_8 = oldList_8 == newList_8 ? null : oldList_8;
                        if (newList_8 != null) obj.Prices = newList_8;
                        break;
                    case 9:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // FastFinishPrices is a repeated int64. A packed block holds varints of
                        // variable width, so HasSubValue checks for a Variant value rather than a
                        // fixed size.
                        System.Collections.Generic.List<long> oldList_9 = obj.FastFinishPrices, newList_9 = oldList_9;
                        if (oldList_9 == null) oldList_9 = new System.Collections.Generic.List<long>();
                        if (reader.WireType == ProtoBuf.WireType.String)
                        {
                            var _knownLength = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) oldList_9.Add(reader.ReadInt64());
                            ProtoBuf.ProtoReader.EndSubItem(_knownLength, reader);
                        }
                        else
                        {
                            int fieldNumber_9 = reader.FieldNumber;
                            do oldList_9.Add(reader.ReadInt64());
                            while (reader.TryReadFieldHeader(fieldNumber_9));
                        }

                        newList_9 = oldList_9 == newList_9 ? null : oldList_9;
                        if (newList_9 != null) obj.FastFinishPrices = newList_9;
                        break;
                    case 10:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // PicSlots reads as 32-bit ints with the same packed-or-repeated handling
                        // as the long lists.
                        System.Collections.Generic.List<int> oldList_10 = obj.PicSlots, newList_10 = oldList_10;
                        if (oldList_10 == null) oldList_10 = new System.Collections.Generic.List<int>();
                        if (reader.WireType == ProtoBuf.WireType.String)
                        {
                            var _knownLength = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) oldList_10.Add(reader.ReadInt32());
                            ProtoBuf.ProtoReader.EndSubItem(_knownLength, reader);
                        }
                        else
                        {
                            int fieldNumber_10 = reader.FieldNumber;
                            do oldList_10.Add(reader.ReadInt32());
                            while (reader.TryReadFieldHeader(fieldNumber_10));
                        }

                        newList_10 = oldList_10 == newList_10 ? null : oldList_10;
                        if (newList_10 != null) obj.PicSlots = newList_10;
                        break;
                    case 11:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // Booleans are assigned unconditionally, so a field present with value
                        // false still overwrites a true already on obj.
                        bool val_11 = reader.ReadBoolean();
                        obj.HideFromShop = val_11;
                        break;
                    case 12:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string p_12 = reader.ReadString();
                        if (p_12 != null) obj.CollectCurrencyType = p_12;
                        break;
                    case 13:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // CollectTimes is another packed-or-repeated Fixed32 float list, with the
                        // same reuse and assignment rule.
                        System.Collections.Generic.List<float> oldList_13 = obj.CollectTimes, newList_13 = oldList_13;
                        if (oldList_13 == null) oldList_13 = new System.Collections.Generic.List<float>();
                        if (reader.WireType == ProtoBuf.WireType.String)
                        {
                            var _knownLength = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Fixed32, reader)) oldList_13.Add(reader.ReadSingle());
                            ProtoBuf.ProtoReader.EndSubItem(_knownLength, reader);
                        }
                        else
                        {
                            int fieldNumber_13 = reader.FieldNumber;
                            do oldList_13.Add(reader.ReadSingle());
                            while (reader.TryReadFieldHeader(fieldNumber_13));
                        }

                        newList_13 = oldList_13 == newList_13 ? null : oldList_13;
                        if (newList_13 != null) obj.CollectTimes = newList_13;
                        break;
                    case 14:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // CollectAmounts and MuseumValues below both read varint longs, exactly
                        // like FastFinishPrices.
                        System.Collections.Generic.List<long> oldList_14 = obj.CollectAmounts, newList_14 = oldList_14;
                        if (oldList_14 == null) oldList_14 = new System.Collections.Generic.List<long>();
                        if (reader.WireType == ProtoBuf.WireType.String)
                        {
                            var _knownLength = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) oldList_14.Add(reader.ReadInt64());
                            ProtoBuf.ProtoReader.EndSubItem(_knownLength, reader);
                        }
                        else
                        {
                            int fieldNumber_14 = reader.FieldNumber;
                            do oldList_14.Add(reader.ReadInt64());
                            while (reader.TryReadFieldHeader(fieldNumber_14));
                        }

                        newList_14 = oldList_14 == newList_14 ? null : oldList_14;
                        if (newList_14 != null) obj.CollectAmounts = newList_14;
                        break;
                    case 15:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        System.Collections.Generic.List<long> oldList_15 = obj.MuseumValues, newList_15 = oldList_15;
                        if (oldList_15 == null) oldList_15 = new System.Collections.Generic.List<long>();
                        if (reader.WireType == ProtoBuf.WireType.String)
                        {
                            var _knownLength = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) oldList_15.Add(reader.ReadInt64());
                            ProtoBuf.ProtoReader.EndSubItem(_knownLength, reader);
                        }
                        else
                        {
                            int fieldNumber_15 = reader.FieldNumber;
                            do oldList_15.Add(reader.ReadInt64());
                            while (reader.TryReadFieldHeader(fieldNumber_15));
                        }

                        newList_15 = oldList_15 == newList_15 ? null : oldList_15;
                        if (newList_15 != null) obj.MuseumValues = newList_15;
                        break;
                    case 16:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string p_16 = reader.ReadString();
                        if (p_16 != null) obj.FlavorText = p_16;
                        break;
                    case 17:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // Stats, Tags, UpgradeThumbnails and CompleteFlavorText are string lists.
                        // Strings are length-delimited and cannot be packed, so only the repeated
                        // form is read.
                        System.Collections.Generic.List<string> oldList_17 = obj.Stats, newList_17 = oldList_17;
                        if (oldList_17 == null) oldList_17 = new System.Collections.Generic.List<string>();
                        int fieldNumber_17 = reader.FieldNumber;
                        do oldList_17.Add(reader.ReadString());
                        while (reader.TryReadFieldHeader(fieldNumber_17));
                        newList_17 = oldList_17 == newList_17 ? null : oldList_17;
                        if (newList_17 != null) obj.Stats = newList_17;
                        break;
                    case 18:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // Int32 fields are assigned directly. A field that is absent from the data
                        // leaves the current value on obj.
                        int val_18 = reader.ReadInt32();
                        obj.Type = val_18;
                        break;
                    case 19:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        System.Collections.Generic.List<string> oldList_19 = obj.Tags, newList_19 = oldList_19;
                        if (oldList_19 == null) oldList_19 = new System.Collections.Generic.List<string>();
                        int fieldNumber_19 = reader.FieldNumber;
                        do oldList_19.Add(reader.ReadString());
                        while (reader.TryReadFieldHeader(fieldNumber_19));
                        newList_19 = oldList_19 == newList_19 ? null : oldList_19;
                        if (newList_19 != null) obj.Tags = newList_19;
                        break;
                    case 20:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        int val_20 = reader.ReadInt32();
                        obj.ShopOrder = val_20;
                        break;
                    case 21:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string p_21 = reader.ReadString();
                        if (p_21 != null) obj.Thumbnail = p_21;
                        break;
                    case 22:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string p_22 = reader.ReadString();
                        if (p_22 != null) obj.Prefab = p_22;
                        break;
                    case 23:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // UnlockIcons follows the Price pattern: every element is a bounded nested
                        // message decoded through the BuildingUnlockIconsConfig overload.
                        System.Collections.Generic.List<global::PBConfig.BuildingUnlockIconsConfig> oldList_23 = obj.UnlockIcons, newList_23 = oldList_23;
                        if (oldList_23 == null) oldList_23 = new System.Collections.Generic.List<global::PBConfig.BuildingUnlockIconsConfig>();
                        int fieldNumber_23 = reader.FieldNumber;
                        do
                        {
                            var token_23 = ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::PBConfig.BuildingUnlockIconsConfig item_23 = Read((global::PBConfig.BuildingUnlockIconsConfig)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token_23, reader);
                            oldList_23.Add(item_23);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber_23));
                        newList_23 = oldList_23 == newList_23 ? null : oldList_23;
                        if (newList_23 != null) obj.UnlockIcons = newList_23;
                        break;
                    case 24:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        string p_24 = reader.ReadString();
                        if (p_24 != null) obj.LevelName = p_24;
                        break;
                    case 25:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        System.Collections.Generic.List<string> oldList_25 = obj.UpgradeThumbnails, newList_25 = oldList_25;
                        if (oldList_25 == null) oldList_25 = new System.Collections.Generic.List<string>();
                        int fieldNumber_25 = reader.FieldNumber;
                        do oldList_25.Add(reader.ReadString());
                        while (reader.TryReadFieldHeader(fieldNumber_25));
                        newList_25 = oldList_25 == newList_25 ? null : oldList_25;
                        if (newList_25 != null) obj.UpgradeThumbnails = newList_25;
                        break;
                    case 26:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        System.Collections.Generic.List<string> oldList_26 = obj.CompleteFlavorText, newList_26 = oldList_26;
                        if (oldList_26 == null) oldList_26 = new System.Collections.Generic.List<string>();
                        int fieldNumber_26 = reader.FieldNumber;
                        do oldList_26.Add(reader.ReadString());
                        while (reader.TryReadFieldHeader(fieldNumber_26));
                        newList_26 = oldList_26 == newList_26 ? null : oldList_26;
                        if (newList_26 != null) obj.CompleteFlavorText = newList_26;
                        break;
                    case 27:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        int val_27 = reader.ReadInt32();
                        obj.DownloadPriority = val_27;
                        break;
                    // Unknown field numbers still trigger lazy creation and are then skipped by
                    // their wire type. Data carrying fields this reader does not map still
                    // decodes.
                    default:
                        if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // SkipField consumes the payload of the header just read. Without it the
                        // next ReadFieldHeader would start mid-value.
                        reader.SkipField();
                        break;
                }
            // A message with no fields, or one made only of skipped fields, still returns a
            // non-null instance, so callers never get null back.
            if (obj == null) { obj = new global::PBConfig.ExhibitConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
            return obj;
        }


        /// <summary>
        /// Writes every mapped ExplorerBuildingConfig property in ascending field number order, 1
        /// to 27. Its field numbers differ from ExhibitConfig's: EmptyPlotPrefab is 17 here but 3
        /// there, so numbers cannot be carried between the two types.
        /// </summary>
        private static void Write(global::PBConfig.ExplorerBuildingConfig obj, ProtoBuf.ProtoWriter writer) {
            // The runtime type must match exactly. A subclass throws through
            // ThrowUnexpectedSubtype instead of being written with only the base fields.
            if (ReferenceEquals(obj.GetType(), typeof(global::PBConfig.ExplorerBuildingConfig))) ; else ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.ExplorerBuildingConfig), obj.GetType());
            // A null string writes nothing, while an empty string writes a header and a zero
            // length. A reader can tell the two apart only by whether the field is present.
            string val_1 = obj.Uid;
            if (val_1 != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(val_1, writer);
                }
            string val_2 = obj.Name;
            if (val_2 != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(val_2, writer);
                }
            string val_3 = obj.ConstructionPrefab;
            if (val_3 != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(val_3, writer);
                }
            // A null list writes nothing, and so does an empty one. Both read back as an absent
            // field.
            System.Collections.Generic.List<string> val_4 = obj.FinishedPrefabs;
            if (val_4 != null) {
                    // Every element gets its own header with field number 4, so the list is
                    // written in the repeated form, never packed. A list with 3 strings produces 3
                    // field occurrences.
                    foreach (string val_5 in val_4)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                        ProtoBuf.ProtoWriter.WriteString(val_5, writer);
                    }
                }
            // Each float is written as Fixed32, costing 4 bytes plus its header per element,
            // whatever its value.
            System.Collections.Generic.List<float> val_6 = obj.ConstructionTimes;
            if (val_6 != null) {
                    foreach (float val_7 in val_6)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, writer);
                        ProtoBuf.ProtoWriter.WriteSingle(val_7, writer);
                    }
                }
            string val_8 = obj.CurrencyType;
            if (val_8 != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(val_8, writer);
                }
            // Prices elements are written as nested messages under field 7, each wrapped in its
            // own length-prefixed sub-item.
            System.Collections.Generic.List<global::PBConfig.Price> val_9 = obj.Prices;
            if (val_9 != null) {
                    foreach (global::PBConfig.Price val_10 in val_9)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
                        // StartSubItem opens a length-prefixed region for this element, and
                        // EndSubItem closes it with the token. Header, start, Write and end must
                        // stay in this order for the length prefix to cover exactly the element's
                        // bytes.
                        ProtoBuf.SubItemToken val_12 = ProtoBuf.ProtoWriter.StartSubItem(val_10, writer);
                        // Overload resolution picks the Price Write, which performs its own
                        // exact-type check on each element.
                        Write(val_10, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(val_12, writer);
                    }
                }
            // Longs are written as plain varints, not zigzag. Small non-negative values are short;
            // any negative value takes the full ten bytes.
            System.Collections.Generic.List<long> val_13 = obj.FastFinishPrices;
            if (val_13 != null) {
                    foreach (long val_14 in val_13)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                        ProtoBuf.ProtoWriter.WriteInt64(val_14, writer);
                    }
                }
            System.Collections.Generic.List<long> val_15 = obj.MuseumValues;
            if (val_15 != null) {
                    foreach (long val_16 in val_15)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                        ProtoBuf.ProtoWriter.WriteInt64(val_16, writer);
                    }
                }
            // NumberOfVisits writes each int as an unpacked varint under field 10.
            System.Collections.Generic.List<int> val_17 = obj.NumberOfVisits;
            if (val_17 != null) {
                    foreach (int val_18 in val_17)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
                        ProtoBuf.ProtoWriter.WriteInt32(val_18, writer);
                    }
                }
            // Scalars equal to zero are omitted. Reading such a message back gives the property's
            // default rather than an explicit 0 taken from the data.
            int val_19 = obj.PercentageOfFB;
            if (val_19 != 0) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(val_19, writer);
                }
            int val_20 = obj.PercentageOfFav;
            if (val_20 != 0) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(val_20, writer);
                }
            float val_21 = obj.JourneyTime;
            // The comparison uses float equality: 0f and -0f are both omitted, while NaN is not
            // equal to 0f and is written.
            if (val_21 != 0f) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Fixed32, writer);
                    ProtoBuf.ProtoWriter.WriteSingle(val_21, writer);
                }
            string val_22 = obj.NPCId;
            if (val_22 != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(val_22, writer);
                }
            string val_23 = obj.FlavorText;
            if (val_23 != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(val_23, writer);
                }
            System.Collections.Generic.List<string> val_24 = obj.Stats;
            if (val_24 != null) {
                    foreach (string val_25 in val_24)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, writer);
                        ProtoBuf.ProtoWriter.WriteString(val_25, writer);
                    }
                }
            string val_26 = obj.EmptyPlotPrefab;
            if (val_26 != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(val_26, writer);
                }
            // Type is omitted when 0, like the other int scalars. A value of 0 and an unset value
            // look the same on the wire.
            int val_27 = obj.Type;
            if (val_27 != 0) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(val_27, writer);
                }
            System.Collections.Generic.List<string> val_28 = obj.Tags;
            if (val_28 != null) {
                    foreach (string val_29 in val_28)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, writer);
                        ProtoBuf.ProtoWriter.WriteString(val_29, writer);
                    }
                }
            // PlayerXP follows the same unpacked varint pattern as NumberOfVisits, under field 20.
            System.Collections.Generic.List<int> val_30 = obj.PlayerXP;
            if (val_30 != null) {
                    foreach (int val_31 in val_30)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, writer);
                        ProtoBuf.ProtoWriter.WriteInt32(val_31, writer);
                    }
                }
            string val_32 = obj.Prefab;
            if (val_32 != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(val_32, writer);
                }
            System.Collections.Generic.List<string> val_33 = obj.RewardIcons;
            if (val_33 != null) {
                    foreach (string val_34 in val_33)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, writer);
                        ProtoBuf.ProtoWriter.WriteString(val_34, writer);
                    }
                }
            // CooldownTime is an int scalar, skipped when 0 and otherwise written as a varint
            // under field 23.
            int val_35 = obj.CooldownTime;
            if (val_35 != 0) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(val_35, writer);
                }
            // UnlockIcons elements go through the BuildingUnlockIconsConfig Write, each inside its
            // own sub-item under field 24, mirroring the Prices handling.
            System.Collections.Generic.List<global::PBConfig.BuildingUnlockIconsConfig> val_36 = obj.UnlockIcons;
            if (val_36 != null) {
                    foreach (global::PBConfig.BuildingUnlockIconsConfig val_37 in val_36)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken val_39 = ProtoBuf.ProtoWriter.StartSubItem(val_37, writer);
                        Write(val_37, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(val_39, writer);
                    }
                }
            System.Collections.Generic.List<string> val_40 = obj.UpgradeThumbnails;
            if (val_40 != null) {
                    foreach (string val_41 in val_40)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.String, writer);
                        ProtoBuf.ProtoWriter.WriteString(val_41, writer);
                    }
                }
            // ExhibitUid is a single string under field 26 and, like the other strings, is written
            // only when non-null.
            string val_42 = obj.ExhibitUid;
            if (val_42 != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(val_42, writer);
                }
            // CompleteFlavorText is written last. Each string is its own occurrence of field 27,
            // keeping the ascending field order of the whole message.
            System.Collections.Generic.List<string> val_43 = obj.CompleteFlavorText;
            if (val_43 != null) {
                    foreach (string val_44 in val_43)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.String, writer);
                        ProtoBuf.ProtoWriter.WriteString(val_44, writer);
                    }
                }
        }

}
