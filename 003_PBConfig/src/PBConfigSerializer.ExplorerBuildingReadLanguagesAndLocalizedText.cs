/*
 * Reads and writes protobuf messages for three config types: the explorer building, the language
 * and the localized text. Each Read loops over field headers, switches on the field number to fill
 * one property and skips numbers it does not know. Each Write rejects subclasses, then emits a
 * header and a value for every non-null property. Nested messages such as Price,
 * BuildingUnlockIconsConfig and dictionary pairs are bracketed by StartSubItem and EndSubItem and
 * passed to the matching Read or Write overload, so the reader and writer stay positioned on the
 * outer message.
 */
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

using PBConfig;
   public sealed partial class PBConfigSerializer : TypeModel
    {
        /// <summary>
        /// When obj is null, a new instance is created and filled. When an existing object is
        /// passed in, scalar properties are overwritten but list properties are appended to, so
        /// merging into a populated config lengthens its lists instead of replacing them.
        /// </summary>
        static ExplorerBuildingConfig Read(ExplorerBuildingConfig obj, ProtoBuf.ProtoReader reader)
        {
            // The new instance is handed to NoteObject before any field is read, so the reader
            // knows the object before its fields are filled.
            if (obj == null) ProtoBuf.ProtoReader.NoteObject((obj = new ExplorerBuildingConfig()), reader);
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the message or of the current sub-item,
            // which ends the loop. Both continue and the default branch's break lead back to this
            // loop.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        obj.Uid = reader.ReadString();
                        continue;
                    case 2:
                        obj.Name = reader.ReadString();
                        continue;
                    case 3:
                        obj.ConstructionPrefab = reader.ReadString();
                        continue;
                    case 4:
                        // The list is created only when the first element arrives, so a message
                        // without field 4 leaves FinishedPrefabs null, not empty.
                        // TryReadFieldHeader consumes the next header only if it carries the same
                        // field number, which reads adjacent entries in one pass. A later,
                        // non-adjacent field 4 re-enters this case and appends to the same list.
                        List<string> val = obj.FinishedPrefabs;
                        do { (val == null ? (obj.FinishedPrefabs = val = new List<string>()) : val).Add(reader.ReadString()); } while (reader.TryReadFieldHeader(fieldNumber));
                        continue;
                    case 5:
                        List<float> val2 = obj.ConstructionTimes;
                        // Unlike the string lists, numeric lists are created as soon as the field
                        // appears, so an empty packed block still yields an empty list instead of
                        // null.
                        if (val2 == null) obj.ConstructionTimes = val2 = new List<float>();
                        // WireType.String here means packed encoding: one header followed by a
                        // length-prefixed block of values. For example, the floats 1.5, 2 and 3
                        // packed become a single header, a length of 12 and three 4-byte values.
                        // Any other wire type means one header per value.
                        if (reader.WireType == ProtoBuf.WireType.String)
                        {
                            // StartSubItem limits reading to the block's length. HasSubValue stays
                            // true while bytes remain and is given Fixed32 because floats use the
                            // FixedSize format, 4 bytes each. EndSubItem must receive the same
                            // token to return to the outer message.
                            ProtoBuf.SubItemToken packedToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Fixed32, reader)) val2.Add(reader.ReadSingle());
                            ProtoBuf.ProtoReader.EndSubItem(packedToken, reader);
                        }
                        else
                        {
                            // This is the unpacked form: each float has its own field 5 header,
                            // and the loop collects adjacent ones.
                            do { val2.Add(reader.ReadSingle()); } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        continue;
                    case 6:
                        obj.CurrencyType = reader.ReadString();
                        continue;
                    case 7:
                        // Unlike the numeric lists, Prices is created lazily. A message without
                        // field 7 leaves it null.
                        List<Price> val3 = obj.Prices;
                        do
                        {
                            // Each Price is its own length-delimited message. The sub-item bounds
                            // make the nested Read stop at that Price's end instead of consuming
                            // the outer fields. Passing null makes that Read create a fresh Price
                            // for each entry.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            (val3 == null ? (obj.Prices = val3 = new List<Price>()) : val3).Add(Read((Price)null, reader));
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        continue;
                    case 8:
                        List<long> val4 = obj.FastFinishPrices;
                        if (val4 == null) obj.FastFinishPrices = val4 = new List<long>();
                        // This is the same packed/unpacked choice as field 5, but the elements are
                        // varints (WireType.Variant), read as 64-bit values.
                        if (reader.WireType == ProtoBuf.WireType.String)
                        {
                            ProtoBuf.SubItemToken packedToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) val4.Add(reader.ReadInt64());
                            ProtoBuf.ProtoReader.EndSubItem(packedToken, reader);
                        }
                        else
                        {
                            do { val4.Add(reader.ReadInt64()); } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        continue;
                    case 9:
                        List<long> val5 = obj.MuseumValues;
                        if (val5 == null) obj.MuseumValues = val5 = new List<long>();
                        // MuseumValues follows the same varint packed/unpacked handling as
                        // FastFinishPrices.
                        if (reader.WireType == ProtoBuf.WireType.String)
                        {
                            ProtoBuf.SubItemToken packedToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) val5.Add(reader.ReadInt64());
                            ProtoBuf.ProtoReader.EndSubItem(packedToken, reader);
                        }
                        else
                        {
                            do { val5.Add(reader.ReadInt64()); } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        continue;
                    case 10:
                        List<int> val6 = obj.NumberOfVisits;
                        if (val6 == null) obj.NumberOfVisits = val6 = new List<int>();
                        // NumberOfVisits uses the varint path with 32-bit reads. A value outside
                        // the int range would not fit ReadInt32.
                        if (reader.WireType == ProtoBuf.WireType.String)
                        {
                            ProtoBuf.SubItemToken packedToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) val6.Add(reader.ReadInt32());
                            ProtoBuf.ProtoReader.EndSubItem(packedToken, reader);
                        }
                        else
                        {
                            do { val6.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        continue;
                    case 11:
                        // The percentages are plain varints matching their TwosComplement format.
                        // Nothing here checks that they lie within 0–100.
                        obj.PercentageOfFB = reader.ReadInt32();
                        continue;
                    case 12:
                        obj.PercentageOfFav = reader.ReadInt32();
                        continue;
                    case 13:
                        // JourneyTime is a single FixedSize float, so it is read as 4 raw bytes
                        // instead of a varint.
                        obj.JourneyTime = reader.ReadSingle();
                        continue;
                    case 14:
                        obj.NPCId = reader.ReadString();
                        continue;
                    case 15:
                        obj.FlavorText = reader.ReadString();
                        continue;
                    case 16:
                        List<string> val7 = obj.Stats;
                        // Stats, Tags, RewardIcons, UpgradeThumbnails and CompleteFlavorText all
                        // follow the lazy string-list pattern of field 4.
                        do { (val7 == null ? (obj.Stats = val7 = new List<string>()) : val7).Add(reader.ReadString()); } while (reader.TryReadFieldHeader(fieldNumber));
                        continue;
                    case 17:
                        obj.EmptyPlotPrefab = reader.ReadString();
                        continue;
                    case 18:
                        obj.Type = reader.ReadInt32();
                        continue;
                    case 19:
                        List<string> val8 = obj.Tags;
                        do { (val8 == null ? (obj.Tags = val8 = new List<string>()) : val8).Add(reader.ReadString()); } while (reader.TryReadFieldHeader(fieldNumber));
                        continue;
                    case 20:
                        List<int> val9 = obj.PlayerXP;
                        if (val9 == null) obj.PlayerXP = val9 = new List<int>();
                        // PlayerXP accepts both the packed and the unpacked encoding, like the
                        // other numeric lists.
                        if (reader.WireType == ProtoBuf.WireType.String)
                        {
                            ProtoBuf.SubItemToken packedToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) val9.Add(reader.ReadInt32());
                            ProtoBuf.ProtoReader.EndSubItem(packedToken, reader);
                        }
                        else
                        {
                            do { val9.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        continue;
                    case 21:
                        obj.Prefab = reader.ReadString();
                        continue;
                    case 22:
                        List<string> val10 = obj.RewardIcons;
                        do { (val10 == null ? (obj.RewardIcons = val10 = new List<string>()) : val10).Add(reader.ReadString()); } while (reader.TryReadFieldHeader(fieldNumber));
                        continue;
                    case 23:
                        obj.CooldownTime = reader.ReadInt32();
                        continue;
                    case 24:
                        // UnlockIcons repeats the nested-message pattern of Prices, with one
                        // bounded sub-item per BuildingUnlockIconsConfig.
                        List<BuildingUnlockIconsConfig> val11 = obj.UnlockIcons;
                        do
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            (val11 == null ? (obj.UnlockIcons = val11 = new List<BuildingUnlockIconsConfig>()) : val11).Add(Read((BuildingUnlockIconsConfig)null, reader));
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        continue;
                    case 25:
                        List<string> val12 = obj.UpgradeThumbnails;
                        do { (val12 == null ? (obj.UpgradeThumbnails = val12 = new List<string>()) : val12).Add(reader.ReadString()); } while (reader.TryReadFieldHeader(fieldNumber));
                        continue;
                    case 26:
                        obj.ExhibitUid = reader.ReadString();
                        continue;
                    case 27:
                        List<string> val13 = obj.CompleteFlavorText;
                        do { (val13 == null ? (obj.CompleteFlavorText = val13 = new List<string>()) : val13).Add(reader.ReadString()); } while (reader.TryReadFieldHeader(fieldNumber));
                        continue;
                    default:
                        // Field numbers outside 1–27 have their value discarded by SkipField, so a
                        // message carrying extra fields still loads into the known properties.
                        reader.SkipField();
                        break;
                }
            // The same instance passed in, or the one created at the start, is returned.
            // Properties absent from the input keep their prior values.
            return obj;
        }
        /// <summary>
        /// The exact-type check throws for any subclass, because only LanguageConfig's own field
        /// would be written. A null Uid is omitted, which produces an empty message.
        /// </summary>
        static void Write(LanguageConfig obj, ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(LanguageConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(LanguageConfig), obj.GetType());
            if (obj.Uid != null)
            {
                // The header, with field 1 and the length-delimited wire type, must come before
                // the string, because the reader uses it to find and size the value.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(obj.Uid, writer);
            }
        }
        /// <summary>
        /// Only field 1 is understood. Every other field is skipped, so a LanguageConfig read back
        /// carries only its Uid.
        /// </summary>
        static LanguageConfig Read(LanguageConfig obj, ProtoBuf.ProtoReader reader)
        {
            if (obj == null) ProtoBuf.ProtoReader.NoteObject((obj = new LanguageConfig()), reader);
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        obj.Uid = reader.ReadString();
                        continue;
                    default:
                        reader.SkipField();
                        break;
                }
            return obj;
        }
        /// <summary>
        /// Each dictionary entry becomes one field 1 sub-message, written in the dictionary's
        /// enumeration order. The KeyValuePair overload of Write fills the sub-message between
        /// StartSubItem and EndSubItem, and EndSubItem completes the length prefix of that entry.
        /// </summary>
        static void Write(LanguageConfigDict obj, ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(LanguageConfigDict)) TypeModel.ThrowUnexpectedSubtype(typeof(LanguageConfigDict), obj.GetType());
            foreach (var item in obj)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Each field 1 occurrence holds one key/value pair, read inside its own sub-item bounds
        /// and then added. Dictionary.Add throws if the key is already present, so a repeated key
        /// fails the whole read instead of overwriting. A pair whose key comes back null makes Add
        /// throw as well.
        /// </summary>
        static LanguageConfigDict Read(LanguageConfigDict obj, ProtoBuf.ProtoReader reader)
        {
            if (obj == null) ProtoBuf.ProtoReader.NoteObject((obj = new LanguageConfigDict()), reader);
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        do
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // The pair starts as default, with a null key and a null value, and
                            // the KeyValuePair overload of Read builds the result from the entry's
                            // contents.
                            KeyValuePair<string, LanguageConfig> pair = Read(default(KeyValuePair<string, LanguageConfig>), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            obj.Add(pair.Key, pair.Value);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        continue;
                    default:
                        reader.SkipField();
                        break;
                }
            return obj;
        }
        /// <summary>
        /// Each language string is written under a fixed field number from 1 (Uid) to 12
        /// (ChineseTraditional), in ascending order. Null strings are omitted and so stay null when
        /// read back. An empty string is still written and comes back as an empty string.
        /// </summary>
        static void Write(LocalizedTextConfig obj, ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(LocalizedTextConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(LocalizedTextConfig), obj.GetType());
            if (obj.Uid != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(obj.Uid, writer);
            }
            if (obj.English != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(obj.English, writer);
            }
            if (obj.Spanish != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(obj.Spanish, writer);
            }
            if (obj.Portuguese != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(obj.Portuguese, writer);
            }
            if (obj.French != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(obj.French, writer);
            }
            if (obj.German != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(obj.German, writer);
            }
            if (obj.Italian != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(obj.Italian, writer);
            }
            if (obj.Chinese != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(obj.Chinese, writer);
            }
            if (obj.Korean != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(obj.Korean, writer);
            }
            if (obj.Japanese != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(obj.Japanese, writer);
            }
            if (obj.Russian != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(obj.Russian, writer);
            }
            if (obj.ChineseTraditional != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(obj.ChineseTraditional, writer);
            }
        }
        /// <summary>
        /// Fields may arrive in any order. If a field number repeats, the later value wins, because
        /// each case is a plain assignment.
        /// </summary>
        static LocalizedTextConfig Read(LocalizedTextConfig obj, ProtoBuf.ProtoReader reader)
        {
            if (obj == null) ProtoBuf.ProtoReader.NoteObject((obj = new LocalizedTextConfig()), reader);
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        obj.Uid = reader.ReadString();
                        continue;
                    case 2:
                        obj.English = reader.ReadString();
                        continue;
                    case 3:
                        obj.Spanish = reader.ReadString();
                        continue;
                    case 4:
                        obj.Portuguese = reader.ReadString();
                        continue;
                    case 5:
                        obj.French = reader.ReadString();
                        continue;
                    case 6:
                        obj.German = reader.ReadString();
                        continue;
                    case 7:
                        obj.Italian = reader.ReadString();
                        continue;
                    case 8:
                        obj.Chinese = reader.ReadString();
                        continue;
                    case 9:
                        obj.Korean = reader.ReadString();
                        continue;
                    case 10:
                        obj.Japanese = reader.ReadString();
                        continue;
                    case 11:
                        obj.Russian = reader.ReadString();
                        continue;
                    case 12:
                        obj.ChineseTraditional = reader.ReadString();
                        continue;
                    // Unknown field numbers are skipped, so additional language fields beyond 12
                    // are ignored.
                    default:
                        reader.SkipField();
                        break;
                }
            return obj;
        }
       
    }
