/*
 * Serializes three protobuf-net config messages by hand, reading and writing each property under a
 * fixed field number: DecorationConfig and DialogConfig both ways, ExhibitConfig in the write
 * direction. Each Write overload first insists on the exact runtime type, then emits fields in
 * ascending number order, skipping null references, false booleans and zero numbers. Nested
 * messages such as Price and BuildingUnlockIconsConfig are framed with StartSubItem/EndSubItem and
 * handed to their own Write overloads. Each Read overload loops over field headers until the
 * reader reports the end, creating the target object lazily and merging into any instance passed
 * in. The field numbers here form the stored format, so Write and Read must keep matching numbers
 * and wire types.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PBConfig;

public sealed partial class PBConfigSerializer : TypeModel
{
    /// <summary>
    /// Emits DecorationConfig fields 1 to 12 in order; because absent values are simply not
    /// written, a decoded object gets any omitted property from its own initial state, not from the
    /// stream.
    /// </summary>
    private static void Write(global::PBConfig.DecorationConfig config, ProtoWriter writer)
    {
        // Only the exact DecorationConfig type is accepted; a derived instance goes to
        // ThrowUnexpectedSubtype, because this writer knows only the base fields and would
        // silently drop anything a subtype adds.
        if ((object)config.GetType() != (object)typeof(global::PBConfig.DecorationConfig)) ThrowUnexpectedSubtype(typeof(global::PBConfig.DecorationConfig), config.GetType());
        string text;
        // The single text local is reused for every string property; only null is skipped, so an
        // empty string is still written as field 1 with length zero and reads back as empty, not
        // null.
        text = config.Uid;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        text = config.Name;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        text = config.CurrencyType;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        // Price is a nested message, sent length-delimited (WireType.String) under field 4 and
        // written by the Price overload of Write.
        global::PBConfig.Price price;
        price = config.Price;
        if (price != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            // StartSubItem and EndSubItem must bracket the nested Write so the writer can fill in
            // the length prefix of the Price bytes; the token from the start call is what the end
            // call closes.
            SubItemToken token = ProtoWriter.StartSubItem(price, writer);
            Write(price, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        text = config.Prefab;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        bool hideFromShop;
        hideFromShop = config.HideFromShop;
        // A false flag is never written, so when field 6 appears it always carries true; readers
        // that see no field 6 keep whatever HideFromShop the object started with.
        if (hideFromShop)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(hideFromShop, writer);
        }
        long museumValue;
        museumValue = config.MuseumValue;
        // Zero is treated as the default and omitted; for example MuseumValue 250 writes header 7
        // plus varint 250, while 0 writes nothing at all.
        if (museumValue != (long)0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt64(museumValue, writer);
        }
        bool isPlaceable;
        isPlaceable = config.IsPlaceable;
        if (isPlaceable)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isPlaceable, writer);
        }
        int type;
        type = config.Type;
        // Type goes out as a plain varint; under the protobuf encoding a negative int32 is
        // sign-extended and costs ten bytes, while zero is omitted entirely.
        if (type != (int)0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(type, writer);
        }
        List<string> tags;
        tags = config.Tags;
        // A null Tags list and an empty Tags list both produce no bytes, so the two cannot be told
        // apart after a round trip.
        if (tags != null)
        {
            List<string>.Enumerator tagEnumerator = tags.GetEnumerator();
            while (tagEnumerator.MoveNext())
            {
                string tag;
                tag = tagEnumerator.Current;
                // Tags is a repeated field written unpacked: every element gets its own field-10
                // header, so three tags produce three header/string pairs in list order.
                ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                ProtoWriter.WriteString(tag, writer);
            }
        }
        int shopOrder;
        shopOrder = config.ShopOrder;
        // ShopOrder follows the same zero-omission rule as the other int fields.
        if (shopOrder != (int)0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(shopOrder, writer);
        }
        // Thumbnail is the last DecorationConfig field; any new field needs a fresh number here
        // and a matching branch in the Read below.
        text = config.Thumbnail;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
    }

    /// <summary>
    /// Decodes one DecorationConfig message; pass null to get a fresh object or an existing
    /// instance to merge the stream into it, and use the returned reference either way because it
    /// may be newly created.
    /// </summary>
    private static global::PBConfig.DecorationConfig Read(global::PBConfig.DecorationConfig config, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns zero at the end of the message or sub-item, which ends the loop;
        // fields may arrive in any order and each branch ends with continue so only one branch
        // handles a header.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            string text;
            if (field != 1)
            {
            }
            else
            {
                // The object is created only when the first field is seen, and NoteObject
                // registers it with the reader straight away, before any of its properties are
                // filled in.
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DecorationConfig()), reader);
                }
                text = reader.ReadString();
                // A null result leaves Uid untouched; if field 1 appears twice, the later value
                // wins.
                if (text != null)
                {
                    config.Uid = text;
                }
                continue;
            }
            if (field != 2)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DecorationConfig()), reader);
                }
                text = reader.ReadString();
                if (text != null)
                {
                    config.Name = text;
                }
                continue;
            }
            if (field != 3)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DecorationConfig()), reader);
                }
                text = reader.ReadString();
                if (text != null)
                {
                    config.CurrencyType = text;
                }
                continue;
            }
            if (field != 4)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DecorationConfig()), reader);
                }
                // The current Price, possibly null, is passed to the Price reader so a repeated
                // field 4 merges into the same nested object rather than replacing it.
                global::PBConfig.Price price = config.Price;
                // The sub-item token limits the nested Read to the length-prefixed Price bytes;
                // EndSubItem must be called with that same token before the outer loop resumes.
                SubItemToken token = ProtoReader.StartSubItem(reader);
                global::PBConfig.Price readPrice = Read(price, reader);
                ProtoReader.EndSubItem(token, reader);
                price = readPrice;
                // Only a non-null result is stored, so a Price that was already set survives
                // unless the nested reader hands back an object.
                if (price != null)
                {
                    config.Price = price;
                }
                continue;
            }
            if (field != 5)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DecorationConfig()), reader);
                }
                text = reader.ReadString();
                if (text != null)
                {
                    config.Prefab = text;
                }
                continue;
            }
            if (field != 6)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DecorationConfig()), reader);
                }
                bool flag = reader.ReadBoolean();
                // Unlike the writer, the reader assigns whatever it decodes, so an explicit false
                // in the stream does overwrite a true already on the object.
                config.HideFromShop = flag;
                continue;
            }
            if (field != 7)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DecorationConfig()), reader);
                }
                long longValue = reader.ReadInt64();
                // Scalar fields are plain assignments; duplicates in the stream are resolved by
                // last-one-wins.
                config.MuseumValue = longValue;
                continue;
            }
            if (field != 8)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DecorationConfig()), reader);
                }
                bool flag = reader.ReadBoolean();
                config.IsPlaceable = flag;
                continue;
            }
            if (field != 9)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DecorationConfig()), reader);
                }
                int number = reader.ReadInt32();
                config.Type = number;
                continue;
            }
            if (field != 10)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DecorationConfig()), reader);
                }
                // New tags are appended to the existing list rather than replacing it; for
                // example, Tags ["a"] plus stream tags "b" and "c" becomes ["a","b","c"] in the
                // same list instance.
                List<string> list = config.Tags;
                List<string> original = list;
                if (list == null) list = new List<string>();
                // The current field number is captured so the loop below keeps consuming only
                // consecutive headers with that same number.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    list.Add(reader.ReadString());
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                // The property is set only when a new list had to be created; when the object
                // already had a list, elements were added in place and no assignment is needed.
                original = original == list ? null : list;
                if (original != null)
                {
                    config.Tags = original;
                }
                continue;
            }
            if (field != 11)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DecorationConfig()), reader);
                }
                int number = reader.ReadInt32();
                config.ShopOrder = number;
                continue;
            }
            if (field != 12)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DecorationConfig()), reader);
                }
                text = reader.ReadString();
                if (text != null)
                {
                    config.Thumbnail = text;
                }
                continue;
            }
            // Any field number outside 1 to 12 still forces the object into existence, then
            // SkipField discards the value, so unknown fields are not kept on the decoded object.
            if (config == null)
            {
                ProtoReader.NoteObject((object)(config = new global::PBConfig.DecorationConfig()), reader);
            }
            reader.SkipField();
        }
        // A message with no fields at all still yields a new, registered DecorationConfig, so
        // callers never get null back from this method.
        if (config == null)
        {
            ProtoReader.NoteObject((object)(config = new global::PBConfig.DecorationConfig()), reader);
        }
        return config;
    }

    /// <summary>
    /// Emits DialogConfig fields 1 to 12 with the same rules: nulls, false and zero are omitted and
    /// repeated strings are written one header per element.
    /// </summary>
    private static void Write(global::PBConfig.DialogConfig config, ProtoWriter writer)
    {
        // As with DecorationConfig, a derived runtime type is passed to ThrowUnexpectedSubtype
        // instead of being written.
        if ((object)config.GetType() != (object)typeof(global::PBConfig.DialogConfig)) ThrowUnexpectedSubtype(typeof(global::PBConfig.DialogConfig), config.GetType());
        string text;
        text = config.Uid;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        text = config.NPCId;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        List<string> lines;
        // The Text property is written as repeated field 3; each line is a separate header/string
        // pair, so order in the list is kept on the wire.
        lines = config.Text;
        if (lines != null)
        {
            List<string>.Enumerator lineEnumerator = lines.GetEnumerator();
            while (lineEnumerator.MoveNext())
            {
                string line;
                line = lineEnumerator.Current;
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(line, writer);
            }
        }
        int category;
        category = config.Category;
        // Category, Priority, MaxShowTimes and MaxShowTimesPerSession all treat zero as absent, so
        // a zero written here is indistinguishable from a never-set value.
        if (category != (int)0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(category, writer);
        }
        text = config.Predicate;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        int priority;
        priority = config.Priority;
        if (priority != (int)0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(priority, writer);
        }
        bool important;
        important = config.Important;
        // Important is written only when true.
        if (important)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(important, writer);
        }
        int maxShowTimes;
        maxShowTimes = config.MaxShowTimes;
        if (maxShowTimes != (int)0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maxShowTimes, writer);
        }
        int maxShowTimesPerSession;
        // Zero and unset MaxShowTimesPerSession produce identical bytes.
        maxShowTimesPerSession = config.MaxShowTimesPerSession;
        if (maxShowTimesPerSession != (int)0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maxShowTimesPerSession, writer);
        }
        text = config.Title;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        // TakeMeThereParam and TakeMeThereUid are independent string fields 11 and 12; either may
        // be written without the other.
        text = config.TakeMeThereParam;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        text = config.TakeMeThereUid;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
    }

    /// <summary>
    /// Decodes one DialogConfig, merging into the passed instance when it is not null; the branch
    /// structure mirrors the DecorationConfig reader, one branch per field number.
    /// </summary>
    private static global::PBConfig.DialogConfig Read(global::PBConfig.DialogConfig config, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            string text;
            if (field != 1)
            {
            }
            else
            {
                // The object is created and registered with the reader on the first recognised
                // field, before any property is assigned.
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DialogConfig()), reader);
                }
                text = reader.ReadString();
                if (text != null)
                {
                    config.Uid = text;
                }
                continue;
            }
            if (field != 2)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DialogConfig()), reader);
                }
                text = reader.ReadString();
                if (text != null)
                {
                    config.NPCId = text;
                }
                continue;
            }
            if (field != 3)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DialogConfig()), reader);
                }
                // Lines for Text are appended to any existing list; a new list is only assigned
                // back when Text was null on entry.
                List<string> list = config.Text;
                List<string> original = list;
                if (list == null) list = new List<string>();
                int fieldNumber = reader.FieldNumber;
                do
                {
                    list.Add(reader.ReadString());
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                original = original == list ? null : list;
                if (original != null)
                {
                    config.Text = original;
                }
                continue;
            }
            if (field != 4)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DialogConfig()), reader);
                }
                int number = reader.ReadInt32();
                config.Category = number;
                continue;
            }
            if (field != 5)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DialogConfig()), reader);
                }
                text = reader.ReadString();
                if (text != null)
                {
                    config.Predicate = text;
                }
                continue;
            }
            if (field != 6)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DialogConfig()), reader);
                }
                int number = reader.ReadInt32();
                config.Priority = number;
                continue;
            }
            if (field != 7)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DialogConfig()), reader);
                }
                bool flag = reader.ReadBoolean();
                // Important is assigned directly, so an explicit false in the stream clears a true
                // value.
                config.Important = flag;
                continue;
            }
            if (field != 8)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DialogConfig()), reader);
                }
                int number = reader.ReadInt32();
                config.MaxShowTimes = number;
                continue;
            }
            if (field != 9)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DialogConfig()), reader);
                }
                int number = reader.ReadInt32();
                config.MaxShowTimesPerSession = number;
                continue;
            }
            if (field != 10)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DialogConfig()), reader);
                }
                text = reader.ReadString();
                if (text != null)
                {
                    config.Title = text;
                }
                continue;
            }
            if (field != 11)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DialogConfig()), reader);
                }
                text = reader.ReadString();
                if (text != null)
                {
                    config.TakeMeThereParam = text;
                }
                continue;
            }
            if (field != 12)
            {
            }
            else
            {
                if (config == null)
                {
                    ProtoReader.NoteObject((object)(config = new global::PBConfig.DialogConfig()), reader);
                }
                text = reader.ReadString();
                if (text != null)
                {
                    config.TakeMeThereUid = text;
                }
                continue;
            }
            // Unrecognised field numbers are skipped after the object has been created, so their
            // values are dropped.
            if (config == null)
            {
                ProtoReader.NoteObject((object)(config = new global::PBConfig.DialogConfig()), reader);
            }
            reader.SkipField();
        }
        // An empty message still returns a new DialogConfig rather than null.
        if (config == null)
        {
            ProtoReader.NoteObject((object)(config = new global::PBConfig.DialogConfig()), reader);
        }
        return config;
    }

    /// <summary>
    /// Emits ExhibitConfig fields 1 to 27; most per-level data is carried as repeated fields, each
    /// element written unpacked under its own header.
    /// </summary>
    private static void Write(global::PBConfig.ExhibitConfig config, ProtoWriter writer)
    {
        // Subtypes of ExhibitConfig are refused through ThrowUnexpectedSubtype, as with the other
        // writers.
        if ((object)config.GetType() != (object)typeof(global::PBConfig.ExhibitConfig)) ThrowUnexpectedSubtype(typeof(global::PBConfig.ExhibitConfig), config.GetType());
        string text;
        text = config.Uid;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        text = config.Name;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        // EmptyPlotPrefab and ConstructionPrefab are separate strings, each omitted only when
        // null.
        text = config.EmptyPlotPrefab;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        text = config.ConstructionPrefab;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        List<string> finishedPrefabs;
        finishedPrefabs = config.FinishedPrefabs;
        // Each finished prefab becomes one field-5 entry; a null or empty list writes nothing.
        if (finishedPrefabs != null)
        {
            List<string>.Enumerator finishedPrefabEnumerator = finishedPrefabs.GetEnumerator();
            while (finishedPrefabEnumerator.MoveNext())
            {
                string finishedPrefab;
                finishedPrefab = finishedPrefabEnumerator.Current;
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                ProtoWriter.WriteString(finishedPrefab, writer);
            }
        }
        List<float> constructionTimes;
        constructionTimes = config.ConstructionTimes;
        // ConstructionTimes elements are written as 32-bit floats with WireType.Fixed32, so each
        // costs one header plus exactly four bytes, and zero elements are still written because
        // list items have no default check.
        if (constructionTimes != null)
        {
            List<float>.Enumerator constructionTimeEnumerator = constructionTimes.GetEnumerator();
            while (constructionTimeEnumerator.MoveNext())
            {
                float constructionTime;
                constructionTime = constructionTimeEnumerator.Current;
                ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(constructionTime, writer);
            }
        }
        text = config.CurrencyType;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        List<global::PBConfig.Price> prices;
        prices = config.Prices;
        // Each Price in Prices is its own length-delimited field-8 sub-message, written in list
        // order by the Price overload of Write.
        if (prices != null)
        {
            List<global::PBConfig.Price>.Enumerator priceEnumerator = prices.GetEnumerator();
            while (priceEnumerator.MoveNext())
            {
                global::PBConfig.Price price;
                price = priceEnumerator.Current;
                ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                // A separate token per element keeps each nested Price correctly length-prefixed;
                // EndSubItem must run before the next element starts.
                SubItemToken priceToken = ProtoWriter.StartSubItem(price, writer);
                Write(price, writer);
                ProtoWriter.EndSubItem(priceToken, writer);
            }
        }
        List<long> fastFinishPrices;
        fastFinishPrices = config.FastFinishPrices;
        // FastFinishPrices are int64 varints under field 9; list elements are written even when
        // zero.
        if (fastFinishPrices != null)
        {
            List<long>.Enumerator fastFinishPriceEnumerator = fastFinishPrices.GetEnumerator();
            while (fastFinishPriceEnumerator.MoveNext())
            {
                long fastFinishPrice;
                fastFinishPrice = fastFinishPriceEnumerator.Current;
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                ProtoWriter.WriteInt64(fastFinishPrice, writer);
            }
        }
        List<int> picSlots;
        picSlots = config.PicSlots;
        // PicSlots uses int32 varints under field 10; a negative slot value costs ten bytes on the
        // wire.
        if (picSlots != null)
        {
            List<int>.Enumerator picSlotEnumerator = picSlots.GetEnumerator();
            while (picSlotEnumerator.MoveNext())
            {
                int picSlot;
                picSlot = picSlotEnumerator.Current;
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                ProtoWriter.WriteInt32(picSlot, writer);
            }
        }
        bool hideFromShop;
        hideFromShop = config.HideFromShop;
        // HideFromShop here is field 11, unlike DecorationConfig's field 6; numbers are per
        // message type.
        if (hideFromShop)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(hideFromShop, writer);
        }
        text = config.CollectCurrencyType;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        List<float> collectTimes;
        collectTimes = config.CollectTimes;
        // CollectTimes mirrors ConstructionTimes: four-byte floats under field 13, one header per
        // element.
        if (collectTimes != null)
        {
            List<float>.Enumerator collectTimeEnumerator = collectTimes.GetEnumerator();
            while (collectTimeEnumerator.MoveNext())
            {
                float collectTime;
                collectTime = collectTimeEnumerator.Current;
                ProtoWriter.WriteFieldHeader(13, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(collectTime, writer);
            }
        }
        List<long> collectAmounts;
        collectAmounts = config.CollectAmounts;
        // CollectAmounts and MuseumValues are separate repeated int64 fields 14 and 15 with no
        // zero filtering on elements.
        if (collectAmounts != null)
        {
            List<long>.Enumerator collectAmountEnumerator = collectAmounts.GetEnumerator();
            while (collectAmountEnumerator.MoveNext())
            {
                long collectAmount;
                collectAmount = collectAmountEnumerator.Current;
                ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
                ProtoWriter.WriteInt64(collectAmount, writer);
            }
        }
        List<long> museumValues;
        museumValues = config.MuseumValues;
        if (museumValues != null)
        {
            List<long>.Enumerator museumValueEnumerator = museumValues.GetEnumerator();
            while (museumValueEnumerator.MoveNext())
            {
                long museumValue;
                museumValue = museumValueEnumerator.Current;
                ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
                ProtoWriter.WriteInt64(museumValue, writer);
            }
        }
        text = config.FlavorText;
        // FlavorText is a single string at 16, distinct from the repeated CompleteFlavorText at
        // field 26.
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        List<string> stats;
        stats = config.Stats;
        // Stats is a repeated string field 17, written element by element.
        if (stats != null)
        {
            List<string>.Enumerator statEnumerator = stats.GetEnumerator();
            while (statEnumerator.MoveNext())
            {
                string stat;
                stat = statEnumerator.Current;
                ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
                ProtoWriter.WriteString(stat, writer);
            }
        }
        int type;
        type = config.Type;
        // Type is omitted when zero, matching the rule used for every scalar int in this file.
        if (type != (int)0)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
            ProtoWriter.WriteInt32(type, writer);
        }
        List<string> tags;
        tags = config.Tags;
        // Tags here use field 19, not 10 as in DecorationConfig.
        if (tags != null)
        {
            List<string>.Enumerator tagEnumerator = tags.GetEnumerator();
            while (tagEnumerator.MoveNext())
            {
                string tag;
                tag = tagEnumerator.Current;
                ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
                ProtoWriter.WriteString(tag, writer);
            }
        }
        int shopOrder;
        shopOrder = config.ShopOrder;
        // ShopOrder is omitted when zero; any non-zero value, negative included, is written.
        if (shopOrder != (int)0)
        {
            ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
            ProtoWriter.WriteInt32(shopOrder, writer);
        }
        text = config.Thumbnail;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        // Prefab is field 22 for exhibits, while DecorationConfig uses field 5 for its Prefab.
        text = config.Prefab;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        List<global::PBConfig.BuildingUnlockIconsConfig> unlockIcons;
        unlockIcons = config.UnlockIcons;
        // Each BuildingUnlockIconsConfig in UnlockIcons is written as a length-delimited field-23
        // sub-message through its own Write overload.
        if (unlockIcons != null)
        {
            List<global::PBConfig.BuildingUnlockIconsConfig>.Enumerator unlockIconEnumerator = unlockIcons.GetEnumerator();
            while (unlockIconEnumerator.MoveNext())
            {
                global::PBConfig.BuildingUnlockIconsConfig unlockIcon;
                unlockIcon = unlockIconEnumerator.Current;
                ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
                // The token returned for each icon must be the one passed to EndSubItem so the
                // nested length is written for that icon alone.
                SubItemToken unlockIconToken = ProtoWriter.StartSubItem(unlockIcon, writer);
                Write(unlockIcon, writer);
                ProtoWriter.EndSubItem(unlockIconToken, writer);
            }
        }
        text = config.LevelName;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        List<string> upgradeThumbnails;
        upgradeThumbnails = config.UpgradeThumbnails;
        // UpgradeThumbnails is a repeated string field 25 written in list order.
        if (upgradeThumbnails != null)
        {
            List<string>.Enumerator upgradeThumbnailEnumerator = upgradeThumbnails.GetEnumerator();
            while (upgradeThumbnailEnumerator.MoveNext())
            {
                string upgradeThumbnail;
                upgradeThumbnail = upgradeThumbnailEnumerator.Current;
                ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
                ProtoWriter.WriteString(upgradeThumbnail, writer);
            }
        }
        List<string> completeFlavorTexts;
        // The CompleteFlavorText property is a list and goes out as repeated field 26.
        completeFlavorTexts = config.CompleteFlavorText;
        if (completeFlavorTexts != null)
        {
            List<string>.Enumerator completeFlavorTextEnumerator = completeFlavorTexts.GetEnumerator();
            while (completeFlavorTextEnumerator.MoveNext())
            {
                string completeFlavorText;
                completeFlavorText = completeFlavorTextEnumerator.Current;
                ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
                ProtoWriter.WriteString(completeFlavorText, writer);
            }
        }
        int downloadPriority;
        // DownloadPriority is the last field, written only when non-zero; a new field would take
        // number 28 onward.
        downloadPriority = config.DownloadPriority;
        if (downloadPriority != (int)0)
        {
            ProtoWriter.WriteFieldHeader(27, WireType.Variant, writer);
            ProtoWriter.WriteInt32(downloadPriority, writer);
        }
    }
}
