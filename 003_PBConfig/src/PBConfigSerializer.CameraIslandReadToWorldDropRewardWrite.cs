/*
 * Converts several game configuration records to and from the protobuf wire format by hand, as
 * overloads of one TypeModel with a Read or Write per record type. Each Write checks the exact
 * runtime type, then emits every set member under a fixed field number in ascending order, leaving
 * out null strings and zero numbers. Lists are written as one entry per element, and nested
 * records become length-prefixed sub-items by recursing into another Write overload. Each Read
 * loops over field headers until the current message or sub-item ends, creates the target object
 * when it first needs it, registers it with the reader, and routes each field number to a
 * property, skipping unknown numbers. Read and Write for a type must agree on field numbers and
 * wire types, since nothing else ties the two together.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using PBConfig;
using System.Collections;
using ProtoBuf;

public sealed partial class PBConfigSerializer : TypeModel
{
    /// <summary>
    /// Builds or fills a CameraIslandConfig from the reader's current message: fields 1 to 3 are
    /// strings and field 4 is a 32-bit varint. A non-null value is merged into; a null value is
    /// replaced by a new instance when the first field arrives, or after the loop if there were
    /// none. The returned object is therefore never null.
    /// </summary>
    private static CameraIslandConfig Read(CameraIslandConfig value, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 once the message or enclosing sub-item has no more fields,
        // which ends the loop. Fields may come in any order, and a scalar field seen twice simply
        // overwrites the earlier value.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        // Every case repeats this null check, so whichever field comes first
                        // creates the object. NoteObject then records the new instance with the
                        // reader, which protobuf-net uses for its object-reference tracking.
                        if (value == null)
                        {
                            value = new CameraIslandConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            // Only a non-null result is assigned, so a null from ReadString leaves
                            // Uid as it was on the passed-in object.
                            if (tmp != null) value.Uid = tmp;
                        }

                        break;
                    }
                case 2:
                    {
                        if (value == null)
                        {
                            value = new CameraIslandConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.Name = tmp;
                        }

                        break;
                    }
                case 3:
                    {
                        if (value == null)
                        {
                            value = new CameraIslandConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.Thumbnail = tmp;
                        }

                        break;
                    }
                case 4:
                    {
                        if (value == null)
                        {
                            value = new CameraIslandConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        // Integers have no guard: any value read, including an explicit 0,
                        // replaces Order.
                        var tmp = source.ReadInt32();
                        value.Order = tmp;
                        break;
                    }
                // An unknown field number still forces creation of the object. SkipField then
                // discards the payload according to its wire type, so the next header lines up and
                // data carrying extra fields can still load.
                default:
                    if (value == null)
                    {
                        value = new CameraIslandConfig();
                        ProtoReader.NoteObject(value, source);
                    }

                    source.SkipField();
                    break;
            }
        }

        // Reached when the message held no fields at all, for example an empty sub-item; the
        // result then keeps whatever the constructor set.
        if (value == null)
        {
            value = new CameraIslandConfig();
            ProtoReader.NoteObject(value, source);
        }

        return value;
    }

    /// <summary>
    /// Serializes a GameUpdateConfig as fields 1 to 8 in ascending order. value must not be null,
    /// because the type check calls GetType on it before anything else.
    /// </summary>
    private static void Write(GameUpdateConfig value, ProtoWriter dest)
    {
        // An instance of a subclass is rejected through ThrowUnexpectedSubtype, since only the
        // members of GameUpdateConfig itself are written here.
        if (value.GetType() != typeof(GameUpdateConfig)) ThrowUnexpectedSubtype(typeof(GameUpdateConfig), value.GetType());

        {
            var tmp = value.Uid;
            // A null string writes nothing, so reading back leaves the property at whatever a new
            // object starts with; an empty string is non-null, is written, and reads back as
            // empty.
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.MinRequiredVersion;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.LastVersion;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.ForceUpdateMessage;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.SimpleUpdateMessage;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.UpdateURL;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.ReviewURL;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            // Field 8 is written unpacked: each element gets its own header and length-prefixed
            // string, so ["a","b"] becomes two field-8 entries in a row. A null list and an empty
            // list both produce no bytes.
            var tmp = value.LoadingScreens;
            if (tmp != null)
            {
                var list = tmp;
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                    ProtoWriter.WriteString(item, dest);
                }
            }
        }
    }

    /// <summary>
    /// Reads a GameUpdateConfig: fields 1 to 7 go to string properties, field 8 appends to
    /// LoadingScreens, and any other field is skipped. Lazy creation and merging work as in the
    /// other Read overloads.
    /// </summary>
    private static GameUpdateConfig Read(GameUpdateConfig value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            value = new GameUpdateConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.Uid = tmp;
                        }

                        break;
                    }
                case 2:
                    {
                        if (value == null)
                        {
                            value = new GameUpdateConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.MinRequiredVersion = tmp;
                        }

                        break;
                    }
                case 3:
                    {
                        if (value == null)
                        {
                            value = new GameUpdateConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.LastVersion = tmp;
                        }

                        break;
                    }
                case 4:
                    {
                        if (value == null)
                        {
                            value = new GameUpdateConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.ForceUpdateMessage = tmp;
                        }

                        break;
                    }
                case 5:
                    {
                        if (value == null)
                        {
                            value = new GameUpdateConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.SimpleUpdateMessage = tmp;
                        }

                        break;
                    }
                case 6:
                    {
                        if (value == null)
                        {
                            value = new GameUpdateConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.UpdateURL = tmp;
                        }

                        break;
                    }
                case 7:
                    {
                        if (value == null)
                        {
                            value = new GameUpdateConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.ReviewURL = tmp;
                        }

                        break;
                    }
                case 8:
                    {
                        if (value == null)
                        {
                            value = new GameUpdateConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            // Appends to the list already on value when there is one; tmp2 keeps
                            // the original reference so the property is reassigned only if a new
                            // list had to be made.
                            var tmp = value.LoadingScreens;
                            var tmp2 = tmp;
                            if (tmp == null) tmp = new List<System.String>();
                            // Captures the field number of the header already consumed by the
                            // outer loop, so the inner loop keeps reading only that field.
                            int field = source.FieldNumber;
                            // The first element belongs to that already-consumed header.
                            // TryReadFieldHeader consumes the next header only when it carries the
                            // same number, so a run of consecutive entries is read here in one
                            // pass. Example: headers 8, 8, 8, 2 add three strings and leave field
                            // 2 for the outer loop.
                            do
                            {
                                tmp.Add(source.ReadString());
                            } while (source.TryReadFieldHeader(field));
                            // If a new list was created, tmp2 becomes that list and is stored. If
                            // the existing list was extended in place, tmp2 becomes null and
                            // nothing is assigned. A later, non-adjacent field-8 run re-enters
                            // this case and appends to the same list.
                            tmp2 = ReferenceEquals(tmp2, tmp) ? null : tmp;
                            if (tmp2 != null) value.LoadingScreens = tmp2;
                        }

                        break;
                    }
                default:
                    if (value == null)
                    {
                        value = new GameUpdateConfig();
                        ProtoReader.NoteObject(value, source);
                    }

                    source.SkipField();
                    break;
            }
        }

        if (value == null)
        {
            value = new GameUpdateConfig();
            ProtoReader.NoteObject(value, source);
        }

        return value;
    }

    /// <summary>
    /// Serializes a LevelConfig as fields 1 to 18: strings, varint numbers, two repeated fields and
    /// a map. Null references and zero numbers are left out. value must be non-null and of exactly
    /// this type.
    /// </summary>
    private static void Write(LevelConfig value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(LevelConfig)) ThrowUnexpectedSubtype(typeof(LevelConfig), value.GetType());

        {
            var tmp = value.Uid;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.Name;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.SceneName;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.Url;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.VehicleUid;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.CollectionMuseumValue;
            // Field 6 is the only 64-bit member here. It is compared with 0L, so a zero is not
            // sent, and reading back then leaves the constructor's value.
            if (tmp != 0L)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
                ProtoWriter.WriteInt64(tmp, dest);
            }
        }

        {
            var tmp = value.AnimalSpawnConfig;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            // Repeated strings with the same unpacked layout as LoadingScreens: one header per
            // element under field 8.
            var tmp = value.AnimalList;
            if (tmp != null)
            {
                var list = tmp;
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                    ProtoWriter.WriteString(item, dest);
                }
            }
        }

        {
            var tmp = value.ExhibitUid;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            // Order, Version and DownloadPriority are sent only when non-zero. A negative Int32 is
            // still written, as a plain protobuf varint, which takes ten bytes.
            var tmp = value.Order;
            if (tmp != 0)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
                ProtoWriter.WriteInt32(tmp, dest);
            }
        }

        {
            // Each element of Encounters is its own length-delimited sub-item under field 11.
            // StartSubItem receives the item so protobuf-net can track it during nested writing.
            // The returned token must reach EndSubItem after the recursive Write so the length
            // prefix can be completed, and these calls must nest strictly in this order.
            var tmp = value.Encounters;
            if (tmp != null)
            {
                var list = tmp;
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        {
            var tmp = value.Thumbnail;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.Version;
            if (tmp != 0)
            {
                ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
                ProtoWriter.WriteInt32(tmp, dest);
            }
        }

        {
            var tmp = value.CameraUid;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.EncountersZip;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            // The map is written as repeated field-16 entries, one sub-item per key/value pair,
            // and each pair is passed to the Write overload that takes a KeyValuePair. Dictionary
            // enumeration order is unspecified, so the order of entries on the wire may vary
            // between runs with equal content.
            var tmp = value.TourEncounters;
            if (tmp != null)
            {
                var dictionary = tmp;
                foreach (var item in dictionary)
                {
                    ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
                    // No object is passed to StartSubItem here, because the entry is a
                    // KeyValuePair struct rather than a tracked reference.
                    var token = ProtoWriter.StartSubItem(null, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        {
            var tmp = value.DownloadPriority;
            if (tmp != 0)
            {
                ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
                ProtoWriter.WriteInt32(tmp, dest);
            }
        }

        {
            var tmp = value.EncountersBundle;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }
    }

    /// <summary>
    /// Reads a LevelConfig. Scalar fields overwrite earlier values; fields 8, 11 and 16 append to
    /// any collection already on value or create one; unknown field numbers are skipped.
    /// </summary>
    private static LevelConfig Read(LevelConfig value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.Uid = tmp;
                        }

                        break;
                    }
                case 2:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.Name = tmp;
                        }

                        break;
                    }
                case 3:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.SceneName = tmp;
                        }

                        break;
                    }
                case 4:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.Url = tmp;
                        }

                        break;
                    }
                case 5:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.VehicleUid = tmp;
                        }

                        break;
                    }
                case 6:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        // Read with ReadInt64 to match the WriteInt64 used for field 6.
                        var tmp = source.ReadInt64();
                        value.CollectionMuseumValue = tmp;
                        break;
                    }
                case 7:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.AnimalSpawnConfig = tmp;
                        }

                        break;
                    }
                case 8:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = value.AnimalList;
                            var tmp2 = tmp;
                            if (tmp == null) tmp = new List<System.String>();
                            int field = source.FieldNumber;
                            do
                            {
                                tmp.Add(source.ReadString());
                            } while (source.TryReadFieldHeader(field));
                            tmp2 = ReferenceEquals(tmp2, tmp) ? null : tmp;
                            if (tmp2 != null) value.AnimalList = tmp2;
                        }

                        break;
                    }
                case 9:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.ExhibitUid = tmp;
                        }

                        break;
                    }
                case 10:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        var tmp = source.ReadInt32();
                        value.Order = tmp;
                        break;
                    }
                case 11:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            // Uses the same append-or-create pattern as the string lists, but each
                            // element is a nested message.
                            var tmp = value.Encounters;
                            var tmp2 = tmp;
                            if (tmp == null) tmp = new List<EncountersGroupConfig>();
                            int field = source.FieldNumber;
                            do
                            {
                                var tmp3 = tmp;
                                // StartSubItem reads the length prefix and limits the reader to
                                // this element, so the inner Read's header loop stops at the
                                // element's end. EndSubItem with the same token restores the outer
                                // message before the next header is tried.
                                var token = ProtoReader.StartSubItem(source);
                                // The cast selects the EncountersGroupConfig overload of Read.
                                // Passing null makes that overload create a fresh object for each
                                // element.
                                var item = Read((EncountersGroupConfig)null, source);
                                ProtoReader.EndSubItem(token, source);
                                tmp3.Add(item);
                            } while (source.TryReadFieldHeader(field));
                            tmp2 = ReferenceEquals(tmp2, tmp) ? null : tmp;
                            if (tmp2 != null) value.Encounters = tmp2;
                        }

                        break;
                    }
                case 12:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.Thumbnail = tmp;
                        }

                        break;
                    }
                case 13:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        var tmp = source.ReadInt32();
                        value.Version = tmp;
                        break;
                    }
                case 14:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.CameraUid = tmp;
                        }

                        break;
                    }
                case 15:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.EncountersZip = tmp;
                        }

                        break;
                    }
                case 16:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = value.TourEncounters;
                            var tmp2 = tmp;
                            // Entries go into the dictionary already on value when there is one,
                            // so an incoming map merges with the existing contents.
                            if (tmp == null) tmp = new Dictionary<System.String, TourEncountersConfig>();
                            int field = source.FieldNumber;
                            do
                            {
                                var tmp3 = tmp;
                                // Each map entry starts from a default pair, and the KeyValuePair
                                // overload of Read returns the filled pair.
                                var tmp4 = default(KeyValuePair<System.String, TourEncountersConfig>);
                                var token = ProtoReader.StartSubItem(source);
                                var tmp5 = Read(tmp4, source);
                                // The next line adds the pair through ICollection<KeyValuePair>,
                                // which for Dictionary behaves like Add. A key that is already
                                // present, whether from earlier in the stream or from a dictionary
                                // already on value, throws ArgumentException instead of
                                // overwriting; a null key throws ArgumentNullException.
                                ProtoReader.EndSubItem(token, source);
                                ((ICollection<KeyValuePair<System.String, TourEncountersConfig>>)tmp3).Add(tmp5);
                            } while (source.TryReadFieldHeader(field));
                            tmp2 = ReferenceEquals(tmp2, tmp) ? null : tmp;
                            if (tmp2 != null) value.TourEncounters = tmp2;
                        }

                        break;
                    }
                case 17:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        var tmp = source.ReadInt32();
                        // DownloadPriority, like Order and Version, is assigned directly from the
                        // varint, so an explicit 0 on the wire overwrites the current value.
                        value.DownloadPriority = tmp;
                        break;
                    }
                case 18:
                    {
                        if (value == null)
                        {
                            value = new LevelConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.EncountersBundle = tmp;
                        }

                        break;
                    }
                default:
                    if (value == null)
                    {
                        value = new LevelConfig();
                        ProtoReader.NoteObject(value, source);
                    }

                    // Unknown fields in a level record are dropped, so writing the object back out
                    // does not reproduce them.
                    source.SkipField();
                    break;
            }
        }

        if (value == null)
        {
            value = new LevelConfig();
            ProtoReader.NoteObject(value, source);
        }

        return value;
    }

    /// <summary>
    /// Serializes a QuestCategoryConfig as three strings under fields 1 to 3 and Priority as varint
    /// field 4. value must be non-null and of exactly this type.
    /// </summary>
    private static void Write(QuestCategoryConfig value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(QuestCategoryConfig)) ThrowUnexpectedSubtype(typeof(QuestCategoryConfig), value.GetType());

        {
            var tmp = value.Uid;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.Name;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            var tmp = value.Thumbnail;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            // A Priority of 0 is not written. For example, Priority 5 goes out as a field-4 header
            // followed by the single varint byte 5.
            var tmp = value.Priority;
            if (tmp != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(tmp, dest);
            }
        }
    }

    /// <summary>
    /// Reads a QuestCategoryConfig, merging into value when it is given. Fields 1 to 3 set strings
    /// only when ReadString returns non-null, and field 4 always replaces Priority.
    /// </summary>
    private static QuestCategoryConfig Read(QuestCategoryConfig value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (value == null)
                        {
                            value = new QuestCategoryConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.Uid = tmp;
                        }

                        break;
                    }
                case 2:
                    {
                        if (value == null)
                        {
                            value = new QuestCategoryConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.Name = tmp;
                        }

                        break;
                    }
                case 3:
                    {
                        if (value == null)
                        {
                            value = new QuestCategoryConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        {
                            var tmp = source.ReadString();
                            if (tmp != null) value.Thumbnail = tmp;
                        }

                        break;
                    }
                case 4:
                    {
                        if (value == null)
                        {
                            value = new QuestCategoryConfig();
                            ProtoReader.NoteObject(value, source);
                        }

                        var tmp = source.ReadInt32();
                        value.Priority = tmp;
                        break;
                    }
                default:
                    // An unknown field still creates the object before being skipped, so even a
                    // message made only of unknown fields yields a non-null result.
                    if (value == null)
                    {
                        value = new QuestCategoryConfig();
                        ProtoReader.NoteObject(value, source);
                    }

                    source.SkipField();
                    break;
            }
        }

        if (value == null)
        {
            value = new QuestCategoryConfig();
            ProtoReader.NoteObject(value, source);
        }

        return value;
    }

    /// <summary>
    /// Serializes a WorldDropRewardConfig: Uid as string field 1, DropType and PlayerLevel as
    /// varint fields 2 and 3, and Rewards as repeated nested messages under field 4. value must be
    /// non-null and of exactly this type.
    /// </summary>
    private static void Write(WorldDropRewardConfig value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(WorldDropRewardConfig)) ThrowUnexpectedSubtype(typeof(WorldDropRewardConfig), value.GetType());

        {
            var tmp = value.Uid;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }

        {
            // DropType and PlayerLevel are each written only when non-zero, so a reader sees a
            // missing field for 0 and keeps its own starting value.
            var tmp = value.DropType;
            if (tmp != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(tmp, dest);
            }
        }

        {
            var tmp = value.PlayerLevel;
            if (tmp != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(tmp, dest);
            }
        }

        {
            // Each reward element becomes a field-4 sub-item. The recursive Write overload is
            // chosen by the element type of Rewards, and each StartSubItem token is closed by
            // EndSubItem before the next element begins. A null or empty list writes nothing.
            var tmp = value.Rewards;
            if (tmp != null)
            {
                var list = tmp;
                foreach (var item in list)
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }
}
