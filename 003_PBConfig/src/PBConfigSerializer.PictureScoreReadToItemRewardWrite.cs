public sealed partial class PBConfigSerializer : 
    global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Builds or fills a PictureScoreConfig by looping over field headers and dispatching on the
    /// field number, from 1 to 14. A non-null obj is filled in place, so fields missing from the
    /// stream keep their current values. A null obj is replaced by a new instance as soon as any
    /// field, known or unknown, is met, or at the end if none is. The returned instance is
    /// therefore never null, and it is the same reference as obj whenever obj came in non-null.
    /// </summary>
    private static global::PBConfig.PictureScoreConfig
        Read(global::PBConfig.PictureScoreConfig obj,
            global::ProtoBuf.ProtoReader source)
    {
        // num holds the field number of the header just read. ReadFieldHeader yields zero once the
        // current message or sub-item has no more data, and that ends the loop. Because dispatch
        // is by number, fields may arrive in any order and any field may repeat.
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // Field 1 carries Uid as a length-delimited string.
            if (num == 1)
            {
                // Every branch opens with this create-if-null step, because the caller may pass
                // null and no property can be set until an instance exists. Making it inside the
                // loop means an instance is only allocated once data is seen; the block after the
                // loop covers the case of no data.
                if ((object)obj == null)
                {
                    global::PBConfig.PictureScoreConfig __pb_obj =
                        new global::PBConfig.PictureScoreConfig();
                    // The new instance is registered with the reader before any of its fields are
                    // decoded. The reader's object tracking needs this to map references met later
                    // in the stream back to this object.
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    // From here on obj is non-null, so the create step in later branches is passed
                    // over.
                    obj = __pb_obj;
                }
                
                {
                    // For a scalar string, a later occurrence of field 1 overwrites an earlier
                    // one, so the last Uid in the stream wins.
                    global::System.String value = source.ReadString();
                    // Only a non-null result is stored; otherwise Uid keeps whatever it held
                    // before.
                    if (value != null)
                    {
                        obj.Uid = value;
                    }
                }
                // Going straight to the next header is required here. Falling through would reach
                // SkipField at the bottom for a field whose payload is already consumed, and the
                // reader would then skip into the following field.
                continue;
            }
            // Field 2 is the Size map from string to int. It travels as repeated entry
            // sub-messages, each holding one key and one value.
            if (num == 2)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PictureScoreConfig __pb_obj =
                        new global::PBConfig.PictureScoreConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    // Starting from the dictionary already on obj makes entries merge into it
                    // rather than replace it. This holds both when the caller passed a filled
                    // object and when field 2 shows up in more than one run.
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        value = obj.Size;
                    // orig keeps the reference that was on obj, so that after the loop the code
                    // can tell whether a new dictionary had to be made.
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        orig =
                            value;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        nvalue =
                            value;
                    // Only a null Size gets a fresh dictionary; an existing one, even an empty
                    // one, is reused. The property itself is not assigned until every entry of
                    // this run is read.
                    if ((object)value == null)
                    {
                        value = new
                            global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Int32>();
                    }
                    // The number of the field being read is captured so the loop below continues
                    // only while the next header repeats that same number.
                    int fieldNumber =
                        source.FieldNumber;
                    // A do-while is used because the outer ReadFieldHeader already consumed the
                    // first entry's header. Each pass reads one entry. TryReadFieldHeader at the
                    // end consumes the next header only when it is field 2 again, and otherwise
                    // leaves it for the outer loop.
                    do
                    {
                        global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Int32>
                            __pb_dict =
                                value;
                        // The pair starts as default, with a null key and a zero value. It is then
                        // handed to the pair overload of Read, which returns the filled pair.
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Int32>
                            __pb_val =
                                default;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Int32>
                            __pb_kvp =
                                __pb_val;
                        // StartSubItem bounds the reader to this entry's length-delimited payload,
                        // so the pair reader meets end-of-data at the entry's end. The token must
                        // go back to EndSubItem before the next header is read.
                        global::ProtoBuf.SubItemToken
                            __pb_token =
                            global::ProtoBuf.ProtoReader
                                .StartSubItem(source);
                        // The overload chosen here is the one for a string/int pair. Its returned
                        // pair replaces the default one.
                        __pb_kvp =
                            PBConfigSerializer.Read(__pb_kvp, source);
                        // Closing the sub-item returns the reader to the outer message, positioned
                        // just after this entry.
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb_token,
                            source);
                        // Dictionary.Add throws ArgumentException when the key is already present,
                        // and ArgumentNullException for a null key. A key that repeats anywhere in
                        // the stream, or that is already in a passed-in dictionary, stops the read
                        // instead of overwriting.
                        __pb_dict.Add(__pb_kvp.Key, __pb_kvp.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    // Worked case: if obj.Size was null, orig is null and value is the new
                    // dictionary. They differ, so nvalue is that dictionary and it is assigned
                    // below. If obj.Size already held a dictionary, orig and value are the same
                    // reference, nvalue is null, and the setter is skipped because the entries
                    // went in place.
                    nvalue = ((object)orig == (object)value
                        ? null
                        : value);
                    if (nvalue != null)
                    {
                        // The Size setter is called only when the dictionary was created in this
                        // branch.
                        obj.Size = nvalue;
                    }
                }
                // Once field 2 is handled, a run of entries for another field comes back through
                // the loop head.
                continue;
            }
            // Field 3 is the Position map from string to int, read the same way as Size. Example:
            // headers 3, 4, 3 send control through this branch twice. The second pass adds into
            // the dictionary the first pass left on obj.Position.
            if (num == 3)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PictureScoreConfig __pb_obj =
                        new global::PBConfig.PictureScoreConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    // Reading obj.Position first means a dictionary the caller placed there
                    // receives the decoded entries directly.
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        value = obj.Position;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        orig =
                            value;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        nvalue =
                            value;
                    if ((object)value == null)
                    {
                        value = new
                            global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Int32>();
                    }
                    // Captured before the loop, because source.FieldNumber changes as soon as
                    // TryReadFieldHeader accepts or reads another header.
                    int fieldNumber =
                        source.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Int32>
                            __pb_dict =
                                value;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Int32>
                            __pb_val =
                                default;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Int32>
                            __pb_kvp =
                                __pb_val;
                        // Each Position entry is its own length-prefixed sub-message, opened and
                        // closed around a single pair read.
                        global::ProtoBuf.SubItemToken
                            __pb_token =
                            global::ProtoBuf.ProtoReader
                                .StartSubItem(source);
                        __pb_kvp =
                            PBConfigSerializer.Read(__pb_kvp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb_token,
                            source);
                        // Entries are added as they are read. If a later entry fails, the earlier
                        // ones are already in the dictionary. A dictionary created in this branch
                        // is then never assigned, because the assignment comes after the loop.
                        __pb_dict.Add(__pb_kvp.Key, __pb_kvp.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    // Same comparison as for Size: a null result means Position was filled in
                    // place.
                    nvalue = ((object)orig == (object)value
                        ? null
                        : value);
                    if (nvalue != null)
                    {
                        obj.Position = nvalue;
                    }
                }
                continue;
            }
            // Field 4 is the Facing map from string to int, with the same entry layout, merge and
            // duplicate rules as Size.
            if (num == 4)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PictureScoreConfig __pb_obj =
                        new global::PBConfig.PictureScoreConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    // An existing Facing dictionary is kept and extended rather than cleared, so
                    // old keys stay unless the stream repeats them, which would throw.
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        value = obj.Facing;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        orig =
                            value;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        nvalue =
                            value;
                    if ((object)value == null)
                    {
                        value = new
                            global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Int32>();
                    }
                    // Only consecutive field 4 headers are drained here; a field 4 entry that
                    // follows another field re-enters the branch later.
                    int fieldNumber =
                        source.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Int32>
                            __pb_dict =
                                value;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Int32>
                            __pb_val =
                                default;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Int32>
                            __pb_kvp =
                                __pb_val;
                        global::ProtoBuf.SubItemToken
                            __pb_token =
                            global::ProtoBuf.ProtoReader
                                .StartSubItem(source);
                        __pb_kvp =
                            PBConfigSerializer.Read(__pb_kvp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb_token,
                            source);
                        // Facing entries keep stream order only as far as the dictionary does;
                        // lookup is by key.
                        __pb_dict.Add(__pb_kvp.Key, __pb_kvp.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    nvalue = ((object)orig == (object)value
                        ? null
                        : value);
                    // A Facing dictionary made in this branch is stored only after its whole run
                    // of entries was read without error.
                    if (nvalue != null)
                    {
                        obj.Facing = nvalue;
                    }
                }
                continue;
            }
            // Field 5 is the Pose map, whose values are lists of ints. Each entry sub-message
            // carries one key and its list.
            if (num == 5)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PictureScoreConfig __pb_obj =
                        new global::PBConfig.PictureScoreConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    // Value type differs from the other maps: each dictionary value is a
                    // List<int>, not a scalar.
                    global::System.Collections.Generic.Dictionary
                            <global::System.String,
                                global::System.Collections.Generic.List
                                    <global::System.Int32>>
                        value = obj.Pose;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String,
                                global::System.Collections.Generic.List
                                    <global::System.Int32>>
                        orig =
                            value;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String,
                                global::System.Collections.Generic.List
                                    <global::System.Int32>>
                        nvalue =
                            value;
                    if ((object)value == null)
                    {
                        // As with the int maps, a missing Pose dictionary is created here and
                        // assigned after the loop.
                        value = new
                            global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Collections.Generic.List
                                        <global::System.Int32>>();
                    }
                    int fieldNumber =
                        source.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Collections.Generic.List
                                        <global::System.Int32>>
                            __pb_dict =
                                value;
                        // The default pair here has a null key and a null list. The list comes
                        // from the pair overload that fills the entry.
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String,
                                    global::System.Collections.Generic.List
                                        <global::System.Int32>>
                            __pb_val =
                                default;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String,
                                    global::System.Collections.Generic.List
                                        <global::System.Int32>>
                            __pb_kvp =
                                __pb_val;
                        global::ProtoBuf.SubItemToken
                            __pb_token =
                            global::ProtoBuf.ProtoReader
                                .StartSubItem(source);
                        // This resolves to the overload for a string key with a List<int> value.
                        // The dictionary stores the list reference that overload returns.
                        __pb_kvp =
                            PBConfigSerializer.Read(__pb_kvp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb_token,
                            source);
                        // A repeated Pose key throws rather than appending to the list already
                        // stored. All ints for one key must therefore come in a single entry.
                        __pb_dict.Add(__pb_kvp.Key, __pb_kvp.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    // As with the other maps, the setter is used only for a dictionary made in
                    // this branch.
                    nvalue = ((object)orig == (object)value
                        ? null
                        : value);
                    if (nvalue != null)
                    {
                        obj.Pose = nvalue;
                    }
                }
                continue;
            }
            // Field 6 is the Group map from string to int, following the same pattern as Size and
            // Position.
            if (num == 6)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PictureScoreConfig __pb_obj =
                        new global::PBConfig.PictureScoreConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    // Group entries decoded now join whatever the caller's object already held
                    // under other keys.
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        value = obj.Group;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        orig =
                            value;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        nvalue =
                            value;
                    if ((object)value == null)
                    {
                        value = new
                            global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Int32>();
                    }
                    // fieldNumber is 6 throughout this loop; a header for any other field ends the
                    // run.
                    int fieldNumber =
                        source.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Int32>
                            __pb_dict =
                                value;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Int32>
                            __pb_val =
                                default;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Int32>
                            __pb_kvp =
                                __pb_val;
                        global::ProtoBuf.SubItemToken
                            __pb_token =
                            global::ProtoBuf.ProtoReader
                                .StartSubItem(source);
                        __pb_kvp =
                            PBConfigSerializer.Read(__pb_kvp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb_token,
                            source);
                        // Add, not the indexer, is used, so each Group key may arrive only once
                        // per object.
                        __pb_dict.Add(__pb_kvp.Key, __pb_kvp.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    // A null nvalue means Group was updated in place and needs no assignment.
                    nvalue = ((object)orig == (object)value
                        ? null
                        : value);
                    if (nvalue != null)
                    {
                        obj.Group = nvalue;
                    }
                }
                continue;
            }
            // Field 7 is the PositionCenter list of floats. It may arrive packed into one block or
            // as one field per value.
            if (num == 7)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PictureScoreConfig __pb_obj =
                        new global::PBConfig.PictureScoreConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    // Floats decoded here are appended to the list already on obj, so existing
                    // items stay in front.
                    global::System.Collections.Generic.List<global::System.Single>
                        value = obj.PositionCenter;
                    global::System.Collections.Generic.List<global::System.Single>
                        orig =
                            value;
                    global::System.Collections.Generic.List<global::System.Single>
                        nvalue =
                            value;
                    // Only a null list is replaced by a new empty one; assignment waits until all
                    // values are read.
                    if ((object)value == null)
                    {
                        value = new
                            global::System.Collections.Generic.List
                                <global::System.Single>();
                    }
                    // The header's wire type decides the layout. Any type other than
                    // length-delimited means one float per field occurrence; length-delimited
                    // means a packed block of floats.
                    if (source.WireType !=
                        global::ProtoBuf.WireType.String)
                    {
                        // Captured so the unpacked loop only goes on while field 7 repeats
                        // directly.
                        int fieldNumber =
                            source.FieldNumber;
                        // Unpacked case: the first float's header is already consumed, so each
                        // pass reads one value and then takes the next header only if it is field
                        // 7 again.
                        do
                        {
                            // ReadSingle decodes the float using the wire type of the header just
                            // read.
                            value.Add(source.ReadSingle());
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        // Packed case: the block's length prefix bounds the reader, and the loop
                        // below runs until that block is used up.
                        global::ProtoBuf.SubItemToken
                            __pb_token =
                            global::ProtoBuf.ProtoReader
                                .StartSubItem(source);
                        // HasSubValue reports whether bytes remain in the block and sets Fixed32
                        // as the wire type for the next read, so each ReadSingle takes 4 bytes. A
                        // 12-byte block yields three floats, and an empty block adds none.
                        while (global::ProtoBuf.ProtoReader.HasSubValue(
                                   global::ProtoBuf.WireType.Fixed32,
                                   source))
                        {
                            value.Add(source.ReadSingle());
                        }
                        // Closing the packed block puts the reader back in the PositionCenter
                        // message just after the block.
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb_token,
                            source);
                    }
                    // Values are appended, so two occurrences of field 7, packed or not, give one
                    // list with both sets in stream order. Example: blocks holding 1 and 2 then 3
                    // produce [1, 2, 3].
                    nvalue = ((object)orig == (object)value
                        ? null
                        : value);
                    if (nvalue != null)
                    {
                        // The list is stored only when it was created in this branch; an existing
                        // list was already extended in place.
                        obj.PositionCenter = nvalue;
                    }
                }
                continue;
            }
            // Field 8 is the SpecialTags map from string to string, read entry by entry like the
            // other maps.
            if (num == 8)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PictureScoreConfig __pb_obj =
                        new global::PBConfig.PictureScoreConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    // Tags already on a passed-in object stay, and new keys from the stream are
                    // added beside them.
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.String>
                        value = obj.SpecialTags;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.String>
                        orig =
                            value;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.String>
                        nvalue =
                            value;
                    if ((object)value == null)
                    {
                        value = new
                            global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.String>();
                    }
                    int fieldNumber =
                        source.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.String>
                            __pb_dict =
                                value;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.String>
                            __pb_val =
                                default;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.String>
                            __pb_kvp =
                                __pb_val;
                        global::ProtoBuf.SubItemToken
                            __pb_token =
                            global::ProtoBuf.ProtoReader
                                .StartSubItem(source);
                        // This call resolves to the string/string pair overload, and its returned
                        // pair is added as is.
                        __pb_kvp =
                            PBConfigSerializer.Read(__pb_kvp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb_token,
                            source);
                        // A SpecialTags key seen twice throws in Add, so the last value does not
                        // win as it does for a scalar field.
                        __pb_dict.Add(__pb_kvp.Key, __pb_kvp.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    nvalue = ((object)orig == (object)value
                        ? null
                        : value);
                    // A null nvalue means the tags went into the dictionary already on obj.
                    if (nvalue != null)
                    {
                        obj.SpecialTags = nvalue;
                    }
                }
                continue;
            }
            // Field 9 is the RequiredHitboxes map from string to float.
            if (num == 9)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PictureScoreConfig __pb_obj =
                        new global::PBConfig.PictureScoreConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    // Existing RequiredHitboxes entries are kept and new ones added, with the same
                    // merge rule as the int maps.
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Single>
                        value = obj.RequiredHitboxes;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Single>
                        orig =
                            value;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Single>
                        nvalue =
                            value;
                    if ((object)value == null)
                    {
                        value = new
                            global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Single>();
                    }
                    int fieldNumber =
                        source.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Single>
                            __pb_dict =
                                value;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Single>
                            __pb_val =
                                default;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Single>
                            __pb_kvp =
                                __pb_val;
                        global::ProtoBuf.SubItemToken
                            __pb_token =
                            global::ProtoBuf.ProtoReader
                                .StartSubItem(source);
                        // This call resolves to the overload for a string/float pair.
                        __pb_kvp =
                            PBConfigSerializer.Read(__pb_kvp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb_token,
                            source);
                        // Each hitbox key may appear once across the stream and the passed-in
                        // dictionary together.
                        __pb_dict.Add(__pb_kvp.Key, __pb_kvp.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    // As before, a null nvalue means no assignment is needed.
                    nvalue = ((object)orig == (object)value
                        ? null
                        : value);
                    if (nvalue != null)
                    {
                        obj.RequiredHitboxes = nvalue;
                    }
                }
                continue;
            }
            // Field 10 is AngleCenter, a single float.
            if (num == 10)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PictureScoreConfig __pb_obj =
                        new global::PBConfig.PictureScoreConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                // A scalar is overwritten on each occurrence, so if field 10 appears twice the
                // second value is kept.
                obj.AngleCenter = source.ReadSingle();
                continue;
            }
            // Field 11 is the HeadSize map from string to int, with the same merge and duplicate
            // rules as Size.
            if (num == 11)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PictureScoreConfig __pb_obj =
                        new global::PBConfig.PictureScoreConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    // HeadSize is read from obj first, so it is filled in place when the caller
                    // supplied one.
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        value = obj.HeadSize;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        orig =
                            value;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        nvalue =
                            value;
                    if ((object)value == null)
                    {
                        value = new
                            global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Int32>();
                    }
                    int fieldNumber =
                        source.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Int32>
                            __pb_dict =
                                value;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Int32>
                            __pb_val =
                                default;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Int32>
                            __pb_kvp =
                                __pb_val;
                        global::ProtoBuf.SubItemToken
                            __pb_token =
                            global::ProtoBuf.ProtoReader
                                .StartSubItem(source);
                        __pb_kvp =
                            PBConfigSerializer.Read(__pb_kvp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb_token,
                            source);
                        // A duplicate HeadSize key throws here, ending the read of this message.
                        __pb_dict.Add(__pb_kvp.Key, __pb_kvp.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    nvalue = ((object)orig == (object)value
                        ? null
                        : value);
                    if (nvalue != null)
                    {
                        obj.HeadSize = nvalue;
                    }
                }
                continue;
            }
            // Field 12 is the HeadPosition map from string to int, with the same layout as
            // HeadSize.
            if (num == 12)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PictureScoreConfig __pb_obj =
                        new global::PBConfig.PictureScoreConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        value = obj.HeadPosition;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        orig =
                            value;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Int32>
                        nvalue =
                            value;
                    if ((object)value == null)
                    {
                        value = new
                            global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Int32>();
                    }
                    // Only a directly repeated field 12 stays in this loop; other headers go back
                    // to the outer dispatch.
                    int fieldNumber =
                        source.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Int32>
                            __pb_dict =
                                value;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Int32>
                            __pb_val =
                                default;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Int32>
                            __pb_kvp =
                                __pb_val;
                        global::ProtoBuf.SubItemToken
                            __pb_token =
                            global::ProtoBuf.ProtoReader
                                .StartSubItem(source);
                        __pb_kvp =
                            PBConfigSerializer.Read(__pb_kvp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb_token,
                            source);
                        __pb_dict.Add(__pb_kvp.Key, __pb_kvp.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    nvalue = ((object)orig == (object)value
                        ? null
                        : value);
                    // HeadPosition is assigned only when the dictionary was made here.
                    if (nvalue != null)
                    {
                        obj.HeadPosition = nvalue;
                    }
                }
                continue;
            }
            // Field 13 carries HeadHitbox as a string; the last non-null occurrence wins.
            if (num == 13)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PictureScoreConfig __pb_obj =
                        new global::PBConfig.PictureScoreConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    global::System.String value = source.ReadString();
                    if (value != null)
                    {
                        obj.HeadHitbox = value;
                    }
                }
                continue;
            }
            // Field 14 is SizeThreshold, a single float; a later occurrence replaces an earlier
            // one.
            if (num == 14)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PictureScoreConfig __pb_obj =
                        new global::PBConfig.PictureScoreConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                obj.SizeThreshold = source.ReadSingle();
                continue;
            }
            
            // Any other field number, including ones this reader has no branch for, still requires
            // an instance to exist before the field is skipped.
            if ((object)obj == null)
            {
                global::PBConfig.PictureScoreConfig __pb_obj =
                    new global::PBConfig.PictureScoreConfig();
                global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                    source);
                obj = __pb_obj;
            }
            // SkipField uses the header's wire type to step over the payload. Unknown fields are
            // discarded and not kept on obj, so writing the object back out drops them.
            source.SkipField();
        }
        
        // This is reached when no field at all was read, as for a zero-length sub-item or an empty
        // stream. A new instance registered with the reader is returned, not null.
        if ((object)obj == null)
        {
            global::PBConfig.PictureScoreConfig __pb_obj =
                new global::PBConfig.PictureScoreConfig();
            global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj, source);
            obj = __pb_obj;
        }
        // The result is the caller's obj when it was non-null, otherwise the instance made during
        // this read.
        return obj;
    }
    
    /// <summary>
    /// Writes a PlayerLevelConfig as fields 1 to 7 in ascending order, leaving out scalars at their
    /// default value and null collections. obj must not be null, since GetType is called on it
    /// first. The PlayerLevelConfig reader below accepts the same field numbers and wire types.
    /// </summary>
    private static void Write(global::PBConfig.PlayerLevelConfig obj,
        global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is written here. A derived instance is passed to
        // ThrowUnexpectedSubtype, because this method knows only the base type's fields and would
        // silently drop any extra ones.
        if (obj
                .GetType() != typeof(global::PBConfig.PlayerLevelConfig))
        {
            global::ProtoBuf.Meta.TypeModel
                .ThrowUnexpectedSubtype(
                    typeof(global::PBConfig.PlayerLevelConfig), obj
                        .GetType());
        }
        
        {
            // For a string the default is null. A null Uid writes nothing, while an empty string
            // still writes a header and a zero length.
            var value = obj.Uid;
            if (value != default)
            {
                // Header first, then payload. The following write has to match the String wire
                // type given here, a length-prefixed string.
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(1, global::ProtoBuf.WireType.String,
                        dest);
                global::ProtoBuf.ProtoWriter.WriteString(value, dest);
            }
        }
        
        {
            // A Level of zero equals the default and writes no bytes. On reading, the property
            // then keeps whatever the new instance holds.
            var value = obj.Level;
            if (value != default)
            {
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(2, global::ProtoBuf.WireType.Variant,
                        dest);
                // Written as a variant. Under the protobuf encoding a negative int32 is
                // sign-extended and takes ten bytes.
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        
        {
            // RequiredXP is a 64-bit value written as a variant; zero is left out like the other
            // scalars.
            var value = obj.RequiredXP;
            if (value != default)
            {
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(3, global::ProtoBuf.WireType.Variant,
                        dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(value, dest);
            }
        }
        
        {
            // Reward is a map written as one field 4 entry per pair. A null dictionary and an
            // empty one both write nothing, so a reader cannot tell them apart.
            var value = obj.Reward;
            if (value != null)
            {
                {
                    var __pb_dict = value;
                    // Dictionary enumeration order is not specified, so entry order in the output
                    // may vary. The reader rebuilds the map by key, so the content is the same.
                    foreach (
                        var __pb_kvp in 
                        __pb_dict)
                    {
                        // Each pair gets its own header with the String wire type, since a map
                        // entry is a length-delimited sub-message.
                        global::ProtoBuf.ProtoWriter
                            .WriteFieldHeader(4,
                                global::ProtoBuf.WireType.String, dest);
                        // StartSubItem opens the entry's length-prefixed body, and the matching
                        // EndSubItem below closes it. No other field header may be written between
                        // the two.
                        global::ProtoBuf.SubItemToken
                            __pb_token =
                            global::ProtoBuf.ProtoWriter.StartSubItem(null,
                                dest);
                        // This resolves to the Write overload for the dictionary's pair type,
                        // which writes the entry's contents inside the open sub-item.
                        Write(__pb_kvp, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(__pb_token,
                            dest);
                    }
                }
            }
        }
        
        {
            // TourXP goes out as field 5, a 64-bit variant, and only when non-zero.
            var value = obj.TourXP;
            if (value != default)
            {
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(5, global::ProtoBuf.WireType.Variant,
                        dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(value, dest);
            }
        }
        
        {
            // ExchangeRates is written as field 6 with the same entry layout as Reward. Null or
            // empty writes nothing.
            var value = obj.ExchangeRates;
            if (value != null)
            {
                {
                    var __pb_dict = value;
                    foreach (
                        var __pb_kvp in 
                        __pb_dict)
                    {
                        // As with Reward, every pair repeats the field 6 header.
                        global::ProtoBuf.ProtoWriter
                            .WriteFieldHeader(6,
                                global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken
                            __pb_token =
                            global::ProtoBuf.ProtoWriter.StartSubItem(null,
                                dest);
                        Write(__pb_kvp, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(__pb_token,
                            dest);
                    }
                }
            }
        }
        
        {
            // TourMV is written last as field 7, a 64-bit variant. The reader does not depend on
            // this order.
            var value = obj.TourMV;
            if (value != default)
            {
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(7, global::ProtoBuf.WireType.Variant,
                        dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(value, dest);
            }
        }
    }
    
    /// <summary>
    /// Reads PlayerLevelConfig fields 1 to 7, matching the writer above. A null obj is replaced by
    /// a new instance registered with NoteObject when the first field, or the end of data, is
    /// reached. Unknown fields are skipped, maps merge into dictionaries already on obj, and the
    /// result is never null.
    /// </summary>
    private static global::PBConfig.PlayerLevelConfig
        Read(global::PBConfig.PlayerLevelConfig obj,
            global::ProtoBuf.ProtoReader source)
    {
        int num;
        // Loops until ReadFieldHeader returns zero at the end of this message's data.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // Field 1 is Uid; only a non-null string replaces the current value.
            if (num == 1)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PlayerLevelConfig __pb_obj =
                        new global::PBConfig.PlayerLevelConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    global::System.String value = source.ReadString();
                    if (value != null)
                    {
                        obj.Uid = value;
                    }
                }
                continue;
            }
            if (num == 2)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PlayerLevelConfig __pb_obj =
                        new global::PBConfig.PlayerLevelConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                // ReadInt32 decodes the variant written by WriteInt32. When field 2 is absent,
                // Level is left as it was, which is how an omitted zero from the writer comes
                // back.
                obj.Level = source.ReadInt32();
                continue;
            }
            if (num == 3)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PlayerLevelConfig __pb_obj =
                        new global::PBConfig.PlayerLevelConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                // Field 3 is RequiredXP as a 64-bit variant; the last occurrence wins.
                obj.RequiredXP = source.ReadInt64();
                continue;
            }
            // Field 4 is the Reward map from string to string, rebuilt from the entry sub-messages
            // the writer emits one per pair.
            if (num == 4)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PlayerLevelConfig __pb_obj =
                        new global::PBConfig.PlayerLevelConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    // Reward entries from the stream merge into a dictionary already on obj.
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.String>
                        value = obj.Reward;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.String>
                        orig =
                            value;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.String>
                        nvalue =
                            value;
                    if ((object)value == null)
                    {
                        value = new
                            global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.String>();
                    }
                    // Captured so the do-while keeps going only while consecutive headers are
                    // field 4.
                    int fieldNumber =
                        source.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.String>
                            __pb_dict =
                                value;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.String>
                            __pb_val =
                                default;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.String>
                            __pb_kvp =
                                __pb_val;
                        global::ProtoBuf.SubItemToken
                            __pb_token =
                            global::ProtoBuf.ProtoReader
                                .StartSubItem(source);
                        // This resolves to the string/string pair overload, inside the bounds set
                        // by StartSubItem.
                        __pb_kvp =
                            PBConfigSerializer.Read(__pb_kvp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb_token,
                            source);
                        // Add does not overwrite, so a Reward key already present, from the stream
                        // or from the caller, throws.
                        __pb_dict.Add(__pb_kvp.Key, __pb_kvp.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    // Example: a fresh object whose Reward was null receives a new dictionary
                    // here. An object passed in with a dictionary gets nvalue null and no setter
                    // call.
                    nvalue = ((object)orig == (object)value
                        ? null
                        : value);
                    if (nvalue != null)
                    {
                        obj.Reward = nvalue;
                    }
                }
                continue;
            }
            if (num == 5)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PlayerLevelConfig __pb_obj =
                        new global::PBConfig.PlayerLevelConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                // Field 5 is TourXP, read as a 64-bit variant.
                obj.TourXP = source.ReadInt64();
                continue;
            }
            // Field 6 is the ExchangeRates map from string to float.
            if (num == 6)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PlayerLevelConfig __pb_obj =
                        new global::PBConfig.PlayerLevelConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    // Existing ExchangeRates entries stay, and decoded ones are added to the same
                    // dictionary.
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Single>
                        value = obj.ExchangeRates;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Single>
                        orig =
                            value;
                    global::System.Collections.Generic.Dictionary
                            <global::System.String, global::System.Single>
                        nvalue =
                            value;
                    if ((object)value == null)
                    {
                        value = new
                            global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Single>();
                    }
                    int fieldNumber =
                        source.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.Dictionary
                                <global::System.String,
                                    global::System.Single>
                            __pb_dict =
                                value;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Single>
                            __pb_val =
                                default;
                        global::System.Collections.Generic.KeyValuePair
                                <global::System.String, global::System.Single>
                            __pb_kvp =
                                __pb_val;
                        global::ProtoBuf.SubItemToken
                            __pb_token =
                            global::ProtoBuf.ProtoReader
                                .StartSubItem(source);
                        // This resolves to the overload for a string/float pair.
                        __pb_kvp =
                            PBConfigSerializer.Read(__pb_kvp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(__pb_token,
                            source);
                        __pb_dict.Add(__pb_kvp.Key, __pb_kvp.Value);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    nvalue = ((object)orig == (object)value
                        ? null
                        : value);
                    // Only a dictionary created in this branch is assigned to ExchangeRates.
                    if (nvalue != null)
                    {
                        obj.ExchangeRates = nvalue;
                    }
                }
                continue;
            }
            if (num == 7)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.PlayerLevelConfig __pb_obj =
                        new global::PBConfig.PlayerLevelConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                // Field 7 is TourMV, a 64-bit variant; a repeated field 7 keeps the last value.
                obj.TourMV = source.ReadInt64();
                continue;
            }
            
            // Unknown field numbers still force an instance to exist before their payload is
            // skipped.
            if ((object)obj == null)
            {
                global::PBConfig.PlayerLevelConfig __pb_obj =
                    new global::PBConfig.PlayerLevelConfig();
                global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                    source);
                obj = __pb_obj;
            }
            source.SkipField();
        }
        
        // With no fields in the data, a new registered instance is returned rather than null.
        if ((object)obj == null)
        {
            global::PBConfig.PlayerLevelConfig __pb_obj =
                new global::PBConfig.PlayerLevelConfig();
            global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj, source);
            obj = __pb_obj;
        }
        return obj;
    }
    
    /// <summary>
    /// Writes an ItemRewardCategoryConfig as fields 1 to 3: Uid and Name as strings and Probability
    /// as an int32 variant, each left out at its default. obj must be non-null and of exactly this
    /// type.
    /// </summary>
    private static void Write(global::PBConfig.ItemRewardCategoryConfig obj,
        global::ProtoBuf.ProtoWriter dest)
    {
        // A derived instance goes to ThrowUnexpectedSubtype rather than being written with only
        // the base fields.
        if (obj
                .GetType() != typeof(global::PBConfig.ItemRewardCategoryConfig
                    )
           )
        {
            global::ProtoBuf.Meta.TypeModel
                .ThrowUnexpectedSubtype(
                    typeof(global::PBConfig.ItemRewardCategoryConfig), obj
                        .GetType());
        }
        
        {
            // A null Uid is left out; any other string, including an empty one, is written as
            // field 1.
            var value = obj.Uid;
            if (value != default)
            {
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(1, global::ProtoBuf.WireType.String,
                        dest);
                global::ProtoBuf.ProtoWriter.WriteString(value, dest);
            }
        }
        
        {
            // Name follows the same rule as Uid and goes out as field 2.
            var value = obj.Name;
            if (value != default)
            {
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(2, global::ProtoBuf.WireType.String,
                        dest);
                global::ProtoBuf.ProtoWriter.WriteString(value, dest);
            }
        }
        
        {
            // A Probability of zero writes nothing. A value of 25 writes one header byte for field
            // 3 as a variant, then one value byte, since 25 is below 128.
            var value = obj.Probability;
            if (value != default)
            {
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(3, global::ProtoBuf.WireType.Variant,
                        dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
    }
    
    /// <summary>
    /// Reads ItemRewardCategoryConfig fields 1 to 3, written by the method above. It uses the same
    /// lazy creation, NoteObject registration, skipping of unknown fields and never-null result as
    /// the other readers here.
    /// </summary>
    private static global::PBConfig.ItemRewardCategoryConfig
        Read(global::PBConfig.ItemRewardCategoryConfig obj,
            global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.ItemRewardCategoryConfig __pb_obj =
                        new global::PBConfig.ItemRewardCategoryConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    // Field 1 is Uid; a null read leaves the property unchanged.
                    global::System.String value = source.ReadString();
                    if (value != null)
                    {
                        obj.Uid = value;
                    }
                }
                continue;
            }
            if (num == 2)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.ItemRewardCategoryConfig __pb_obj =
                        new global::PBConfig.ItemRewardCategoryConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                {
                    // Field 2 is Name, with the same non-null rule.
                    global::System.String value = source.ReadString();
                    if (value != null)
                    {
                        obj.Name = value;
                    }
                }
                continue;
            }
            if (num == 3)
            {
                if ((object)obj == null)
                {
                    global::PBConfig.ItemRewardCategoryConfig __pb_obj =
                        new global::PBConfig.ItemRewardCategoryConfig();
                    global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                        source);
                    obj = __pb_obj;
                }
                
                // Field 3 is Probability as an int32 variant. When the field is absent, whatever
                // the instance already held is kept.
                obj.Probability = source.ReadInt32();
                continue;
            }
            
            // Field numbers above 3, or any other unmatched number, are skipped after making sure
            // an instance exists.
            if ((object)obj == null)
            {
                global::PBConfig.ItemRewardCategoryConfig __pb_obj =
                    new global::PBConfig.ItemRewardCategoryConfig();
                global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj,
                    source);
                obj = __pb_obj;
            }
            source.SkipField();
        }
        
        // An empty message still yields a new, registered instance.
        if ((object)obj == null)
        {
            global::PBConfig.ItemRewardCategoryConfig __pb_obj =
                new global::PBConfig.ItemRewardCategoryConfig();
            global::ProtoBuf.ProtoReader.NoteObject((object)__pb_obj, source);
            obj = __pb_obj;
        }
        return obj;
    }
    
    /// <summary>
    /// Writes an ItemRewardConfig as fields 1 to 10. Five string fields and the int Weight are left
    /// out at their default. The three int lists are written unpacked, one header per element, and
    /// a null or empty list writes nothing. obj must be non-null and of exactly this type.
    /// </summary>
    private static void Write(global::PBConfig.ItemRewardConfig obj,
        global::ProtoBuf.ProtoWriter dest)
    {
        // Exact-type check: a derived instance is handed to ThrowUnexpectedSubtype instead of
        // being written with only these fields.
        if (obj
                .GetType() != typeof(global::PBConfig.ItemRewardConfig))
        {
            global::ProtoBuf.Meta.TypeModel
                .ThrowUnexpectedSubtype(
                    typeof(global::PBConfig.ItemRewardConfig), obj
                        .GetType());
        }
        
        {
            // Uid goes out as field 1 unless it is null.
            var value = obj.Uid;
            if (value != default)
            {
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(1, global::ProtoBuf.WireType.String,
                        dest);
                global::ProtoBuf.ProtoWriter.WriteString(value, dest);
            }
        }
        
        {
            // Name goes out as field 2 unless it is null.
            var value = obj.Name;
            if (value != default)
            {
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(2, global::ProtoBuf.WireType.String,
                        dest);
                global::ProtoBuf.ProtoWriter.WriteString(value, dest);
            }
        }
        
        {
            // CategoryUid goes out as field 3, a length-prefixed string, when non-null.
            var value = obj.CategoryUid;
            if (value != default)
            {
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(3, global::ProtoBuf.WireType.String,
                        dest);
                global::ProtoBuf.ProtoWriter.WriteString(value, dest);
            }
        }
        
        {
            // CurrencyType goes out as field 4, a string, when non-null.
            var value = obj.CurrencyType;
            if (value != default)
            {
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(4, global::ProtoBuf.WireType.String,
                        dest);
                global::ProtoBuf.ProtoWriter.WriteString(value, dest);
            }
        }
        
        {
            // CurrencyAmount is a list of ints written unpacked. Example: [5, 300] writes field 5
            // twice, with 5 taking one value byte and 300 taking two as a variant. A null list
            // skips the block, and an empty one leaves the loop with nothing written.
            var value = obj.CurrencyAmount;
            if (value != null)
            {
                {
                    var __pb_arr = value;
                    // Elements are walked by index in list order, so a reader that appends each
                    // value rebuilds the same order.
                    for (int __pb_i = 0; __pb_i < __pb_arr.Count; __pb_i++)
                    {
                        global::System.Int32
                            __pb_val = __pb_arr[__pb_i];
                        // Each element repeats the field 5 header with the Variant wire type,
                        // because the list is not packed into one length-delimited block.
                        global::ProtoBuf.ProtoWriter
                            .WriteFieldHeader(5,
                                global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteInt32(__pb_val,
                            dest);
                    }
                }
            }
        }
        
        {
            // Image goes out as field 6, a string, when non-null.
            var value = obj.Image;
            if (value != default)
            {
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(6, global::ProtoBuf.WireType.String,
                        dest);
                global::ProtoBuf.ProtoWriter.WriteString(value, dest);
            }
        }
        
        {
            // LevelUid goes out as field 7, a string, when non-null.
            var value = obj.LevelUid;
            if (value != default)
            {
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(7, global::ProtoBuf.WireType.String,
                        dest);
                global::ProtoBuf.ProtoWriter.WriteString(value, dest);
            }
        }
        
        {
            // MuseumValue is written the same unpacked way as field 8: one header and one variant
            // per element, nothing for null or empty.
            var value = obj.MuseumValue;
            if (value != null)
            {
                {
                    var __pb_arr = value;
                    for (int __pb_i = 0; __pb_i < __pb_arr.Count; __pb_i++)
                    {
                        global::System.Int32
                            __pb_val = __pb_arr[__pb_i];
                        // Zero elements are still written here. The default check applies only to
                        // scalar fields, not to list items, so [0, 0] emits two field 8 values.
                        global::ProtoBuf.ProtoWriter
                            .WriteFieldHeader(8,
                                global::ProtoBuf.WireType.Variant, dest);
                        global::ProtoBuf.ProtoWriter.WriteInt32(__pb_val,
                            dest);
                    }
                }
            }
        }
        
        {
            // PlayerXP is written unpacked as field 9, one header and variant per int.
            var value = obj.PlayerXP;
            if (value != null)
            {
                {
                    var __pb_arr = value;
                    for (int __pb_i = 0; __pb_i < __pb_arr.Count; __pb_i++)
                    {
                        global::System.Int32
                            __pb_val = __pb_arr[__pb_i];
                        global::ProtoBuf.ProtoWriter
                            .WriteFieldHeader(9,
                                global::ProtoBuf.WireType.Variant, dest);
                        // A negative list element is written as a sign-extended int32 variant and
                        // takes ten bytes.
                        global::ProtoBuf.ProtoWriter.WriteInt32(__pb_val,
                            dest);
                    }
                }
            }
        }
        
        {
            // Weight is the last field, 10, an int32 variant left out when zero.
            var value = obj.Weight;
            if (value != default)
            {
                global::ProtoBuf.ProtoWriter
                    .WriteFieldHeader(10, global::ProtoBuf.WireType.Variant,
                        dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
    }
}
