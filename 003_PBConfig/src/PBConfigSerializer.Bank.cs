/*
 * Converts a PBConfig.BankConfig to and from the protobuf wire format using protobuf-net's
 * low-level ProtoWriter and ProtoReader, as one part of the partial PBConfigSerializer type model.
 * Write emits fields 1 to 26 in ascending order. It leaves out null strings and lists, a false
 * flag and zero numbers, and writes every list element under its own header. Nested Price and
 * BuildingUnlockIconsConfig values go through the matching Write overloads, each inside a
 * length-delimited sub-item. Read walks field headers until the reader reports none left, creating
 * and registering the target when the first field arrives, appending repeated values to any
 * existing list, accepting both packed and unpacked numeric lists, and skipping unknown fields.
 * Read never returns null, even for an empty message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBConfigSerializer : TypeModel
{
    #region Write methods
    /// <summary>
    /// Serializes an exact BankConfig into the message the writer is currently positioned in; any
    /// enclosing sub-item belongs to the caller. Each present value costs one WriteFieldHeader call
    /// followed by one value call, and the pair must stay in that order because the header supplies
    /// the field number and wire type the next value is encoded with. For example, a config whose
    /// only set values are Uid and Type 3 produces exactly two fields, 1 and 18.
    /// </summary>
    private static void Write(PBConfig.BankConfig config, ProtoWriter writer)
    {
        Type actualType = config.GetType();
        // Compares against the exact type rather than testing with is. A subclass instance is
        // therefore rejected through ThrowUnexpectedSubtype instead of being written with only its
        // BankConfig fields.
        if (actualType != typeof(PBConfig.BankConfig))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.BankConfig), actualType);
        }
        string uid = config.Uid;
        // Only null is treated as absent here: any non-null Uid is written, and a null one leaves
        // no trace on the wire, so Read leaves the property as it was.
        if (uid != null)
        {
            // WireType.String is the length-delimited wire type, shared by text and by the nested
            // messages in fields 8 and 23.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(uid, writer);
        }
        string name = config.Name;
        if (name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        string emptyPlotPrefab = config.EmptyPlotPrefab;
        if (emptyPlotPrefab != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(emptyPlotPrefab, writer);
        }
        string constructionPrefab = config.ConstructionPrefab;
        if (constructionPrefab != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(constructionPrefab, writer);
        }
        // Repeated strings are written unpacked, with one field 5 header per element, so a list of
        // three prefabs becomes three consecutive field 5 entries. An empty list writes nothing at
        // all, which on the wire looks the same as a null list.
        List<string> finishedPrefabs = config.FinishedPrefabs;
        if (finishedPrefabs != null)
        {
            IEnumerator<string> enumerator;
            List<string> list = finishedPrefabs;
            // The using block disposes the enumerator. Changing the list while this loop runs
            // makes List's enumerator throw on the next MoveNext.
            using (enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                    ProtoWriter.WriteString(current, writer);
                }
            }
        }
        // Floats use WireType.Fixed32 (four bytes each), still with one header per element. Read
        // also accepts the packed form of this field.
        List<float> constructionTimes = config.ConstructionTimes;
        if (constructionTimes != null)
        {
            IEnumerator<float> enumerator2;
            List<float> list2 = constructionTimes;
            using (enumerator2 = list2.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    float current2 = enumerator2.Current;
                    ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer);
                    ProtoWriter.WriteSingle(current2, writer);
                }
            }
        }
        string currencyType = config.CurrencyType;
        if (currencyType != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            ProtoWriter.WriteString(currencyType, writer);
        }
        // Each Price is framed as a length-delimited sub-item. StartSubItem opens the frame under
        // the field 8 header, the Price overload of Write fills it, and EndSubItem closes it with
        // the returned token, so the three calls must stay paired and in this order.
        List<PBConfig.Price> prices = config.Prices;
        if (prices != null)
        {
            using (IEnumerator<PBConfig.Price> enumerator3 = prices.GetEnumerator())
            {
                while (enumerator3.MoveNext())
                {
                    PBConfig.Price current3 = enumerator3.Current;
                    ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                    SubItemToken token11 = ProtoWriter.StartSubItem((object)current3, writer);
                    Write(current3, writer);
                    ProtoWriter.EndSubItem(token11, writer);
                }
            }
        }
        // Int64 values go out as varints under field 9, one header per element. WriteInt64 does
        // not zigzag-encode, so a negative value takes the full ten-byte varint.
        List<long> fastFinishPrices = config.FastFinishPrices;
        if (fastFinishPrices != null)
        {
            IEnumerator<long> enumerator5;
            List<long> list3 = fastFinishPrices;
            using (enumerator5 = list3.GetEnumerator())
            {
                while (enumerator5.MoveNext())
                {
                    long current5 = enumerator5.Current;
                    ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(current5, writer);
                }
            }
        }
        // Only true is written, so false and an absent field look the same on the wire. Read
        // leaves the property untouched when field 10 is missing.
        bool hideFromShop = config.HideFromShop;
        if (hideFromShop)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(hideFromShop, writer);
        }
        // Same unpacked varint layout as field 9, under field 11.
        List<long> museumValues = config.MuseumValues;
        if (museumValues != null)
        {
            IEnumerator<long> enumerator6;
            List<long> list4 = museumValues;
            using (enumerator6 = list4.GetEnumerator())
            {
                while (enumerator6.MoveNext())
                {
                    long current6 = enumerator6.Current;
                    ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(current6, writer);
                }
            }
        }
        // Same unpacked varint layout as field 9, under field 12.
        List<long> maxLoans = config.MaxLoans;
        if (maxLoans != null)
        {
            IEnumerator<long> enumerator7;
            List<long> list5 = maxLoans;
            using (enumerator7 = list5.GetEnumerator())
            {
                while (enumerator7.MoveNext())
                {
                    long current7 = enumerator7.Current;
                    ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(current7, writer);
                }
            }
        }
        // Same unpacked varint layout as field 9, under field 13.
        List<long> minNPC = config.MinNPC;
        if (minNPC != null)
        {
            IEnumerator<long> enumerator8;
            List<long> list6 = minNPC;
            using (enumerator8 = list6.GetEnumerator())
            {
                while (enumerator8.MoveNext())
                {
                    long current8 = enumerator8.Current;
                    ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(current8, writer);
                }
            }
        }
        // Zero counts as the default and is skipped. Because -0f == 0f in C#, negative zero is
        // skipped too, while NaN compares unequal to zero and is written.
        float paymentPercentage = config.PaymentPercentage;
        if (paymentPercentage != 0f)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(paymentPercentage, writer);
        }
        string npcId = config.NPCId;
        if (npcId != null)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
            ProtoWriter.WriteString(npcId, writer);
        }
        string flavorText = config.FlavorText;
        if (flavorText != null)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
            ProtoWriter.WriteString(flavorText, writer);
        }
        // Stats uses the same one-header-per-string layout as field 5, under field 17.
        List<string> stats = config.Stats;
        if (stats != null)
        {
            IEnumerator<string> enumerator9;
            List<string> list7 = stats;
            using (enumerator9 = list7.GetEnumerator())
            {
                while (enumerator9.MoveNext())
                {
                    string current9 = enumerator9.Current;
                    ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
                    ProtoWriter.WriteString(current9, writer);
                }
            }
        }
        // Type is written as a varint only when it is non-zero, so 0 and a missing field 18 read
        // back the same way.
        int type = config.Type;
        if (type != 0)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
            ProtoWriter.WriteInt32(type, writer);
        }
        List<string> tags = config.Tags;
        if (tags != null)
        {
            IEnumerator<string> enumerator10;
            List<string> list8 = tags;
            using (enumerator10 = list8.GetEnumerator())
            {
                while (enumerator10.MoveNext())
                {
                    string current10 = enumerator10.Current;
                    ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
                    ProtoWriter.WriteString(current10, writer);
                }
            }
        }
        // Int32 elements are written as varints, one field 20 header each. Read also accepts a
        // packed block for this field.
        List<int> regularCapacity = config.RegularCapacity;
        if (regularCapacity != null)
        {
            using (IEnumerator<int> enumerator11 = regularCapacity.GetEnumerator())
            {
                while (enumerator11.MoveNext())
                {
                    int current11 = enumerator11.Current;
                    ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(current11, writer);
                }
            }
        }
        string prefab = config.Prefab;
        if (prefab != null)
        {
            ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
            ProtoWriter.WriteString(prefab, writer);
        }
        string thumbnail = config.Thumbnail;
        if (thumbnail != null)
        {
            ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
            ProtoWriter.WriteString(thumbnail, writer);
        }
        // Same sub-item framing as the Prices loop, using field 23 and the
        // BuildingUnlockIconsConfig overload of Write.
        List<PBConfig.BuildingUnlockIconsConfig> unlockIcons = config.UnlockIcons;
        if (unlockIcons != null)
        {
            using (IEnumerator<PBConfig.BuildingUnlockIconsConfig> enumerator12 = unlockIcons.GetEnumerator())
            {
                while (enumerator12.MoveNext())
                {
                    PBConfig.BuildingUnlockIconsConfig current12 = enumerator12.Current;
                    ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
                    SubItemToken token22 = ProtoWriter.StartSubItem((object)current12, writer);
                    Write(current12, writer);
                    ProtoWriter.EndSubItem(token22, writer);
                }
            }
        }
        // Unpacked repeated strings under field 24, like field 5.
        List<string> upgradeThumbnails = config.UpgradeThumbnails;
        if (upgradeThumbnails != null)
        {
            IEnumerator<string> enumerator13;
            List<string> list9 = upgradeThumbnails;
            using (enumerator13 = list9.GetEnumerator())
            {
                while (enumerator13.MoveNext())
                {
                    string current13 = enumerator13.Current;
                    ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
                    ProtoWriter.WriteString(current13, writer);
                }
            }
        }
        string exhibitUid = config.ExhibitUid;
        if (exhibitUid != null)
        {
            ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
            ProtoWriter.WriteString(exhibitUid, writer);
        }
        // Last field written, under field 26. Read dispatches on field numbers and does not depend
        // on this order.
        List<string> completeFlavorText = config.CompleteFlavorText;
        if (completeFlavorText != null)
        {
            IEnumerator<string> enumerator14;
            List<string> list10 = completeFlavorText;
            using (enumerator14 = list10.GetEnumerator())
            {
                while (enumerator14.MoveNext())
                {
                    string current14 = enumerator14.Current;
                    ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
                    ProtoWriter.WriteString(current14, writer);
                }
            }
        }
    }
    #endregion

    #region Read methods
    /// <summary>
    /// Merges one BankConfig message from the reader into config, or into a new instance when
    /// config is null, and returns that instance. The caller must already be positioned at the
    /// start of the message's fields; for a nested message, that means after StartSubItem. Scalar
    /// fields overwrite, but repeated fields append to any list config already holds. For example,
    /// reading a stream with a field 5 value "b" into a config whose FinishedPrefabs is ["a"]
    /// yields ["a", "b"].
    /// </summary>
    private static PBConfig.BankConfig Read(PBConfig.BankConfig config, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns the next field number, or 0 at the end of the message or current
        // sub-item, which ends the loop. It also sets reader.WireType, which the numeric list
        // cases check.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // Each case repeats this lazy creation, so whichever field arrives first
                    // creates the instance, and NoteObject registers it with the reader before any
                    // of its values are read.
                    if (config == null)
                    {
                        PBConfig.BankConfig bankConfig = new PBConfig.BankConfig();
                        ProtoReader.NoteObject(bankConfig, reader);
                        config = bankConfig;
                    }
                    {
                        string text = reader.ReadString();
                        // A null read result is ignored, so an existing Uid is never cleared. If
                        // field 1 appears twice, the later value overwrites the earlier one.
                        if (text != null)
                        {
                            config.Uid = text;
                        }
                    }
                    // continue goes straight to the next header. This bypasses the creation and
                    // SkipField fallback after the switch, which only unrecognised field numbers
                    // reach.
                    continue;
                case 2:
                    if (config == null)
                    {
                        PBConfig.BankConfig bankConfig2 = new PBConfig.BankConfig();
                        ProtoReader.NoteObject(bankConfig2, reader);
                        config = bankConfig2;
                    }
                    {
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            config.Name = text2;
                        }
                    }
                    continue;
                case 3:
                    if (config == null)
                    {
                        PBConfig.BankConfig bankConfig3 = new PBConfig.BankConfig();
                        ProtoReader.NoteObject(bankConfig3, reader);
                        config = bankConfig3;
                    }
                    {
                        string text3 = reader.ReadString();
                        if (text3 != null)
                        {
                            config.EmptyPlotPrefab = text3;
                        }
                    }
                    continue;
                case 4:
                    if (config == null)
                    {
                        PBConfig.BankConfig bankConfig4 = new PBConfig.BankConfig();
                        ProtoReader.NoteObject(bankConfig4, reader);
                        config = bankConfig4;
                    }
                    {
                        string text4 = reader.ReadString();
                        if (text4 != null)
                        {
                            config.ConstructionPrefab = text4;
                        }
                    }
                    continue;
                case 5:
                    {
                        if (config == null)
                        {
                            PBConfig.BankConfig bankConfig5 = new PBConfig.BankConfig();
                            ProtoReader.NoteObject(bankConfig5, reader);
                            config = bankConfig5;
                        }
                        // list3 keeps the original reference so the code can tell afterwards
                        // whether a new list was made. If config already had a list, values are
                        // appended to it in place and the setter is not called; otherwise the new
                        // list is assigned.
                        List<string> list4 = config.FinishedPrefabs;
                        List<string> list3 = list4;
                        if (list4 == null)
                        {
                            list4 = new List<string>();
                        }
                        // The do/while reads one element for the header already consumed, then
                        // TryReadFieldHeader(fieldNumber) takes further headers only while they
                        // repeat field 5. Three adjacent entries "a", "b", "c" are therefore read
                        // in one pass, and a header for any other field is left for the outer
                        // loop.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            list4.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // Example: if FinishedPrefabs starts null, list3 is null and list4 is new,
                        // so the comparison is false and the new list is assigned. If a list
                        // already exists, both names refer to it, list3 becomes null and no
                        // assignment happens. If field 5 reappears later, separated by other
                        // fields, this case runs again and appends to the list assigned the first
                        // time.
                        list3 = ((object)list3 == list4) ? null : list4;
                        if (list3 != null)
                        {
                            config.FinishedPrefabs = list3;
                        }
                        continue;
                    }
                case 6:
                    {
                        if (config == null)
                        {
                            PBConfig.BankConfig bankConfig6 = new PBConfig.BankConfig();
                            ProtoReader.NoteObject(bankConfig6, reader);
                            config = bankConfig6;
                        }
                        List<float> list7 = config.ConstructionTimes;
                        List<float> list6 = list7;
                        if (list7 == null)
                        {
                            list7 = new List<float>();
                        }
                        // Numeric lists accept two layouts. WireType.String marks a packed block:
                        // StartSubItem enters its length, and HasSubValue(Fixed32) keeps returning
                        // true until that length is used up, so a 12-byte block yields three
                        // floats. Any other wire type is the unpacked form Write produces, with
                        // one header per float.
                        if (reader.WireType == WireType.String)
                        {
                            SubItemToken token2 = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Fixed32, reader))
                            {
                                list7.Add(reader.ReadSingle());
                            }
                            ProtoReader.EndSubItem(token2, reader);
                        }
                        else
                        {
                            int fieldNumber2 = reader.FieldNumber;
                            do
                            {
                                list7.Add(reader.ReadSingle());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber2));
                        }
                        // Same identity test as in field 5: assign only when a fresh list was
                        // created.
                        list6 = ((object)list6 == list7) ? null : list7;
                        if (list6 != null)
                        {
                            config.ConstructionTimes = list6;
                        }
                        continue;
                    }
                case 7:
                    if (config == null)
                    {
                        PBConfig.BankConfig bankConfig8 = new PBConfig.BankConfig();
                        ProtoReader.NoteObject(bankConfig8, reader);
                        config = bankConfig8;
                    }
                    {
                        string text5 = reader.ReadString();
                        if (text5 != null)
                        {
                            config.CurrencyType = text5;
                        }
                    }
                    continue;
                // Each repetition of field 8 carries one whole Price in its own sub-item.
                case 8:
                    {
                        if (config == null)
                        {
                            PBConfig.BankConfig bankConfig9 = new PBConfig.BankConfig();
                            ProtoReader.NoteObject(bankConfig9, reader);
                            config = bankConfig9;
                        }
                        List<PBConfig.Price> list9 = config.Prices;
                        List<PBConfig.Price> list8 = list9;
                        if (list9 == null)
                        {
                            list9 = new List<PBConfig.Price>();
                        }
                        int fieldNumber3 = reader.FieldNumber;
                        do
                        {
                            List<PBConfig.Price> list10 = list9;
                            SubItemToken token3 = ProtoReader.StartSubItem(reader);
                            // Passing null makes the Price overload build a new Price for each
                            // element, and the cast selects that overload. EndSubItem then closes
                            // the frame with the token from StartSubItem before the next field 8
                            // header is tried.
                            PBConfig.Price item = Read((PBConfig.Price)null, reader);
                            ProtoReader.EndSubItem(token3, reader);
                            list10.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber3));
                        list8 = ((object)list8 == list9) ? null : list9;
                        if (list8 != null)
                        {
                            config.Prices = list8;
                        }
                        continue;
                    }
                case 9:
                    {
                        if (config == null)
                        {
                            PBConfig.BankConfig bankConfig12 = new PBConfig.BankConfig();
                            ProtoReader.NoteObject(bankConfig12, reader);
                            config = bankConfig12;
                        }
                        List<long> list12 = config.FastFinishPrices;
                        List<long> list11 = list12;
                        if (list12 == null)
                        {
                            list12 = new List<long>();
                        }
                        // Packed int64 values are read as varints until the block ends. For
                        // example, a three-byte block holding 5 (one byte) and 300 (two bytes)
                        // yields [5, 300] appended to the list.
                        if (reader.WireType == WireType.String)
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                list12.Add(reader.ReadInt64());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            int fieldNumber4 = reader.FieldNumber;
                            do
                            {
                                list12.Add(reader.ReadInt64());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber4));
                        }
                        list11 = ((object)list11 == list12) ? null : list12;
                        if (list11 != null)
                        {
                            config.FastFinishPrices = list11;
                        }
                        continue;
                    }
                case 10:
                    if (config == null)
                    {
                        PBConfig.BankConfig bankConfig15 = new PBConfig.BankConfig();
                        ProtoReader.NoteObject(bankConfig15, reader);
                        config = bankConfig15;
                    }
                    // HideFromShop is assigned directly with no null check. A present field 10
                    // with value false sets it to false, and if field 10 repeats, the last value
                    // wins.
                    config.HideFromShop = reader.ReadBoolean();
                    continue;
                case 11:
                    {
                        if (config == null)
                        {
                            PBConfig.BankConfig bankConfig16 = new PBConfig.BankConfig();
                            ProtoReader.NoteObject(bankConfig16, reader);
                            config = bankConfig16;
                        }
                        // Here list13 is the working list and list14 holds the original reference,
                        // the reverse of the naming used in the other cases; the identity test
                        // below works the same way.
                        List<long> list13 = config.MuseumValues;
                        List<long> list14 = list13;
                        if (list13 == null)
                        {
                            list13 = new List<long>();
                        }
                        if (reader.WireType == WireType.String)
                        {
                            SubItemToken token4 = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                list13.Add(reader.ReadInt64());
                            }
                            ProtoReader.EndSubItem(token4, reader);
                        }
                        else
                        {
                            int fieldNumber5 = reader.FieldNumber;
                            do
                            {
                                list13.Add(reader.ReadInt64());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber5));
                        }
                        list14 = ((object)list14 == list13) ? null : list13;
                        if (list14 != null)
                        {
                            config.MuseumValues = list14;
                        }
                        continue;
                    }
                case 12:
                    {
                        if (config == null)
                        {
                            PBConfig.BankConfig bankConfig18 = new PBConfig.BankConfig();
                            ProtoReader.NoteObject(bankConfig18, reader);
                            config = bankConfig18;
                        }
                        // list16 is the working list and list17 the original reference; otherwise
                        // this is the same packed or unpacked varint handling as field 9.
                        List<long> list16 = config.MaxLoans;
                        List<long> list17 = list16;
                        if (list16 == null)
                        {
                            list16 = new List<long>();
                        }
                        if (reader.WireType == WireType.String)
                        {
                            SubItemToken token5 = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                list16.Add(reader.ReadInt64());
                            }
                            ProtoReader.EndSubItem(token5, reader);
                        }
                        else
                        {
                            int fieldNumber6 = reader.FieldNumber;
                            do
                            {
                                list16.Add(reader.ReadInt64());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber6));
                        }
                        list17 = ((object)list17 == list16) ? null : list16;
                        if (list17 != null)
                        {
                            config.MaxLoans = list17;
                        }
                        continue;
                    }
                case 13:
                    {
                        if (config == null)
                        {
                            PBConfig.BankConfig bankConfig20 = new PBConfig.BankConfig();
                            ProtoReader.NoteObject(bankConfig20, reader);
                            config = bankConfig20;
                        }
                        // list19 is the working list and list20 the original reference, with the
                        // same handling as field 9.
                        List<long> list19 = config.MinNPC;
                        List<long> list20 = list19;
                        if (list19 == null)
                        {
                            list19 = new List<long>();
                        }
                        if (reader.WireType == WireType.String)
                        {
                            SubItemToken token6 = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                list19.Add(reader.ReadInt64());
                            }
                            ProtoReader.EndSubItem(token6, reader);
                        }
                        else
                        {
                            int fieldNumber7 = reader.FieldNumber;
                            do
                            {
                                list19.Add(reader.ReadInt64());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber7));
                        }
                        list20 = ((object)list20 == list19) ? null : list19;
                        if (list20 != null)
                        {
                            config.MinNPC = list20;
                        }
                        continue;
                    }
                case 14:
                    if (config == null)
                    {
                        PBConfig.BankConfig bankConfig22 = new PBConfig.BankConfig();
                        ProtoReader.NoteObject(bankConfig22, reader);
                        config = bankConfig22;
                    }
                    // ReadSingle consumes the four bytes Write produced with Fixed32. An absent
                    // field 14 leaves PaymentPercentage unchanged, which matches Write skipping
                    // zero.
                    config.PaymentPercentage = reader.ReadSingle();
                    continue;
                case 15:
                    if (config == null)
                    {
                        PBConfig.BankConfig bankConfig23 = new PBConfig.BankConfig();
                        ProtoReader.NoteObject(bankConfig23, reader);
                        config = bankConfig23;
                    }
                    {
                        // NPCId follows the same rule as the other strings: a null result never
                        // clears the stored value.
                        string text6 = reader.ReadString();
                        if (text6 != null)
                        {
                            config.NPCId = text6;
                        }
                    }
                    continue;
                case 16:
                    if (config == null)
                    {
                        PBConfig.BankConfig bankConfig24 = new PBConfig.BankConfig();
                        ProtoReader.NoteObject(bankConfig24, reader);
                        config = bankConfig24;
                    }
                    {
                        string text7 = reader.ReadString();
                        if (text7 != null)
                        {
                            config.FlavorText = text7;
                        }
                    }
                    continue;
                case 17:
                    {
                        if (config == null)
                        {
                            PBConfig.BankConfig bankConfig26 = new PBConfig.BankConfig();
                            ProtoReader.NoteObject(bankConfig26, reader);
                            config = bankConfig26;
                        }
                        // Unpacked repeated strings for Stats, with the same append-or-assign
                        // logic as field 5.
                        List<string> list23 = config.Stats;
                        List<string> list22 = list23;
                        if (list23 == null)
                        {
                            list23 = new List<string>();
                        }
                        int fieldNumber8 = reader.FieldNumber;
                        do
                        {
                            list23.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber8));
                        list22 = ((object)list22 == list23) ? null : list23;
                        if (list22 != null)
                        {
                            config.Stats = list22;
                        }
                        continue;
                    }
                case 18:
                    if (config == null)
                    {
                        PBConfig.BankConfig bankConfig28 = new PBConfig.BankConfig();
                        ProtoReader.NoteObject(bankConfig28, reader);
                        config = bankConfig28;
                    }
                    // ReadInt32 reads the varint that WriteInt32 wrote for field 18, and the last
                    // occurrence wins.
                    config.Type = reader.ReadInt32();
                    continue;
                case 19:
                    {
                        if (config == null)
                        {
                            PBConfig.BankConfig bankConfig29 = new PBConfig.BankConfig();
                            ProtoReader.NoteObject(bankConfig29, reader);
                            config = bankConfig29;
                        }
                        List<string> list25 = config.Tags;
                        List<string> list24 = list25;
                        if (list25 == null)
                        {
                            list25 = new List<string>();
                        }
                        int fieldNumber9 = reader.FieldNumber;
                        do
                        {
                            list25.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber9));
                        list24 = ((object)list24 == list25) ? null : list25;
                        if (list24 != null)
                        {
                            config.Tags = list24;
                        }
                        continue;
                    }
                case 20:
                    {
                        if (config == null)
                        {
                            PBConfig.BankConfig bankConfig31 = new PBConfig.BankConfig();
                            ProtoReader.NoteObject(bankConfig31, reader);
                            config = bankConfig31;
                        }
                        // Int32 list with both layouts. A packed block is read with
                        // HasSubValue(Variant) until its length is used up; otherwise adjacent
                        // field 20 headers are consumed one element at a time.
                        List<int> list27 = config.RegularCapacity;
                        List<int> list26 = list27;
                        if (list27 == null)
                        {
                            list27 = new List<int>();
                        }
                        if (reader.WireType == WireType.String)
                        {
                            SubItemToken token7 = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                list27.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token7, reader);
                        }
                        else
                        {
                            int fieldNumber10 = reader.FieldNumber;
                            do
                            {
                                list27.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber10));
                        }
                        list26 = ((object)list26 == list27) ? null : list27;
                        if (list26 != null)
                        {
                            config.RegularCapacity = list26;
                        }
                        continue;
                    }
                case 21:
                    if (config == null)
                    {
                        PBConfig.BankConfig bankConfig33 = new PBConfig.BankConfig();
                        ProtoReader.NoteObject(bankConfig33, reader);
                        config = bankConfig33;
                    }
                    {
                        string text8 = reader.ReadString();
                        if (text8 != null)
                        {
                            config.Prefab = text8;
                        }
                    }
                    continue;
                case 22:
                    if (config == null)
                    {
                        PBConfig.BankConfig bankConfig34 = new PBConfig.BankConfig();
                        ProtoReader.NoteObject(bankConfig34, reader);
                        config = bankConfig34;
                    }
                    {
                        string text9 = reader.ReadString();
                        if (text9 != null)
                        {
                            config.Thumbnail = text9;
                        }
                    }
                    continue;
                case 23:
                    {
                        if (config == null)
                        {
                            PBConfig.BankConfig bankConfig35 = new PBConfig.BankConfig();
                            ProtoReader.NoteObject(bankConfig35, reader);
                            config = bankConfig35;
                        }
                        // Same per-element sub-item reading as Prices in field 8, using the
                        // BuildingUnlockIconsConfig overload of Read with a null target so each
                        // element is a new object.
                        List<PBConfig.BuildingUnlockIconsConfig> list29 = config.UnlockIcons;
                        List<PBConfig.BuildingUnlockIconsConfig> list28 = list29;
                        if (list29 == null)
                        {
                            list29 = new List<PBConfig.BuildingUnlockIconsConfig>();
                        }
                        int fieldNumber11 = reader.FieldNumber;
                        do
                        {
                            List<PBConfig.BuildingUnlockIconsConfig> list30 = list29;
                            SubItemToken token8 = ProtoReader.StartSubItem(reader);
                            PBConfig.BuildingUnlockIconsConfig item2 = Read((PBConfig.BuildingUnlockIconsConfig)null, reader);
                            ProtoReader.EndSubItem(token8, reader);
                            list30.Add(item2);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber11));
                        list28 = ((object)list28 == list29) ? null : list29;
                        if (list28 != null)
                        {
                            config.UnlockIcons = list28;
                        }
                        continue;
                    }
                case 24:
                    {
                        if (config == null)
                        {
                            PBConfig.BankConfig bankConfig36 = new PBConfig.BankConfig();
                            ProtoReader.NoteObject(bankConfig36, reader);
                            config = bankConfig36;
                        }
                        // Unpacked repeated strings for UpgradeThumbnails, with the same
                        // append-or-assign logic as field 5.
                        List<string> list32 = config.UpgradeThumbnails;
                        List<string> list31 = list32;
                        if (list32 == null)
                        {
                            list32 = new List<string>();
                        }
                        int fieldNumber12 = reader.FieldNumber;
                        do
                        {
                            list32.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber12));
                        list31 = ((object)list31 == list32) ? null : list32;
                        if (list31 != null)
                        {
                            config.UpgradeThumbnails = list31;
                        }
                        continue;
                    }
                case 25:
                    if (config == null)
                    {
                        PBConfig.BankConfig bankConfig38 = new PBConfig.BankConfig();
                        ProtoReader.NoteObject(bankConfig38, reader);
                        config = bankConfig38;
                    }
                    {
                        string text10 = reader.ReadString();
                        if (text10 != null)
                        {
                            config.ExhibitUid = text10;
                        }
                    }
                    continue;
                case 26:
                    {
                        if (config == null)
                        {
                            PBConfig.BankConfig bankConfig39 = new PBConfig.BankConfig();
                            ProtoReader.NoteObject(bankConfig39, reader);
                            config = bankConfig39;
                        }
                        // Last known field. Like every list here, it appends to an existing
                        // CompleteFlavorText rather than replacing it.
                        List<string> list34 = config.CompleteFlavorText;
                        List<string> list33 = list34;
                        if (list34 == null)
                        {
                            list34 = new List<string>();
                        }
                        int fieldNumber13 = reader.FieldNumber;
                        do
                        {
                            list34.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber13));
                        list33 = ((object)list33 == list34) ? null : list34;
                        if (list33 != null)
                        {
                            config.CompleteFlavorText = list33;
                        }
                        continue;
                    }
            }
            // Reached only for field numbers outside 1 to 26. The instance is still created and
            // registered, so a message holding only unknown fields still yields an object.
            // SkipField then discards the value according to reader.WireType, so the next header
            // is read from the right position.
            if (config == null)
            {
                PBConfig.BankConfig bankConfig40 = new PBConfig.BankConfig();
                ProtoReader.NoteObject(bankConfig40, reader);
                config = bankConfig40;
            }
            reader.SkipField();
        }
        // An empty message never enters the loop, so this guarantees a non-null result even in
        // that case.
        if (config == null)
        {
            PBConfig.BankConfig bankConfig41 = new PBConfig.BankConfig();
            ProtoReader.NoteObject(bankConfig41, reader);
            config = bankConfig41;
        }
        return config;
    }
    #endregion
}
