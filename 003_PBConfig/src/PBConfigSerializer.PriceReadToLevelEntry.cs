/*
 * Converts configuration objects to and from the protobuf wire format by hand, as static Read and
 * Write overloads on a protobuf-net TypeModel. Each map entry is a nested message with the key as
 * field 1 (string) and the value as field 2. Price and PrizeProb are whole messages built field by
 * field. Every Read loops over field headers until the current message or sub-item ends, then
 * skips unknown fields. Every Write puts message-typed values inside StartSubItem/EndSubItem so
 * the reader can find where each nested message ends. Entries whose value derives from
 * PBConfig.PBConfig are passed through the overloads for that base type and cast back.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;


public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Builds or fills a Price. Field 1 is read as the Currencies map, and every other field is
    /// skipped. The obj passed in may be null; a Price is then created on the first field or at the
    /// end, so the result is never null.
    /// </summary>
    private static global::PBConfig.Price Read(global::PBConfig.Price obj, ProtoReader reader) {
        int num;
        // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, which
        // ends the loop. Reading one message therefore never runs into its parent's fields.
        while ((num = reader.ReadFieldHeader()) > 0) {
            if ((num == 1)) {
                // The Price is created only when a field actually arrives, and NoteObject
                // registers it with the reader before any nested reads. Each field branch and the
                // end of the method repeat this check, because any of them can be the first to
                // need the object.
                if ((obj == null)) {
                    global::PBConfig.Price tmp2 = new global::PBConfig.Price();
                    ProtoReader.NoteObject(tmp2, reader);
                    obj = tmp2;
                }
                // tmp3 is the dictionary entries are added to, and tmp4 keeps the reference that
                // was on the object before reading. Comparing the two later shows whether a new
                // dictionary has to be stored back.
                System.Collections.Generic.Dictionary<string, long> tmp3 = obj.Currencies;
                global::System.Collections.Generic.Dictionary<string, long> tmp4 = tmp3;
                if ((tmp3 == null)) {
                    tmp3 = new global::System.Collections.Generic.Dictionary<string, long>();
                }
                // The field number is captured so TryReadFieldHeader consumes the next header only
                // when it is field 1 again. A run of consecutive map entries is then read in one
                // pass, while any other field is left for the outer loop.
                int num2 = reader.FieldNumber;
                // Each entry is a length-delimited sub-message decoded by the string/long pair
                // overload, starting from a default pair (null key, zero value). Adding through
                // ICollection of pairs goes to Dictionary.Add, which throws ArgumentException when
                // the same key appears twice in the input.
                do {
                    System.Collections.Generic.KeyValuePair<string, long> entry = default(System.Collections.Generic.KeyValuePair<string, long>);
                    // StartSubItem limits the reader to this entry's length. EndSubItem returns to
                    // the parent message and checks that the entry was consumed to its end.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    System.Collections.Generic.KeyValuePair<string, long> item = Read(entry, reader);
                    ProtoReader.EndSubItem(token, reader);
                    ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, long>>)(tmp3)).Add(item);
                }
                while (reader.TryReadFieldHeader(num2));
                // Example: if Currencies was null, tmp4 is null and tmp3 is a new dictionary, so
                // tmp4 becomes tmp3 and is assigned to the property. If Currencies already
                // existed, both refer to it, tmp4 becomes null and nothing is assigned, because
                // the entries were added in place.
                tmp4 = ((object)(tmp4) == (object)(tmp3)) ? null : tmp3;
                if ((tmp4 != null)) {
                    obj.Currencies = tmp4;
                }
                continue;
            }
            // An unknown field still forces the object into existence before its bytes are
            // skipped, so a message holding only unknown fields yields an empty Price, not null.
            if ((obj == null)) {
                global::PBConfig.Price tmp16 = new global::PBConfig.Price();
                ProtoReader.NoteObject(tmp16, reader);
                obj = tmp16;
            }
            reader.SkipField();
        }
        // Reached for an empty message, where no field header was read. The caller still gets a
        // registered, default Price.
        if ((obj == null)) {
            global::PBConfig.Price tmp20 = new global::PBConfig.Price();
            ProtoReader.NoteObject(tmp20, reader);
            obj = tmp20;
        }
        return obj;
    }
    
    /// <summary>
    /// Writes one map entry. The key is field 1 only when it is not null, and the
    /// TourEncountersConfig value is field 2 as a nested message only when it is not null. A pair
    /// with both null produces an empty entry.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.TourEncountersConfig> kvp, ProtoWriter writer) {
        string tmp1 = kvp.Key;
        // A null key writes nothing, so the reader's entry keeps its starting key, which is null
        // for a default pair.
        if ((tmp1 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tmp1, writer);
        }
        global::PBConfig.TourEncountersConfig tmp6 = kvp.Value;
        if ((tmp6 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            // StartSubItem opens a length-delimited region for the nested message. EndSubItem
            // closes it and records its length, so the two calls must stay paired around the Write
            // call.
            SubItemToken tmp7 = ProtoWriter.StartSubItem(tmp6, writer);
            Write(tmp6, writer);
            ProtoWriter.EndSubItem(tmp7, writer);
        }
    }
    
    /// <summary>
    /// Decodes one entry by starting from the pair passed in and overwriting key or value as fields
    /// 1 and 2 arrive. If a field repeats, the last string wins for the key, while the value's
    /// fields are read into the value already held. Unknown fields are skipped. A new pair is
    /// returned because KeyValuePair cannot be changed.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.TourEncountersConfig> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.TourEncountersConfig> kvp, ProtoReader reader) {
        string key = kvp.Key;
        global::PBConfig.TourEncountersConfig value = kvp.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    string tmp1 = reader.ReadString();
                    // A null string leaves the previous key in place instead of clearing it.
                    if ((tmp1 == null)) {
                    }
                    else {
                        key = tmp1;
                    }
                    break;
                case 2:
                    // The existing value, null on the first occurrence, is passed to the
                    // TourEncountersConfig reader. A second field 2 in the same entry is merged
                    // into the first object instead of replacing it.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    global::PBConfig.TourEncountersConfig tmp2 = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((tmp2 == null)) {
                    }
                    else {
                        value = tmp2;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        // Fields the stream never contained keep the values of the pair passed in. With a default
        // pair that means a null key or a null value.
        kvp = new global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.TourEncountersConfig>(key, value);
        return kvp;
    }
    
    /// <summary>
    /// Writes a string-to-int entry. Unlike the message-valued entries, the int value is written as
    /// field 2 even when it is zero.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<string, int> kvp, ProtoWriter writer) {
        string tmp1 = kvp.Key;
        if ((tmp1 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tmp1, writer);
        }
        int tmp7 = kvp.Value;
        // Plain varint encoding is used, not zigzag, so a negative value such as -1 takes ten
        // bytes on the wire, while 0 to 127 take one.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(tmp7, writer);
    }
    
    /// <summary>
    /// Reads a string-to-int entry. Field 2 is read as a varint int32, and if field 2 repeats, the
    /// last occurrence wins. A missing field 2 leaves the value from the pair passed in, which is 0
    /// for a default pair.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<string, int> Read(global::System.Collections.Generic.KeyValuePair<string, int> kvp, ProtoReader reader) {
        string key = kvp.Key;
        int value = kvp.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    string tmp1 = reader.ReadString();
                    if ((tmp1 == null)) {
                    }
                    else {
                        key = tmp1;
                    }
                    break;
                case 2:
                    value = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new global::System.Collections.Generic.KeyValuePair<string, int>(key, value);
        return kvp;
    }
    
    /// <summary>
    /// Writes a string-to-int-list entry. The list goes out unpacked, with one field-2 header and
    /// varint per element, so a null or empty list writes no field 2 at all.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<int>> kvp, ProtoWriter writer) {
        string tmp1 = kvp.Key;
        if ((tmp1 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tmp1, writer);
        }
        global::System.Collections.Generic.List<int> list = kvp.Value;
        if ((list == null)) {
        }
        else {
            global::System.Collections.Generic.List<int> tmp8 = list;
            global::System.Collections.Generic.List<int>.Enumerator en = tmp8.GetEnumerator();
            // The loop walks the list's struct enumerator directly. For [5, 7] it emits header 2,
            // varint 5, header 2, varint 7.
            for (
            ; en.MoveNext(); 
            ) {
                int tmp9 = en.Current;
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(tmp9, writer);
            }
        }
    }
    
    /// <summary>
    /// Reads a string-to-int-list entry. A list is created the first time field 2 appears, and
    /// later occurrences append to it, so packed and unpacked runs in one entry are combined.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<int>> Read(global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<int>> kvp, ProtoReader reader) {
        string key = kvp.Key;
        global::System.Collections.Generic.List<int> value = kvp.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    string tmp1 = reader.ReadString();
                    if ((tmp1 == null)) {
                    }
                    else {
                        key = tmp1;
                    }
                    break;
                case 2:
                    global::System.Collections.Generic.List<int> tmp2 = value;
                    // When the entry's value starts out null and field 2 never appears, the
                    // returned value stays null instead of holding an empty list.
                    if ((value == null)) {
                        value = new global::System.Collections.Generic.List<int>();
                    }
                    // A length-delimited wire type means the packed form, with many varints inside
                    // one sub-item. Any other wire type is the unpacked form, where each element
                    // has its own header. Both forms are accepted, whatever the writer used.
                    if ((reader.WireType != WireType.String)) {
                        int num = reader.FieldNumber;
                        do {
                            value.Add(reader.ReadInt32());
                        }
                        while (reader.TryReadFieldHeader(num));
                    }
                    else {
                        SubItemToken tracked = ProtoReader.StartSubItem(reader);
                        // HasSubValue reports whether bytes remain in the packed region. For a
                        // packed payload of three one-byte varints 1, 2, 3, the loop adds three
                        // items and then stops at the region's end.
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            value.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(tracked, reader);
                    }
                    global::System.Collections.Generic.List<int> tmp3 = ((object)(tmp2) == (object)(value)) ? null : value;
                    if ((tmp3 == null)) {
                    }
                    else {
                        value = tmp3;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.List<int>>(key, value);
        return kvp;
    }
    
    /// <summary>
    /// Writes a string-to-float entry. The float value is always written as field 2, zero included.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<string, float> kvp, ProtoWriter writer) {
        string tmp1 = kvp.Key;
        if ((tmp1 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tmp1, writer);
        }
        float tmp7 = kvp.Value;
        // Fixed32 stores the float's four IEEE 754 bytes unchanged, so every value, including NaN
        // and negative zero, takes exactly four bytes after the header.
        ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(tmp7, writer);
    }
    
    /// <summary>
    /// Reads a string-to-float entry. Field 2 is read as a four-byte single, and the last
    /// occurrence wins. A missing field 2 keeps the starting value, 0 for a default pair.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<string, float> Read(global::System.Collections.Generic.KeyValuePair<string, float> kvp, ProtoReader reader) {
        string key = kvp.Key;
        float value = kvp.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    string tmp1 = reader.ReadString();
                    if ((tmp1 == null)) {
                    }
                    else {
                        key = tmp1;
                    }
                    break;
                case 2:
                    value = reader.ReadSingle();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new global::System.Collections.Generic.KeyValuePair<string, float>(key, value);
        return kvp;
    }
    
    /// <summary>
    /// Writes a string-to-ZoneAnimalProb entry. It follows the same rules as the other
    /// message-valued entries: null key and null value are omitted, and the value is wrapped in a
    /// sub-item.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ZoneAnimalProb> kvp, ProtoWriter writer) {
        string tmp1 = kvp.Key;
        if ((tmp1 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tmp1, writer);
        }
        global::PBConfig.ZoneAnimalProb tmp6 = kvp.Value;
        if ((tmp6 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken tmp7 = ProtoWriter.StartSubItem(tmp6, writer);
            Write(tmp6, writer);
            ProtoWriter.EndSubItem(tmp7, writer);
        }
    }
    
    /// <summary>
    /// Reads a string-to-ZoneAnimalProb entry. A repeated field 2 is merged into the value already
    /// read, and a null result from the nested reader leaves the earlier value.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ZoneAnimalProb> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ZoneAnimalProb> kvp, ProtoReader reader) {
        string key = kvp.Key;
        global::PBConfig.ZoneAnimalProb value = kvp.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    string tmp1 = reader.ReadString();
                    if ((tmp1 == null)) {
                    }
                    else {
                        key = tmp1;
                    }
                    break;
                case 2:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    global::PBConfig.ZoneAnimalProb tmp2 = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((tmp2 == null)) {
                    }
                    else {
                        value = tmp2;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ZoneAnimalProb>(key, value);
        return kvp;
    }
    
    /// <summary>
    /// Writes a PrizeProb as three fields: Range as unpacked field 1, SelWeight as field 2 and
    /// Weight as field 3. Each int goes out as a varint.
    /// </summary>
    private static void Write(global::PBConfig.PrizeProb obj, ProtoWriter writer) {
        // Only exact PrizeProb instances are accepted. An object of a derived type makes
        // ThrowUnexpectedSubtype throw, since this writer would not encode the subclass's own
        // data.
        if ((obj.GetType() != typeof(global::PBConfig.PrizeProb))) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.PrizeProb), obj.GetType());
        }
        // A null Range writes nothing. Each element gets its own header, so a list [3, 9] becomes
        // two field-1 entries.
        global::System.Collections.Generic.List<int> list = obj.Range;
        if ((list == null)) {
        }
        else {
            global::System.Collections.Generic.List<int> tmp3 = list;
            global::System.Collections.Generic.List<int>.Enumerator en = tmp3.GetEnumerator();
            for (
            ; en.MoveNext(); 
            ) {
                int tmp4 = en.Current;
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(tmp4, writer);
            }
        }
        int tmp12 = obj.SelWeight;
        // A zero SelWeight is not written. A reader that finds no field 2 keeps whatever value a
        // newly constructed PrizeProb has.
        if ((tmp12 == 0)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp12, writer);
        }
        int tmp16 = obj.Weight;
        // A zero Weight is left out in the same way, so an all-zero PrizeProb with a null or empty
        // Range serializes to zero bytes.
        if ((tmp16 == 0)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp16, writer);
        }
    }
    
    /// <summary>
    /// Builds or fills a PrizeProb. Range appends to any list already present, and SelWeight and
    /// Weight are overwritten by the last occurrence. Other fields are skipped, and the object is
    /// created on demand so that null is never returned.
    /// </summary>
    private static global::PBConfig.PrizeProb Read(global::PBConfig.PrizeProb obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if ((num == 1)) {
                if ((obj == null)) {
                    global::PBConfig.PrizeProb tmp2 = new global::PBConfig.PrizeProb();
                    ProtoReader.NoteObject(tmp2, reader);
                    obj = tmp2;
                }
                // tmp4 remembers the list already on the object. tmp3 is the list values are
                // appended to, created new only when Range was null.
                global::System.Collections.Generic.List<int> tmp3 = obj.Range;
                global::System.Collections.Generic.List<int> tmp4 = tmp3;
                if ((tmp3 == null)) {
                    tmp3 = new global::System.Collections.Generic.List<int>();
                }
                // As in the map-entry list reader, both packed (length-delimited) and unpacked
                // encodings of field 1 are accepted. Only consecutive unpacked repeats are
                // gathered in the inner do loop, and later runs come back through the outer loop
                // and append.
                if ((reader.WireType != WireType.String)) {
                    int num2 = reader.FieldNumber;
                    do {
                        tmp3.Add(reader.ReadInt32());
                    }
                    while (reader.TryReadFieldHeader(num2));
                }
                else {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
                        tmp3.Add(reader.ReadInt32());
                    }
                    ProtoReader.EndSubItem(token, reader);
                }
                // The new list is assigned to Range only when it was created here. An existing
                // Range was filled in place and needs no assignment.
                tmp4 = ((object)(tmp4) == (object)(tmp3)) ? null : tmp3;
                if ((tmp4 != null)) {
                    obj.Range = tmp4;
                }
                continue;
            }
            if ((num == 2)) {
                if ((obj == null)) {
                    global::PBConfig.PrizeProb tmp28 = new global::PBConfig.PrizeProb();
                    ProtoReader.NoteObject(tmp28, reader);
                    obj = tmp28;
                }
                // The last field 2 in the stream wins. For two occurrences holding 4 and then 6,
                // SelWeight ends as 6.
                int tmp29 = reader.ReadInt32();
                obj.SelWeight = tmp29;
                continue;
            }
            if ((num == 3)) {
                if ((obj == null)) {
                    global::PBConfig.PrizeProb tmp32 = new global::PBConfig.PrizeProb();
                    ProtoReader.NoteObject(tmp32, reader);
                    obj = tmp32;
                }
                // Weight follows the same last-wins rule as SelWeight.
                int tmp33 = reader.ReadInt32();
                obj.Weight = tmp33;
                continue;
            }
            // The object is created before an unknown field is skipped, so unknown data alone
            // still yields an instance.
            if ((obj == null)) {
                global::PBConfig.PrizeProb tmp36 = new global::PBConfig.PrizeProb();
                ProtoReader.NoteObject(tmp36, reader);
                obj = tmp36;
            }
            reader.SkipField();
        }
        // Covers an empty message: the result is a default PrizeProb registered with the reader.
        if ((obj == null)) {
            global::PBConfig.PrizeProb tmp39 = new global::PBConfig.PrizeProb();
            ProtoReader.NoteObject(tmp39, reader);
            obj = tmp39;
        }
        return obj;
    }
    
    /// <summary>
    /// Writes a string-to-LanguageConfig entry. The value's own writer runs inside a
    /// length-delimited sub-item, and null key or value fields are omitted.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LanguageConfig> kvp, ProtoWriter writer) {
        string tmp1 = kvp.Key;
        if ((tmp1 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tmp1, writer);
        }
        global::PBConfig.LanguageConfig tmp6 = kvp.Value;
        if ((tmp6 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken tmp7 = ProtoWriter.StartSubItem(tmp6, writer);
            Write(tmp6, writer);
            ProtoWriter.EndSubItem(tmp7, writer);
        }
    }
    
    /// <summary>
    /// Reads a string-to-LanguageConfig entry, merging a repeated field 2 into the value already
    /// decoded.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LanguageConfig> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LanguageConfig> kvp, ProtoReader reader) {
        string key = kvp.Key;
        global::PBConfig.LanguageConfig value = kvp.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    string tmp1 = reader.ReadString();
                    if ((tmp1 == null)) {
                    }
                    else {
                        key = tmp1;
                    }
                    break;
                case 2:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    global::PBConfig.LanguageConfig tmp2 = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((tmp2 == null)) {
                    }
                    else {
                        value = tmp2;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LanguageConfig>(key, value);
        return kvp;
    }
    
    /// <summary>
    /// Writes a string-to-LocalizedTextConfig entry, with the key as field 1 and the nested value
    /// as field 2.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LocalizedTextConfig> kvp, ProtoWriter writer) {
        string tmp1 = kvp.Key;
        if ((tmp1 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tmp1, writer);
        }
        global::PBConfig.LocalizedTextConfig tmp6 = kvp.Value;
        if ((tmp6 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken tmp7 = ProtoWriter.StartSubItem(tmp6, writer);
            Write(tmp6, writer);
            ProtoWriter.EndSubItem(tmp7, writer);
        }
    }
    
    /// <summary>
    /// Reads a string-to-LocalizedTextConfig entry. A key or value the stream omits keeps its
    /// starting value from the pair passed in.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LocalizedTextConfig> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LocalizedTextConfig> kvp, ProtoReader reader) {
        string key = kvp.Key;
        global::PBConfig.LocalizedTextConfig value = kvp.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    string tmp1 = reader.ReadString();
                    if ((tmp1 == null)) {
                    }
                    else {
                        key = tmp1;
                    }
                    break;
                case 2:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    global::PBConfig.LocalizedTextConfig tmp2 = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((tmp2 == null)) {
                    }
                    else {
                        value = tmp2;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LocalizedTextConfig>(key, value);
        return kvp;
    }
    
    /// <summary>
    /// Writes a string-to-TextConfig entry. The value goes through the writer for the
    /// PBConfig.PBConfig base type rather than a TextConfig-specific one.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.TextConfig> kvp, ProtoWriter writer) {
        string tmp1 = kvp.Key;
        if ((tmp1 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tmp1, writer);
        }
        global::PBConfig.TextConfig tmp6 = kvp.Value;
        if ((tmp6 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken tmp7 = ProtoWriter.StartSubItem(tmp6, writer);
            // The upcast selects the PBConfig.PBConfig overload, and the sub-item frames whatever
            // that overload writes for this object.
            Write(((global::PBConfig.PBConfig)(tmp6)), writer);
            ProtoWriter.EndSubItem(tmp7, writer);
        }
    }
    
    /// <summary>
    /// Reads a string-to-TextConfig entry through the base-type reader, casting the result back to
    /// TextConfig.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.TextConfig> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.TextConfig> kvp, ProtoReader reader) {
        string key = kvp.Key;
        global::PBConfig.TextConfig value = kvp.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    string tmp1 = reader.ReadString();
                    if ((tmp1 == null)) {
                    }
                    else {
                        key = tmp1;
                    }
                    break;
                case 2:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The current value is upcast to pass into the base reader, and its result is
                    // downcast. If the base reader returns an object that is not a TextConfig, the
                    // cast throws InvalidCastException.
                    global::PBConfig.TextConfig tmp2 = ((global::PBConfig.TextConfig)(Read(((global::PBConfig.PBConfig)(value)), reader)));
                    ProtoReader.EndSubItem(token, reader);
                    if ((tmp2 == null)) {
                    }
                    else {
                        value = tmp2;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.TextConfig>(key, value);
        return kvp;
    }
    
    /// <summary>
    /// Writes a string-to-ShopConfig entry, sending the value through the PBConfig.PBConfig writer.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ShopConfig> kvp, ProtoWriter writer) {
        string tmp1 = kvp.Key;
        if ((tmp1 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tmp1, writer);
        }
        global::PBConfig.ShopConfig tmp6 = kvp.Value;
        if ((tmp6 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken tmp7 = ProtoWriter.StartSubItem(tmp6, writer);
            Write(((global::PBConfig.PBConfig)(tmp6)), writer);
            ProtoWriter.EndSubItem(tmp7, writer);
        }
    }
    
    /// <summary>
    /// Reads a string-to-ShopConfig entry through the base-type reader.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ShopConfig> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ShopConfig> kvp, ProtoReader reader) {
        string key = kvp.Key;
        global::PBConfig.ShopConfig value = kvp.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    string tmp1 = reader.ReadString();
                    if ((tmp1 == null)) {
                    }
                    else {
                        key = tmp1;
                    }
                    break;
                case 2:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The downcast throws InvalidCastException when the decoded object is not a
                    // ShopConfig. A null result keeps the earlier value.
                    global::PBConfig.ShopConfig tmp2 = ((global::PBConfig.ShopConfig)(Read(((global::PBConfig.PBConfig)(value)), reader)));
                    ProtoReader.EndSubItem(token, reader);
                    if ((tmp2 == null)) {
                    }
                    else {
                        value = tmp2;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ShopConfig>(key, value);
        return kvp;
    }
    
    /// <summary>
    /// Writes a string-to-ExhibitConfig entry, with the value framed as a sub-item and written by
    /// the base-type writer.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ExhibitConfig> kvp, ProtoWriter writer) {
        string tmp1 = kvp.Key;
        if ((tmp1 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tmp1, writer);
        }
        global::PBConfig.ExhibitConfig tmp6 = kvp.Value;
        if ((tmp6 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken tmp7 = ProtoWriter.StartSubItem(tmp6, writer);
            Write(((global::PBConfig.PBConfig)(tmp6)), writer);
            ProtoWriter.EndSubItem(tmp7, writer);
        }
    }
    
    /// <summary>
    /// Reads a string-to-ExhibitConfig entry. Field 2 is decoded by the base-type reader, starting
    /// from the value already held.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ExhibitConfig> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ExhibitConfig> kvp, ProtoReader reader) {
        string key = kvp.Key;
        global::PBConfig.ExhibitConfig value = kvp.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    string tmp1 = reader.ReadString();
                    if ((tmp1 == null)) {
                    }
                    else {
                        key = tmp1;
                    }
                    break;
                case 2:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The cast back to ExhibitConfig requires the base reader to produce that
                    // type, and it throws InvalidCastException otherwise.
                    global::PBConfig.ExhibitConfig tmp2 = ((global::PBConfig.ExhibitConfig)(Read(((global::PBConfig.PBConfig)(value)), reader)));
                    ProtoReader.EndSubItem(token, reader);
                    if ((tmp2 == null)) {
                    }
                    else {
                        value = tmp2;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ExhibitConfig>(key, value);
        return kvp;
    }
    
    /// <summary>
    /// Writes a string-to-PBConfigMetadata entry. This value type has its own writer and is not
    /// routed through the PBConfig.PBConfig base.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PBConfigMetadata> kvp, ProtoWriter writer) {
        string tmp1 = kvp.Key;
        if ((tmp1 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tmp1, writer);
        }
        global::PBConfig.PBConfigMetadata tmp6 = kvp.Value;
        if ((tmp6 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken tmp7 = ProtoWriter.StartSubItem(tmp6, writer);
            Write(tmp6, writer);
            ProtoWriter.EndSubItem(tmp7, writer);
        }
    }
    
    /// <summary>
    /// Reads a string-to-PBConfigMetadata entry with the type's own reader, so no cast is involved.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PBConfigMetadata> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PBConfigMetadata> kvp, ProtoReader reader) {
        string key = kvp.Key;
        global::PBConfig.PBConfigMetadata value = kvp.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    string tmp1 = reader.ReadString();
                    if ((tmp1 == null)) {
                    }
                    else {
                        key = tmp1;
                    }
                    break;
                case 2:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    global::PBConfig.PBConfigMetadata tmp2 = Read(value, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((tmp2 == null)) {
                    }
                    else {
                        value = tmp2;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PBConfigMetadata>(key, value);
        return kvp;
    }
    
    /// <summary>
    /// Writes a string-to-AchievementConfig entry, sending the value through the PBConfig.PBConfig
    /// writer inside a sub-item.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.AchievementConfig> kvp, ProtoWriter writer) {
        string tmp1 = kvp.Key;
        if ((tmp1 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tmp1, writer);
        }
        global::PBConfig.AchievementConfig tmp6 = kvp.Value;
        if ((tmp6 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken tmp7 = ProtoWriter.StartSubItem(tmp6, writer);
            Write(((global::PBConfig.PBConfig)(tmp6)), writer);
            ProtoWriter.EndSubItem(tmp7, writer);
        }
    }
    
    /// <summary>
    /// Reads a string-to-AchievementConfig entry through the base-type reader.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.AchievementConfig> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.AchievementConfig> kvp, ProtoReader reader) {
        string key = kvp.Key;
        global::PBConfig.AchievementConfig value = kvp.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    string tmp1 = reader.ReadString();
                    if ((tmp1 == null)) {
                    }
                    else {
                        key = tmp1;
                    }
                    break;
                case 2:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The downcast throws InvalidCastException if the decoded object is not an
                    // AchievementConfig.
                    global::PBConfig.AchievementConfig tmp2 = ((global::PBConfig.AchievementConfig)(Read(((global::PBConfig.PBConfig)(value)), reader)));
                    ProtoReader.EndSubItem(token, reader);
                    if ((tmp2 == null)) {
                    }
                    else {
                        value = tmp2;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.AchievementConfig>(key, value);
        return kvp;
    }
    
    /// <summary>
    /// Writes a string-to-LockItemConfig entry. Null parts are omitted, and the value goes through
    /// the base-type writer.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LockItemConfig> kvp, ProtoWriter writer) {
        string tmp1 = kvp.Key;
        if ((tmp1 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tmp1, writer);
        }
        global::PBConfig.LockItemConfig tmp6 = kvp.Value;
        if ((tmp6 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken tmp7 = ProtoWriter.StartSubItem(tmp6, writer);
            Write(((global::PBConfig.PBConfig)(tmp6)), writer);
            ProtoWriter.EndSubItem(tmp7, writer);
        }
    }
    
    /// <summary>
    /// Reads a string-to-LockItemConfig entry. A repeated field 2 is merged into the value already
    /// decoded.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LockItemConfig> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LockItemConfig> kvp, ProtoReader reader) {
        string key = kvp.Key;
        global::PBConfig.LockItemConfig value = kvp.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    string tmp1 = reader.ReadString();
                    if ((tmp1 == null)) {
                    }
                    else {
                        key = tmp1;
                    }
                    break;
                case 2:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The cast back throws InvalidCastException when the base reader yields some
                    // other PBConfig.PBConfig subtype.
                    global::PBConfig.LockItemConfig tmp2 = ((global::PBConfig.LockItemConfig)(Read(((global::PBConfig.PBConfig)(value)), reader)));
                    ProtoReader.EndSubItem(token, reader);
                    if ((tmp2 == null)) {
                    }
                    else {
                        value = tmp2;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        kvp = new global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LockItemConfig>(key, value);
        return kvp;
    }
    
    /// <summary>
    /// Writes a string-to-LevelConfig entry, with the value written through the PBConfig.PBConfig
    /// overload inside a length-delimited sub-item.
    /// </summary>
    private static void Write(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LevelConfig> kvp, ProtoWriter writer) {
        string tmp1 = kvp.Key;
        if ((tmp1 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(tmp1, writer);
        }
        global::PBConfig.LevelConfig tmp6 = kvp.Value;
        if ((tmp6 == null)) {
        }
        else {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken tmp7 = ProtoWriter.StartSubItem(tmp6, writer);
            Write(((global::PBConfig.PBConfig)(tmp6)), writer);
            ProtoWriter.EndSubItem(tmp7, writer);
        }
    }
    
    /// <summary>
    /// Reads a string-to-LevelConfig entry through the base-type reader, casting the decoded value
    /// back to LevelConfig.
    /// </summary>
    private static global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LevelConfig> Read(global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LevelConfig> kvp, ProtoReader reader) {
        string key = kvp.Key;
        global::PBConfig.LevelConfig value = kvp.Value;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    string tmp1 = reader.ReadString();
                    if ((tmp1 == null)) {
                    }
                    else {
                        key = tmp1;
                    }
                    break;
                case 2:
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // A result of another subtype makes the cast throw InvalidCastException. A
                    // null result leaves the previous value unchanged.
                    global::PBConfig.LevelConfig tmp2 = ((global::PBConfig.LevelConfig)(Read(((global::PBConfig.PBConfig)(value)), reader)));
                    ProtoReader.EndSubItem(token, reader);
                    if ((tmp2 == null)) {
                    }
                    else {
                        value = tmp2;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        // The pair is rebuilt from the final key and value. Either part is still null if its field
        // never appeared and the incoming pair held null.
        kvp = new global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LevelConfig>(key, value);
        return kvp;
    }
}
