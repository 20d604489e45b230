/*
 * Encodes and decodes several configuration containers and two configuration messages in the
 * protocol buffer wire format, using pairs of static Write and Read overloads on the serializer
 * class. Each keyed container is written as repeated field 1, with one length-delimited
 * sub-message per entry. The body of each entry is handled by the KeyValuePair overloads of Write
 * and Read that these methods call. Each Read method loops over field headers until the reader
 * reports none, creates the target object when it first needs one, registers it with the reader,
 * and skips any field number it does not know. Each Write method refuses any runtime type other
 * than the exact declared one before it writes anything.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006

    public sealed partial class PBConfigSerializer : global::ProtoBuf.Meta.TypeModel {

        /// <summary>
        /// Writes every entry of the container in the container's enumeration order. An empty
        /// container writes nothing, so it reads back as an empty instance. obj must be non-null,
        /// because GetType is called on it before anything else.
        /// </summary>
        private static void Write(global::PBConfig.LocalizedTextConfigDict obj, global::ProtoBuf.ProtoWriter dest)
        {
            // The test compares against the exact type, so an instance of a subclass is refused
            // with an exception instead of being written as its base type.
            if ((object)obj.GetType() != typeof(global::PBConfig.LocalizedTextConfigDict))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.LocalizedTextConfigDict), obj.GetType());
            // The order of this loop is the order in which entries appear in the stream, and Read
            // later adds them back in that same order.
            foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LocalizedTextConfig> kvp in obj)
            {
                 {
                    // Field 1 with the String wire type gives the tag byte (1 << 3) | 2 = 0x0A. A
                    // container with two entries therefore produces two 0x0A-tagged,
                    // length-prefixed blocks in a row.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // The token marks where the length-delimited body starts, and EndSubItem uses
                    // it to close that body. The two calls must stay paired around the entry
                    // write, with nothing else written between them.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    // Overload resolution sends the entry to the KeyValuePair<string,
                    // LocalizedTextConfig> overload of Write, so that overload decides the entry's
                    // inner layout, not this method.
                    Write(kvp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Decodes a container and returns it. If obj is passed, entries are added to it; otherwise
        /// a new instance is created. Entries are added in stream order through ICollection.Add, so
        /// the container's own Add rules for repeated keys also apply while reading.
        /// </summary>
        private static global::PBConfig.LocalizedTextConfigDict Read(global::PBConfig.LocalizedTextConfigDict obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns 0 at the end of the current message or sub-message, which
            // ends the loop. A positive value is the field number of the next field.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // NoteObject registers the new instance with the reader as soon as it
                        // exists, before any entry is added to it.
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.LocalizedTextConfigDict(), source);
                        if (obj == null) obj = new global::PBConfig.LocalizedTextConfigDict();
                        {
                            // The field number is kept so the inner loop can go on reading entries
                            // while the next header carries the same number.
                            int fieldNumber = source.FieldNumber;
                            // TryReadFieldHeader consumes the next header only when it matches
                            // fieldNumber; otherwise it leaves that header for the outer
                            // ReadFieldHeader. A run of three field-1 entries is read in one pass
                            // of this loop. A field-1 entry that appears after some other field
                            // re-enters case 1 and is still added to the same obj.
                            do {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each entry is decoded into a fresh default KeyValuePair inside
                                // its own sub-item scope. EndSubItem must follow so the reader is
                                // past the entry's length-delimited body before the next header is
                                // read.
                                global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LocalizedTextConfig> item = Read(new System.Collections.Generic.KeyValuePair<string, global::PBConfig.LocalizedTextConfig>(), source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LocalizedTextConfig>>)obj).Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                        }
                        continue;
                    // Unknown field numbers are skipped together with their payload, so data
                    // carrying extra fields still decodes. The object is created first, so even a
                    // message holding only unknown fields gives a non-null result.
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.LocalizedTextConfigDict(), source);
                        source.SkipField();
                        continue;
                }
            }
            // Reached when the stream held no fields at all, for example the body written for an
            // empty container. The result is then a new empty instance, never null.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.LocalizedTextConfigDict(), source);
            return obj;
        }

        /// <summary>
        /// Uses the same layout as the LocalizedTextConfigDict writer: each TextConfig entry
        /// becomes one field-1 sub-message, written in enumeration order.
        /// </summary>
        private static void Write(global::PBConfig.TextConfigDict obj, global::ProtoBuf.ProtoWriter dest)
        {
            if ((object)obj.GetType() != typeof(global::PBConfig.TextConfigDict))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.TextConfigDict), obj.GetType());
            foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.TextConfig> kvp in obj)
            {
                 {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    // Resolves to the KeyValuePair<string, TextConfig> overload. Changing the
                    // entry type here needs a matching overload for both Write and Read.
                    Write(kvp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Mirrors the writer above. Both consecutive and scattered field-1 entries are added to
        /// one TextConfigDict, other fields are skipped, and an empty stream gives an empty
        /// instance.
        /// </summary>
        private static global::PBConfig.TextConfigDict Read(global::PBConfig.TextConfigDict obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.TextConfigDict(), source);
                        if (obj == null) obj = new global::PBConfig.TextConfigDict();
                        {
                            int fieldNumber = source.FieldNumber;
                            do {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // The entry is read by the KeyValuePair<string, TextConfig>
                                // overload of Read, which has to match what the corresponding
                                // Write overload produced.
                                global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.TextConfig> item = Read(new System.Collections.Generic.KeyValuePair<string, global::PBConfig.TextConfig>(), source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.TextConfig>>)obj).Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.TextConfigDict(), source);
                        source.SkipField();
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.TextConfigDict(), source);
            return obj;
        }

        /// <summary>
        /// Although the name ends in List, the container is enumerated as KeyValuePair&lt;string,
        /// ShopConfig&gt;. It is therefore written exactly like the dictionary containers: one
        /// field-1 sub-message per keyed entry.
        /// </summary>
        private static void Write(global::PBConfig.ShopConfigList obj, global::ProtoBuf.ProtoWriter dest)
        {
            if ((object)obj.GetType() != typeof(global::PBConfig.ShopConfigList))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.ShopConfigList), obj.GetType());
            foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ShopConfig> kvp in obj)
            {
                 {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(kvp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Reads back what the writer above produced. Entries are added through
        /// ICollection&lt;KeyValuePair&lt;string, ShopConfig&gt;&gt;.Add, so how repeated keys are
        /// handled depends on that collection's Add.
        /// </summary>
        private static global::PBConfig.ShopConfigList Read(global::PBConfig.ShopConfigList obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.ShopConfigList(), source);
                        if (obj == null) obj = new global::PBConfig.ShopConfigList();
                        {
                            int fieldNumber = source.FieldNumber;
                            do {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ShopConfig> item = Read(new System.Collections.Generic.KeyValuePair<string, global::PBConfig.ShopConfig>(), source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ShopConfig>>)obj).Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.ShopConfigList(), source);
                        source.SkipField();
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.ShopConfigList(), source);
            return obj;
        }

        /// <summary>
        /// Uses the same keyed field-1 layout for ExhibitConfig entries. An empty container writes
        /// no bytes for its body.
        /// </summary>
        private static void Write(global::PBConfig.ExhibitConfigList obj, global::ProtoBuf.ProtoWriter dest)
        {
            if ((object)obj.GetType() != typeof(global::PBConfig.ExhibitConfigList))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.ExhibitConfigList), obj.GetType());
            foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ExhibitConfig> kvp in obj)
            {
                 {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(kvp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Decodes ExhibitConfig entries the same way. If obj is supplied, the entries found are
        /// added to what it already holds; its contents are not replaced.
        /// </summary>
        private static global::PBConfig.ExhibitConfigList Read(global::PBConfig.ExhibitConfigList obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.ExhibitConfigList(), source);
                        if (obj == null) obj = new global::PBConfig.ExhibitConfigList();
                        {
                            int fieldNumber = source.FieldNumber;
                            do {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ExhibitConfig> item = Read(new System.Collections.Generic.KeyValuePair<string, global::PBConfig.ExhibitConfig>(), source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.ExhibitConfig>>)obj).Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.ExhibitConfigList(), source);
                        source.SkipField();
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.ExhibitConfigList(), source);
            return obj;
        }

        /// <summary>
        /// Writes a message with a single string field, Hash, as field 1. A null Hash writes
        /// nothing. An empty string is still written, as tag 0x0A followed by length 0.
        /// </summary>
        private static void Write(global::PBConfig.PBConfigMetadata obj, global::ProtoBuf.ProtoWriter dest)
        {
            object val;
            if ((object)obj.GetType() != typeof(global::PBConfig.PBConfigMetadata))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.PBConfigMetadata), obj.GetType());
            val = obj.Hash;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(((string)val), dest);
            }
        }

        /// <summary>
        /// Reads field 1 into Hash. A message without field 1 leaves Hash as the instance already
        /// had it, so the result depends on the object passed in or on the new instance's initial
        /// state.
        /// </summary>
        private static global::PBConfig.PBConfigMetadata Read(global::PBConfig.PBConfigMetadata obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                object val;
                switch (num)
                {
                    case 1:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.PBConfigMetadata(), source);
                        // The value is assigned only when it is non-null; otherwise Hash keeps its
                        // prior value.
                        val = source.ReadString();
                        if ((object)val != null) obj.Hash = (string)val;
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.PBConfigMetadata(), source);
                        source.SkipField();
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.PBConfigMetadata(), source);
            return obj;
        }

        /// <summary>
        /// Each PBConfigMetadata value sits inside a keyed entry, so its data is nested one
        /// sub-message level below field 1 of this container.
        /// </summary>
        private static void Write(global::PBConfig.PBConfigMetadataDict obj, global::ProtoBuf.ProtoWriter dest)
        {
            if ((object)obj.GetType() != typeof(global::PBConfig.PBConfigMetadataDict))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.PBConfigMetadataDict), obj.GetType());
            foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PBConfigMetadata> kvp in obj)
            {
                 {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(kvp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Decodes the metadata container with the same consecutive-entry loop as the other
        /// containers. A stream with no field 1 returns an empty container.
        /// </summary>
        private static global::PBConfig.PBConfigMetadataDict Read(global::PBConfig.PBConfigMetadataDict obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.PBConfigMetadataDict(), source);
                        if (obj == null) obj = new global::PBConfig.PBConfigMetadataDict();
                        {
                            int fieldNumber = source.FieldNumber;
                            do {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PBConfigMetadata> item = Read(new System.Collections.Generic.KeyValuePair<string, global::PBConfig.PBConfigMetadata>(), source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.PBConfigMetadata>>)obj).Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.PBConfigMetadataDict(), source);
                        source.SkipField();
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.PBConfigMetadataDict(), source);
            return obj;
        }

        /// <summary>
        /// Writes the twelve fields of an achievement objective in ascending field-number order, 1
        /// to 12. Null strings and a null Reward map are skipped, and the two integers are skipped
        /// when zero, so an object with all of these unset encodes to an empty body.
        /// </summary>
        private static void Write(global::PBConfig.AchievementObjectiveConfig obj, global::ProtoBuf.ProtoWriter dest)
        {
            object val;
            if ((object)obj.GetType() != typeof(global::PBConfig.AchievementObjectiveConfig))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.AchievementObjectiveConfig), obj.GetType());
            // Field 1 uses the tag (1 << 3) | 2 = 0x0A. The other string fields follow the same
            // rule with their own numbers.
            val = obj.Uid;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(((string)val), dest);
            }
            val = obj.AchievementId;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(((string)val), dest);
            }
            val = obj.Desc;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(((string)val), dest);
            }
            val = obj.Message;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(((string)val), dest);
            }
            val = obj.CompleteCondition;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(((string)val), dest);
            }
            val = obj.Parent;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(((string)val), dest);
            }
            // Reward is a map written as repeated field 7, with one sub-message per pair. An empty
            // but non-null dictionary writes nothing, so on reading there is no field 7 and Reward
            // stays as the receiving instance has it.
            val = obj.Reward;
            if (val != null)
            {
                // The cast requires the property's runtime value to be a Dictionary<string,
                // string>. The map's pairs are written in that dictionary's enumeration order.
                global::System.Collections.Generic.Dictionary<string, string> dict = (global::System.Collections.Generic.Dictionary<string, string>)val;
                foreach (global::System.Collections.Generic.KeyValuePair<string, string> kvp in dict)
                {
                     {
                        // Every pair is preceded by the tag for length-delimited field 7: (7 << 3)
                        // | 2 = 58, or 0x3A.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                        // Each pair goes to the KeyValuePair<string, string> overload of Write,
                        // inside its own length-delimited scope.
                        Write(kvp, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
            val = obj.MessageFilter;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(((string)val), dest);
            }
            // Zero is the skipped default, so PlayerXP = 0 produces no bytes and the reader keeps
            // the value the instance already holds. As a varint, field 9 has the tag (9 << 3) | 0
            // = 72; a value of 300 then follows as the two bytes 0xAC 0x02.
            if(obj.PlayerXP != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                // WriteInt32 with the Variant wire type encodes a negative value as a ten-byte
                // varint, so a negative value takes much more space than a small positive one.
                global::ProtoBuf.ProtoWriter.WriteInt32(obj.PlayerXP, dest);
            }
            // ProgressObjective follows the same zero-means-absent rule, on field 10 with the
            // varint tag (10 << 3) | 0 = 80.
            if(obj.ProgressObjective != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(obj.ProgressObjective, dest);
            }
            val = obj.ProgressCondition;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(((string)val), dest);
            }
            // Field 12 is the last field written. Its tag is (12 << 3) | 2 = 98.
            val = obj.GoogleAchievementId;
            if (val != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(((string)val), dest);
            }
        }

        /// <summary>
        /// Decodes an achievement objective into obj or into a new instance, with each known field
        /// number setting one property. Fields may arrive in any order. A repeated scalar or string
        /// field overwrites the earlier value, so the last one read wins.
        /// </summary>
        private static global::PBConfig.AchievementObjectiveConfig Read(global::PBConfig.AchievementObjectiveConfig obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                object val;
                switch (num)
                {
                    case 1:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementObjectiveConfig(), source);
                        val = source.ReadString();
                        if ((object)val != null) obj.Uid = (string)val;
                        continue;
                    case 2:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementObjectiveConfig(), source);
                        val = source.ReadString();
                        if ((object)val != null) obj.AchievementId = (string)val;
                        continue;
                    case 3:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementObjectiveConfig(), source);
                        val = source.ReadString();
                        if ((object)val != null) obj.Desc = (string)val;
                        continue;
                    case 4:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementObjectiveConfig(), source);
                        val = source.ReadString();
                        if ((object)val != null) obj.Message = (string)val;
                        continue;
                    case 5:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementObjectiveConfig(), source);
                        val = source.ReadString();
                        if ((object)val != null) obj.CompleteCondition = (string)val;
                        continue;
                    case 6:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementObjectiveConfig(), source);
                        val = source.ReadString();
                        if ((object)val != null) obj.Parent = (string)val;
                        continue;
                    // Reward is merged, not replaced: pairs are added to the dictionary already on
                    // the object, and a new dictionary is made only when the property is null.
                    case 7:
                        {
                            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementObjectiveConfig(), source);
                            // oldVal keeps the original reference, so the setter at the end runs
                            // only when a new dictionary had to be created.
                            object oldVal = obj.Reward;
                            val = oldVal;
                            if (oldVal == null)
                            {
                                val = new global::System.Collections.Generic.Dictionary<string, string>();
                            }
							// Consecutive field-7 pairs are read in one run. A later field-7 run
							// after some other field re-enters this case and adds to the same
							// dictionary, which is now found through obj.Reward.
							int fieldNumber = source.FieldNumber;
							do 
							{
								global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
								// Each decoded pair is then added through ICollection.Add. On a
								// Dictionary<string, string> this throws ArgumentException if the
								// key is already present, whether it came earlier in this stream
								// or was already in the object.
								global::System.Collections.Generic.KeyValuePair<string, string> item = Read(new System.Collections.Generic.KeyValuePair<string, string>(), source);
								global::ProtoBuf.ProtoReader.EndSubItem(token, source);
								((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, string>>)val).Add(item);
							}
							while (source.TryReadFieldHeader(fieldNumber));
							// The comparison is by reference. With an existing dictionary, newVal
							// equals oldVal and the setter is skipped. With a null Reward, the
							// newly filled dictionary is assigned once, after all pairs of this
							// run are in it.
							object newVal = val;
                            if (newVal != oldVal) obj.Reward = (global::System.Collections.Generic.Dictionary<string, string>)newVal;
                        }
                        continue;
                    case 8:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementObjectiveConfig(), source);
                        val = source.ReadString();
                        if ((object)val != null) obj.MessageFilter = (string)val;
                        continue;
                    case 9:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementObjectiveConfig(), source);
                        // Reads a varint as a 32-bit signed integer. Because the writer skips
                        // zero, an absent field 9 leaves PlayerXP unchanged instead of setting it
                        // to 0.
                        obj.PlayerXP = source.ReadInt32();
                        continue;
                    case 10:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementObjectiveConfig(), source);
                        obj.ProgressObjective = source.ReadInt32();
                        continue;
                    case 11:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementObjectiveConfig(), source);
                        val = source.ReadString();
                        if ((object)val != null) obj.ProgressCondition = (string)val;
                        continue;
                    case 12:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementObjectiveConfig(), source);
                        val = source.ReadString();
                        if ((object)val != null) obj.GoogleAchievementId = (string)val;
                        continue;
                    default:
                        // Any other field number, including any above 12, is skipped with its
                        // payload.
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementObjectiveConfig(), source);
                        source.SkipField();
                        continue;
                }
            }
            // An empty body, such as the one written for an object with every field unset, gives a
            // new instance with no property set by this method.
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementObjectiveConfig(), source);
            return obj;
        }

        /// <summary>
        /// Uses the shared keyed layout for the achievement container, writing each
        /// AchievementConfig entry as one field-1 sub-message.
        /// </summary>
        private static void Write(global::PBConfig.AchievementConfigList obj, global::ProtoBuf.ProtoWriter dest)
        {
            if ((object)obj.GetType() != typeof(global::PBConfig.AchievementConfigList))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.AchievementConfigList), obj.GetType());
            foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.AchievementConfig> kvp in obj)
            {
                 {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(kvp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Reads AchievementConfig entries with the same loop, adding them in the order they appear
        /// in the stream.
        /// </summary>
        private static global::PBConfig.AchievementConfigList Read(global::PBConfig.AchievementConfigList obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementConfigList(), source);
                        if (obj == null) obj = new global::PBConfig.AchievementConfigList();
                        {
                            int fieldNumber = source.FieldNumber;
                            do {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.AchievementConfig> item = Read(new System.Collections.Generic.KeyValuePair<string, global::PBConfig.AchievementConfig>(), source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                ((global::System.Collections.Generic.ICollection<global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.AchievementConfig>>)obj).Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                        }
                        continue;
                    default:
                        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementConfigList(), source);
                        source.SkipField();
                        continue;
                }
            }
            if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::PBConfig.AchievementConfigList(), source);
            return obj;
        }

        /// <summary>
        /// Writes the lock item container in the same keyed field-1 layout. The
        /// KeyValuePair&lt;string, LockItemConfig&gt; overload of Write produces each entry's body.
        /// </summary>
        private static void Write(global::PBConfig.LockItemConfigList obj, global::ProtoBuf.ProtoWriter dest)
        {
            if ((object)obj.GetType() != typeof(global::PBConfig.LockItemConfigList))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.LockItemConfigList), obj.GetType());
            foreach (global::System.Collections.Generic.KeyValuePair<string, global::PBConfig.LockItemConfig> kvp in obj)
            {
                 {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(kvp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
