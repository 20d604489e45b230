/*
 * Encodes and decodes string-keyed dictionary entries as small protobuf messages, with one Write
 * and one Read overload per value type, chosen by C# overload resolution on the KeyValuePair type.
 * Every entry uses field 1 for the key as a string and field 2 for the value as a length-delimited
 * sub-message framed by StartSubItem and EndSubItem, whose body comes from the Write or Read
 * overload for the value's type. Each reader starts from the key and value already in the pair it
 * is given, loops over field headers until the reader reports 0, skips unknown fields, and returns
 * a newly built pair. One overload carries a list of groups as a repeated field 2, and most of the
 * others route concrete config types through the PBConfig overloads and cast the result back.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;


public sealed partial class PBConfigSerializer : TypeModel {
/// <summary>
/// Writes one entry whose value is a list of PBGroup: the key as field 1, then each group as its
/// own field-2 sub-message, so the list goes out as a repeated, unpacked field. An empty list
/// writes no field 2 at all, the same as a null list, so a reader cannot tell the two apart.
/// Example: key "a" with three groups gives one field 1 followed by three field-2 entries, in the
/// order the list enumerates them.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::System.Collections.Generic.IList<global::PBAnimalLevelConfig.PBGroup>> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                // A null key is left out rather than written as an empty string, and Read then
                // keeps whatever key its starting pair already had.
                if(key != null) {
                    // WireType.String is protobuf's length-delimited wire type, used for both
                    // strings and nested messages, and the header has to come directly before the
                    // payload that follows it.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::System.Collections.Generic.IList<global::PBAnimalLevelConfig.PBGroup> value = pair.Value;
                if(value != null) {
                    global::System.Collections.Generic.IList<global::PBAnimalLevelConfig.PBGroup> list = ((global::System.Collections.Generic.IList<global::PBAnimalLevelConfig.PBGroup>)value);
                    // Each element gets its own field-2 header and length-delimited body, which
                    // matches the do-while loop in Read that appends one PBGroup for each field-2
                    // entry.
                    foreach(global::PBAnimalLevelConfig.PBGroup group in list) {
                            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                            // StartSubItem opens the length prefix for the nested message and
                            // EndSubItem completes it once the group's body is written, so the two
                            // calls must stay paired around Write(group).
                            global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(group, writer);
                            // Resolves to the PBGroup overload of Write, which emits the group's
                            // own fields inside this sub-message.
                            Write(group, writer);
                            ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
/// <summary>
/// Reads one entry into a key and a PBGroup list, starting from the pair passed in, so a caller can
/// merge into an existing entry. ReadFieldHeader returns 0 at the end of the enclosing sub-message
/// or stream, which ends the loop. Field 2 may occur any number of times, and each occurrence adds
/// one group. Example: the input field 1 "a", field 2, field 2, read from a default pair, yields
/// key "a" and a new List holding two groups.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::System.Collections.Generic.IList<global::PBAnimalLevelConfig.PBGroup>> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::System.Collections.Generic.IList<global::PBAnimalLevelConfig.PBGroup>> pair, ProtoReader reader) {
                // Starting from the incoming key and value means a field missing from the input
                // leaves that part unchanged. A default pair gives a null key and a null list.
                global::System.String key = pair.Key;
                global::System.Collections.Generic.IList<global::PBAnimalLevelConfig.PBGroup> value = pair.Value;
                int field;
                while((field = reader.ReadFieldHeader()) > 0) {
                    // The default case is listed first, but C# matches switch cases by value, so
                    // fields 1 and 2 still reach their own cases.
                    switch(field) {
                    default:
                        // SkipField consumes the payload of whatever wire type the header
                        // announced, so an unknown field number does not throw the loop out of
                        // step with the data.
                        reader.SkipField();
                        break;
                    case 1:
                        // If field 1 appears more than once, each later string overwrites the
                        // earlier one, so the last key wins. A null from ReadString leaves the
                        // current key in place.
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        {
                            // original records the list as it was before this case, so the code
                            // after the loop can tell whether a new list was created.
                            global::System.Collections.Generic.IList<global::PBAnimalLevelConfig.PBGroup> original = value;
                            // A list is created only when there is none yet. When the pair already
                            // held a list, groups are appended to that same list object, so the
                            // caller's list is changed in place.
                            if(value == null) {
                                    value = new global::System.Collections.Generic.List<global::PBAnimalLevelConfig.PBGroup>();
                            }
                            // FieldNumber is the number of the header just read, here 2. It is
                            // kept so that TryReadFieldHeader can take directly following field-2
                            // entries in the same pass.
                            global::System.Int32 fieldNumber = reader.FieldNumber;
                            do {
                                global::System.Collections.Generic.IList<global::PBAnimalLevelConfig.PBGroup> target = value;
                                // StartSubItem limits the reader to this group's length, so the
                                // PBGroup Read stops at the group's end, and EndSubItem returns
                                // the reader to the entry's level.
                                global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                                // Passing null asks the PBGroup overload for a fresh group each
                                // time, so groups are never merged into one another. Whatever it
                                // returns is added as is.
                                global::PBAnimalLevelConfig.PBGroup group = Read(((global::PBAnimalLevelConfig.PBGroup)null), reader);
                                ProtoReader.EndSubItem(token, reader);
                                target.Add(((global::PBAnimalLevelConfig.PBGroup)group));
                            } while(reader.TryReadFieldHeader(fieldNumber));
                            // replaced is non-null only when the list was created in this case.
                            // The assignment then stores that new list, which value already refers
                            // to, while a list that was passed in stays in place.
                            global::System.Collections.Generic.IList<global::PBAnimalLevelConfig.PBGroup> replaced = ((original == value) ? null : value);
                            if(replaced != null) {
                                value = ((global::System.Collections.Generic.IList<global::PBAnimalLevelConfig.PBGroup>)replaced);
                            }
                        }
                        break;
                    }
                }
                // KeyValuePair is immutable, so the result is a new pair built from the updated
                // key and value rather than a change to the argument.
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::System.Collections.Generic.IList<global::PBAnimalLevelConfig.PBGroup>>(key, value);
                return pair;
            }
/// <summary>
/// Writes an entry whose value is a single PBZoneAnimalInfo message: the key as field 1 and the
/// value as one length-delimited field 2. Unlike the list overload, the value appears at most once,
/// and a null value yields an entry that holds only the key.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::PBAnimalLevelConfig.PBZoneAnimalInfo> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                if(key != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::PBAnimalLevelConfig.PBZoneAnimalInfo value = pair.Value;
                if(value != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // The nested Write runs between StartSubItem and EndSubItem, so the value's
                    // bytes are counted into the field-2 length prefix.
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, writer);
                    Write(value, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
/// <summary>
/// Reads an entry with a single PBZoneAnimalInfo value, starting from the key and value already in
/// the pair. If field 2 occurs twice, the second occurrence is read with the object produced by the
/// first as its starting value, instead of starting over from null.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::PBAnimalLevelConfig.PBZoneAnimalInfo> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::PBAnimalLevelConfig.PBZoneAnimalInfo> pair, ProtoReader reader) {
                global::System.String key = pair.Key;
                global::PBAnimalLevelConfig.PBZoneAnimalInfo value = pair.Value;
                int field;
                while((field = reader.ReadFieldHeader()) > 0) {
                    switch(field) {
                    default:
                        reader.SkipField();
                        break;
                    case 1:
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        // existing is the value so far: the pair's own value on the first field 2,
                        // or the result of an earlier field 2.
                        global::PBAnimalLevelConfig.PBZoneAnimalInfo existing = value;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        global::PBAnimalLevelConfig.PBZoneAnimalInfo result = Read(existing, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // A null result keeps the previous value, so a nested Read that returns
                        // nothing cannot clear a value already held.
                        if(result != null) {
                            value = ((global::PBAnimalLevelConfig.PBZoneAnimalInfo)result);
                        }
                        break;
                    }
                }
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::PBAnimalLevelConfig.PBZoneAnimalInfo>(key, value);
                return pair;
            }
/// <summary>
/// Uses the same two-field layout for a BundleIndexConfig value, which is written by its own
/// overload rather than through PBConfig. A pair whose key and value are both null writes nothing
/// at all.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::BundleIndex.BundleIndexConfig> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                if(key != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::BundleIndex.BundleIndexConfig value = pair.Value;
                if(value != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, writer);
                    Write(value, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
/// <summary>
/// Reads a BundleIndexConfig entry. Example: with a default starting pair, the body field 3, field
/// 1 "x", field 2 goes like this: field 3 is skipped, the key becomes "x", and the value becomes
/// whatever the BundleIndexConfig Read returns when it starts from null.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::BundleIndex.BundleIndexConfig> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::BundleIndex.BundleIndexConfig> pair, ProtoReader reader) {
                global::System.String key = pair.Key;
                global::BundleIndex.BundleIndexConfig value = pair.Value;
                int field;
                // Each pass of the loop consumes exactly one field, whether a key, a value or a
                // skipped unknown, so a body with n fields takes n passes.
                while((field = reader.ReadFieldHeader()) > 0) {
                    switch(field) {
                    default:
                        reader.SkipField();
                        break;
                    case 1:
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        global::BundleIndex.BundleIndexConfig existing = value;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The token from StartSubItem must go back to EndSubItem around this one
                        // call, or the reader's position and limit no longer match the field-2
                        // payload.
                        global::BundleIndex.BundleIndexConfig result = Read(existing, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(result != null) {
                            value = ((global::BundleIndex.BundleIndexConfig)result);
                        }
                        break;
                    }
                }
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::BundleIndex.BundleIndexConfig>(key, value);
                return pair;
            }
/// <summary>
/// Writes a ZoneConfig entry by upcasting the value to PBConfig, so the body comes from the
/// PBConfig overload of Write rather than one specific to ZoneConfig. The field 1 and field 2
/// layout is otherwise the same as for the other entries.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.ZoneConfig> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                if(key != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::PBConfig.ZoneConfig value = pair.Value;
                if(value != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, writer);
                    // The cast selects the PBConfig overload at compile time. What that overload
                    // writes for a ZoneConfig instance is decided inside it.
                    Write(((global::PBConfig.PBConfig)value), writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
/// <summary>
/// Reads a ZoneConfig entry through the PBConfig overload of Read and casts the object it returns
/// back to ZoneConfig. The current value is passed in as a PBConfig, so a later field 2 builds on
/// the object from an earlier one.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.ZoneConfig> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.ZoneConfig> pair, ProtoReader reader) {
                global::System.String key = pair.Key;
                global::PBConfig.ZoneConfig value = pair.Value;
                int field;
                while((field = reader.ReadFieldHeader()) > 0) {
                    switch(field) {
                    default:
                        reader.SkipField();
                        break;
                    case 1:
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        global::PBConfig.ZoneConfig existing = value;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The downcast to ZoneConfig throws InvalidCastException if the PBConfig
                        // Read returns an object of another type. A null return passes through the
                        // cast as null, and the earlier value is kept.
                        global::PBConfig.ZoneConfig result = ((global::PBConfig.ZoneConfig)Read(((global::PBConfig.PBConfig)existing), reader));
                        ProtoReader.EndSubItem(token, reader);
                        if(result != null) {
                            value = ((global::PBConfig.ZoneConfig)result);
                        }
                        break;
                    }
                }
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.ZoneConfig>(key, value);
                return pair;
            }
/// <summary>
/// Writes a MuseumConfig entry. Example: a pair with key "m" and a null value writes only field 1,
/// its header followed by "m". Reading that back from a default pair yields key "m" with a null
/// value.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MuseumConfig> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                if(key != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::PBConfig.MuseumConfig value = pair.Value;
                if(value != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, writer);
                    Write(((global::PBConfig.PBConfig)value), writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
/// <summary>
/// Reads a MuseumConfig entry. Field order on the wire does not matter: a field 2 before field 1 is
/// read the same way, because the key and value are tracked in separate locals and combined only
/// after the loop.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MuseumConfig> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MuseumConfig> pair, ProtoReader reader) {
                global::System.String key = pair.Key;
                global::PBConfig.MuseumConfig value = pair.Value;
                int field;
                // Inside a sub-message, ReadFieldHeader returns 0 at that sub-message's end, so
                // fields that follow the entry are left for whatever read it.
                while((field = reader.ReadFieldHeader()) > 0) {
                    switch(field) {
                    default:
                        reader.SkipField();
                        break;
                    case 1:
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        global::PBConfig.MuseumConfig existing = value;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        global::PBConfig.MuseumConfig result = ((global::PBConfig.MuseumConfig)Read(((global::PBConfig.PBConfig)existing), reader));
                        ProtoReader.EndSubItem(token, reader);
                        if(result != null) {
                            value = ((global::PBConfig.MuseumConfig)result);
                        }
                        break;
                    }
                }
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MuseumConfig>(key, value);
                return pair;
            }
/// <summary>
/// Writes an IslandConfig entry. An empty string key is not null, so it is still written as field 1
/// with a zero-length payload, while a null key is left out.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.IslandConfig> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                if(key != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::PBConfig.IslandConfig value = pair.Value;
                if(value != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, writer);
                    Write(((global::PBConfig.PBConfig)value), writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
/// <summary>
/// Reads an IslandConfig entry. Example: starting from key "old" with no value, an input holding
/// only field 2 returns key "old" together with the IslandConfig read from that field.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.IslandConfig> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.IslandConfig> pair, ProtoReader reader) {
                global::System.String key = pair.Key;
                global::PBConfig.IslandConfig value = pair.Value;
                int field;
                while((field = reader.ReadFieldHeader()) > 0) {
                    switch(field) {
                    default:
                        reader.SkipField();
                        break;
                    case 1:
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        global::PBConfig.IslandConfig existing = value;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The starting object goes in as PBConfig and comes out as PBConfig, and
                        // the cast restores the IslandConfig type the pair needs.
                        global::PBConfig.IslandConfig result = ((global::PBConfig.IslandConfig)Read(((global::PBConfig.PBConfig)existing), reader));
                        ProtoReader.EndSubItem(token, reader);
                        if(result != null) {
                            value = ((global::PBConfig.IslandConfig)result);
                        }
                        break;
                    }
                }
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.IslandConfig>(key, value);
                return pair;
            }
/// <summary>
/// Writes a MarketConfig entry. The field-2 header is written only when the value is non-null, so
/// the header and the sub-message it introduces always appear together.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MarketConfig> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                if(key != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::PBConfig.MarketConfig value = pair.Value;
                if(value != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, writer);
                    Write(((global::PBConfig.PBConfig)value), writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
/// <summary>
/// Reads a MarketConfig entry. Example: for field 1 "p", field 1 "q", field 2, the second key
/// replaces the first, giving key "q" paired with the MarketConfig that the PBConfig Read produced,
/// starting from the caller's MarketConfig.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MarketConfig> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MarketConfig> pair, ProtoReader reader) {
                global::System.String key = pair.Key;
                global::PBConfig.MarketConfig value = pair.Value;
                int field;
                while((field = reader.ReadFieldHeader()) > 0) {
                    switch(field) {
                    default:
                        reader.SkipField();
                        break;
                    case 1:
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        global::PBConfig.MarketConfig existing = value;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Between StartSubItem and EndSubItem the reader is inside the field-2
                        // sub-message, so the PBConfig Read sees only this value's bytes and
                        // cannot run into the entry's next field.
                        global::PBConfig.MarketConfig result = ((global::PBConfig.MarketConfig)Read(((global::PBConfig.PBConfig)existing), reader));
                        ProtoReader.EndSubItem(token, reader);
                        if(result != null) {
                            value = ((global::PBConfig.MarketConfig)result);
                        }
                        break;
                    }
                }
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MarketConfig>(key, value);
                return pair;
            }
/// <summary>
/// Writes a MarketCategoryConfig entry. Each call writes at most two fields and no count or
/// terminator, so Read knows the entry has ended only when ReadFieldHeader returns 0.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MarketCategoryConfig> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                if(key != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::PBConfig.MarketCategoryConfig value = pair.Value;
                if(value != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, writer);
                    Write(((global::PBConfig.PBConfig)value), writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
/// <summary>
/// Reads a MarketCategoryConfig entry. Example: with field 2 twice, the first occurrence yields
/// object A from the starting value, the second passes A back as existing, and the new result
/// becomes the value if it is non-null.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MarketCategoryConfig> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MarketCategoryConfig> pair, ProtoReader reader) {
                global::System.String key = pair.Key;
                global::PBConfig.MarketCategoryConfig value = pair.Value;
                int field;
                while((field = reader.ReadFieldHeader()) > 0) {
                    switch(field) {
                    default:
                        reader.SkipField();
                        break;
                    case 1:
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        global::PBConfig.MarketCategoryConfig existing = value;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        global::PBConfig.MarketCategoryConfig result = ((global::PBConfig.MarketCategoryConfig)Read(((global::PBConfig.PBConfig)existing), reader));
                        ProtoReader.EndSubItem(token, reader);
                        if(result != null) {
                            value = ((global::PBConfig.MarketCategoryConfig)result);
                        }
                        break;
                    }
                }
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MarketCategoryConfig>(key, value);
                return pair;
            }
/// <summary>
/// Writes a GiftRewardConfig entry. Because the value is written through the PBConfig overload, a
/// change to how that overload writes affects every entry type routed through it here.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.GiftRewardConfig> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                if(key != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::PBConfig.GiftRewardConfig value = pair.Value;
                if(value != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, writer);
                    Write(((global::PBConfig.PBConfig)value), writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
/// <summary>
/// Reads a GiftRewardConfig entry. Starting from a pair that already holds a value, a body with no
/// field 2 returns that same value object, untouched, inside the new pair.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.GiftRewardConfig> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.GiftRewardConfig> pair, ProtoReader reader) {
                global::System.String key = pair.Key;
                global::PBConfig.GiftRewardConfig value = pair.Value;
                int field;
                while((field = reader.ReadFieldHeader()) > 0) {
                    switch(field) {
                    default:
                        reader.SkipField();
                        break;
                    case 1:
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        global::PBConfig.GiftRewardConfig existing = value;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        global::PBConfig.GiftRewardConfig result = ((global::PBConfig.GiftRewardConfig)Read(((global::PBConfig.PBConfig)existing), reader));
                        ProtoReader.EndSubItem(token, reader);
                        if(result != null) {
                            value = ((global::PBConfig.GiftRewardConfig)result);
                        }
                        break;
                    }
                }
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.GiftRewardConfig>(key, value);
                return pair;
            }
/// <summary>
/// Writes an IAPConfig entry. Key and value are checked separately, so a pair with a null key but a
/// value writes only field 2, and one with both set writes field 1 and then field 2.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.IAPConfig> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                if(key != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::PBConfig.IAPConfig value = pair.Value;
                if(value != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, writer);
                    Write(((global::PBConfig.PBConfig)value), writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
/// <summary>
/// Reads an IAPConfig entry. An input holding only an unknown field, for example field 5, is
/// skipped whole, and the starting key and value come back unchanged inside a new pair.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.IAPConfig> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.IAPConfig> pair, ProtoReader reader) {
                global::System.String key = pair.Key;
                global::PBConfig.IAPConfig value = pair.Value;
                int field;
                while((field = reader.ReadFieldHeader()) > 0) {
                    switch(field) {
                    default:
                        reader.SkipField();
                        break;
                    case 1:
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        global::PBConfig.IAPConfig existing = value;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        global::PBConfig.IAPConfig result = ((global::PBConfig.IAPConfig)Read(((global::PBConfig.PBConfig)existing), reader));
                        ProtoReader.EndSubItem(token, reader);
                        if(result != null) {
                            value = ((global::PBConfig.IAPConfig)result);
                        }
                        break;
                    }
                }
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.IAPConfig>(key, value);
                return pair;
            }
/// <summary>
/// Writes a SocialGiftRewardConfig entry. The four null combinations of key and value give zero,
/// one, one or two fields.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.SocialGiftRewardConfig> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                if(key != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::PBConfig.SocialGiftRewardConfig value = pair.Value;
                if(value != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, writer);
                    Write(((global::PBConfig.PBConfig)value), writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
/// <summary>
/// Reads a SocialGiftRewardConfig entry. An empty input makes the first ReadFieldHeader return 0,
/// so the loop body never runs and the result simply copies the starting pair.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.SocialGiftRewardConfig> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.SocialGiftRewardConfig> pair, ProtoReader reader) {
                global::System.String key = pair.Key;
                global::PBConfig.SocialGiftRewardConfig value = pair.Value;
                int field;
                while((field = reader.ReadFieldHeader()) > 0) {
                    switch(field) {
                    default:
                        reader.SkipField();
                        break;
                    case 1:
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        global::PBConfig.SocialGiftRewardConfig existing = value;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        // A null result from the PBConfig Read becomes a null
                        // SocialGiftRewardConfig after the cast, and the check below then keeps
                        // the value already held.
                        global::PBConfig.SocialGiftRewardConfig result = ((global::PBConfig.SocialGiftRewardConfig)Read(((global::PBConfig.PBConfig)existing), reader));
                        ProtoReader.EndSubItem(token, reader);
                        if(result != null) {
                            value = ((global::PBConfig.SocialGiftRewardConfig)result);
                        }
                        break;
                    }
                }
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.SocialGiftRewardConfig>(key, value);
                return pair;
            }
/// <summary>
/// Writes a LocalNotificationConfig entry. The key goes out before the value, but the reading side
/// accepts the two fields in either order.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.LocalNotificationConfig> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                if(key != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::PBConfig.LocalNotificationConfig value = pair.Value;
                if(value != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, writer);
                    Write(((global::PBConfig.PBConfig)value), writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
/// <summary>
/// Reads a LocalNotificationConfig entry. Example: for field 1 "n" then field 2, with a default
/// starting pair, the key becomes "n", and the value is the PBConfig Read's result for a null
/// starting object, cast to LocalNotificationConfig.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.LocalNotificationConfig> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.LocalNotificationConfig> pair, ProtoReader reader) {
                global::System.String key = pair.Key;
                global::PBConfig.LocalNotificationConfig value = pair.Value;
                int field;
                while((field = reader.ReadFieldHeader()) > 0) {
                    switch(field) {
                    default:
                        reader.SkipField();
                        break;
                    case 1:
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        global::PBConfig.LocalNotificationConfig existing = value;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        global::PBConfig.LocalNotificationConfig result = ((global::PBConfig.LocalNotificationConfig)Read(((global::PBConfig.PBConfig)existing), reader));
                        ProtoReader.EndSubItem(token, reader);
                        if(result != null) {
                            value = ((global::PBConfig.LocalNotificationConfig)result);
                        }
                        break;
                    }
                }
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.LocalNotificationConfig>(key, value);
                return pair;
            }
/// <summary>
/// Writes a LevelUnlockedItemsConfig entry. StartSubItem gets the value itself, and EndSubItem
/// closes the same token once the PBConfig Write has finished.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.LevelUnlockedItemsConfig> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                if(key != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::PBConfig.LevelUnlockedItemsConfig value = pair.Value;
                if(value != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, writer);
                    Write(((global::PBConfig.PBConfig)value), writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
/// <summary>
/// Reads a LevelUnlockedItemsConfig entry. The returned pair can still hold a null key or value
/// when the input lacks that field and the starting pair had none.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.LevelUnlockedItemsConfig> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.LevelUnlockedItemsConfig> pair, ProtoReader reader) {
                global::System.String key = pair.Key;
                global::PBConfig.LevelUnlockedItemsConfig value = pair.Value;
                int field;
                while((field = reader.ReadFieldHeader()) > 0) {
                    switch(field) {
                    default:
                        reader.SkipField();
                        break;
                    case 1:
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        global::PBConfig.LevelUnlockedItemsConfig existing = value;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        global::PBConfig.LevelUnlockedItemsConfig result = ((global::PBConfig.LevelUnlockedItemsConfig)Read(((global::PBConfig.PBConfig)existing), reader));
                        ProtoReader.EndSubItem(token, reader);
                        if(result != null) {
                            value = ((global::PBConfig.LevelUnlockedItemsConfig)result);
                        }
                        break;
                    }
                }
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.LevelUnlockedItemsConfig>(key, value);
                return pair;
            }
/// <summary>
/// Writes a BuildingUnlockedItemsConfig entry through the PBConfig overload, with the same
/// conditional key and value fields as the other entry writers.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.BuildingUnlockedItemsConfig> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                if(key != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::PBConfig.BuildingUnlockedItemsConfig value = pair.Value;
                if(value != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, writer);
                    Write(((global::PBConfig.PBConfig)value), writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
/// <summary>
/// Reads a BuildingUnlockedItemsConfig entry. Example: field 2, then field 1 "b", then field 2
/// again gives key "b", and the second value is read starting from the first.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.BuildingUnlockedItemsConfig> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.BuildingUnlockedItemsConfig> pair, ProtoReader reader) {
                global::System.String key = pair.Key;
                global::PBConfig.BuildingUnlockedItemsConfig value = pair.Value;
                int field;
                while((field = reader.ReadFieldHeader()) > 0) {
                    switch(field) {
                    default:
                        reader.SkipField();
                        break;
                    case 1:
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        global::PBConfig.BuildingUnlockedItemsConfig existing = value;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        global::PBConfig.BuildingUnlockedItemsConfig result = ((global::PBConfig.BuildingUnlockedItemsConfig)Read(((global::PBConfig.PBConfig)existing), reader));
                        ProtoReader.EndSubItem(token, reader);
                        if(result != null) {
                            value = ((global::PBConfig.BuildingUnlockedItemsConfig)result);
                        }
                        break;
                    }
                }
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.BuildingUnlockedItemsConfig>(key, value);
                return pair;
            }
/// <summary>
/// Writes a MusicConfig entry. The field-2 header must come before StartSubItem, because the length
/// prefix for the sub-message follows that header directly.
/// </summary>
private static void Write(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MusicConfig> pair, ProtoWriter writer) {
                global::System.String key = pair.Key;
                if(key != null) {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(key, writer);
                }
                global::PBConfig.MusicConfig value = pair.Value;
                if(value != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(value, writer);
                    Write(((global::PBConfig.PBConfig)value), writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
/// <summary>
/// Reads a MusicConfig entry. Keys read from field 1 replace the starting key even when they are
/// empty strings, since only a null from ReadString is ignored.
/// </summary>
private static System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MusicConfig> Read(System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MusicConfig> pair, ProtoReader reader) {
                global::System.String key = pair.Key;
                global::PBConfig.MusicConfig value = pair.Value;
                int field;
                while((field = reader.ReadFieldHeader()) > 0) {
                    switch(field) {
                    default:
                        reader.SkipField();
                        break;
                    case 1:
                        global::System.String text = reader.ReadString();
                        if(text != null) {
                            key = text;
                        }
                        break;
                    case 2:
                        global::PBConfig.MusicConfig existing = value;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The MusicConfig cast on the PBConfig result has to succeed before
                        // EndSubItem runs. If it throws, the reader is left inside this field-2
                        // sub-message.
                        global::PBConfig.MusicConfig result = ((global::PBConfig.MusicConfig)Read(((global::PBConfig.PBConfig)existing), reader));
                        ProtoReader.EndSubItem(token, reader);
                        if(result != null) {
                            value = ((global::PBConfig.MusicConfig)result);
                        }
                        break;
                    }
                }
                pair = new System.Collections.Generic.KeyValuePair<global::System.String, global::PBConfig.MusicConfig>(key, value);
                return pair;
            }
}
