/*
 * Converts a camera configuration object to and from the protobuf wire format using protobuf-net's
 * low-level ProtoWriter and ProtoReader. Write emits fields 1 to 24 in ascending order. It leaves
 * out null strings, null lists and a zero Order, and it hands each Price element to the Price
 * overload of Write as a nested message. Read loops over incoming field headers and creates the
 * target object on the first field it sees. It appends repeated values to any lists the object
 * already holds and accepts both packed and unpacked encodings for repeated numbers. It skips
 * unknown fields and returns an empty object when the message has no fields, so Write's output
 * round-trips through Read.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE0079, IDE1006
using ProtoBuf;

public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Serializes one CameraConfig into dest field by field, with no message length of its own; the
    /// caller frames it. The value must be non-null, because value.GetType() is called first and
    /// would throw a NullReferenceException on null.
    /// </summary>
    private static void Write(global::PBConfig.CameraConfig value, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact CameraConfig type is accepted. A derived instance throws here, because
        // this writer knows only the base fields and would silently drop anything a subtype adds.
        if (value.GetType() != typeof(global::PBConfig.CameraConfig)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.CameraConfig), value.GetType());
        global::PBConfig.CameraConfig obj = value;
        {
            // Field 1 is a length-delimited string. A null Uid writes nothing, so Read never
            // touches Uid. An empty string is still written as a header followed by a zero length.
            string val = obj.Uid;
            if (val != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            // Name (field 2) and Prefab (field 3) follow the same rule: null means the field is
            // omitted.
            string val = obj.Name;
            if (val != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            string val = obj.Prefab;
            if (val != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            // Field 4 is repeated once per list element rather than written as one packed block. A
            // null list and an empty list therefore produce identical bytes, and a null element
            // would be passed straight to the Price writer.
            global::System.Collections.Generic.List<global::PBConfig.Price> val = obj.ZoomPrices;
            if (val is not null)
            {
                foreach (global::PBConfig.Price item in val)
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                    // StartSubItem returns a token that EndSubItem uses to close the nested
                    // message and fix up its length prefix. The two calls must stay paired around
                    // the inner write, in this order, or the framing of every later field is
                    // corrupted.
                    var tok = ProtoWriter.StartSubItem(item, dest);
                    // This recursion resolves by overload to the Price writer, which writes only
                    // the Price's own fields inside the sub-item opened above.
                    PBConfigSerializer.Write(item, dest);
                    ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        {
            // StabilityPrices goes out as field 5, element by element, with the same sub-item
            // bracketing as field 4.
            global::System.Collections.Generic.List<global::PBConfig.Price> val = obj.StabilityPrices;
            if (val is not null)
            {
                foreach (global::PBConfig.Price item in val)
                {
                    ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                    var tok = ProtoWriter.StartSubItem(item, dest);
                    PBConfigSerializer.Write(item, dest);
                    ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        {
            // CapacityPrices goes out as field 6, with the same per-element nested messages as
            // fields 4 and 5.
            global::System.Collections.Generic.List<global::PBConfig.Price> val = obj.CapacityPrices;
            if (val is not null)
            {
                foreach (global::PBConfig.Price item in val)
                {
                    ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                    var tok = ProtoWriter.StartSubItem(item, dest);
                    PBConfigSerializer.Write(item, dest);
                    ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        {
            // Floats are written unpacked: each element gets its own field-7 header and 4 fixed
            // bytes. For example, a list of two floats costs 2 × (1 header byte + 4 bytes) = 10
            // bytes. Read accepts this form and the packed form.
            global::System.Collections.Generic.List<float> val = obj.ZoomUpgrades;
            if (val is not null)
            {
                foreach (float item in val)
                {
                    ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, dest);
                    ProtoWriter.WriteSingle(item, dest);
                }
            }
        }
        {
            // Field 8 uses the same unpacked Fixed32 layout as field 7.
            global::System.Collections.Generic.List<float> val = obj.StabilityUpgrades;
            if (val is not null)
            {
                foreach (float item in val)
                {
                    ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, dest);
                    ProtoWriter.WriteSingle(item, dest);
                }
            }
        }
        {
            // Integers are written as unpacked varints under field 9. A small value such as 3
            // takes one byte after the header, while any negative value takes ten bytes, as
            // standard protobuf int32 encoding sign-extends to 64 bits.
            global::System.Collections.Generic.List<int> val = obj.CapacityUpgrades;
            if (val is not null)
            {
                foreach (int item in val)
                {
                    ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
            }
        }
        {
            // Fields 10, 11 and 12 repeat the unpacked float layout for the three time lists.
            global::System.Collections.Generic.List<float> val = obj.ZoomUpgradeTimes;
            if (val is not null)
            {
                foreach (float item in val)
                {
                    ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, dest);
                    ProtoWriter.WriteSingle(item, dest);
                }
            }
        }
        {
            // Field 11 gets a header before every element, so a list of n floats writes n headers.
            global::System.Collections.Generic.List<float> val = obj.StabilityUpgradeTimes;
            if (val is not null)
            {
                foreach (float item in val)
                {
                    ProtoWriter.WriteFieldHeader(11, WireType.Fixed32, dest);
                    ProtoWriter.WriteSingle(item, dest);
                }
            }
        }
        {
            // Field 12 is the last float list. The remaining repeated fields are integers.
            global::System.Collections.Generic.List<float> val = obj.CapacityUpgradeTimes;
            if (val is not null)
            {
                foreach (float item in val)
                {
                    ProtoWriter.WriteFieldHeader(12, WireType.Fixed32, dest);
                    ProtoWriter.WriteSingle(item, dest);
                }
            }
        }
        {
            // Fields 13 to 15 are unpacked int32 varint lists with the same null-means-absent rule
            // as field 9.
            global::System.Collections.Generic.List<int> val = obj.ZoomInstantFinishPrices;
            if (val is not null)
            {
                foreach (int item in val)
                {
                    ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
            }
        }
        {
            // Field 14 mirrors field 13 with its own field number.
            global::System.Collections.Generic.List<int> val = obj.StabilityInstantFinishPrices;
            if (val is not null)
            {
                foreach (int item in val)
                {
                    ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
            }
        }
        {
            // Field 15 follows the same per-element varint layout.
            global::System.Collections.Generic.List<int> val = obj.CapacityInstantFinishPrices;
            if (val is not null)
            {
                foreach (int item in val)
                {
                    ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
            }
        }
        {
            // Fields 16 to 18 close the integer lists. Their reading side accepts packed or
            // unpacked input just like the earlier ones.
            global::System.Collections.Generic.List<int> val = obj.ZoomPlayerXP;
            if (val is not null)
            {
                foreach (int item in val)
                {
                    ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
            }
        }
        {
            // Field 17 writes one varint per element, each with its own header.
            global::System.Collections.Generic.List<int> val = obj.StabilityPlayerXP;
            if (val is not null)
            {
                foreach (int item in val)
                {
                    ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
            }
        }
        {
            // Field 18 is written the same way. The remaining fields are single values.
            global::System.Collections.Generic.List<int> val = obj.CapacityPlayerXP;
            if (val is not null)
            {
                foreach (int item in val)
                {
                    ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
            }
        }
        {
            // Fields 19 to 23 are optional strings. Each is written only when non-null, so an
            // unset string and an absent field are the same on the wire.
            string val = obj.Thumbnail;
            if (val != null)
            {
                ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            // IslandUid uses field 20 and the same null-skipping as the other strings.
            string val = obj.IslandUid;
            if (val != null)
            {
                ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            // ZoomDescription uses field 21 and is omitted when null.
            string val = obj.ZoomDescription;
            if (val != null)
            {
                ProtoWriter.WriteFieldHeader(21, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            // ZoomThumbnail uses field 22 and is omitted when null.
            string val = obj.ZoomThumbnail;
            if (val != null)
            {
                ProtoWriter.WriteFieldHeader(22, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            // TitleImage uses field 23 and is omitted when null.
            string val = obj.TitleImage;
            if (val != null)
            {
                ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            // Order is skipped when it equals 0, so 0 and "not present" cannot be told apart on
            // the wire. After Read, Order keeps whatever value the object held before reading.
            int val = obj.Order;
            if (val != default(int))
            {
                ProtoWriter.WriteFieldHeader(24, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }
    }
    /// <summary>
    /// Deserializes fields into value, or into a new CameraConfig when value is null, and returns
    /// that instance. Passing an existing object merges into it: scalar fields found in the stream
    /// overwrite, and list fields are appended to.
    /// </summary>
    private static global::PBConfig.CameraConfig Read(global::PBConfig.CameraConfig value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader yields 0 at the end of the current message or stream, which ends the
        // loop. Any positive number is dispatched by the switch, and numbers with no case of their
        // own fall through to the default branch.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // Every case repeats this lazy creation, so an object exists before any
                    // property is set, whichever field arrives first. NoteObject records the new
                    // instance with the reader.
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // A string field overwrites the property. If field 1 appears twice, the
                        // later value wins.
                        string val = source.ReadString();
                        // The null guard keeps the existing Uid whenever ReadString gives back
                        // null.
                        if (val != null) value.Uid = val;
                    }
                    break;
                case 2:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        string val = source.ReadString();
                        // Name is assigned only when a non-null string comes back, matching the
                        // Uid case.
                        if (val != null) value.Name = val;
                    }
                    break;
                case 3:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        string val = source.ReadString();
                        // Prefab uses the same overwrite rule, so a repeated field 3 keeps its
                        // last value.
                        if (val != null) value.Prefab = val;
                    }
                    break;
                case 4:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Incoming Price items are appended to the existing list rather than
                        // replacing it. For example, if ZoomPrices already holds 2 items and the
                        // stream carries 3 field-4 entries, the result holds 5.
                        var oldVal = value.ZoomPrices;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<global::PBConfig.Price>();
                        // The current field number (4) is captured so that TryReadFieldHeader
                        // consumes the next header only if it is also field 4. Runs of adjacent
                        // entries are read in one pass, while a later, non-adjacent field 4
                        // re-enters through the switch and still appends.
                        int read = source.FieldNumber;
                        do
                        {
                            // Each element is a length-delimited sub-message. The token confines
                            // the nested Read to that element's bytes and must be handed back to
                            // EndSubItem.
                            var tok = ProtoReader.StartSubItem(source);
                            // Passing default(Price), which is null for a reference type, makes
                            // the Price reader build a fresh instance for every element instead of
                            // merging into a shared one.
                            var item = PBConfigSerializer.Read(default(global::PBConfig.Price), source);
                            ProtoReader.EndSubItem(tok, source);
                            newVal.Add(item);
                        } while (source.TryReadFieldHeader(read));
                        // When the list already existed, it was filled in place and the setter is
                        // not called. Here break leaves the switch, with the same effect as the
                        // break after the block.
                        if (ReferenceEquals(oldVal, newVal)) break;
                        // A new list is assigned only when the property was null beforehand.
                        value.ZoomPrices = newVal;
                    }
                    break;
                case 5:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Field 5 merges into StabilityPrices exactly as field 4 merges into
                        // ZoomPrices.
                        var oldVal = value.StabilityPrices;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<global::PBConfig.Price>();
                        // The captured field number 5 limits the do-while to consecutive field-5
                        // headers.
                        int read = source.FieldNumber;
                        do
                        {
                            var tok = ProtoReader.StartSubItem(source);
                            var item = PBConfigSerializer.Read(default(global::PBConfig.Price), source);
                            ProtoReader.EndSubItem(tok, source);
                            newVal.Add(item);
                        } while (source.TryReadFieldHeader(read));
                        if (ReferenceEquals(oldVal, newVal)) break;
                        value.StabilityPrices = newVal;
                    }
                    break;
                case 6:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Field 6 appends to CapacityPrices, creating the list only when the
                        // property is null.
                        var oldVal = value.CapacityPrices;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<global::PBConfig.Price>();
                        // The captured field number 6 keeps the loop on consecutive field-6
                        // entries.
                        int read = source.FieldNumber;
                        do
                        {
                            var tok = ProtoReader.StartSubItem(source);
                            var item = PBConfigSerializer.Read(default(global::PBConfig.Price), source);
                            ProtoReader.EndSubItem(tok, source);
                            newVal.Add(item);
                        } while (source.TryReadFieldHeader(read));
                        if (ReferenceEquals(oldVal, newVal)) break;
                        value.CapacityPrices = newVal;
                    }
                    break;
                case 7:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Float lists are also merged: existing elements are kept and new ones are
                        // added after them.
                        var oldVal = value.ZoomUpgrades;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<float>();
                        // A String wire type marks a packed block: one header followed by a length
                        // and back-to-back values. For example, a field-7 block of length 8 holds
                        // two 4-byte floats, and both are added.
                        if (source.WireType == WireType.String)
                        {
                            var tok = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Fixed32, source)) newVal.Add(source.ReadSingle());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        else
                        {
                            // This is the unpacked form produced by Write: one float per header.
                            // After each value the field number is re-read, and the loop continues
                            // while the next header repeats field 7.
                            int read = 0;
                            do
                            {
                                newVal.Add(source.ReadSingle());
                                read = source.FieldNumber;
                            } while (source.TryReadFieldHeader(read));
                        }
                        // As with the Price lists, an existing list was filled in place, so the
                        // setter is skipped.
                        if (ReferenceEquals(oldVal, newVal)) break;
                        value.ZoomUpgrades = newVal;
                    }
                    break;
                case 8:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Field 8 accepts the same packed or unpacked float forms as field 7.
                        var oldVal = value.StabilityUpgrades;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<float>();
                        // A packed field 8 holds back-to-back 4-byte floats inside a single
                        // length-delimited block.
                        if (source.WireType == WireType.String)
                        {
                            var tok = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Fixed32, source)) newVal.Add(source.ReadSingle());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        else
                        {
                            // The unpacked branch keeps reading while the following header is
                            // again field 8.
                            int read = 0;
                            do
                            {
                                newVal.Add(source.ReadSingle());
                                read = source.FieldNumber;
                            } while (source.TryReadFieldHeader(read));
                        }
                        if (ReferenceEquals(oldVal, newVal)) break;
                        value.StabilityUpgrades = newVal;
                    }
                    break;
                case 9:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Integer lists use the same two forms, but packed entries are varints
                        // rather than fixed 4-byte values.
                        var oldVal = value.CapacityUpgrades;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<int>();
                        // In a packed integer block each value has its own varint length, so the
                        // count of elements cannot be derived from the block length alone.
                        if (source.WireType == WireType.String)
                        {
                            var tok = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source)) newVal.Add(source.ReadInt32());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        else
                        {
                            // The unpacked branch reads one varint per header, which is what Write
                            // produces.
                            int read = 0;
                            do
                            {
                                newVal.Add(source.ReadInt32());
                                read = source.FieldNumber;
                            } while (source.TryReadFieldHeader(read));
                        }
                        if (ReferenceEquals(oldVal, newVal)) break;
                        value.CapacityUpgrades = newVal;
                    }
                    break;
                case 10:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Field 10 reads floats into ZoomUpgradeTimes in either packed or unpacked
                        // form.
                        var oldVal = value.ZoomUpgradeTimes;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<float>();
                        if (source.WireType == WireType.String)
                        {
                            var tok = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Fixed32, source)) newVal.Add(source.ReadSingle());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        else
                        {
                            // Consecutive unpacked field-10 entries are collected in this loop. A
                            // later, separate run appends through the switch again.
                            int read = 0;
                            do
                            {
                                newVal.Add(source.ReadSingle());
                                read = source.FieldNumber;
                            } while (source.TryReadFieldHeader(read));
                        }
                        if (ReferenceEquals(oldVal, newVal)) break;
                        value.ZoomUpgradeTimes = newVal;
                    }
                    break;
                case 11:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Field 11 merges into StabilityUpgradeTimes like the other float lists.
                        var oldVal = value.StabilityUpgradeTimes;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<float>();
                        if (source.WireType == WireType.String)
                        {
                            var tok = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Fixed32, source)) newVal.Add(source.ReadSingle());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        else
                        {
                            int read = 0;
                            do
                            {
                                newVal.Add(source.ReadSingle());
                                read = source.FieldNumber;
                            } while (source.TryReadFieldHeader(read));
                        }
                        if (ReferenceEquals(oldVal, newVal)) break;
                        value.StabilityUpgradeTimes = newVal;
                    }
                    break;
                case 12:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Field 12 appends to CapacityUpgradeTimes, creating the list only when
                        // the property is null.
                        var oldVal = value.CapacityUpgradeTimes;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<float>();
                        if (source.WireType == WireType.String)
                        {
                            var tok = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Fixed32, source)) newVal.Add(source.ReadSingle());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        else
                        {
                            int read = 0;
                            do
                            {
                                newVal.Add(source.ReadSingle());
                                read = source.FieldNumber;
                            } while (source.TryReadFieldHeader(read));
                        }
                        if (ReferenceEquals(oldVal, newVal)) break;
                        value.CapacityUpgradeTimes = newVal;
                    }
                    break;
                case 13:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Fields 13 to 18 are integer lists decoded the same way as field 9.
                        var oldVal = value.ZoomInstantFinishPrices;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<int>();
                        if (source.WireType == WireType.String)
                        {
                            var tok = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source)) newVal.Add(source.ReadInt32());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        else
                        {
                            int read = 0;
                            do
                            {
                                newVal.Add(source.ReadInt32());
                                read = source.FieldNumber;
                            } while (source.TryReadFieldHeader(read));
                        }
                        if (ReferenceEquals(oldVal, newVal)) break;
                        value.ZoomInstantFinishPrices = newVal;
                    }
                    break;
                case 14:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Field 14 appends varints to StabilityInstantFinishPrices in either
                        // encoding.
                        var oldVal = value.StabilityInstantFinishPrices;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<int>();
                        if (source.WireType == WireType.String)
                        {
                            var tok = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source)) newVal.Add(source.ReadInt32());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        else
                        {
                            int read = 0;
                            do
                            {
                                newVal.Add(source.ReadInt32());
                                read = source.FieldNumber;
                            } while (source.TryReadFieldHeader(read));
                        }
                        if (ReferenceEquals(oldVal, newVal)) break;
                        value.StabilityInstantFinishPrices = newVal;
                    }
                    break;
                case 15:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Field 15 appends varints to CapacityInstantFinishPrices in either
                        // encoding.
                        var oldVal = value.CapacityInstantFinishPrices;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<int>();
                        if (source.WireType == WireType.String)
                        {
                            var tok = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source)) newVal.Add(source.ReadInt32());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        else
                        {
                            int read = 0;
                            do
                            {
                                newVal.Add(source.ReadInt32());
                                read = source.FieldNumber;
                            } while (source.TryReadFieldHeader(read));
                        }
                        if (ReferenceEquals(oldVal, newVal)) break;
                        value.CapacityInstantFinishPrices = newVal;
                    }
                    break;
                case 16:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Field 16 merges into ZoomPlayerXP, keeping any values the object already
                        // held.
                        var oldVal = value.ZoomPlayerXP;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<int>();
                        if (source.WireType == WireType.String)
                        {
                            var tok = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source)) newVal.Add(source.ReadInt32());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        else
                        {
                            int read = 0;
                            do
                            {
                                newVal.Add(source.ReadInt32());
                                read = source.FieldNumber;
                            } while (source.TryReadFieldHeader(read));
                        }
                        if (ReferenceEquals(oldVal, newVal)) break;
                        value.ZoomPlayerXP = newVal;
                    }
                    break;
                case 17:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Field 17 merges into StabilityPlayerXP the same way.
                        var oldVal = value.StabilityPlayerXP;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<int>();
                        if (source.WireType == WireType.String)
                        {
                            var tok = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source)) newVal.Add(source.ReadInt32());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        else
                        {
                            int read = 0;
                            do
                            {
                                newVal.Add(source.ReadInt32());
                                read = source.FieldNumber;
                            } while (source.TryReadFieldHeader(read));
                        }
                        if (ReferenceEquals(oldVal, newVal)) break;
                        value.StabilityPlayerXP = newVal;
                    }
                    break;
                case 18:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Field 18 merges into CapacityPlayerXP, the last of the repeated fields.
                        var oldVal = value.CapacityPlayerXP;
                        var newVal = oldVal ?? new global::System.Collections.Generic.List<int>();
                        if (source.WireType == WireType.String)
                        {
                            var tok = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source)) newVal.Add(source.ReadInt32());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        else
                        {
                            int read = 0;
                            do
                            {
                                newVal.Add(source.ReadInt32());
                                read = source.FieldNumber;
                            } while (source.TryReadFieldHeader(read));
                        }
                        if (ReferenceEquals(oldVal, newVal)) break;
                        value.CapacityPlayerXP = newVal;
                    }
                    break;
                case 19:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // Fields 19 to 23 are single strings that overwrite their property, so the
                        // last occurrence wins.
                        string val = source.ReadString();
                        if (val != null) value.Thumbnail = val;
                    }
                    break;
                case 20:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        // IslandUid is only assigned when a non-null string is read.
                        string val = source.ReadString();
                        if (val != null) value.IslandUid = val;
                    }
                    break;
                case 21:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        string val = source.ReadString();
                        if (val != null) value.ZoomDescription = val;
                    }
                    break;
                case 22:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        string val = source.ReadString();
                        if (val != null) value.ZoomThumbnail = val;
                    }
                    break;
                case 23:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    {
                        string val = source.ReadString();
                        if (val != null) value.TitleImage = val;
                    }
                    break;
                case 24:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    // Order is overwritten unconditionally. A repeated field 24 keeps its last
                    // value, and an explicit 0 on the wire does set it to 0.
                    value.Order = source.ReadInt32();
                    break;
                default:
                    if (value == null)
                    {
                        value = new global::PBConfig.CameraConfig();
                        ProtoReader.NoteObject(value, source);
                    }
                    // Unknown field numbers are skipped according to their wire type, so newer
                    // data with extra fields still loads. Even a message made only of unknown
                    // fields yields a new object.
                    source.SkipField();
                    break;
            }
        }
        // An empty message, or a null value with no fields at all, still produces a new default
        // CameraConfig, so this method never returns null.
        if (value == null)
        {
            value = new global::PBConfig.CameraConfig();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }
}
