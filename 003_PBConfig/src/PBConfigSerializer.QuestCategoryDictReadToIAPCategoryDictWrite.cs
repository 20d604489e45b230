/*
 * Converts several PBConfig configuration types to and from the protobuf wire format, using
 * protobuf-net's ProtoWriter and ProtoReader inside the partial PBConfigSerializer type model.
 * Each scalar type has a Write overload that emits only non-default properties under fixed field
 * numbers. Its Read overload walks field headers until the current message ends, filling a
 * passed-in or newly created instance. Dictionary-like types are written as a repeated field 1
 * whose entries are length-delimited sub-messages handled by the KeyValuePair overloads, and each
 * entry is read back between StartSubItem and EndSubItem. A type's Read and Write overloads must
 * agree on field numbers and wire types or the data will not round-trip.
 */
#pragma warning disable CS0612, CS0618, CS1591, CS3021, IDE0079, IDE1006, RCS1036, RCS1057, RCS1085, RCS1192
    public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Merges QuestCategoryConfigDict entries into the given instance, or into a new one when
        /// it is null. Each field-1 occurrence is one key/value entry. Other field numbers are
        /// skipped, and the method never returns null.
        /// </summary>
        private static PBConfig.QuestCategoryConfigDict Read(PBConfig.QuestCategoryConfigDict instance, ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns 0 once the current message or enclosing sub-item has no more
            // bytes, which ends the loop.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    // An unknown field number still forces an instance to exist. Its payload is
                    // then skipped so the reader stays aligned on the next header.
                    default:
                        // A newly created object is registered with the reader through NoteObject
                        // before anything is stored in it.
                        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.QuestCategoryConfigDict(), source);
                        source.SkipField();
                        break;
                    case 1:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.QuestCategoryConfigDict(), source);
                            instance ??= new PBConfig.QuestCategoryConfigDict();
                            // The field number is kept so the do/while below keeps going only
                            // while the next header carries the same field.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.KeyValuePair<string, PBConfig.QuestCategoryConfig> keyValuePair = default(System.Collections.Generic.KeyValuePair<string, PBConfig.QuestCategoryConfig>);
                                // Each entry is a length-delimited sub-message. StartSubItem
                                // limits the reader to that entry's bytes, so the pair reader's
                                // header loop stops at the entry's end, and EndSubItem must be
                                // called with the same token to return to the outer message.
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                // A default pair is passed in, and the KeyValuePair overload
                                // returns the key and value it decoded.
                                System.Collections.Generic.KeyValuePair<string, PBConfig.QuestCategoryConfig> item = Read(keyValuePair, source);
                                // After the entry is closed it is added through the ICollection
                                // Add method, so a repeated key behaves however that collection's
                                // Add defines. TryReadFieldHeader then consumes the next header
                                // only if it is field 1 again. Three consecutive entries are read
                                // in one pass of this case, while any other header is left for the
                                // outer loop.
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.QuestCategoryConfig>>)instance).Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                            break;
                        }
                }
            }
            // Input with no fields at all still produces an empty dictionary rather than null.
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.QuestCategoryConfigDict(), source);
            return instance;
        }

        /// <summary>
        /// Writes a WorldDropRewardDataConfig as up to four fields. Properties that hold their
        /// default (null, 0 or 0f) are omitted, so reading them back leaves the target's existing
        /// value in place.
        /// </summary>
        private static void Write(PBConfig.WorldDropRewardDataConfig instance, ProtoBuf.ProtoWriter dest)
        {
            // Only the exact declared type is accepted. A derived instance throws before any bytes
            // are written.
            if (instance.GetType() != typeof(PBConfig.WorldDropRewardDataConfig))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.WorldDropRewardDataConfig), instance.GetType());
            }

            string currencyType = instance.CurrencyType;
            // A null CurrencyType writes nothing. An empty string is not null, so it is still
            // written as field 1 with length 0, with tag byte 10 ((1 << 3) | 2).
            if (currencyType != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(currencyType, dest);
            }

            int min = instance.Min;
            // For example, Min = 5 writes the tag byte 0x10 ((2 << 3) | 0) followed by the varint
            // 0x05.
            if (min != 0)
            {
                // The Variant int32 form follows standard protobuf encoding, under which a
                // negative Min takes ten bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(min, dest);
            }

            int max = instance.Max;
            // Max is written independently of Min; neither value is compared with the other here.
            if (max != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(max, dest);
            }

            float weight = instance.Weight;
            // The float comparison treats -0f as equal to 0f, so negative zero is omitted. NaN is
            // not equal to 0f, so it is written.
            if (weight != 0f)
            {
                // Fixed32 stores the float in four bytes. The tag is 37 ((4 << 3) | 5), which
                // matches ReadSingle in the Read overload.
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, dest);
                ProtoBuf.ProtoWriter.WriteSingle(weight, dest);
            }
        }

        /// <summary>
        /// Fills a WorldDropRewardDataConfig from the current message. If a field number appears
        /// twice, the later value overwrites the earlier one, and fields absent from the input
        /// leave the instance's values untouched.
        /// </summary>
        private static PBConfig.WorldDropRewardDataConfig Read(PBConfig.WorldDropRewardDataConfig instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropRewardDataConfig(), source);
                        source.SkipField();
                        break;
                    case 1:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropRewardDataConfig(), source);
                            // Only a non-null string replaces CurrencyType, so the property keeps
                            // its prior value otherwise.
                            string text = source.ReadString();
                            if (text != null)
                            {
                                instance.CurrencyType = text;
                            }

                            break;
                        }
                    case 2:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropRewardDataConfig(), source);
                            // The value is stored as read; no relation to Max is enforced.
                            int num2 = source.ReadInt32();
                            instance.Min = num2;
                            break;
                        }
                    case 3:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropRewardDataConfig(), source);
                            int num3 = source.ReadInt32();
                            instance.Max = num3;
                            break;
                        }
                    case 4:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropRewardDataConfig(), source);
                            // Field 4 is read as a four-byte float, mirroring the Fixed32 header
                            // written for Weight.
                            float num4 = source.ReadSingle();
                            instance.Weight = num4;
                            break;
                        }
                }
            }

            // Returns a new default WorldDropRewardDataConfig when the message held no fields and
            // no instance was supplied.
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropRewardDataConfig(), source);
            return instance;
        }

        /// <summary>
        /// Writes each pair of the WorldDropRewardConfigDict as a field-1 sub-message, in the
        /// dictionary's enumeration order. An empty dictionary writes no bytes, which the Read
        /// overload turns back into an empty dictionary.
        /// </summary>
        private static void Write(PBConfig.WorldDropRewardConfigDict instance, ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(PBConfig.WorldDropRewardConfigDict))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.WorldDropRewardConfigDict), instance.GetType());
            }

            foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.WorldDropRewardConfig> item in instance)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // StartSubItem opens a length-prefixed region and EndSubItem closes it, so the
                // pair's bytes are framed with their length.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                // This resolves to the KeyValuePair<string, WorldDropRewardConfig> overload, which
                // writes the key and value inside the open sub-item.
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads WorldDropRewardConfigDict entries the same way the QuestCategoryConfigDict reader
        /// does. Each field-1 sub-message becomes one pair added to the instance.
        /// </summary>
        private static PBConfig.WorldDropRewardConfigDict Read(PBConfig.WorldDropRewardConfigDict instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropRewardConfigDict(), source);
                        source.SkipField();
                        break;
                    case 1:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropRewardConfigDict(), source);
                            instance ??= new PBConfig.WorldDropRewardConfigDict();
                            // The do/while keeps consuming entries only while the next header
                            // repeats this field number.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.KeyValuePair<string, PBConfig.WorldDropRewardConfig> keyValuePair = default(System.Collections.Generic.KeyValuePair<string, PBConfig.WorldDropRewardConfig>);
                                // The entry's sub-item bounds the pair reader to that entry's
                                // bytes. EndSubItem must follow with the same token.
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                System.Collections.Generic.KeyValuePair<string, PBConfig.WorldDropRewardConfig> item = Read(keyValuePair, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.WorldDropRewardConfig>>)instance).Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                            break;
                        }
                }
            }
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropRewardConfigDict(), source);
            return instance;
        }

        /// <summary>
        /// Writes WorldDropLimitsConfig as two varint fields. For example, Gift = 3 with Trash = 0
        /// produces only the bytes 0x08 0x03.
        /// </summary>
        private static void Write(PBConfig.WorldDropLimitsConfig instance, ProtoBuf.ProtoWriter dest)
        {
            // A derived instance is rejected before any output is produced.
            if (instance.GetType() != typeof(PBConfig.WorldDropLimitsConfig))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.WorldDropLimitsConfig), instance.GetType());
            }

            int gift = instance.Gift;
            if (gift != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(gift, dest);
            }

            int trash = instance.Trash;
            if (trash != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(trash, dest);
            }
        }

        /// <summary>
        /// Reads Gift (field 1) and Trash (field 2) into the instance. Absent fields keep their
        /// current values, and unknown fields are skipped.
        /// </summary>
        private static PBConfig.WorldDropLimitsConfig Read(PBConfig.WorldDropLimitsConfig instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropLimitsConfig(), source);
                        source.SkipField();
                        break;
                    case 1:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropLimitsConfig(), source);
                            // Reads an int32 varint, matching the Variant header written for Gift.
                            int num2 = source.ReadInt32();
                            instance.Gift = num2;
                            break;
                        }
                    case 2:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropLimitsConfig(), source);
                            int num3 = source.ReadInt32();
                            instance.Trash = num3;
                            break;
                        }
                }
            }

            // Returns a new default WorldDropLimitsConfig when nothing was read and no instance
            // was passed.
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropLimitsConfig(), source);
            return instance;
        }

        /// <summary>
        /// Writes the WorldDropsConfigDict as repeated field-1 sub-messages, one per pair. The
        /// KeyValuePair&lt;string, WorldDropsConfig&gt; overload encodes each entry's contents.
        /// </summary>
        private static void Write(PBConfig.WorldDropsConfigDict instance, ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(PBConfig.WorldDropsConfigDict))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.WorldDropsConfigDict), instance.GetType());
            }

            foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.WorldDropsConfig> item in instance)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Rebuilds a WorldDropsConfigDict from consecutive field-1 entries. Each entry is decoded
        /// inside its own sub-item and added to the instance.
        /// </summary>
        private static PBConfig.WorldDropsConfigDict Read(PBConfig.WorldDropsConfigDict instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropsConfigDict(), source);
                        source.SkipField();
                        break;
                    case 1:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropsConfigDict(), source);
                            instance ??= new PBConfig.WorldDropsConfigDict();
                            // The field number is kept so TryReadFieldHeader only continues on
                            // further field-1 entries.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.KeyValuePair<string, PBConfig.WorldDropsConfig> keyValuePair = default(System.Collections.Generic.KeyValuePair<string, PBConfig.WorldDropsConfig>);
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                System.Collections.Generic.KeyValuePair<string, PBConfig.WorldDropsConfig> item = Read(keyValuePair, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.WorldDropsConfig>>)instance).Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                            break;
                        }
                }
            }
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropsConfigDict(), source);
            return instance;
        }

        /// <summary>
        /// Writes WorldDropTypeConfig with mixed wire types: two floats as Fixed32 in fields 1 and
        /// 3, and one int32 as a varint in field 2.
        /// </summary>
        private static void Write(PBConfig.WorldDropTypeConfig instance, ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(PBConfig.WorldDropTypeConfig))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.WorldDropTypeConfig), instance.GetType());
            }

            float offlineSpawnRate = instance.OfflineSpawnRate;
            // Both positive and negative zero are omitted, because -0f compares equal to 0f.
            if (offlineSpawnRate != 0f)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
                ProtoBuf.ProtoWriter.WriteSingle(offlineSpawnRate, dest);
            }

            int offlineMaxDrops = instance.OfflineMaxDrops;
            // A zero OfflineMaxDrops is omitted, so it reads back as whatever the target instance
            // already holds.
            if (offlineMaxDrops != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(offlineMaxDrops, dest);
            }

            float spawnWeight = instance.SpawnWeight;
            if (spawnWeight != 0f)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, dest);
                ProtoBuf.ProtoWriter.WriteSingle(spawnWeight, dest);
            }
        }

        /// <summary>
        /// Fills a WorldDropTypeConfig from the current message. Each case reads with the method
        /// matching the wire type the writer used for that field.
        /// </summary>
        private static PBConfig.WorldDropTypeConfig Read(PBConfig.WorldDropTypeConfig instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropTypeConfig(), source);
                        source.SkipField();
                        break;
                    case 1:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropTypeConfig(), source);
                            // ReadSingle consumes four bytes, the Fixed32 form written for
                            // OfflineSpawnRate.
                            float num2 = source.ReadSingle();
                            instance.OfflineSpawnRate = num2;
                            break;
                        }
                    case 2:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropTypeConfig(), source);
                            int num3 = source.ReadInt32();
                            instance.OfflineMaxDrops = num3;
                            break;
                        }
                    case 3:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropTypeConfig(), source);
                            // SpawnWeight is stored as read, with no range applied.
                            float num4 = source.ReadSingle();
                            instance.SpawnWeight = num4;
                            break;
                        }
                }
            }

            // Returns a new default WorldDropTypeConfig when nothing was read and no instance was
            // passed.
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.WorldDropTypeConfig(), source);
            return instance;
        }

        /// <summary>
        /// Writes each PromotionButtonConfigDict pair as a length-delimited field-1 entry through
        /// the KeyValuePair&lt;string, PromotionButtonConfig&gt; overload.
        /// </summary>
        private static void Write(PBConfig.PromotionButtonConfigDict instance, ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(PBConfig.PromotionButtonConfigDict))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PromotionButtonConfigDict), instance.GetType());
            }

            foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.PromotionButtonConfig> item in instance)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads PromotionButtonConfigDict entries from repeated field 1 into the given or a newly
        /// created instance, skipping any other field.
        /// </summary>
        private static PBConfig.PromotionButtonConfigDict Read(PBConfig.PromotionButtonConfigDict instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.PromotionButtonConfigDict(), source);
                        source.SkipField();
                        break;
                    case 1:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.PromotionButtonConfigDict(), source);
                            instance ??= new PBConfig.PromotionButtonConfigDict();
                            // Consecutive field-1 entries are consumed in one pass. Any other
                            // header falls back to the outer switch.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.KeyValuePair<string, PBConfig.PromotionButtonConfig> keyValuePair = default(System.Collections.Generic.KeyValuePair<string, PBConfig.PromotionButtonConfig>);
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                System.Collections.Generic.KeyValuePair<string, PBConfig.PromotionButtonConfig> item = Read(keyValuePair, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.PromotionButtonConfig>>)instance).Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                            break;
                        }
                }
            }
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.PromotionButtonConfigDict(), source);
            return instance;
        }

        /// <summary>
        /// Writes TimeRange as two doubles in Fixed64 form, with tag 9 for Start and tag 17 for
        /// End, eight bytes each.
        /// </summary>
        private static void Write(PBConfig.TimeRange instance, ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(PBConfig.TimeRange))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.TimeRange), instance.GetType());
            }

            double start = instance.Start;
            // A Start of exactly 0.0 is omitted, so after reading, a range starting at 0.0 cannot
            // be told apart from one whose Start was never set.
            if (start != 0.0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed64, dest);
                ProtoBuf.ProtoWriter.WriteDouble(start, dest);
            }

            double end = instance.End;
            if (end != 0.0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed64, dest);
                ProtoBuf.ProtoWriter.WriteDouble(end, dest);
            }
        }

        /// <summary>
        /// Reads Start and End as doubles. They are set independently, and nothing here checks
        /// their order.
        /// </summary>
        private static PBConfig.TimeRange Read(PBConfig.TimeRange instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.TimeRange(), source);
                        source.SkipField();
                        break;
                    case 1:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.TimeRange(), source);
                            // ReadDouble consumes eight bytes, matching the Fixed64 header written
                            // for Start.
                            double num2 = source.ReadDouble();
                            instance.Start = num2;
                            break;
                        }
                    case 2:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.TimeRange(), source);
                            double num3 = source.ReadDouble();
                            instance.End = num3;
                            break;
                        }
                }
            }

            // Returns a new default TimeRange when the message held no fields and no instance was
            // supplied.
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.TimeRange(), source);
            return instance;
        }

        /// <summary>
        /// Writes the PromotionModalConfigDict as one field-1 sub-message per pair, using the
        /// KeyValuePair&lt;string, PromotionModalConfig&gt; overload for each entry's contents.
        /// </summary>
        private static void Write(PBConfig.PromotionModalConfigDict instance, ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(PBConfig.PromotionModalConfigDict))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PromotionModalConfigDict), instance.GetType());
            }

            foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.PromotionModalConfig> item in instance)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads PromotionModalConfigDict entries from repeated field 1, bracketing each entry with
        /// StartSubItem and EndSubItem.
        /// </summary>
        private static PBConfig.PromotionModalConfigDict Read(PBConfig.PromotionModalConfigDict instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.PromotionModalConfigDict(), source);
                        source.SkipField();
                        break;
                    case 1:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.PromotionModalConfigDict(), source);
                            instance ??= new PBConfig.PromotionModalConfigDict();
                            // The field number is kept so the loop stops at the first header that
                            // is not another entry.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                System.Collections.Generic.KeyValuePair<string, PBConfig.PromotionModalConfig> keyValuePair = default(System.Collections.Generic.KeyValuePair<string, PBConfig.PromotionModalConfig>);
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                System.Collections.Generic.KeyValuePair<string, PBConfig.PromotionModalConfig> item = Read(keyValuePair, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                ((System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, PBConfig.PromotionModalConfig>>)instance).Add(item);
                            } while (source.TryReadFieldHeader(fieldNumber));
                            break;
                        }
                }
            }
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.PromotionModalConfigDict(), source);
            return instance;
        }

        /// <summary>
        /// Writes AdRewardConfig: Time as Fixed32 in field 1, and Premium, Regular and Rolls as
        /// varints in fields 2 to 4. Zero values are omitted.
        /// </summary>
        private static void Write(PBConfig.AdRewardConfig instance, ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(PBConfig.AdRewardConfig))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.AdRewardConfig), instance.GetType());
            }

            float time = instance.Time;
            if (time != 0f)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
                ProtoBuf.ProtoWriter.WriteSingle(time, dest);
            }

            int premium = instance.Premium;
            if (premium != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(premium, dest);
            }

            long regular = instance.Regular;
            // Regular is a 64-bit value written with WriteInt64. For example, 300 becomes tag 0x18
            // followed by the varint bytes 0xAC 0x02.
            if (regular != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(regular, dest);
            }

            int rolls = instance.Rolls;
            if (rolls != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(rolls, dest);
            }
        }

        /// <summary>
        /// Fills an AdRewardConfig field by field. Absent fields keep their existing values, and
        /// unknown ones are skipped.
        /// </summary>
        private static PBConfig.AdRewardConfig Read(PBConfig.AdRewardConfig instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    default:
                        if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.AdRewardConfig(), source);
                        source.SkipField();
                        break;
                    case 1:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.AdRewardConfig(), source);
                            float num2 = source.ReadSingle();
                            instance.Time = num2;
                            break;
                        }
                    case 2:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.AdRewardConfig(), source);
                            int num3 = source.ReadInt32();
                            instance.Premium = num3;
                            break;
                        }
                    case 3:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.AdRewardConfig(), source);
                            // ReadInt64 keeps the full 64-bit range that WriteInt64 produced for
                            // Regular.
                            long num4 = source.ReadInt64();
                            instance.Regular = num4;
                            break;
                        }
                    case 4:
                        {
                            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.AdRewardConfig(), source);
                            // Rolls is read as int32, matching its writer. The value is stored as
                            // read, with no range check.
                            int num5 = source.ReadInt32();
                            instance.Rolls = num5;
                            break;
                        }
                }
            }

            // Returns a new default AdRewardConfig when nothing was read and no instance was
            // passed.
            if (instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new PBConfig.AdRewardConfig(), source);
            return instance;
        }

        /// <summary>
        /// Writes the IAPCategoryConfigDict as repeated field-1 sub-messages, one per pair in
        /// enumeration order.
        /// </summary>
        private static void Write(PBConfig.IAPCategoryConfigDict instance, ProtoBuf.ProtoWriter dest)
        {
            // Only the exact IAPCategoryConfigDict type is accepted; anything derived throws
            // first.
            if (instance.GetType() != typeof(PBConfig.IAPCategoryConfigDict))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.IAPCategoryConfigDict), instance.GetType());
            }

            foreach (System.Collections.Generic.KeyValuePair<string, PBConfig.IAPCategoryConfig> item in instance)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                // The KeyValuePair<string, IAPCategoryConfig> overload writes the key and value
                // inside the length-prefixed region opened just above.
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
    }
#pragma warning restore CS0612, CS0618, CS1591, CS3021, IDE0079, IDE1006, RCS1036, RCS1057, RCS1085, RCS1192
