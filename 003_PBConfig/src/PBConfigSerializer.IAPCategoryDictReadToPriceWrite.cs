/*
 * Serializes and deserializes configuration objects in protobuf wire format through paired static
 * Write and Read overloads on a protobuf-net TypeModel. Each keyed collection is written as
 * repeated field 1, and every entry is a length-delimited sub-message whose body comes from the
 * matching KeyValuePair overload. Each collection is read back by looping over field headers until
 * the reader reports zero. Readers create their target lazily, register it with NoteObject, skip
 * unknown fields and return an empty instance rather than null. Every StartSubItem is closed by
 * EndSubItem with its token, since the ProtoReader or ProtoWriter is the only state passed between
 * calls.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBConfigSerializer : TypeModel {
    /// <summary>
    /// Reads field-1 entries into obj, or into a new instance when obj is null, so passing an
    /// existing dictionary merges into it. For a message with three field-1 entries and one field-5
    /// value, three pairs are added and field 5 is skipped.
    /// </summary>
    private static global::PBConfig.IAPCategoryConfigDict Read(global::PBConfig.IAPCategoryConfigDict obj, ProtoReader source) {
        int fieldNumber;
        // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
        // the loop; a positive value is the next field number.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    // The instance is built on first need and registered with the reader through
                    // NoteObject before any entry is read into it.
                    if (obj == null) {
                        global::PBConfig.IAPCategoryConfigDict tmp = new global::PBConfig.IAPCategoryConfigDict();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    if (obj == null) obj = new global::PBConfig.IAPCategoryConfigDict();
                    // The field number is kept so TryReadFieldHeader can pull consecutive entries
                    // of the same field in this inner loop. When the next header differs, it is
                    // left unread for the outer switch.
                    int oldFieldNumber = source.FieldNumber;
                    do {
                        global::PBConfig.IAPCategoryConfigDict dict = obj;
                        // Each entry starts from a default pair, so a key or value absent from the
                        // sub-message stays null.
                        KeyValuePair<string, global::PBConfig.IAPCategoryConfig> kvp = default(KeyValuePair<string, global::PBConfig.IAPCategoryConfig>);
                        KeyValuePair<string, global::PBConfig.IAPCategoryConfig> item = kvp;
                        // The entry is length-delimited: StartSubItem limits the reader to its
                        // bytes, and the token must be handed back to EndSubItem, which restores
                        // the outer message's limit.
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // The call resolves by argument type to the KeyValuePair<string,
                        // IAPCategoryConfig> overload, not to this method.
                        KeyValuePair<string, global::PBConfig.IAPCategoryConfig> consume = Read(item, source);
                        // The pair is added only after its sub-message is fully read, through the
                        // target type's ICollection Add, so how a repeated key is handled depends
                        // on that type.
                        ProtoReader.EndSubItem(token, source);
                        ((ICollection<KeyValuePair<string, global::PBConfig.IAPCategoryConfig>>)dict).Add(consume);
                    } while (source.TryReadFieldHeader(oldFieldNumber));
                    break;
                // Unknown field numbers are skipped so data with extra fields still loads. The
                // instance is still created, so a message made only of unknown fields yields an
                // empty object.
                default:
                    if (obj == null) {
                        global::PBConfig.IAPCategoryConfigDict tmp = new global::PBConfig.IAPCategoryConfigDict();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    // SkipField consumes the field's payload whatever its wire type, keeping the
                    // reader aligned on the next header.
                    source.SkipField();
                    break;
            }
        }
        // A message with no fields never enters the loop; this step makes the method return an
        // empty instance instead of null.
        if (obj == null) {
            global::PBConfig.IAPCategoryConfigDict tmp = new global::PBConfig.IAPCategoryConfigDict();
            ProtoReader.NoteObject(tmp, source);
            obj = tmp;
        }
        return obj;
    }
    /// <summary>
    /// Writes every entry of the dictionary as repeated field 1, in enumeration order. obj must be
    /// non-null, since GetType is called on it first. It must also be exactly SocialConfigDict,
    /// because a subclass makes ThrowUnexpectedSubtype throw.
    /// </summary>
    private static void Write(global::PBConfig.SocialConfigDict obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(global::PBConfig.SocialConfigDict)) TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.SocialConfigDict), obj.GetType());
        #pragma warning restore CS0252, CS0253
		// The do/while(false) wrappers run once; they give each member a block that break can
		// leave early.
		do {
            do {
                global::PBConfig.SocialConfigDict items = obj;
                foreach (KeyValuePair<string, global::PBConfig.SocialConfig> item in items) {
                    // WireType.String marks a length-prefixed payload whose length is settled when
                    // EndSubItem closes the token. An empty dictionary writes no bytes, which
                    // reads back as an empty instance.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            } while (false);
        } while (false);
    }
    /// <summary>
    /// Each field-1 sub-message becomes one pair added to obj or to a new instance, and other
    /// fields are skipped. Two field-1 entries followed by a field-2 varint give two pairs and one
    /// skipped value.
    /// </summary>
    private static global::PBConfig.SocialConfigDict Read(global::PBConfig.SocialConfigDict obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    if (obj == null) {
                        global::PBConfig.SocialConfigDict tmp = new global::PBConfig.SocialConfigDict();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    if (obj == null) obj = new global::PBConfig.SocialConfigDict();
                    // Entries that follow one another under the same field number share this inner
                    // loop without going back through the switch.
                    int oldFieldNumber = source.FieldNumber;
                    do {
                        global::PBConfig.SocialConfigDict dict = obj;
                        KeyValuePair<string, global::PBConfig.SocialConfig> kvp = default(KeyValuePair<string, global::PBConfig.SocialConfig>);
                        KeyValuePair<string, global::PBConfig.SocialConfig> item = kvp;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Resolves to the KeyValuePair<string, SocialConfig> overload by argument
                        // type.
                        KeyValuePair<string, global::PBConfig.SocialConfig> consume = Read(item, source);
                        ProtoReader.EndSubItem(token, source);
                        ((ICollection<KeyValuePair<string, global::PBConfig.SocialConfig>>)dict).Add(consume);
                    } while (source.TryReadFieldHeader(oldFieldNumber));
                    break;
                default:
                    if (obj == null) {
                        global::PBConfig.SocialConfigDict tmp = new global::PBConfig.SocialConfigDict();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    source.SkipField();
                    break;
            }
        }
        // Guarantees a non-null return for an empty message.
        if (obj == null) {
            global::PBConfig.SocialConfigDict tmp = new global::PBConfig.SocialConfigDict();
            ProtoReader.NoteObject(tmp, source);
            obj = tmp;
        }
        return obj;
    }
    /// <summary>
    /// Same layout as the other dictionary writers: one field-1 sub-message per entry, nothing for
    /// an empty dictionary, and a throw for any subtype.
    /// </summary>
    private static void Write(global::PBConfig.DailySnapConfigDict obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(global::PBConfig.DailySnapConfigDict)) TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.DailySnapConfigDict), obj.GetType());
        #pragma warning restore CS0252, CS0253
		do {
            do {
                global::PBConfig.DailySnapConfigDict items = obj;
                foreach (KeyValuePair<string, global::PBConfig.DailySnapConfig> item in items) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            } while (false);
        } while (false);
    }
    /// <summary>
    /// Reads back what the daily snap writer produces. Because obj is filled in place, a caller
    /// passing a populated instance gets old and new entries together.
    /// </summary>
    private static global::PBConfig.DailySnapConfigDict Read(global::PBConfig.DailySnapConfigDict obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    if (obj == null) {
                        global::PBConfig.DailySnapConfigDict tmp = new global::PBConfig.DailySnapConfigDict();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    if (obj == null) obj = new global::PBConfig.DailySnapConfigDict();
                    int oldFieldNumber = source.FieldNumber;
                    do {
                        global::PBConfig.DailySnapConfigDict dict = obj;
                        KeyValuePair<string, global::PBConfig.DailySnapConfig> kvp = default(KeyValuePair<string, global::PBConfig.DailySnapConfig>);
                        KeyValuePair<string, global::PBConfig.DailySnapConfig> item = kvp;
                        // EndSubItem below restores the outer limit only after the entry's own
                        // fields have been read to their end.
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        KeyValuePair<string, global::PBConfig.DailySnapConfig> consume = Read(item, source);
                        ProtoReader.EndSubItem(token, source);
                        ((ICollection<KeyValuePair<string, global::PBConfig.DailySnapConfig>>)dict).Add(consume);
                    } while (source.TryReadFieldHeader(oldFieldNumber));
                    break;
                default:
                    if (obj == null) {
                        global::PBConfig.DailySnapConfigDict tmp = new global::PBConfig.DailySnapConfigDict();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) {
            global::PBConfig.DailySnapConfigDict tmp = new global::PBConfig.DailySnapConfigDict();
            ProtoReader.NoteObject(tmp, source);
            obj = tmp;
        }
        return obj;
    }
    /// <summary>
    /// Writes DailySnapWeightsConfigDict entries as field 1; each entry body comes from the
    /// KeyValuePair&lt;string, DailySnapWeightsConfig&gt; overload.
    /// </summary>
    private static void Write(global::PBConfig.DailySnapWeightsConfigDict obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(global::PBConfig.DailySnapWeightsConfigDict)) TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.DailySnapWeightsConfigDict), obj.GetType());
        #pragma warning restore CS0252, CS0253
		do {
            do {
                global::PBConfig.DailySnapWeightsConfigDict items = obj;
                foreach (KeyValuePair<string, global::PBConfig.DailySnapWeightsConfig> item in items) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            } while (false);
        } while (false);
    }
    /// <summary>
    /// Reader for the weights dictionary; the returned instance is obj itself when obj was
    /// supplied.
    /// </summary>
    private static global::PBConfig.DailySnapWeightsConfigDict Read(global::PBConfig.DailySnapWeightsConfigDict obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    if (obj == null) {
                        global::PBConfig.DailySnapWeightsConfigDict tmp = new global::PBConfig.DailySnapWeightsConfigDict();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    if (obj == null) obj = new global::PBConfig.DailySnapWeightsConfigDict();
                    int oldFieldNumber = source.FieldNumber;
                    do {
                        global::PBConfig.DailySnapWeightsConfigDict dict = obj;
                        KeyValuePair<string, global::PBConfig.DailySnapWeightsConfig> kvp = default(KeyValuePair<string, global::PBConfig.DailySnapWeightsConfig>);
                        KeyValuePair<string, global::PBConfig.DailySnapWeightsConfig> item = kvp;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        KeyValuePair<string, global::PBConfig.DailySnapWeightsConfig> consume = Read(item, source);
                        ProtoReader.EndSubItem(token, source);
                        ((ICollection<KeyValuePair<string, global::PBConfig.DailySnapWeightsConfig>>)dict).Add(consume);
                    } while (source.TryReadFieldHeader(oldFieldNumber));
                    break;
                default:
                    if (obj == null) {
                        global::PBConfig.DailySnapWeightsConfigDict tmp = new global::PBConfig.DailySnapWeightsConfigDict();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) {
            global::PBConfig.DailySnapWeightsConfigDict tmp = new global::PBConfig.DailySnapWeightsConfigDict();
            ProtoReader.NoteObject(tmp, source);
            obj = tmp;
        }
        return obj;
    }
    /// <summary>
    /// Writes Tours unpacked, with a field-1 Variant header before each int: for [5, 7] the output
    /// is header, 5, header, 7. A null list and an empty list both write nothing, so either reads
    /// back with Tours as the target already had it. Negative ints take ten bytes each under the
    /// protobuf int32 varint encoding.
    /// </summary>
    private static void Write(global::PBConfig.TourList obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(global::PBConfig.TourList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.TourList), obj.GetType());
        #pragma warning restore CS0252, CS0253
		do {
            List<int> items = obj.Tours;
            // Leaving the outer block here skips the whole member when Tours is null.
            if (items == null) break;
            do {
                List<int> repeated = items;
                foreach (int item in repeated) {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                    // WriteInt32 emits the value as a varint matching the Variant header above.
                    ProtoWriter.WriteInt32(item, dest);
                }
            } while (false);
        } while (false);
    }
    /// <summary>
    /// Accepts both unpacked and packed encodings of field 1, so data written either way loads.
    /// Values are appended to the existing Tours list when there is one.
    /// </summary>
    private static global::PBConfig.TourList Read(global::PBConfig.TourList obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    if (obj == null) {
                        global::PBConfig.TourList tmp = new global::PBConfig.TourList();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    List<int> tours = obj.Tours;
                    List<int> oldValue = tours;
                    // A new list is made only when Tours is null; otherwise values append to the
                    // existing list in place.
                    if (tours == null) tours = new List<int>();
                    // A non-String wire type means one varint per header. String means a packed
                    // block holding many varints behind one length prefix.
                    if (source.WireType != global::ProtoBuf.WireType.String) {
                        int oldFieldNumber = source.FieldNumber;
                        do {
                            // The outer loop already consumed the first value's header, so reading
                            // starts with the value itself.
                            tours.Add(unchecked((int)source.ReadInt32()));
                        } while (source.TryReadFieldHeader(oldFieldNumber));
                    } else {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // HasSubValue stays true while bytes remain in the packed block, so a
                        // block of three varints adds three items.
                        while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
                            tours.Add(unchecked((int)source.ReadInt32()));
                        }
                        ProtoReader.EndSubItem(token, source);
                    }
                    // oldValue ends up non-null only when a new list was created, and only then is
                    // the property set. With Tours null, reading 3 and 4 creates [3, 4] and
                    // assigns it. With Tours already [1], the same input gives [1, 3, 4] without a
                    // set.
                    oldValue = oldValue == tours ? null : tours;
                    if (oldValue != null) {
                        obj.Tours = tours;
                    }
                    break;
                default:
                    if (obj == null) {
                        global::PBConfig.TourList tmp = new global::PBConfig.TourList();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) {
            global::PBConfig.TourList tmp = new global::PBConfig.TourList();
            ProtoReader.NoteObject(tmp, source);
            obj = tmp;
        }
        return obj;
    }
    /// <summary>
    /// Writes Uid as field 1, the TourList map as repeated field 2 and EncounterToursZip as field
    /// 3, in that order. Each member is skipped when null; an empty string is still written as a
    /// zero-length field.
    /// </summary>
    private static void Write(global::PBConfig.EncounterToursConfig obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(global::PBConfig.EncounterToursConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.EncounterToursConfig), obj.GetType());
        #pragma warning restore CS0252, CS0253
		do {
            string val = obj.Uid;
            if (val == null) break;
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
        } while (false);
        do {
            // Each map entry becomes its own field-2 sub-message built by the KeyValuePair<string,
            // TourList> overload.
            Dictionary<string, global::PBConfig.TourList> dict = obj.TourList;
            if (dict == null) break;
            do {
                Dictionary<string, global::PBConfig.TourList> items = dict;
                foreach (KeyValuePair<string, global::PBConfig.TourList> item in items) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            } while (false);
        } while (false);
        do {
            string val = obj.EncounterToursZip;
            if (val == null) break;
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
        } while (false);
    }
    /// <summary>
    /// Fills fields 1 to 3 into obj or a new instance. Fields may arrive in any order, and a
    /// repeated string field leaves the last value read.
    /// </summary>
    private static global::PBConfig.EncounterToursConfig Read(global::PBConfig.EncounterToursConfig obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            // s is shared by the two string cases; each assigns it before use.
            string s;
            switch (fieldNumber) {
                case 1:
                    if (obj == null) {
                        global::PBConfig.EncounterToursConfig tmp = new global::PBConfig.EncounterToursConfig();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    // Only a non-null string replaces Uid, so a missing field keeps the target's
                    // current value.
                    s = source.ReadString();
                    if (s != null) {
                        obj.Uid = s;
                    }
                    break;
                case 2:
                    if (obj == null) {
                        global::PBConfig.EncounterToursConfig tmp = new global::PBConfig.EncounterToursConfig();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    // The existing TourList dictionary is reused when present, so entries merge; a
                    // fresh one is created only if it is null. Adding through ICollection on a
                    // Dictionary throws ArgumentException when the key already exists, including
                    // keys that were there before reading.
                    Dictionary<string, global::PBConfig.TourList> newDictValue = obj.TourList;
                    Dictionary<string, global::PBConfig.TourList> dict = newDictValue;
                    if (newDictValue == null) newDictValue = new Dictionary<string, global::PBConfig.TourList>();
                    int oldFieldNumber = source.FieldNumber;
                    do {
                        Dictionary<string, global::PBConfig.TourList> target = newDictValue;
                        KeyValuePair<string, global::PBConfig.TourList> kvp = default(KeyValuePair<string, global::PBConfig.TourList>);
                        KeyValuePair<string, global::PBConfig.TourList> item = kvp;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        KeyValuePair<string, global::PBConfig.TourList> consume = Read(item, source);
                        ProtoReader.EndSubItem(token, source);
                        ((ICollection<KeyValuePair<string, global::PBConfig.TourList>>)target).Add(consume);
                    } while (source.TryReadFieldHeader(oldFieldNumber));
                    // dict becomes non-null only when a new dictionary was created, and only then
                    // is the property set; an existing dictionary was filled in place.
                    dict = dict == newDictValue ? null : newDictValue;
                    if (dict != null) {
                        obj.TourList = newDictValue;
                    }
                    break;
                case 3:
                    if (obj == null) {
                        global::PBConfig.EncounterToursConfig tmp = new global::PBConfig.EncounterToursConfig();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    // EncounterToursZip follows the Uid rule: only a non-null string is stored.
                    s = source.ReadString();
                    if (s != null) {
                        obj.EncounterToursZip = s;
                    }
                    break;
                default:
                    if (obj == null) {
                        global::PBConfig.EncounterToursConfig tmp = new global::PBConfig.EncounterToursConfig();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) {
            global::PBConfig.EncounterToursConfig tmp = new global::PBConfig.EncounterToursConfig();
            ProtoReader.NoteObject(tmp, source);
            obj = tmp;
        }
        return obj;
    }
    /// <summary>
    /// Writes each EncounterToursConfig entry as field 1; no field is written for an empty
    /// dictionary.
    /// </summary>
    private static void Write(global::PBConfig.EncounterToursConfigDict obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(global::PBConfig.EncounterToursConfigDict)) TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.EncounterToursConfigDict), obj.GetType());
        #pragma warning restore CS0252, CS0253
		do {
            do {
                global::PBConfig.EncounterToursConfigDict items = obj;
                foreach (KeyValuePair<string, global::PBConfig.EncounterToursConfig> item in items) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            } while (false);
        } while (false);
    }
    /// <summary>
    /// Reads field-1 entries into the encounter tours dictionary, adding one pair per sub-message.
    /// </summary>
    private static global::PBConfig.EncounterToursConfigDict Read(global::PBConfig.EncounterToursConfigDict obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    if (obj == null) {
                        global::PBConfig.EncounterToursConfigDict tmp = new global::PBConfig.EncounterToursConfigDict();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    if (obj == null) obj = new global::PBConfig.EncounterToursConfigDict();
                    int oldFieldNumber = source.FieldNumber;
                    do {
                        global::PBConfig.EncounterToursConfigDict dict = obj;
                        KeyValuePair<string, global::PBConfig.EncounterToursConfig> kvp = default(KeyValuePair<string, global::PBConfig.EncounterToursConfig>);
                        KeyValuePair<string, global::PBConfig.EncounterToursConfig> item = kvp;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Resolves to the KeyValuePair<string, EncounterToursConfig> overload,
                        // which reads one entry within the bounds set by the token.
                        KeyValuePair<string, global::PBConfig.EncounterToursConfig> consume = Read(item, source);
                        ProtoReader.EndSubItem(token, source);
                        ((ICollection<KeyValuePair<string, global::PBConfig.EncounterToursConfig>>)dict).Add(consume);
                    } while (source.TryReadFieldHeader(oldFieldNumber));
                    break;
                default:
                    if (obj == null) {
                        global::PBConfig.EncounterToursConfigDict tmp = new global::PBConfig.EncounterToursConfigDict();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) {
            global::PBConfig.EncounterToursConfigDict tmp = new global::PBConfig.EncounterToursConfigDict();
            ProtoReader.NoteObject(tmp, source);
            obj = tmp;
        }
        return obj;
    }
    /// <summary>
    /// Writes the daily snap category dictionary with the field-1 layout its reader expects.
    /// </summary>
    private static void Write(global::PBConfig.DailySnapCategoryConfigDict obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(global::PBConfig.DailySnapCategoryConfigDict)) TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.DailySnapCategoryConfigDict), obj.GetType());
        #pragma warning restore CS0252, CS0253
		do {
            do {
                global::PBConfig.DailySnapCategoryConfigDict items = obj;
                foreach (KeyValuePair<string, global::PBConfig.DailySnapCategoryConfig> item in items) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            } while (false);
        } while (false);
    }
    /// <summary>
    /// Like the other dictionary readers, returns obj when supplied and otherwise a new, possibly
    /// empty, instance.
    /// </summary>
    private static global::PBConfig.DailySnapCategoryConfigDict Read(global::PBConfig.DailySnapCategoryConfigDict obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    if (obj == null) {
                        global::PBConfig.DailySnapCategoryConfigDict tmp = new global::PBConfig.DailySnapCategoryConfigDict();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    if (obj == null) obj = new global::PBConfig.DailySnapCategoryConfigDict();
                    int oldFieldNumber = source.FieldNumber;
                    do {
                        global::PBConfig.DailySnapCategoryConfigDict dict = obj;
                        KeyValuePair<string, global::PBConfig.DailySnapCategoryConfig> kvp = default(KeyValuePair<string, global::PBConfig.DailySnapCategoryConfig>);
                        KeyValuePair<string, global::PBConfig.DailySnapCategoryConfig> item = kvp;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        KeyValuePair<string, global::PBConfig.DailySnapCategoryConfig> consume = Read(item, source);
                        ProtoReader.EndSubItem(token, source);
                        ((ICollection<KeyValuePair<string, global::PBConfig.DailySnapCategoryConfig>>)dict).Add(consume);
                    } while (source.TryReadFieldHeader(oldFieldNumber));
                    break;
                default:
                    if (obj == null) {
                        global::PBConfig.DailySnapCategoryConfigDict tmp = new global::PBConfig.DailySnapCategoryConfigDict();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) {
            global::PBConfig.DailySnapCategoryConfigDict tmp = new global::PBConfig.DailySnapCategoryConfigDict();
            ProtoReader.NoteObject(tmp, source);
            obj = tmp;
        }
        return obj;
    }
    /// <summary>
    /// Writes DailySnapPrizeConfigDict entries, each inside its own length-delimited field 1.
    /// </summary>
    private static void Write(global::PBConfig.DailySnapPrizeConfigDict obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(global::PBConfig.DailySnapPrizeConfigDict)) TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.DailySnapPrizeConfigDict), obj.GetType());
        #pragma warning restore CS0252, CS0253
		do {
            do {
                global::PBConfig.DailySnapPrizeConfigDict items = obj;
                foreach (KeyValuePair<string, global::PBConfig.DailySnapPrizeConfig> item in items) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            } while (false);
        } while (false);
    }
    /// <summary>
    /// Unknown fields are skipped, and each field-1 sub-message adds one pair to the prize
    /// dictionary.
    /// </summary>
    private static global::PBConfig.DailySnapPrizeConfigDict Read(global::PBConfig.DailySnapPrizeConfigDict obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    if (obj == null) {
                        global::PBConfig.DailySnapPrizeConfigDict tmp = new global::PBConfig.DailySnapPrizeConfigDict();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    if (obj == null) obj = new global::PBConfig.DailySnapPrizeConfigDict();
                    int oldFieldNumber = source.FieldNumber;
                    do {
                        global::PBConfig.DailySnapPrizeConfigDict dict = obj;
                        KeyValuePair<string, global::PBConfig.DailySnapPrizeConfig> kvp = default(KeyValuePair<string, global::PBConfig.DailySnapPrizeConfig>);
                        KeyValuePair<string, global::PBConfig.DailySnapPrizeConfig> item = kvp;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        KeyValuePair<string, global::PBConfig.DailySnapPrizeConfig> consume = Read(item, source);
                        ProtoReader.EndSubItem(token, source);
                        ((ICollection<KeyValuePair<string, global::PBConfig.DailySnapPrizeConfig>>)dict).Add(consume);
                    } while (source.TryReadFieldHeader(oldFieldNumber));
                    break;
                default:
                    if (obj == null) {
                        global::PBConfig.DailySnapPrizeConfigDict tmp = new global::PBConfig.DailySnapPrizeConfigDict();
                        ProtoReader.NoteObject(tmp, source);
                        obj = tmp;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) {
            global::PBConfig.DailySnapPrizeConfigDict tmp = new global::PBConfig.DailySnapPrizeConfigDict();
            ProtoReader.NoteObject(tmp, source);
            obj = tmp;
        }
        return obj;
    }
    /// <summary>
    /// Writes a string pair as key field 1 and value field 2. A null key or value is left out, so
    /// ("k", null) produces only field 1.
    /// </summary>
    private static void Write(KeyValuePair<string, string> obj, ProtoWriter dest) {
        do {
            string val = obj.Key;
            if (val == null) break;
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
        } while (false);
        do {
            string val = obj.Value;
            if (val == null) break;
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val, dest);
        } while (false);
    }
    /// <summary>
    /// Starts from obj's key and value, so callers passing a default pair get null for any field
    /// the sub-message lacks. Fields may come in either order, and a repeated field keeps its last
    /// non-null value. For example, field 2 "b" then field 1 "a" yields ("a", "b").
    /// </summary>
    private static KeyValuePair<string, string> Read(KeyValuePair<string, string> obj, ProtoReader source) {
        string key = obj.Key;
        string value = obj.Value;
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    string newKeyValue = source.ReadString();
                    // A null string leaves the key as it was rather than clearing it.
                    if (newKeyValue == null) break;
                    key = newKeyValue;
                    break;
                case 2:
                    string newValueValue = source.ReadString();
                    if (newValueValue == null) break;
                    value = newValueValue;
                    break;
                default:
                    source.SkipField();
                    break;
            }
        }
        // KeyValuePair is immutable, so the result is built once after the loop from the collected
        // parts.
        obj = new KeyValuePair<string, string>(key, value);
        return obj;
    }
    /// <summary>
    /// Writes Price's Currencies map as repeated field 1, one sub-message per currency entry via
    /// the KeyValuePair&lt;string, long&gt; overload. A null map writes nothing; obj must be
    /// non-null and exactly Price.
    /// </summary>
    private static void Write(global::PBConfig.Price obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(global::PBConfig.Price)) TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.Price), obj.GetType());
        #pragma warning restore CS0252, CS0253
		do {
            Dictionary<string, long> dict = obj.Currencies;
            if (dict == null) break;
            do {
                Dictionary<string, long> items = dict;
                foreach (KeyValuePair<string, long> item in items) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            } while (false);
        } while (false);
    }
}
