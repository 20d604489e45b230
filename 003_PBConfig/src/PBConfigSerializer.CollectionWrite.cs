/*
 * Serializes one PBConfig.CollectionConfig into protobuf wire format by hand-writing each field to
 * a ProtoWriter. Fields go out in ascending field-number order. Scalars are skipped when they hold
 * their default value: null strings, zero ints and false bools. Repeated fields are written
 * unpacked, with one header per element. Nested SlotConfig, AnimalPreviewConfig and SlotIconsInfo
 * values are written as length-delimited sub-messages, each wrapped in a StartSubItem/EndSubItem
 * pair around the Write overload for that type. Every call shares the single dest writer, so bytes
 * appear in exactly the order the blocks below run.
 */
using System;
using System.Collections.Generic;

public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Part of the partial serializer model; this overload is chosen for CollectionConfig and calls
    /// its sibling overloads for nested messages. obj must be non-null, because obj.GetType() on
    /// the next line would throw a NullReferenceException. Field numbers are the wire identity of
    /// each property, so changing any number here breaks data already written with the old one.
    /// </summary>
    private static void Write(PBConfig.CollectionConfig obj, ProtoBuf.ProtoWriter dest)
    {
        // The check requires the exact type, not an assignable one. A subclass instance is
        // rejected through ThrowUnexpectedSubtype before any byte is written, because this method
        // only knows the CollectionConfig fields and would silently drop any extra ones.
        if (obj.GetType() != typeof(PBConfig.CollectionConfig))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.CollectionConfig), obj.GetType());
        {
            // A null string emits nothing at all, so the reader sees the field as absent. An empty
            // string is still written as a zero-length value. For example, Uid "ab" becomes header
            // 0x0A ((1 << 3) | 2, length-delimited), then length 0x02, then the two UTF-8 bytes.
            string val = obj.Uid;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        {
            string val = obj.AnimalUid;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        {
            // Slot_1 maps to field 3. Each SlotConfig in the list is written as its own field-3
            // record in list order, so the list is reconstructed by appending repeated
            // occurrences. A null list and an empty list both produce no bytes, so the two cannot
            // be told apart on the wire.
            List<PBConfig.SlotConfig> list = obj.Slot_1;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    // The header must come before StartSubItem. The header tags the record as
                    // length-delimited (WireType.String), and the sub-item then supplies the
                    // length prefix followed by the nested message bytes.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                    // The token returned here has to be handed back to EndSubItem on the same
                    // writer. EndSubItem uses it to complete this element's length prefix, so the
                    // pairs must nest properly and never interleave.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    // This resolves to the SlotConfig overload, which writes only the inner
                    // fields. The surrounding header and sub-item framing stay the responsibility
                    // of this caller.
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            // Slot_1 to Slot_5 use fields 3 to 7, so Slot_2 is field 4. Each block in this run
            // differs only in the source list and the field number.
            List<PBConfig.SlotConfig> list = obj.Slot_2;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_3;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_4;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_5;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            // ExhibitUid sits at field 8 between Slot_5 and Slot_6. As a result, the slot lists do
            // not map to consecutive numbers: Slot_6 to Slot_10 take fields 9 to 13.
            string val = obj.ExhibitUid;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        {
            // Slot_N for N from 6 to 10 is written as field N + 3, so Slot_6 is field 9 and
            // Slot_10 is field 13.
            List<PBConfig.SlotConfig> list = obj.Slot_6;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_7;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_8;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_9;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_10;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            // Thumbnail is field 14, with header (14 << 3) | 2 = 114. That header still fits in a
            // single varint byte.
            string val = obj.Thumbnail;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        {
            // Each string in SlotThumbnails gets its own field-15 header, byte 122 ((15 << 3) |
            // 2). Element order in the list is preserved on the wire.
            List<string> list = obj.SlotThumbnails;
            if (list != null)
            {
                foreach (string _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(_e, dest);
                }
            }
        }
        {
            // From field 16 upward, headers need two varint bytes. Here (16 << 3) | 2 = 130 is
            // encoded as 0x82 0x01, so every later field costs one extra byte per occurrence.
            string val = obj.Facts;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        {
            string val = obj.Description;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        {
            // SlotTitles uses field 21, not 18. Numbers are not contiguous here or at 24, so any
            // new field must take a number that no block in this method already uses.
            List<string> list = obj.SlotTitles;
            if (list != null)
            {
                foreach (string _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(_e, dest);
                }
            }
        }
        {
            List<string> list = obj.SlotDescriptions;
            if (list != null)
            {
                foreach (string _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(_e, dest);
                }
            }
        }
        {
            List<string> list = obj.SlotLockThumbnails;
            if (list != null)
            {
                foreach (string _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(_e, dest);
                }
            }
        }
        {
            // Order is omitted when it is 0, so a reader gets 0 back as the default either way.
            // For example, Order 5 writes header 208 ((26 << 3) | 0) as varint bytes 0xD0 0x01,
            // then 0x05. A negative value is still written as an Int32 varint and takes ten bytes.
            int val = obj.Order;
            if (val != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }
        }
        {
            // Unlike the single Order field, zeros inside this list are not filtered. Every
            // element is written, which keeps the count and the positions of SlotMasteryXPValues
            // intact. Each int goes out as its own unpacked field-27 varint rather than as one
            // packed block.
            List<int> list = obj.SlotMasteryXPValues;
            if (list != null)
            {
                foreach (int _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(_e, dest);
                }
            }
        }
        {
            // Preview is a single optional sub-message at field 28. A null value writes nothing.
            // Otherwise it gets the same header, StartSubItem, Write and EndSubItem framing used
            // for list elements, but only once.
            PBConfig.AnimalPreviewConfig val = obj.Preview;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            // SlotPictureSellPrices writes every element, zeros included, as separate field-29
            // varints in list order.
            List<int> list = obj.SlotPictureSellPrices;
            if (list != null)
            {
                foreach (int _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(29, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(_e, dest);
                }
            }
        }
        {
            List<int> list = obj.SlotMasteryMVValues;
            if (list != null)
            {
                foreach (int _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(_e, dest);
                }
            }
        }
        {
            // Each SlotIconsInfo element becomes its own length-delimited field-31 record. The
            // SlotIconsInfo overload of Write fills in the body between StartSubItem and
            // EndSubItem.
            List<PBConfig.SlotIconsInfo> list = obj.SlotIcons;
            if (list != null)
            {
                foreach (PBConfig.SlotIconsInfo _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            // Slot_11 to Slot_20 use fields 32 to 41 (Slot_N is field N + 21). For example,
            // Slot_11 is field 32 and Slot_20 is field 41.
            List<PBConfig.SlotConfig> list = obj.Slot_11;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(32, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_12;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(33, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_13;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(34, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_14;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(35, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_15;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(36, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_16;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(37, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_17;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(38, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_18;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(39, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_19;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(40, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<PBConfig.SlotConfig> list = obj.Slot_20;
            if (list != null)
            {
                foreach (PBConfig.SlotConfig _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(41, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_e, dest);
                    Write(_e, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            // SlotLevelUids writes one field-42 string record per element, in list order.
            List<string> list = obj.SlotLevelUids;
            if (list != null)
            {
                foreach (string _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(42, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(_e, dest);
                }
            }
        }
        {
            // SlotXPValues (field 43) and SlotMVValues (field 44) follow the same rule as the
            // other int lists: no default filtering per element, and one header per value.
            List<int> list = obj.SlotXPValues;
            if (list != null)
            {
                foreach (int _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(43, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(_e, dest);
                }
            }
        }
        {
            List<int> list = obj.SlotMVValues;
            if (list != null)
            {
                foreach (int _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(44, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(_e, dest);
                }
            }
        }
        {
            // Every entry in HiddenSlots is written, false included, so a reader rebuilding the
            // list gets the same length and positions. Each bool becomes one varint byte after its
            // field-45 header: 0 for false, 1 for true.
            List<bool> list = obj.HiddenSlots;
            if (list != null)
            {
                foreach (bool _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(45, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteBoolean(_e, dest);
                }
            }
        }
        {
            // Hidden is written only when true; false is left to the reader's default. A true
            // value produces header 368 ((46 << 3) | 0) as 0xF0 0x02, followed by 0x01.
            bool val = obj.Hidden;
            if (val)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(46, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteBoolean(val, dest);
            }
        }
        {
            // LegendaryThumbnails is the last block and the highest field number, 47. Placing a
            // new block after it keeps the output in ascending field order, though protobuf
            // readers accept fields in any order.
            List<string> list = obj.LegendaryThumbnails;
            if (list != null)
            {
                foreach (string _e in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(47, ProtoBuf.WireType.String, dest);
                    ProtoBuf.ProtoWriter.WriteString(_e, dest);
                }
            }
        }
    }
}
