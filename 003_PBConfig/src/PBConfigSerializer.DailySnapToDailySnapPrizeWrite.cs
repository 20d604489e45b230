public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel
{
    private static void Write(PBConfig.DailySnapConfig obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact DailySnapConfig type is accepted. An instance of a derived class goes to
        // ThrowUnexpectedSubtype instead of being written as its base type. obj must not be null,
        // because obj.GetType() is called before anything else.
        if (obj.GetType() != typeof(PBConfig.DailySnapConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.DailySnapConfig), obj.GetType());
        {
            string val = obj.Uid;
            // A null Uid writes nothing, so field 1 is absent on the wire and the reader keeps
            // whatever Uid its target object already holds.
            if (val != null)
            {
                // WireType.String is the length-delimited wire type used for text. WriteString
                // then writes the length prefix followed by the encoded bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            string val = obj.DailyStartTime;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            double val = obj.DurationTime;
            // Zero counts as unset and is skipped. Because -0.0 == 0.0 in C#, negative zero is
            // skipped as well, while NaN compares unequal to zero and is written. A reader that
            // sees no field 3 leaves DurationTime unchanged.
            if (val != default(double))
            {
                // Fixed64 matches the eight-byte encoding of a double. This header and WriteDouble
                // must change together.
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed64, writer);
                ProtoBuf.ProtoWriter.WriteDouble(val, writer);
            }
        }
        {
            System.Collections.Generic.List<string> instanceValue = obj.Keywords3;
            // A null list and an empty list both produce no bytes for field 4.
            if (instanceValue != null)
            {
                // The list's struct enumerator is used directly. If Keywords3 is modified while
                // this loop runs, MoveNext throws InvalidOperationException, so the list must not
                // change during serialization.
                System.Collections.Generic.List<string>.Enumerator en = instanceValue.GetEnumerator();
                try
                {
                    // Each string is written as its own field-4 record, header plus value, not as
                    // one block. For example, ["a","b"] becomes two consecutive field-4 entries,
                    // which Read gathers back in the same order.
                    while (en.MoveNext())
                    {
                        string val = en.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                        ProtoBuf.ProtoWriter.WriteString(val, writer);
                    }
                }
                finally
                {
                    // The finally block disposes the enumerator even when a write throws part way
                    // through the list.
                    en.Dispose();
                }
            }
        }
        {
            // Keywords4 uses the same one-record-per-element scheme as Keywords3, under field 5.
            System.Collections.Generic.List<string> instanceValue = obj.Keywords4;
            if (instanceValue != null)
            {
                System.Collections.Generic.List<string>.Enumerator en = instanceValue.GetEnumerator();
                try
                {
                    while (en.MoveNext())
                    {
                        string val = en.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                        ProtoBuf.ProtoWriter.WriteString(val, writer);
                    }
                }
                finally
                {
                    en.Dispose();
                }
            }
        }
        {
            // Keywords5 is written element by element under field 6.
            System.Collections.Generic.List<string> instanceValue = obj.Keywords5;
            if (instanceValue != null)
            {
                System.Collections.Generic.List<string>.Enumerator en = instanceValue.GetEnumerator();
                try
                {
                    while (en.MoveNext())
                    {
                        string val = en.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                        ProtoBuf.ProtoWriter.WriteString(val, writer);
                    }
                }
                finally
                {
                    en.Dispose();
                }
            }
        }
        {
            // Keywords6 is written element by element under field 7.
            System.Collections.Generic.List<string> instanceValue = obj.Keywords6;
            if (instanceValue != null)
            {
                System.Collections.Generic.List<string>.Enumerator en = instanceValue.GetEnumerator();
                try
                {
                    while (en.MoveNext())
                    {
                        string val = en.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
                        ProtoBuf.ProtoWriter.WriteString(val, writer);
                    }
                }
                finally
                {
                    en.Dispose();
                }
            }
        }
        {
            // Predicate is the last field written, as field 8. Like Uid, it is omitted when null.
            string val = obj.Predicate;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
    }
    /// <summary>
    /// Reads DailySnapConfig fields from the current message into obj, creating a new instance only
    /// when obj is null, and returns the object that was filled. Fields may arrive in any order. A
    /// scalar that appears twice keeps its later value, and list fields append to any list the
    /// object already holds.
    /// </summary>
    private static PBConfig.DailySnapConfig Read(PBConfig.DailySnapConfig obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns a field number greater than zero for each field, and 0 at the
        // end of the message or sub-message, which ends the loop.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    // The object is created lazily on the first field, and NoteObject registers
                    // the new instance with the reader. The same guard repeats in every case
                    // because any field may come first.
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapConfig(), reader);
                    string val = reader.ReadString();
                    // The null check means a null result from ReadString never overwrites an
                    // existing Uid.
                    if (val != null) obj.Uid = val;
                    break;
                }
                case 2:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapConfig(), reader);
                    string val = reader.ReadString();
                    if (val != null) obj.DailyStartTime = val;
                    break;
                }
                case 3:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapConfig(), reader);
                    // Unlike the string cases, the double is assigned without a check, so a field
                    // 3 that is present with value 0 still overwrites DurationTime. Write above
                    // never emits such a field.
                    double val = reader.ReadDouble();
                    obj.DurationTime = val;
                    break;
                }
                case 4:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapConfig(), reader);
                    // dummy1 keeps the list reference the object had on entry, and dummy0 is the
                    // list that will be filled. If Keywords3 already exists, the strings are
                    // appended to it in place.
                    System.Collections.Generic.List<string> dummy0, dummy1 = dummy0 = obj.Keywords3;
                    // A fresh list is made only when the property is null. dummy0 then differs
                    // from dummy1, and that difference later decides whether the setter runs.
                    if (dummy0 == null)
                    {
                        dummy0 = new System.Collections.Generic.List<string>();
                    }
                    // FieldNumber is the header just read, 4 here. The loop reads one string per
                    // header, and TryReadFieldHeader consumes the next header only if it has that
                    // same number, so a run of consecutive field-4 records is gathered in one
                    // pass.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        dummy0.Add(reader.ReadString());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // When the existing list was reused, dummy0 == dummy1 and the setter is
                    // skipped because the items are already in place; only a newly made list is
                    // assigned. Example: Keywords3 is null and the stream holds 4:"a", 4:"b",
                    // 8:"x", 4:"c". The first pass creates and assigns [a,b], case 8 sets
                    // Predicate, and the second pass finds that list and appends c, giving [a,b,c]
                    // without another assignment.
                    System.Collections.Generic.List<string> objValue = (dummy0 == dummy1) ? null : dummy0;
                    if (objValue != null) obj.Keywords3 = objValue;
                    break;
                }
                case 5:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapConfig(), reader);
                    // Keywords4 is filled from field 5 using the same append-or-create rule.
                    System.Collections.Generic.List<string> dummy0, dummy1 = dummy0 = obj.Keywords4;
                    if (dummy0 == null)
                    {
                        dummy0 = new System.Collections.Generic.List<string>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        dummy0.Add(reader.ReadString());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    System.Collections.Generic.List<string> objValue = (dummy0 == dummy1) ? null : dummy0;
                    if (objValue != null) obj.Keywords4 = objValue;
                    break;
                }
                case 6:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapConfig(), reader);
                    // Keywords5 is filled from field 6 using the same append-or-create rule.
                    System.Collections.Generic.List<string> dummy0, dummy1 = dummy0 = obj.Keywords5;
                    if (dummy0 == null)
                    {
                        dummy0 = new System.Collections.Generic.List<string>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        dummy0.Add(reader.ReadString());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    System.Collections.Generic.List<string> objValue = (dummy0 == dummy1) ? null : dummy0;
                    if (objValue != null) obj.Keywords5 = objValue;
                    break;
                }
                case 7:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapConfig(), reader);
                    // Keywords6 is filled from field 7 using the same append-or-create rule.
                    System.Collections.Generic.List<string> dummy0, dummy1 = dummy0 = obj.Keywords6;
                    if (dummy0 == null)
                    {
                        dummy0 = new System.Collections.Generic.List<string>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        dummy0.Add(reader.ReadString());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    System.Collections.Generic.List<string> objValue = (dummy0 == dummy1) ? null : dummy0;
                    if (objValue != null) obj.Keywords6 = objValue;
                    break;
                }
                case 8:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapConfig(), reader);
                    string val = reader.ReadString();
                    // Predicate, field 8, has the same null guard as Uid.
                    if (val != null) obj.Predicate = val;
                    break;
                }
                default:
                {
                    // An unknown field number still creates the object. SkipField then discards
                    // the field's payload according to its wire type, so data carrying extra
                    // fields still loads.
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapConfig(), reader);
                    reader.SkipField();
                    break;
                }
            }
        }
        // An empty message yields no headers at all, so this line still creates and returns a
        // fresh instance. The result is never null whether or not obj was passed in.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Writes DailySnapWeightsConfig as fields 1 to 11: Uid, MinPlayerLevel, two int lists, three
    /// nested PrizeProb messages, then four strings. Zero and null values are omitted, the same as
    /// for DailySnapConfig.
    /// </summary>
    private static void Write(PBConfig.DailySnapWeightsConfig obj, ProtoBuf.ProtoWriter writer)
    {
        // The exact-type check works as in the DailySnapConfig writer, and obj must not be null.
        if (obj.GetType() != typeof(PBConfig.DailySnapWeightsConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.DailySnapWeightsConfig), obj.GetType());
        {
            string val = obj.Uid;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            int val = obj.MinPlayerLevel;
            // A MinPlayerLevel of 0 is not written; any other value, negative included, is. In the
            // standard protobuf varint encoding, WriteInt32 writes a negative int as a
            // sign-extended ten-byte varint.
            if (val != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // NumSilsWeights is written unpacked, one Variant record per element under field 3.
            // Read accepts both this form and the packed form.
            System.Collections.Generic.List<int> instanceValue = obj.NumSilsWeights;
            if (instanceValue != null)
            {
                System.Collections.Generic.List<int>.Enumerator en = instanceValue.GetEnumerator();
                try
                {
                    while (en.MoveNext())
                    {
                        int val = en.Current;
                        // For example, [5, 0, 3] yields three field-3 records. Zeros inside a list
                        // are kept, unlike the single MinPlayerLevel value.
                        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
                    }
                }
                finally
                {
                    en.Dispose();
                }
            }
        }
        {
            // SilsTypeWeights is written unpacked under field 4, zeros included.
            System.Collections.Generic.List<int> instanceValue = obj.SilsTypeWeights;
            if (instanceValue != null)
            {
                System.Collections.Generic.List<int>.Enumerator en = instanceValue.GetEnumerator();
                try
                {
                    while (en.MoveNext())
                    {
                        int val = en.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
                    }
                }
                finally
                {
                    en.Dispose();
                }
            }
        }
        {
            // A nested PrizeProb is written as a length-delimited sub-message under field 5, and a
            // null PrizeGems skips the field entirely.
            PBConfig.PrizeProb instanceValue = obj.PrizeGems;
            if (instanceValue != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                // StartSubItem and EndSubItem bracket the nested write so the writer can emit the
                // sub-message's length. Each token must go to its matching EndSubItem in nesting
                // order.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instanceValue, writer);
                // Overload resolution picks the PrizeProb Write overload of this class for the
                // nested fields.
                Write(instanceValue, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // PrizeCoins is written the same way under field 6.
            PBConfig.PrizeProb instanceValue = obj.PrizeCoins;
            if (instanceValue != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instanceValue, writer);
                Write(instanceValue, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // PrizeRolls is written the same way under field 7.
            PBConfig.PrizeProb instanceValue = obj.PrizeRolls;
            if (instanceValue != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instanceValue, writer);
                Write(instanceValue, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // Condition (8), SilsPredicate (9), Badge (10) and Description (11) follow as plain
            // strings, each omitted when null.
            string val = obj.Condition;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            string val = obj.SilsPredicate;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            string val = obj.Badge;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            string val = obj.Description;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
    }
    /// <summary>
    /// Reads DailySnapWeightsConfig from the current message, filling obj or a new instance. The
    /// int lists accept both packed and unpacked encodings. Each nested PrizeProb field is read
    /// with the object's current value passed in.
    /// </summary>
    private static PBConfig.DailySnapWeightsConfig Read(PBConfig.DailySnapWeightsConfig obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        // This is the same header loop as in the DailySnapConfig reader; a 0 header ends the
        // message.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapWeightsConfig(), reader);
                    string val = reader.ReadString();
                    if (val != null) obj.Uid = val;
                    break;
                }
                case 2:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapWeightsConfig(), reader);
                    // MinPlayerLevel is assigned whenever field 2 is present, including an
                    // explicit 0.
                    int val = reader.ReadInt32();
                    obj.MinPlayerLevel = val;
                    break;
                }
                case 3:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapWeightsConfig(), reader);
                    // As with the string lists, dummy1 remembers the original reference so a
                    // reused list is filled in place.
                    System.Collections.Generic.List<int> dummy0, dummy1 = dummy0 = obj.NumSilsWeights;
                    if (dummy0 == null)
                    {
                        dummy0 = new System.Collections.Generic.List<int>();
                    }
                    // Repeated ints may arrive unpacked (one Variant record per value, as Write
                    // produces) or packed (a single length-delimited block). The wire type of the
                    // header just read tells which.
                    if (reader.WireType != ProtoBuf.WireType.String)
                    {
                        // On the unpacked path, one int is read per header, and reading continues
                        // while the next header is also field 3.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            dummy0.Add(reader.ReadInt32());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        // On the packed path, StartSubItem limits reading to the block's length,
                        // HasSubValue reports whether another Variant value remains inside it, and
                        // EndSubItem returns the reader to the enclosing message. Example: a block
                        // holding varints 1, 2 and 3 adds three entries.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                        {
                            dummy0.Add(reader.ReadInt32());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    // A reused list is already filled, so only a newly created list is assigned
                    // back to NumSilsWeights.
                    System.Collections.Generic.List<int> objValue = (dummy0 == dummy1) ? null : dummy0;
                    if (objValue != null) obj.NumSilsWeights = objValue;
                    break;
                }
                case 4:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapWeightsConfig(), reader);
                    // SilsTypeWeights (field 4) follows the same append-or-create rule and the
                    // same two encodings.
                    System.Collections.Generic.List<int> dummy0, dummy1 = dummy0 = obj.SilsTypeWeights;
                    if (dummy0 == null)
                    {
                        dummy0 = new System.Collections.Generic.List<int>();
                    }
                    if (reader.WireType != ProtoBuf.WireType.String)
                    {
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            dummy0.Add(reader.ReadInt32());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                        {
                            dummy0.Add(reader.ReadInt32());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    System.Collections.Generic.List<int> objValue = (dummy0 == dummy1) ? null : dummy0;
                    if (objValue != null) obj.SilsTypeWeights = objValue;
                    break;
                }
                case 5:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapWeightsConfig(), reader);
                    // The current PrizeGems, possibly null, is passed to the PrizeProb Read
                    // overload within the sub-item bounds. The returned object replaces it only
                    // when non-null.
                    PBConfig.PrizeProb objValue = obj.PrizeGems;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    PBConfig.PrizeProb newVal = Read(objValue, reader);
                    // EndSubItem must follow the nested Read so the reader leaves the sub-message
                    // at its recorded end and resumes this message's fields.
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    objValue = newVal;
                    if (objValue != null) obj.PrizeGems = objValue;
                    break;
                }
                case 6:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapWeightsConfig(), reader);
                    // PrizeCoins is read from field 6 in the same bounded way.
                    PBConfig.PrizeProb objValue = obj.PrizeCoins;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    PBConfig.PrizeProb newVal = Read(objValue, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    objValue = newVal;
                    if (objValue != null) obj.PrizeCoins = objValue;
                    break;
                }
                case 7:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapWeightsConfig(), reader);
                    // PrizeRolls is read from field 7 in the same bounded way.
                    PBConfig.PrizeProb objValue = obj.PrizeRolls;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    PBConfig.PrizeProb newVal = Read(objValue, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    objValue = newVal;
                    if (objValue != null) obj.PrizeRolls = objValue;
                    break;
                }
                case 8:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapWeightsConfig(), reader);
                    string val = reader.ReadString();
                    // Condition, SilsPredicate, Badge and Description (fields 8 to 11) share the
                    // null guard, so a null read never clears an existing string.
                    if (val != null) obj.Condition = val;
                    break;
                }
                case 9:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapWeightsConfig(), reader);
                    string val = reader.ReadString();
                    if (val != null) obj.SilsPredicate = val;
                    break;
                }
                case 10:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapWeightsConfig(), reader);
                    string val = reader.ReadString();
                    if (val != null) obj.Badge = val;
                    break;
                }
                case 11:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapWeightsConfig(), reader);
                    string val = reader.ReadString();
                    if (val != null) obj.Description = val;
                    break;
                }
                default:
                {
                    // Unrecognised fields are skipped by wire type after the object is created.
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapWeightsConfig(), reader);
                    reader.SkipField();
                    break;
                }
            }
        }
        // A message with no fields still returns a new, non-null instance.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapWeightsConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Writes DailySnapCategoryConfig as Uid followed by nine int fields numbered 2 to 10, each a
    /// Variant varint omitted when zero. Example: with PlayerLevel 0 and RegularWeight 7, only
    /// field 3 is written for these two, so a reader leaves PlayerLevel at whatever its target
    /// already holds.
    /// </summary>
    private static void Write(PBConfig.DailySnapCategoryConfig obj, ProtoBuf.ProtoWriter writer)
    {
        // The exact-type check works as in the other writers, and obj must not be null.
        if (obj.GetType() != typeof(PBConfig.DailySnapCategoryConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.DailySnapCategoryConfig), obj.GetType());
        {
            string val = obj.Uid;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            int val = obj.PlayerLevel;
            if (val != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // Weight and quantity fields alternate by category: 3/4 Regular, 5/6 Premium, 7/8
            // Tickets, 9/10 MiniLevel.
            int val = obj.RegularWeight;
            if (val != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.RegularQuantity;
            if (val != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.PremiumWeight;
            if (val != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.PremiumQuantity;
            if (val != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.TicketsWeight;
            if (val != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.TicketsQuantity;
            if (val != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.MiniLevelWeight;
            if (val != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            int val = obj.MiniLevelQuantity;
            if (val != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
    }
    /// <summary>
    /// Reads DailySnapCategoryConfig. Every int field that appears is assigned as read, an explicit
    /// 0 included, and the last occurrence of a repeated field wins.
    /// </summary>
    private static PBConfig.DailySnapCategoryConfig Read(PBConfig.DailySnapCategoryConfig obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        // The loop ends when ReadFieldHeader returns 0 at the end of the message.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    // The object is created on the first field of any number, as in the other
                    // readers.
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapCategoryConfig(), reader);
                    string val = reader.ReadString();
                    if (val != null) obj.Uid = val;
                    break;
                }
                case 2:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapCategoryConfig(), reader);
                    // Fields 2 to 10 are read the same way: ReadInt32 decodes the varint and the
                    // value is stored directly, with no zero check.
                    int val = reader.ReadInt32();
                    obj.PlayerLevel = val;
                    break;
                }
                case 3:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapCategoryConfig(), reader);
                    int val = reader.ReadInt32();
                    obj.RegularWeight = val;
                    break;
                }
                case 4:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapCategoryConfig(), reader);
                    int val = reader.ReadInt32();
                    obj.RegularQuantity = val;
                    break;
                }
                case 5:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapCategoryConfig(), reader);
                    int val = reader.ReadInt32();
                    obj.PremiumWeight = val;
                    break;
                }
                case 6:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapCategoryConfig(), reader);
                    int val = reader.ReadInt32();
                    obj.PremiumQuantity = val;
                    break;
                }
                case 7:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapCategoryConfig(), reader);
                    int val = reader.ReadInt32();
                    obj.TicketsWeight = val;
                    break;
                }
                case 8:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapCategoryConfig(), reader);
                    int val = reader.ReadInt32();
                    obj.TicketsQuantity = val;
                    break;
                }
                case 9:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapCategoryConfig(), reader);
                    int val = reader.ReadInt32();
                    obj.MiniLevelWeight = val;
                    break;
                }
                case 10:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapCategoryConfig(), reader);
                    int val = reader.ReadInt32();
                    obj.MiniLevelQuantity = val;
                    break;
                }
                default:
                {
                    // Field numbers above 10, or any others not listed, are skipped by wire type.
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapCategoryConfig(), reader);
                    reader.SkipField();
                    break;
                }
            }
        }
        // A message with no fields still returns a new, non-null instance.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new PBConfig.DailySnapCategoryConfig(), reader);
        return obj;
    }
    /// <summary>
    /// Writes DailySnapPrizeConfig as Uid, PlayerLevel, three lists of nested PrizeProb messages, a
    /// dictionary of int lists, an int list and Predicate. The field numbers written are 1, 2, 3,
    /// 5, 6, 9, 10 and 11, in that order.
    /// </summary>
    private static void Write(PBConfig.DailySnapPrizeConfig obj, ProtoBuf.ProtoWriter writer)
    {
        // The exact-type check works as in the other writers, and obj must not be null.
        if (obj.GetType() != typeof(PBConfig.DailySnapPrizeConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.DailySnapPrizeConfig), obj.GetType());
        {
            string val = obj.Uid;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            int val = obj.PlayerLevel;
            if (val != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(val, writer);
            }
        }
        {
            // Each PrizeProb in Regular becomes its own length-delimited field-3 record, keeping
            // list order.
            System.Collections.Generic.List<PBConfig.PrizeProb> instanceValue = obj.Regular;
            if (instanceValue != null)
            {
                System.Collections.Generic.List<PBConfig.PrizeProb>.Enumerator en = instanceValue.GetEnumerator();
                try
                {
                    while (en.MoveNext())
                    {
                        PBConfig.PrizeProb val = en.Current;
                        // The element is passed both to StartSubItem and to the PrizeProb Write
                        // overload, and the token closes that element's length prefix.
                        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, writer);
                        Write(val, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
                finally
                {
                    en.Dispose();
                }
            }
        }
        {
            // Premium elements are written the same way under field 5.
            System.Collections.Generic.List<PBConfig.PrizeProb> instanceValue = obj.Premium;
            if (instanceValue != null)
            {
                System.Collections.Generic.List<PBConfig.PrizeProb>.Enumerator en = instanceValue.GetEnumerator();
                try
                {
                    while (en.MoveNext())
                    {
                        PBConfig.PrizeProb val = en.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, writer);
                        Write(val, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
                finally
                {
                    en.Dispose();
                }
            }
        }
        {
            // Tickets elements are written the same way under field 6.
            System.Collections.Generic.List<PBConfig.PrizeProb> instanceValue = obj.Tickets;
            if (instanceValue != null)
            {
                System.Collections.Generic.List<PBConfig.PrizeProb>.Enumerator en = instanceValue.GetEnumerator();
                try
                {
                    while (en.MoveNext())
                    {
                        PBConfig.PrizeProb val = en.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, writer);
                        Write(val, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
                finally
                {
                    en.Dispose();
                }
            }
        }
        {
            // MiniLevels is written as a repeated field 9 with one length-delimited sub-message
            // per key/value pair. Entries follow the dictionary's enumeration order, which
            // Dictionary does not define.
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<int>> instanceValue = obj.MiniLevels;
            if (instanceValue != null)
            {
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<int>> dict = instanceValue;
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<int>>.Enumerator en = dict.GetEnumerator();
                try
                {
                    while (en.MoveNext())
                    {
                        System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<int>> val = en.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
                        // StartSubItem receives null rather than the entry, and the KeyValuePair
                        // itself is handed to the matching Write overload of this class.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                        Write(val, writer);
                        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
                finally
                {
                    en.Dispose();
                }
            }
        }
        {
            // ReSpinPrice is written unpacked, one Variant record per int under field 10, zeros
            // included; a null or empty list writes nothing.
            System.Collections.Generic.List<int> instanceValue = obj.ReSpinPrice;
            if (instanceValue != null)
            {
                System.Collections.Generic.List<int> list = instanceValue;
                System.Collections.Generic.List<int>.Enumerator en = list.GetEnumerator();
                try
                {
                    while (en.MoveNext())
                    {
                        int val = en.Current;
                        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
                        ProtoBuf.ProtoWriter.WriteInt32(val, writer);
                    }
                }
                finally
                {
                    en.Dispose();
                }
            }
        }
        {
            // Predicate closes the message as field 11 and is omitted when null.
            string val = obj.Predicate;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
    }
}
