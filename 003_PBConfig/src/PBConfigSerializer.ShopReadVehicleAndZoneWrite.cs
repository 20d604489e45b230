/*
 * Converts several config message types to and from the protobuf wire format with protobuf-net's
 * ProtoReader and ProtoWriter: a ShopConfig reader, a VehicleConfig writer and reader, and a
 * ZoneConfig writer. Each reader loops over field headers until the current message or sub-item
 * ends and dispatches on the field number. Each case creates the target object lazily, then sets a
 * scalar or appends to a list. Each writer checks the exact runtime type, then emits every set
 * field in ascending field-number order, one header per value. Nested messages are handed to other
 * Read and Write overloads of this partial class, each bracketed by StartSubItem and EndSubItem so
 * that it reads or writes only its own length-prefixed bytes.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class PBConfigSerializer : TypeModel
{
    /// <summary>
    /// Merges the fields of one ShopConfig message into instance, or into a new object when
    /// instance is null, and returns that object. Scalars present on the wire overwrite the current
    /// values, and repeated fields append to any lists that are already there. It reads until
    /// ReadFieldHeader returns 0, which happens at the end of the stream or at the end of the
    /// enclosing sub-item. When it is called for a nested message, the caller must therefore have
    /// opened that sub-item first.
    /// </summary>
    private static PBConfig.ShopConfig Read(PBConfig.ShopConfig instance, ProtoReader source)
    {
        int fieldNumber;
        // A positive field number selects a case; each case ends in continue, which pulls the next
        // header. Fields may arrive in any order and a scalar may repeat; for a repeated scalar,
        // the last value read wins.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        // The object is created only when the first field arrives, so a caller
                        // that passes an existing instance gets that same object back, updated in
                        // place.
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            // Registers the new object with the reader straight after creating it
                            // and before any of its fields are read, so that reference-tracking
                            // features of the reader can resolve it.
                            ProtoReader.NoteObject(instance, source);
                        }
                        string value = source.ReadString();
                        // ReadString is not expected to return null for a field that is present;
                        // the guard means a null result leaves the existing Uid unchanged rather
                        // than clearing it.
                        if (value != null) instance.Uid = value;
                        continue;
                    }
                case 2:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // late is the list that items are added to and read holds the original
                        // reference. If ConstructionTimes already has a list, it is reused and the
                        // new floats are appended after its existing items.
                        List<float> late = instance.ConstructionTimes, read = late;
                        if (late == null) late = new List<float>();
                        // Repeated numeric fields can arrive in two forms. In the unpacked form
                        // each float has its own Fixed32 header. In the packed form a single
                        // length-delimited field (WireType.String) holds all the values. Both
                        // forms are accepted, whichever one the writer used.
                        if (source.WireType != WireType.String)
                        {
                            int field = source.FieldNumber;
                            // The first value's header has already been consumed, so a do-while
                            // reads that value first. TryReadFieldHeader then consumes the next
                            // header only when it carries the same field number, which gathers a
                            // run of consecutive entries into the list. If another field comes
                            // between entries, the switch reaches this case again and appends to
                            // the same list.
                            do
                            {
                                late.Add(source.ReadSingle());
                            } while (source.TryReadFieldHeader(field));
                        }
                        else
                        {
                            // Limits reading to the packed block's length prefix. For example, a
                            // block of length 12 holds three 4-byte floats, so the loop below runs
                            // three times.
                            SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                            // HasSubValue stays true while bytes remain inside the block; it is
                            // told each element is Fixed32, because packed elements carry no
                            // headers of their own.
                            while (ProtoReader.HasSubValue(WireType.Fixed32, source))
                            {
                                late.Add(source.ReadSingle());
                            }
                            // Restores the outer message's read limit. It must be paired with the
                            // StartSubItem above before the next field header is read.
                            ProtoReader.EndSubItem(subItemToken, source);
                        }
                        // read becomes null when the values went into the list that was already on
                        // the object. The property setter is then called only when a new list was
                        // created here.
                        read = (object)read == (object)late ? null : late;
                        if (read != null) instance.ConstructionTimes = read;
                        continue;
                    }
                case 3:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string value = source.ReadString();
                        if (value != null) instance.EmptyPlotPrefab = value;
                        continue;
                    }
                case 4:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string value = source.ReadString();
                        if (value != null) instance.ConstructionPrefab = value;
                        continue;
                    }
                case 5:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Strings are length-delimited and never packed, so this case reads only
                        // the one-header-per-item form. A zero-length entry is still added as an
                        // item.
                        List<string> late = instance.FinishedPrefabs, read = late;
                        if (late == null) late = new List<string>();
                        int field = source.FieldNumber;
                        do
                        {
                            late.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(field));
                        read = (object)read == (object)late ? null : late;
                        if (read != null) instance.FinishedPrefabs = read;
                        continue;
                    }
                case 6:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string value = source.ReadString();
                        if (value != null) instance.CollectCurrencyType = value;
                        continue;
                    }
                case 7:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // The local names are swapped compared with case 2: here read is the list
                        // being filled and late holds the original reference. The merge logic is
                        // the same.
                        List<float> read = instance.CollectTimes, late = read;
                        if (read == null) read = new List<float>();
                        if (source.WireType != WireType.String)
                        {
                            int field = source.FieldNumber;
                            do
                            {
                                read.Add(source.ReadSingle());
                            } while (source.TryReadFieldHeader(field));
                        }
                        else
                        {
                            SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Fixed32, source))
                            {
                                read.Add(source.ReadSingle());
                            }
                            ProtoReader.EndSubItem(subItemToken, source);
                        }
                        late = (object)late == (object)read ? null : read;
                        if (late != null) instance.CollectTimes = late;
                        continue;
                    }
                case 8:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // CollectAmounts uses varint encoding, so the packed branch tells
                        // HasSubValue to expect Variant elements; each ReadInt64 consumes as many
                        // bytes as that value needs.
                        List<long> late = instance.CollectAmounts, read = late;
                        if (late == null) late = new List<long>();
                        if (source.WireType != WireType.String)
                        {
                            int field = source.FieldNumber;
                            do
                            {
                                late.Add(source.ReadInt64());
                            } while (source.TryReadFieldHeader(field));
                        }
                        else
                        {
                            SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                late.Add(source.ReadInt64());
                            }
                            ProtoReader.EndSubItem(subItemToken, source);
                        }
                        read = (object)read == (object)late ? null : late;
                        if (read != null) instance.CollectAmounts = read;
                        continue;
                    }
                case 9:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string value = source.ReadString();
                        if (value != null) instance.ExhibitUid = value;
                        continue;
                    }
                case 10:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string value = source.ReadString();
                        if (value != null) instance.Name = value;
                        continue;
                    }
                case 11:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string value = source.ReadString();
                        if (value != null) instance.CurrencyType = value;
                        continue;
                    }
                case 12:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Each Price is its own length-delimited sub-message, one per header. This
                        // list has no packed form.
                        List<PBConfig.Price> late = instance.Prices, read = late;
                        if (late == null) late = new List<PBConfig.Price>();
                        int field = source.FieldNumber;
                        do
                        {
                            // The sub-item bounds the nested Read, so its header loop returns 0 at
                            // the end of this Price and not at the end of the ShopConfig.
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // Passing default(PBConfig.Price) means the nested reader starts with
                            // no existing object, so each entry becomes a separate element. Two
                            // Price entries on the wire therefore add two items to the list.
                            PBConfig.Price price = Read(default(PBConfig.Price), source);
                            ProtoReader.EndSubItem(token, source);
                            late.Add(price);
                        } while (source.TryReadFieldHeader(field));
                        read = (object)read == (object)late ? null : late;
                        if (read != null) instance.Prices = read;
                        continue;
                    }
                case 13:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // FastFinishPrices follows the same varint list pattern as CollectAmounts
                        // (field 8), with the local names swapped as in case 7.
                        List<long> read = instance.FastFinishPrices, late = read;
                        if (read == null) read = new List<long>();
                        if (source.WireType != WireType.String)
                        {
                            int field = source.FieldNumber;
                            do
                            {
                                read.Add(source.ReadInt64());
                            } while (source.TryReadFieldHeader(field));
                        }
                        else
                        {
                            SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                read.Add(source.ReadInt64());
                            }
                            ProtoReader.EndSubItem(subItemToken, source);
                        }
                        late = (object)late == (object)read ? null : read;
                        if (late != null) instance.FastFinishPrices = late;
                        continue;
                    }
                case 14:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Booleans are assigned as soon as they are read, with no null check; a
                        // wire value of false overwrites a true already set on the instance.
                        bool value = source.ReadBoolean();
                        instance.HideFromShop = value;
                        continue;
                    }
                case 15:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // MuseumValues is another varint list; packed and unpacked entries for
                        // field 15 may even be mixed in one message, because both branches append
                        // to the same list.
                        List<long> read = instance.MuseumValues, late = read;
                        if (read == null) read = new List<long>();
                        if (source.WireType != WireType.String)
                        {
                            int field = source.FieldNumber;
                            do
                            {
                                read.Add(source.ReadInt64());
                            } while (source.TryReadFieldHeader(field));
                        }
                        else
                        {
                            SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                read.Add(source.ReadInt64());
                            }
                            ProtoReader.EndSubItem(subItemToken, source);
                        }
                        late = (object)late == (object)read ? null : read;
                        if (late != null) instance.MuseumValues = late;
                        continue;
                    }
                case 16:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string value = source.ReadString();
                        if (value != null) instance.FlavorText = value;
                        continue;
                    }
                case 17:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Stats follows the unpacked string-list pattern of field 5.
                        List<string> read = instance.Stats, late = read;
                        if (read == null) read = new List<string>();
                        int field = source.FieldNumber;
                        do
                        {
                            read.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(field));
                        late = (object)late == (object)read ? null : read;
                        if (late != null) instance.Stats = late;
                        continue;
                    }
                case 18:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string value = source.ReadString();
                        if (value != null) instance.Prefab = value;
                        continue;
                    }
                case 19:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        bool value = source.ReadBoolean();
                        instance.IsPlaceable = value;
                        continue;
                    }
                case 20:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Type is read as a plain int32 varint and stored as an int, with no check
                        // against any set of allowed values.
                        int value = source.ReadInt32();
                        instance.Type = value;
                        continue;
                    }
                case 21:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Tags, like FinishedPrefabs, appends every string entry, so duplicate
                        // tags on the wire become duplicate list items.
                        List<string> late = instance.Tags, read = late;
                        if (late == null) late = new List<string>();
                        int field = source.FieldNumber;
                        do
                        {
                            late.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(field));
                        read = (object)read == (object)late ? null : late;
                        if (read != null) instance.Tags = read;
                        continue;
                    }
                case 22:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int value = source.ReadInt32();
                        instance.ShopOrder = value;
                        continue;
                    }
                case 23:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string value = source.ReadString();
                        if (value != null) instance.Thumbnail = value;
                        continue;
                    }
                case 24:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // UnlockIcons repeats the nested-message pattern of Prices (field 12),
                        // using the BuildingUnlockIconsConfig overload of Read for each bracketed
                        // sub-item.
                        List<PBConfig.BuildingUnlockIconsConfig> late = instance.UnlockIcons, read = late;
                        if (late == null) late = new List<PBConfig.BuildingUnlockIconsConfig>();
                        int field = source.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            PBConfig.BuildingUnlockIconsConfig icons = Read(default(PBConfig.BuildingUnlockIconsConfig), source);
                            ProtoReader.EndSubItem(token, source);
                            late.Add(icons);
                        } while (source.TryReadFieldHeader(field));
                        read = (object)read == (object)late ? null : late;
                        if (read != null) instance.UnlockIcons = read;
                        continue;
                    }
                case 25:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // UpgradeThumbnails uses the unpacked string-list pattern with the swapped
                        // local names.
                        List<string> read = instance.UpgradeThumbnails, late = read;
                        if (read == null) read = new List<string>();
                        int field = source.FieldNumber;
                        do
                        {
                            read.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(field));
                        late = (object)late == (object)read ? null : read;
                        if (late != null) instance.UpgradeThumbnails = late;
                        continue;
                    }
                case 26:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // CompleteFlavorText collects each string entry of field 26 in the order
                        // it appears on the wire.
                        List<string> late = instance.CompleteFlavorText, read = late;
                        if (late == null) late = new List<string>();
                        int field = source.FieldNumber;
                        do
                        {
                            late.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(field));
                        read = (object)read == (object)late ? null : late;
                        if (read != null) instance.CompleteFlavorText = read;
                        continue;
                    }
                case 27:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // DownloadPriority is stored unconditionally, like the other int32 fields,
                        // so a wire value of 0 replaces a non-zero value.
                        int value = source.ReadInt32();
                        instance.DownloadPriority = value;
                        continue;
                    }
                // Unknown field numbers, including any above 27, are skipped according to their
                // wire type, so data written by a newer schema can still be read. The object is
                // still created so that the method never returns null.
                default:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.ShopConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // SkipField uses the wire type of the header it has just read to know how
                        // many bytes to pass over; the loop then carries on with the next header.
                        source.SkipField();
                        continue;
                    }
            }
        }
        // A message with no fields at all, such as a zero-length sub-item, still produces a new
        // ShopConfig. The caller never receives null.
        if ((object)instance == null)
        {
            instance = new PBConfig.ShopConfig();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Serializes a VehicleConfig as fields 1 to 6 in ascending order. Null strings and null lists
    /// are left out, and an empty list writes nothing, so a Read of the output leaves those
    /// properties as the new object sets them.
    /// </summary>
    private static void Write(PBConfig.VehicleConfig instance, ProtoWriter dest)
    { object value; string late;
        // Only an object whose runtime type is exactly VehicleConfig is accepted; a derived type
        // throws instead of being written without its extra data. Calling GetType on a null
        // instance throws, so callers must pass a non-null object.
        if (((object)instance).GetType() != typeof(PBConfig.VehicleConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.VehicleConfig), ((object)instance).GetType());
        late = instance.Uid;
        // A string is written whenever it is non-null, and an empty string still writes a header
        // followed by a zero length.
        if (late != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(late, dest);
        }
        late = instance.Name;
        if (late != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(late, dest);
        }
        late = instance.Prefab;
        if (late != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(late, dest);
        }
        value = instance.Prices;
        if (value != null)
        {
            // The property is read into an object local and then cast back to its list type. The
            // cast matches the declared type of Prices that the reader also uses.
            List<long> array = (List<long>)value;
            foreach (long elem in array)
            {
                // Each element gets its own header, so the list is written unpacked. For field 4
                // the protobuf key is (4 << 3) | 0 = 32 before every long. The reader's non-String
                // branch accepts this form.
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt64(elem, dest);
            }
        }
        value = instance.UpgradeTimes;
        if (value != null)
        {
            List<float> array = (List<float>)value;
            foreach (float elem in array)
            {
                // Floats are written as Fixed32, four bytes each after the header, which matches
                // what ReadSingle in the VehicleConfig reader expects.
                ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, dest);
                ProtoWriter.WriteSingle(elem, dest);
            }
        }
        value = instance.InstantFinishPrices;
        if (value != null)
        {
            List<int> array = (List<int>)value;
            foreach (int elem in array)
            {
                // Int32 values use varint encoding, so a negative price takes ten bytes on the
                // wire while a small positive one takes one.
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
                ProtoWriter.WriteInt32(elem, dest);
            }
        }
    }
    /// <summary>
    /// Mirror of the VehicleConfig writer: it merges fields into instance or into a new object and
    /// returns it. The locals declared at the top are shared by every case and are assigned again
    /// before each use, so no value carries over from one field to the next.
    /// </summary>
    private static PBConfig.VehicleConfig Read(PBConfig.VehicleConfig instance, ProtoReader source)
    { int fieldNumber; string value; List<long> late, read; List<float> read2 = null, late2; List<int> read3 = null, late3;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.VehicleConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        value = source.ReadString();
                        if (value != null) instance.Uid = value;
                        continue;
                    }
                case 2:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.VehicleConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        value = source.ReadString();
                        if (value != null) instance.Name = value;
                        continue;
                    }
                case 3:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.VehicleConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        value = source.ReadString();
                        if (value != null) instance.Prefab = value;
                        continue;
                    }
                case 4:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.VehicleConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // late starts as the existing Prices list and read keeps the original
                        // reference, so the comparison after the loop can tell whether a new list
                        // was made.
                        late = instance.Prices;
                        read = late;
                        if (late == null) late = new List<long>();
                        // Both unpacked and packed encodings of the longs are accepted, so data
                        // from this file's writer (unpacked) and data from a packing writer are
                        // both read.
                        if (source.WireType != WireType.String)
                        {
                            int field = source.FieldNumber;
                            do
                            {
                                late.Add(source.ReadInt64());
                            } while (source.TryReadFieldHeader(field));
                        }
                        else
                        {
                            SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                late.Add(source.ReadInt64());
                            }
                            ProtoReader.EndSubItem(subItemToken, source);
                        }
                        // The setter runs only when Prices was null on entry. An existing list is
                        // appended to in place and its earlier entries are kept.
                        read = (object)read == (object)late ? null : late;
                        if (read != null) instance.Prices = read;
                        continue;
                    }
                case 5:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.VehicleConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Same merge as Prices, but with the local roles swapped: read2 is filled
                        // and late2 holds the original reference. Packed elements are Fixed32
                        // floats.
                        read2 = instance.UpgradeTimes;
                        late2 = read2;
                        if (read2 == null) read2 = new List<float>();
                        if (source.WireType != WireType.String)
                        {
                            int field = source.FieldNumber;
                            do
                            {
                                read2.Add(source.ReadSingle());
                            } while (source.TryReadFieldHeader(field));
                        }
                        else
                        {
                            SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Fixed32, source))
                            {
                                read2.Add(source.ReadSingle());
                            }
                            ProtoReader.EndSubItem(subItemToken, source);
                        }
                        // late2 ends up non-null only when read2 is a new list; it is then stored
                        // on the object.
                        late2 = (object)late2 == (object)read2 ? null : read2;
                        if (late2 != null) instance.UpgradeTimes = late2;
                        continue;
                    }
                case 6:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.VehicleConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // InstantFinishPrices holds ints. In the packed branch each element is a
                        // varint read by ReadInt32, matching the writer's WriteInt32 for field 6.
                        read3 = instance.InstantFinishPrices;
                        late3 = read3;
                        if (read3 == null) read3 = new List<int>();
                        if (source.WireType != WireType.String)
                        {
                            int field = source.FieldNumber;
                            do
                            {
                                read3.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(field));
                        }
                        else
                        {
                            SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                read3.Add(source.ReadInt32());
                            }
                            ProtoReader.EndSubItem(subItemToken, source);
                        }
                        late3 = (object)late3 == (object)read3 ? null : read3;
                        if (late3 != null) instance.InstantFinishPrices = late3;
                        continue;
                    }
                // Field numbers above 6 are skipped, but the object is still created, so a message
                // that holds only unknown fields gives a default VehicleConfig.
                default:
                    {
                        if ((object)instance == null)
                        {
                            instance = new PBConfig.VehicleConfig();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                    }
            }
        }
        // An empty message yields a new VehicleConfig rather than null.
        if ((object)instance == null)
        {
            instance = new PBConfig.VehicleConfig();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Serializes a ZoneConfig as fields 1 to 12 in ascending order. Strings are left out when null
    /// and numbers when zero, so a stored 0 comes back from a read as whatever a new ZoneConfig
    /// holds. Animals is written as one sub-message per dictionary entry.
    /// </summary>
    private static void Write(PBConfig.ZoneConfig instance, ProtoWriter dest)
    { object value; string team; int late; long read;
        // Same exact-type rule as the VehicleConfig writer: a derived type throws, and a null
        // instance fails at GetType.
        if (((object)instance).GetType() != typeof(PBConfig.ZoneConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.ZoneConfig), ((object)instance).GetType());
        team = instance.Uid;
        if (team != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(team, dest);
        }
        team = instance.Name;
        if (team != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(team, dest);
        }
        team = instance.LevelId;
        if (team != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(team, dest);
        }
        late = instance.Priority;
        // A zero Priority writes nothing at all. A reader that finds no field 4 keeps the value
        // the target object already had, so 0 and an absent value look the same on the wire.
        if (late != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(late, dest);
        }
        late = instance.PlayerLevel;
        if (late != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(late, dest);
        }
        read = instance.MuseumValue;
        // MuseumValue is a long written as a varint. For example, 1000 takes two bytes after the
        // key (6 << 3) | 0 = 48.
        if (read != 0L)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt64(read, dest);
        }
        // NumberPlays, MinAnimals, MaxAnimals, SpawnPointMax and WaypointsMax below all follow the
        // same rule: they are written as int32 varints only when non-zero.
        late = instance.NumberPlays;
        if (late != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(late, dest);
        }
        late = instance.MinAnimals;
        if (late != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(late, dest);
        }
        late = instance.MaxAnimals;
        if (late != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(late, dest);
        }
        late = instance.SpawnPointMax;
        if (late != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteInt32(late, dest);
        }
        late = instance.WaypointsMax;
        if (late != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteInt32(late, dest);
        }
        // A null dictionary writes nothing, and an empty one also writes nothing, so the two
        // cannot be told apart after a round trip.
        value = instance.Animals;
        if (value != null)
        {
            Dictionary<string, PBConfig.ZoneAnimalProb> array = (Dictionary<string, PBConfig.ZoneAnimalProb>)value;
            // Entries are emitted in the dictionary's enumeration order, so the byte output can
            // vary even between dictionaries that hold the same contents.
            foreach (KeyValuePair<string, PBConfig.ZoneAnimalProb> pair in array)
            {
                // Every entry is a separate length-delimited field 12 with key (12 << 3) | 2 = 98,
                // the usual protobuf map layout in which each entry is a small sub-message.
                ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
                // Opens a length-prefixed block for this entry. The null first argument supplies
                // no object for the writer to record for the block.
                SubItemToken token = ProtoWriter.StartSubItem(null, dest);
                // Hands the pair to the KeyValuePair overload of Write, which writes the entry's
                // content inside the open block. The block must be closed before the next entry's
                // header is written.
                Write(pair, dest);
                // Closes the block and writes its length. Each StartSubItem is matched by exactly
                // one EndSubItem, so writing the entries in sequence produces valid framing.
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }
}
