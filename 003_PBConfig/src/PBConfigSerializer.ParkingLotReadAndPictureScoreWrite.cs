/*
 * Converts between protobuf wire data and two config types: Read rebuilds a
 * PBConfig.ParkingLotConfig from a ProtoReader, and Write emits a PBConfig.PictureScoreConfig to a
 * ProtoWriter. Read loops over field headers and creates its target lazily when the first field
 * arrives. It dispatches on the field number and merges repeated fields into any list the object
 * already holds. Nested messages are read by other Read overloads of this partial class, each
 * between a StartSubItem and EndSubItem call. Write checks the exact runtime type, then writes
 * fields 1 to 14 in ascending order, skipping nulls and zero floats and turning each dictionary
 * entry into its own length-delimited record written by a pair overload. Both members are static
 * and keep all their working state in the reader or writer passed in.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBConfigSerializer : TypeModel
{
    #pragma warning disable CS1591
    /// <summary>
    /// Returns obj filled from the current message, or a new instance when obj is null; every path
    /// ends with a non-null result. Fields are applied in the order they arrive, so a scalar or
    /// string field seen twice keeps its last value, while list fields keep growing with each
    /// occurrence. Passing an existing instance therefore merges the wire data into it instead of
    /// replacing it.
    /// </summary>
    private static PBConfig.ParkingLotConfig Read(PBConfig.ParkingLotConfig obj, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader yields the next field number, or 0 once the message or enclosing
        // sub-item ends, which stops the loop. A number that matches no case leaves the switch and
        // reaches SkipField below.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            string text;
            switch (num)
            {
                case 0:
                    continue;
                case 1:
                    // Creation is repeated in every case because any field may be the first one on
                    // the wire. NoteObject registers the new instance with the reader right after
                    // construction, before any value or nested message is read into it.
                    if (obj == null)
                    {
                        obj = new global::PBConfig.ParkingLotConfig();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // The string is stored only when ReadString returns non-null, so a null result
                    // leaves the current Uid as it was instead of clearing it. An empty string is
                    // not null and does overwrite the old value.
                    text = reader.ReadString();
                    if (text != null)
                    {
                        obj.Uid = text;
                        continue;
                    }

                    continue;
                // Fields 2, 3, 6, 11, 13, 14, 17, 23 and 26 are single strings handled with the
                // same create, read and non-null assign steps as field 1; only the target property
                // differs.
                case 2:
                    if (obj == null)
                    {
                        obj = new global::PBConfig.ParkingLotConfig();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        obj.Name = text;
                        continue;
                    }

                    continue;
                case 3:
                    if (obj == null)
                    {
                        obj = new global::PBConfig.ParkingLotConfig();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        obj.ConstructionPrefab = text;
                        continue;
                    }

                    continue;
                case 4:
                    {
                        if (obj == null)
                        {
                            obj = new global::PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // list keeps the reference that was on the object before reading, so after
                        // the loop the code can tell whether it appended to that list or built a
                        // new one.
                        List<string> finishedPrefabs = obj.FinishedPrefabs;
                        List<string> list = finishedPrefabs;
                        if (finishedPrefabs == null)
                        {
                            // A new list is built only when the property is null. An existing list
                            // is reused, so the values read here are appended after whatever it
                            // already held rather than replacing them.
                            finishedPrefabs = new List<string>();
                        }

                        // Repeated strings are never packed: each element carries its own field-4
                        // header. The do/while reads the current element first, then
                        // TryReadFieldHeader consumes the next header only if it is field 4 again,
                        // leaving any other header for the outer loop. Three back-to-back field-4
                        // entries are thus read in one pass of this case; entries split by other
                        // fields come back through the switch and append to the same list.
                        int fieldNumber4 = reader.FieldNumber;
                        do
                        {
                            finishedPrefabs.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(fieldNumber4));

                        // The setter runs only when this case built the list. If FinishedPrefabs
                        // was null, list is null, differs from the new list, and the new list is
                        // assigned. If a list already existed, list equals it, is turned into
                        // null, and no assignment happens because the items were added in place.
                        list = (((object)list == finishedPrefabs) ? null : finishedPrefabs);
                        if (list != null)
                        {
                            obj.FinishedPrefabs = list;
                        }

                        continue;
                    }
                case 5:
                    {
                        if (obj == null)
                        {
                            obj = new global::PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // Repeated floats can arrive in either protobuf layout, one header per
                        // value or one packed block, so the branch below looks at the wire type of
                        // the header just read.
                        List<float> constructionTimes = obj.ConstructionTimes;
                        List<float> list = constructionTimes;

                        if (constructionTimes == null)
                        {
                            constructionTimes = new List<float>();
                        }

                        // Any wire type other than String means unpacked entries: each value is a
                        // 4-byte float with its own field-5 header, gathered by the same do/while
                        // and TryReadFieldHeader pattern used for strings.
                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber5 = reader.FieldNumber;
                            do
                            {
                                constructionTimes.Add(reader.ReadSingle());
                            } while (reader.TryReadFieldHeader(fieldNumber5));
                        }
                        else
                        {
                            // WireType.String means a packed block. StartSubItem enters its length
                            // prefix, HasSubValue with Fixed32 reports whether another 4-byte
                            // value remains inside, and EndSubItem returns the reader to the outer
                            // message. A 12-byte block yields three floats. EndSubItem has to
                            // follow the inner loop; without it the outer loop would not be back
                            // at the end of the block.
                            SubItemToken token5 = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Fixed32, reader))
                            {
                                constructionTimes.Add(reader.ReadSingle());
                            }

                            ProtoReader.EndSubItem(token5, reader);
                        }

                        // Same reference test as for FinishedPrefabs: ConstructionTimes is only
                        // set when it was null on entry and a new list was filled.
                        list = (((object)list == constructionTimes) ? null : constructionTimes);
                        if (list != null)
                        {
                            obj.ConstructionTimes = list;
                        }

                        continue;
                    }
                case 6:
                    if (obj == null)
                    {
                        obj = new global::PBConfig.ParkingLotConfig();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        obj.CurrencyType = text;
                        continue;
                    }

                    continue;
                case 7:
                    {
                        if (obj == null)
                        {
                            obj = new global::PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // Prices holds nested messages, so unlike the numeric lists there is no
                        // packed branch; each element is always a separate length-delimited
                        // field-7 record.
                        List<global::PBConfig.Price> prices = obj.Prices;
                        List<global::PBConfig.Price> list = prices;
                        if (prices == null)
                        {
                            prices = new List<global::PBConfig.Price>();
                        }

                        int fieldNumber8 = reader.FieldNumber;
                        do
                        {
                            // StartSubItem limits the nested read to the length of this one
                            // record. Passing null asks the Price overload for a fresh element
                            // instead of one to merge into. The element is added only after
                            // EndSubItem has closed its record, so a read that throws leaves the
                            // list without a partial entry.
                            SubItemToken token14 = ProtoReader.StartSubItem(reader);
                            global::PBConfig.Price item18 = Read((global::PBConfig.Price)null, reader);
                            ProtoReader.EndSubItem(token14, reader);
                            prices.Add(item18);
                        } while (reader.TryReadFieldHeader(fieldNumber8));

                        list = (((object)list == prices) ? null : prices);
                        if (list != null)
                        {
                            obj.Prices = list;
                        }

                        continue;
                    }
                case 8:
                    {
                        if (obj == null)
                        {
                            obj = new global::PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // FastFinishPrices are 64-bit integers read as varints in both layouts:
                        // unpacked values each carry a field-8 header, while a packed block is
                        // drained while HasSubValue reports another Variant value.
                        List<long> fastFinishPrices = obj.FastFinishPrices;
                        List<long> list = fastFinishPrices;

                        if (fastFinishPrices == null)
                        {
                            fastFinishPrices = new List<long>();
                        }

                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber6 = reader.FieldNumber;
                            do
                            {
                                fastFinishPrices.Add(reader.ReadInt64());
                            } while (reader.TryReadFieldHeader(fieldNumber6));
                        }
                        else
                        {
                            SubItemToken token6 = ProtoReader.StartSubItem(reader);
                            // Varints have no fixed width, so the number of values in a packed
                            // block depends on their sizes. A block holding 1, 300 and 5 takes 1 +
                            // 2 + 1 = 4 bytes and gives three entries.
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                fastFinishPrices.Add(reader.ReadInt64());
                            }

                            ProtoReader.EndSubItem(token6, reader);
                        }

                        list = (((object)list == fastFinishPrices) ? null : fastFinishPrices);
                        if (list != null)
                        {
                            obj.FastFinishPrices = list;
                        }

                        continue;
                    }
                case 9:
                    {
                        if (obj == null)
                        {
                            obj = new global::PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // MuseumValues (field 9) uses the same long-list handling as
                        // FastFinishPrices and merges into an existing list when there is one.
                        List<long> museumValues = obj.MuseumValues;
                        List<long> list = museumValues;

                        if (museumValues == null)
                        {
                            museumValues = new List<long>();
                        }

                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber7 = reader.FieldNumber;
                            do
                            {
                                museumValues.Add(reader.ReadInt64());
                            } while (reader.TryReadFieldHeader(fieldNumber7));
                        }
                        else
                        {
                            SubItemToken token7 = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                museumValues.Add(reader.ReadInt64());
                            }

                            ProtoReader.EndSubItem(token7, reader);
                        }

                        list = (((object)list == museumValues) ? null : museumValues);
                        if (list != null)
                        {
                            obj.MuseumValues = list;
                        }

                        continue;
                    }
                case 10:
                    {
                        if (obj == null)
                        {
                            obj = new global::PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // MaxVisitors reads 32-bit integers through ReadInt32 in either layout;
                        // packed values are still varints, so a block's byte length gives no fixed
                        // element count.
                        List<int> maxVisitors = obj.MaxVisitors;
                        List<int> list = maxVisitors;

                        if (maxVisitors == null)
                        {
                            maxVisitors = new List<int>();
                        }

                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                maxVisitors.Add(reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                maxVisitors.Add(reader.ReadInt32());
                            }

                            ProtoReader.EndSubItem(token, reader);
                        }

                        list = (((object)list == maxVisitors) ? null : maxVisitors);
                        if (list != null)
                        {
                            obj.MaxVisitors = list;
                        }

                        continue;
                    }
                case 11:
                    if (obj == null)
                    {
                        obj = new global::PBConfig.ParkingLotConfig();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        obj.FlavorText = text;
                        continue;
                    }

                    continue;
                case 12:
                    {
                        if (obj == null)
                        {
                            obj = new global::PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // Stats, like FinishedPrefabs, is a repeated string and so has only the
                        // unpacked loop; protobuf does not pack length-delimited values.
                        List<string> stats = obj.Stats;
                        List<string> list = stats;
                        if (stats == null)
                        {
                            stats = new List<string>();
                        }

                        int fieldNumber3 = reader.FieldNumber;
                        do
                        {
                            stats.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(fieldNumber3));

                        list = (((object)list == stats) ? null : stats);
                        if (list != null)
                        {
                            obj.Stats = list;
                        }

                        continue;
                    }
                case 13:
                    if (obj == null)
                    {
                        obj = new global::PBConfig.ParkingLotConfig();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        obj.EmptyPlotPrefab = text;
                        continue;
                    }

                    continue;
                case 14:
                    if (obj == null)
                    {
                        obj = new global::PBConfig.ParkingLotConfig();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        obj.CollectCurrencyType = text;
                        continue;
                    }

                    continue;
                case 15:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        List<float> collectTimes = obj.CollectTimes;
                        // The local named constructionTimes holds the original CollectTimes
                        // reference here. It plays the role that list plays in other cases and
                        // touches no ConstructionTimes data.
                        List<float> constructionTimes = collectTimes;
                        if (collectTimes == null)
                        {
                            collectTimes = new List<float>();
                        }

                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber2 = reader.FieldNumber;
                            do
                            {
                                collectTimes.Add(reader.ReadSingle());
                            } while (reader.TryReadFieldHeader(fieldNumber2));
                        }
                        else
                        {
                            SubItemToken token2 = ProtoReader.StartSubItem(reader);
                            // CollectTimes is a float list, so packed data is tested against
                            // Fixed32, exactly as in field 5.
                            while (ProtoReader.HasSubValue(WireType.Fixed32, reader))
                            {
                                collectTimes.Add(reader.ReadSingle());
                            }

                            ProtoReader.EndSubItem(token2, reader);
                        }

                        constructionTimes = (((object)constructionTimes == collectTimes) ? null : collectTimes);
                        if (constructionTimes != null)
                        {
                            obj.CollectTimes = constructionTimes;
                        }

                        continue;
                    }
                case 16:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // CollectAmounts (field 16) is a long list handled like FastFinishPrices:
                        // varints in both layouts, and the setter runs only when a new list was
                        // built.
                        List<long> collectAmounts = obj.CollectAmounts;
                        List<long> list = collectAmounts;
                        if (collectAmounts == null)
                        {
                            collectAmounts = new List<long>();
                        }

                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber5 = reader.FieldNumber;
                            do
                            {
                                collectAmounts.Add(reader.ReadInt64());
                            } while (reader.TryReadFieldHeader(fieldNumber5));
                        }
                        else
                        {
                            SubItemToken token5 = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                collectAmounts.Add(reader.ReadInt64());
                            }

                            ProtoReader.EndSubItem(token5, reader);
                        }

                        list = (((object)list == collectAmounts) ? null : collectAmounts);
                        if (list != null)
                        {
                            obj.CollectAmounts = list;
                        }

                        continue;
                    }
                case 17:
                    if (obj == null)
                    {
                        obj = new PBConfig.ParkingLotConfig();
                        ProtoReader.NoteObject(obj, reader);
                    }

                    text = reader.ReadString();
                    if (text != null)
                    {
                        obj.Prefab = text;
                        continue;
                    }

                    continue;
                case 18:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // Booleans have no null to filter, so the value is set every time; a later
                        // field 18 on the wire overwrites an earlier one.
                        bool isPlaceable = reader.ReadBoolean();
                        obj.IsPlaceable = isPlaceable;
                        continue;
                    }
                case 19:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // Type is stored as a plain Int32 without any range check, so any value
                        // present on the wire ends up on the object.
                        int type = reader.ReadInt32();
                        obj.Type = type;
                        continue;
                    }
                case 20:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // Tags (field 20) is a repeated string read only in unpacked form and
                        // appended to any existing list.
                        List<string> tags = obj.Tags;
                        List<string> list = tags;
                        if (tags == null)
                        {
                            tags = new List<string>();
                        }

                        int fieldNumber4 = reader.FieldNumber;
                        do
                        {
                            tags.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(fieldNumber4));

                        list = (((object)list == tags) ? null : tags);
                        if (list != null)
                        {
                            obj.Tags = list;
                        }

                        continue;
                    }
                case 21:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // ShopOrder is overwritten each time field 21 appears, with no check on
                        // sign or range.
                        int shopOrder = reader.ReadInt32();
                        obj.ShopOrder = shopOrder;
                        continue;
                    }
                case 22:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // HideFromShop follows the same unconditional assignment as IsPlaceable.
                        bool hideFromShop = reader.ReadBoolean();
                        obj.HideFromShop = hideFromShop;

                        continue;
                    }
                case 23:
                    {
                        if (obj == null)
                        {
                            obj = new global::PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // The braces around this case only scope locals; the logic matches the
                        // other single-string fields.
                        text = reader.ReadString();
                        if (text != null)
                        {
                            obj.Thumbnail = text;
                            continue;
                        }

                        continue;
                    }
                case 24:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // The local constructionTimes here is a list of BuildingUnlockIconsConfig
                        // and keeps the original UnlockIcons reference for the new-list test after
                        // the loop.
                        List<PBConfig.BuildingUnlockIconsConfig> unlockIcons = obj.UnlockIcons;
                        List<PBConfig.BuildingUnlockIconsConfig> constructionTimes = unlockIcons;
                        if (unlockIcons == null)
                        {
                            unlockIcons = new List<PBConfig.BuildingUnlockIconsConfig>();
                        }

                        int fieldNumber8 = reader.FieldNumber;
                        do
                        {
                            // list4 is just another name for unlockIcons. Each icon entry is its
                            // own length-delimited field-24 record, read by the
                            // BuildingUnlockIconsConfig overload with a null target and added
                            // after EndSubItem closes the record.
                            List<PBConfig.BuildingUnlockIconsConfig> list4 = unlockIcons;
                            SubItemToken token5 = ProtoReader.StartSubItem(reader);
                            PBConfig.BuildingUnlockIconsConfig buildingUnlockIconsConfig = Read((PBConfig.BuildingUnlockIconsConfig)null, reader);
                            ProtoReader.EndSubItem(token5, reader);
                            list4.Add(buildingUnlockIconsConfig);
                        } while (reader.TryReadFieldHeader(fieldNumber8));

                        constructionTimes = (((object)constructionTimes == unlockIcons) ? null : unlockIcons);
                        if (constructionTimes != null)
                        {
                            obj.UnlockIcons = constructionTimes;
                        }

                        continue;
                    }
                case 25:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // The local stats holds the original UpgradeThumbnails reference in this
                        // case; it is unrelated to the Stats property.
                        List<string> upgradeThumbnails = obj.UpgradeThumbnails;
                        List<string> stats = upgradeThumbnails;
                        if (upgradeThumbnails == null)
                        {
                            upgradeThumbnails = new List<string>();
                        }

                        int fieldNumber3 = reader.FieldNumber;
                        do
                        {
                            upgradeThumbnails.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(fieldNumber3));

                        stats = (((object)stats == upgradeThumbnails) ? null : upgradeThumbnails);
                        if (stats != null)
                        {
                            obj.UpgradeThumbnails = stats;
                        }

                        continue;
                    }
                case 26:
                    if (obj == null)
                    {
                        obj = new PBConfig.ParkingLotConfig();
                        ProtoReader.NoteObject(obj, reader);
                    }

                    text = reader.ReadString();
                    if (text != null)
                    {
                        obj.ExhibitUid = text;
                        continue;
                    }

                    continue;
                case 27:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // CompleteFlavorText is a list of strings, unlike the single FlavorText
                        // string in field 11, so every field-27 entry appends another line.
                        List<string> completeFlavorText = obj.CompleteFlavorText;
                        List<string> stats = completeFlavorText;
                        if (completeFlavorText == null)
                        {
                            completeFlavorText = new List<string>();
                        }

                        int fieldNumber3 = reader.FieldNumber;
                        do
                        {
                            completeFlavorText.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(fieldNumber3));

                        stats = (((object)stats == completeFlavorText) ? null : completeFlavorText);
                        if (stats != null)
                        {
                            obj.CompleteFlavorText = stats;
                        }

                        continue;
                    }
                case 28:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // ConnectedParkings (field 28) is gathered with the same unpacked string
                        // loop and reference test.
                        List<string> connectedParkings = obj.ConnectedParkings;
                        List<string> stats = connectedParkings;
                        if (connectedParkings == null)
                        {
                            connectedParkings = new List<string>();
                        }

                        int fieldNumber3 = reader.FieldNumber;
                        do
                        {
                            connectedParkings.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(fieldNumber3));

                        stats = (((object)stats == connectedParkings) ? null : connectedParkings);
                        if (stats != null)
                        {
                            obj.ConnectedParkings = stats;
                        }

                        continue;
                    }
                case 29:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // TransportPrefabs (field 29) follows the same pattern; elements stay in
                        // wire order.
                        List<string> transportPrefabs = obj.TransportPrefabs;
                        List<string> stats = transportPrefabs;
                        if (transportPrefabs == null)
                        {
                            transportPrefabs = new List<string>();
                        }

                        int fieldNumber3 = reader.FieldNumber;
                        do
                        {
                            transportPrefabs.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(fieldNumber3));

                        stats = (((object)stats == transportPrefabs) ? null : transportPrefabs);
                        if (stats != null)
                        {
                            obj.TransportPrefabs = stats;
                        }

                        continue;
                    }
                case 30:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // PossiblePaths (field 30) follows the same pattern; duplicate strings are
                        // kept, not filtered.
                        List<string> possiblePaths = obj.PossiblePaths;
                        List<string> stats = possiblePaths;
                        if (possiblePaths == null)
                        {
                            possiblePaths = new List<string>();
                        }

                        int fieldNumber3 = reader.FieldNumber;
                        do
                        {
                            possiblePaths.Add(reader.ReadString());
                        } while (reader.TryReadFieldHeader(fieldNumber3));

                        stats = (((object)stats == possiblePaths) ? null : possiblePaths);
                        if (stats != null)
                        {
                            obj.PossiblePaths = stats;
                        }

                        continue;
                    }
                case 31:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // VisitorsType is an int list whose local copy of the original reference
                        // is named maxVisitors; it accepts both packed and unpacked varints.
                        List<int> visitorsType = obj.VisitorsType;
                        List<int> maxVisitors = visitorsType;
                        if (visitorsType == null)
                        {
                            visitorsType = new List<int>();
                        }

                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                visitorsType.Add(reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                visitorsType.Add(reader.ReadInt32());
                            }

                            ProtoReader.EndSubItem(token, reader);
                        }

                        maxVisitors = (((object)maxVisitors == visitorsType) ? null : visitorsType);
                        if (maxVisitors != null)
                        {
                            obj.VisitorsType = maxVisitors;
                        }

                        continue;
                    }
                case 32:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // NumVisitors (field 32) is read exactly like VisitorsType, including the
                        // packed branch.
                        List<int> numVisitors = obj.NumVisitors;
                        List<int> maxVisitors = numVisitors;
                        if (numVisitors == null)
                        {
                            numVisitors = new List<int>();
                        }

                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                numVisitors.Add(reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                numVisitors.Add(reader.ReadInt32());
                            }

                            ProtoReader.EndSubItem(token, reader);
                        }

                        maxVisitors = (((object)maxVisitors == numVisitors) ? null : numVisitors);
                        if (maxVisitors != null)
                        {
                            obj.NumVisitors = maxVisitors;
                        }

                        continue;
                    }
                case 33:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // The current WorldDropLimits, possibly null, is passed to the
                        // WorldDropLimitsConfig overload so the nested read receives the existing
                        // instance. The property is assigned only when that overload returns a
                        // non-null value, so a null result leaves the old value in place.
                        global::PBConfig.WorldDropLimitsConfig worldDropLimitsConfig = obj.WorldDropLimits;
                        SubItemToken token7 = ProtoReader.StartSubItem(reader);
                        global::PBConfig.WorldDropLimitsConfig worldDropLimitsConfig2 = Read(worldDropLimitsConfig, reader);
                        ProtoReader.EndSubItem(token7, reader);
                        global::PBConfig.WorldDropLimitsConfig obj2 = worldDropLimitsConfig2;
                        if (obj2 != null)
                        {
                            obj.WorldDropLimits = obj2;
                        }

                        continue;
                    }
                case 34:
                    {
                        if (obj == null)
                        {
                            obj = new PBConfig.ParkingLotConfig();
                            ProtoReader.NoteObject(obj, reader);
                        }

                        // DownloadPriority (field 34) is the highest field number handled here;
                        // anything larger reaches the skip path below.
                        int downloadPriority = reader.ReadInt32();
                        obj.DownloadPriority = downloadPriority;
                        continue;
                    }
            }

            // An unknown field number still creates the object, so a message made only of unknown
            // fields yields an empty instance. SkipField then passes over the payload according to
            // its wire type, letting data with extra fields load without error.
            if (obj == null)
            {
                obj = new global::PBConfig.ParkingLotConfig();
                ProtoReader.NoteObject(obj, reader);
            }

            reader.SkipField();
        }

        // A message with no fields at all never enters a case, so the object is created here;
        // callers always receive a non-null ParkingLotConfig, even for empty input.
        if (obj == null)
        {
            obj = new global::PBConfig.ParkingLotConfig();
            ProtoReader.NoteObject(obj, reader);
        }

        return obj;
    }

    /// <summary>
    /// Writes the fields of obj in ascending field-number order, 1 through 14. obj must not be
    /// null, since GetType is called on it first. Each dictionary and list is enumerated directly,
    /// so it must not be changed while this runs.
    /// </summary>
    private static void Write(PBConfig.PictureScoreConfig obj, ProtoWriter writer)
    {
        // Only the exact PictureScoreConfig type is accepted; a subclass is reported through
        // ThrowUnexpectedSubtype before anything is written.
        if (obj.GetType() != typeof(PBConfig.PictureScoreConfig))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PictureScoreConfig), obj.GetType());
        }

        // Null strings are skipped, so the field is absent on the wire; an empty string is written
        // as field 1 with zero length.
        string uid = obj.Uid;
        if (uid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(uid, writer);
        }

        // Each Size entry becomes its own field-2 length-delimited record, the usual protobuf map
        // layout. A dictionary with three entries produces three field-2 records, and an empty
        // dictionary writes nothing, which looks the same on the wire as null.
        Dictionary<string, int> size = obj.Size;
        if (size != null)
        {
            // The explicit enumerator with try/finally disposes it even when a write throws.
            // Entries go out in Dictionary enumeration order, which this code does not sort.
            Dictionary<string, int>.Enumerator enumerator = size.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, int> current2 = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // StartSubItem opens a length-prefixed block, the pair overload writes key and
                    // value inside it, and EndSubItem closes it. The start and end calls must stay
                    // paired, or the enclosing record's length would not match its contents.
                    SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
                    Write(current2, writer);
                    ProtoWriter.EndSubItem(token2, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }

        // Position (field 3) is written exactly like Size, one record per entry.
        Dictionary<string, int> position = obj.Position;
        if (position != null)
        {
            Dictionary<string, int>.Enumerator enumerator = position.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, int> current3 = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    SubItemToken token3 = ProtoWriter.StartSubItem(null, writer);
                    Write(current3, writer);
                    ProtoWriter.EndSubItem(token3, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }

        // Facing (field 4) follows the same per-entry record layout.
        Dictionary<string, int> facing = obj.Facing;
        if (facing != null)
        {
            Dictionary<string, int>.Enumerator enumerator = facing.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, int> current4 = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                    SubItemToken token4 = ProtoWriter.StartSubItem(null, writer);
                    Write(current4, writer);
                    ProtoWriter.EndSubItem(token4, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }

        // Pose maps strings to lists of ints. Each entry still becomes one field-5 record, and the
        // whole list value is left to the pair overload for that type.
        Dictionary<string, List<int>> pose = obj.Pose;
        if (pose != null)
        {
            Dictionary<string, List<int>>.Enumerator enumerator2 = pose.GetEnumerator();
            try
            {
                while (enumerator2.MoveNext())
                {
                    KeyValuePair<string, List<int>> current5 = enumerator2.Current;
                    ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                    SubItemToken token5 = ProtoWriter.StartSubItem(null, writer);
                    Write(current5, writer);
                    ProtoWriter.EndSubItem(token5, writer);
                }
            }
            finally
            {
                enumerator2.Dispose();
            }
        }

        // Group (field 6) uses the same string-to-int record layout as Size.
        Dictionary<string, int> group = obj.Group;
        if (group != null)
        {
            Dictionary<string, int>.Enumerator enumerator = group.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, int> current6 = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                    SubItemToken token6 = ProtoWriter.StartSubItem(null, writer);
                    Write(current6, writer);
                    ProtoWriter.EndSubItem(token6, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }

        // PositionCenter is written unpacked: every float gets its own field-7 header with
        // Fixed32. With tag (7 << 3) | 5 = 61 taking one byte, three floats take 3 × (1 + 4) = 15
        // bytes. An empty or null list writes nothing.
        List<float> positionCenter = obj.PositionCenter;
        if (positionCenter != null)
        {
            List<float>.Enumerator enumerator3 = positionCenter.GetEnumerator();
            try
            {
                while (enumerator3.MoveNext())
                {
                    float current7 = enumerator3.Current;
                    ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, writer);
                    ProtoWriter.WriteSingle(current7, writer);
                }
            }
            finally
            {
                enumerator3.Dispose();
            }
        }

        // SpecialTags maps strings to strings; each entry is a field-8 record written by the
        // string-pair overload.
        Dictionary<string, string> specialTags = obj.SpecialTags;
        if (specialTags != null)
        {
            Dictionary<string, string>.Enumerator enumerator4 = specialTags.GetEnumerator();
            try
            {
                while (enumerator4.MoveNext())
                {
                    KeyValuePair<string, string> current8 = enumerator4.Current;
                    ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                    SubItemToken token8 = ProtoWriter.StartSubItem(null, writer);
                    Write(current8, writer);
                    ProtoWriter.EndSubItem(token8, writer);
                }
            }
            finally
            {
                enumerator4.Dispose();
            }
        }

        // RequiredHitboxes maps strings to floats; each entry is a field-9 record.
        Dictionary<string, float> requiredHitboxes = obj.RequiredHitboxes;
        if (requiredHitboxes != null)
        {
            Dictionary<string, float>.Enumerator enumerator5 = requiredHitboxes.GetEnumerator();
            try
            {
                while (enumerator5.MoveNext())
                {
                    KeyValuePair<string, float> current9 = enumerator5.Current;
                    ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                    SubItemToken token9 = ProtoWriter.StartSubItem(null, writer);
                    Write(current9, writer);
                    ProtoWriter.EndSubItem(token9, writer);
                }
            }
            finally
            {
                enumerator5.Dispose();
            }
        }

        // A zero AngleCenter is omitted, matching the protobuf default for an absent field.
        // Because -0f != 0f is false, negative zero is omitted too, while NaN compares unequal to
        // zero and is written.
        float angleCenter = obj.AngleCenter;
        if (angleCenter != 0f)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(angleCenter, writer);
        }

        // HeadSize (field 11) is written as one string-to-int record per entry.
        Dictionary<string, int> headSize = obj.HeadSize;
        if (headSize != null)
        {
            Dictionary<string, int>.Enumerator enumerator = headSize.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, int> current10 = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                    SubItemToken token10 = ProtoWriter.StartSubItem(null, writer);
                    Write(current10, writer);
                    ProtoWriter.EndSubItem(token10, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }

        // HeadPosition (field 12) uses the same layout as HeadSize.
        Dictionary<string, int> headPosition = obj.HeadPosition;
        if (headPosition != null)
        {
            Dictionary<string, int>.Enumerator enumerator = headPosition.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, int> current11 = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
                    SubItemToken token11 = ProtoWriter.StartSubItem(null, writer);
                    Write(current11, writer);
                    ProtoWriter.EndSubItem(token11, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }

        // HeadHitbox is a single string, written only when non-null.
        string headHitbox = obj.HeadHitbox;
        if (headHitbox != null)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
            ProtoWriter.WriteString(headHitbox, writer);
        }

        // SizeThreshold, the last field, uses the same zero rule as AngleCenter, so a threshold of
        // 0 never appears on the wire.
        float sizeThreshold = obj.SizeThreshold;
        if (sizeThreshold != 0f)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(sizeThreshold, writer);
        }
    }
    #pragma warning restore CS1591
}
