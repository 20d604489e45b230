/*
 * Deserializes a CollectionConfig from a protobuf stream through protobuf-net's ProtoReader,
 * reading one field header at a time and switching on its number. Single strings, ints and bools
 * are written straight to properties, repeated strings, ints and bools are appended to lists, and
 * repeated SlotConfig and SlotIconsInfo entries and the single AnimalPreviewConfig are read as
 * length-delimited sub-messages by other Read overloads of this class. Each sub-message read is
 * bracketed by StartSubItem and EndSubItem. The target object is created lazily and registered
 * with the reader on first need, so a caller-supplied instance is merged into rather than
 * replaced. Unknown field numbers are skipped, and a non-null object is returned even when the
 * input holds no fields.
 */
using PBConfig;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
public sealed partial class PBConfigSerializer : TypeModel
{
    /// <summary>
    /// Called with an existing obj, it merges: single strings overwrite only when ReadString
    /// returns non-null, scalars always overwrite, and repeated fields append to lists obj already
    /// holds. Called with null, the first field header (or the end of input) causes a new
    /// CollectionConfig to be created. The reader must already be positioned at the start of this
    /// message's fields, either at the top level or just after a StartSubItem made by the caller.
    /// </summary>
    private static CollectionConfig Read(CollectionConfig obj, ProtoReader reader)
    {
      // Holds the current field number, which decides the case below. The cases then rely on the
      // reader's own FieldNumber and WireType for the same header.
      int field;
      // A result of zero or less means the reader has reached the end of its current bounds. For a
      // nested call this is the end of the sub-message, so control returns to the caller's loop
      // without consuming the parent's fields.
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        // Handled numbers are 1 to 17, 21 and 24 to 47. The gaps 18 to 20, 22 and 23, and any
        // number above 47, fall to default and are skipped, so streams carrying extra fields still
        // read.
        switch (field)
        {
          // Each case first creates obj if it is still null, so the object exists before any
          // property is set. NoteObject registers the new instance with the reader.
          case 1:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            // ReadString consumes the whole length-delimited value. The null check lets the
            // property keep its earlier value when nothing usable comes back.
            string str1 = reader.ReadString();
            if (str1 != null)
            {
              // Uid is replaced outright. If field 1 appears twice in one message, the later
              // occurrence wins.
              obj.Uid = str1;
              continue;
            }
            continue;
          case 2:
            // AnimalUid follows the same read-then-assign-if-non-null rule as Uid.
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            string str2 = reader.ReadString();
            if (str2 != null)
            {
              obj.AnimalUid = str2;
              continue;
            }
            continue;
          // Field 3 is a repeated SlotConfig message stored in Slot_1. Each entry on the wire has
          // its own header followed by a length-prefixed body.
          case 3:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            // The list obj already holds is kept in collection1 so that, after reading, the code
            // can tell whether it filled obj's own list or a new one.
            List<SlotConfig> slot1 = obj.Slot_1;
            List<SlotConfig> collection1 = slot1;
            // A new list is created only when obj has none. An existing list is appended to, never
            // cleared.
            if (slot1 == null)
              slot1 = new List<SlotConfig>();
            // The field number is captured so the loop below keeps consuming consecutive entries
            // of this same field without going back to the switch.
            int fieldNumber1 = reader.FieldNumber;
            // A do-while is used because the outer loop has already read the header of the first
            // entry. At least one element is therefore always read here.
            do
            {
              List<SlotConfig> list = slot1;
              // StartSubItem reads the length prefix and limits the reader to this element.
              // Without it, the nested Read would run on into the parent's remaining fields.
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              // Passing null rather than an existing element means each entry is read without
              // anything earlier being handed in for merging.
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              // EndSubItem checks that the element was consumed to its boundary and restores the
              // outer bounds. It must pair with the StartSubItem above before the next header is
              // read.
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber1));
            // Reference equality tells the two cases apart. If the list came from obj it was
            // filled in place, list1 becomes null and nothing is reassigned, while a newly created
            // list is stored. Example: with Slot_1 null and three entries in a row, a new
            // three-item list is assigned; a later, separate run of field 3 re-enters this case,
            // finds that list, appends to it and skips reassignment.
            List<SlotConfig> list1 = (object) collection1 == (object) slot1 ? (List<SlotConfig>) null : slot1;
            if (list1 != null)
            {
              obj.Slot_1 = list1;
              continue;
            }
            continue;
          // Fields 4 to 7 fill Slot_2 to Slot_5, so in this first group the slot index is the
          // field number minus two.
          case 4:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot2 = obj.Slot_2;
            List<SlotConfig> collection2 = slot2;
            if (slot2 == null)
              slot2 = new List<SlotConfig>();
            // TryReadFieldHeader advances only when the next header has this number. Any other
            // header is left pending for ReadFieldHeader at the top of the outer loop, so no field
            // is lost between cases.
            int fieldNumber2 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot2;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber2));
            List<SlotConfig> list2 = (object) collection2 == (object) slot2 ? (List<SlotConfig>) null : slot2;
            if (list2 != null)
            {
              obj.Slot_2 = list2;
              continue;
            }
            continue;
          // Field 5 fills Slot_3 in the same way. Entries of this field separated by other fields
          // arrive as several runs, each run appending to the same list.
          case 5:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot3 = obj.Slot_3;
            List<SlotConfig> collection3 = slot3;
            if (slot3 == null)
              slot3 = new List<SlotConfig>();
            int fieldNumber3 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot3;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber3));
            List<SlotConfig> list3 = (object) collection3 == (object) slot3 ? (List<SlotConfig>) null : slot3;
            if (list3 != null)
            {
              obj.Slot_3 = list3;
              continue;
            }
            continue;
          case 6:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot4 = obj.Slot_4;
            List<SlotConfig> collection4 = slot4;
            // When obj already holds a Slot_4 list, such as when a caller passes a populated
            // object, new entries go after its existing items.
            if (slot4 == null)
              slot4 = new List<SlotConfig>();
            int fieldNumber4 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot4;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber4));
            // Slot_4 is reassigned only when a fresh list was built, which keeps any reference a
            // caller holds to an existing list valid.
            List<SlotConfig> list4 = (object) collection4 == (object) slot4 ? (List<SlotConfig>) null : slot4;
            if (list4 != null)
            {
              obj.Slot_4 = list4;
              continue;
            }
            continue;
          // Field 7 fills Slot_5, the last slot of the first group. Field 8 then breaks the slot
          // sequence.
          case 7:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot5 = obj.Slot_5;
            List<SlotConfig> collection5 = slot5;
            if (slot5 == null)
              slot5 = new List<SlotConfig>();
            int fieldNumber5 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot5;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber5));
            List<SlotConfig> list5 = (object) collection5 == (object) slot5 ? (List<SlotConfig>) null : slot5;
            if (list5 != null)
            {
              obj.Slot_5 = list5;
              continue;
            }
            continue;
          // Field 8 is a single string stored in ExhibitUid. It sits between the slot groups,
          // which is why Slot_6 starts at field 9.
          case 8:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            string str3 = reader.ReadString();
            if (str3 != null)
            {
              obj.ExhibitUid = str3;
              continue;
            }
            continue;
          // Fields 9 to 13 fill Slot_6 to Slot_10, so here the slot index is the field number
          // minus three. For example, field 9 goes to Slot_6.
          case 9:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot6 = obj.Slot_6;
            List<SlotConfig> collection6 = slot6;
            if (slot6 == null)
              slot6 = new List<SlotConfig>();
            int fieldNumber6 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot6;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              // Each SlotConfig read here is still bounded by its own length prefix, so a
              // malformed element cannot consume fields that follow it in the parent.
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber6));
            List<SlotConfig> list6 = (object) collection6 == (object) slot6 ? (List<SlotConfig>) null : slot6;
            if (list6 != null)
            {
              obj.Slot_6 = list6;
              continue;
            }
            continue;
          // Field 10 fills Slot_7, with the same lazy list creation and append rule as the other
          // slot fields.
          case 10:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot7 = obj.Slot_7;
            List<SlotConfig> collection7 = slot7;
            if (slot7 == null)
              slot7 = new List<SlotConfig>();
            int fieldNumber7 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot7;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber7));
            List<SlotConfig> list7 = (object) collection7 == (object) slot7 ? (List<SlotConfig>) null : slot7;
            if (list7 != null)
            {
              obj.Slot_7 = list7;
              continue;
            }
            continue;
          // Field 11 fills Slot_8, and field 12 below fills Slot_9.
          case 11:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot8 = obj.Slot_8;
            List<SlotConfig> collection8 = slot8;
            if (slot8 == null)
              slot8 = new List<SlotConfig>();
            int fieldNumber8 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot8;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber8));
            List<SlotConfig> list8 = (object) collection8 == (object) slot8 ? (List<SlotConfig>) null : slot8;
            if (list8 != null)
            {
              obj.Slot_8 = list8;
              continue;
            }
            continue;
          case 12:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot9 = obj.Slot_9;
            List<SlotConfig> collection9 = slot9;
            if (slot9 == null)
              slot9 = new List<SlotConfig>();
            int fieldNumber9 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot9;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber9));
            List<SlotConfig> list9 = (object) collection9 == (object) slot9 ? (List<SlotConfig>) null : slot9;
            if (list9 != null)
            {
              obj.Slot_9 = list9;
              continue;
            }
            continue;
          // Field 13 fills Slot_10, the last slot before the string and list fields that follow.
          case 13:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot10 = obj.Slot_10;
            List<SlotConfig> collection10 = slot10;
            if (slot10 == null)
              slot10 = new List<SlotConfig>();
            int fieldNumber10 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot10;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber10));
            List<SlotConfig> list10 = (object) collection10 == (object) slot10 ? (List<SlotConfig>) null : slot10;
            if (list10 != null)
            {
              obj.Slot_10 = list10;
              continue;
            }
            continue;
          // Field 14 is a single string stored in Thumbnail, assigned only when ReadString returns
          // non-null.
          case 14:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            string str4 = reader.ReadString();
            if (str4 != null)
            {
              obj.Thumbnail = str4;
              continue;
            }
            continue;
          // Field 15 is a repeated string. Strings cannot use packed encoding, so unlike the int
          // and bool lists there is no wire-type check, and each value carries its own header.
          case 15:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<string> slotThumbnails1 = obj.SlotThumbnails;
            List<string> collection11 = slotThumbnails1;
            if (slotThumbnails1 == null)
              slotThumbnails1 = new List<string>();
            int fieldNumber11 = reader.FieldNumber;
            // Values are added exactly as ReadString returns them. Unlike the single-string
            // fields, there is no null filter here.
            do
              slotThumbnails1.Add(reader.ReadString());
            while (reader.TryReadFieldHeader(fieldNumber11));
            // The list is stored on obj only when it was created in this case, matching the slot
            // lists.
            List<string> list11 = (object) collection11 == (object) slotThumbnails1 ? (List<string>) null : slotThumbnails1;
            if (list11 != null)
            {
              obj.SlotThumbnails = list11;
              continue;
            }
            continue;
          // Field 16 is a single string stored in Facts.
          case 16:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            string str5 = reader.ReadString();
            if (str5 != null)
            {
              obj.Facts = str5;
              continue;
            }
            continue;
          // Field 17 is a single string stored in Description. After it, numbers 18 to 20 are not
          // handled and go to default.
          case 17:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            string str6 = reader.ReadString();
            if (str6 != null)
            {
              obj.Description = str6;
              continue;
            }
            continue;
          // Field 21 is a repeated string list, SlotTitles, read one header per value.
          case 21:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<string> slotTitles1 = obj.SlotTitles;
            List<string> collection12 = slotTitles1;
            if (slotTitles1 == null)
              slotTitles1 = new List<string>();
            int fieldNumber12 = reader.FieldNumber;
            do
              slotTitles1.Add(reader.ReadString());
            while (reader.TryReadFieldHeader(fieldNumber12));
            List<string> list12 = (object) collection12 == (object) slotTitles1 ? (List<string>) null : slotTitles1;
            if (list12 != null)
            {
              obj.SlotTitles = list12;
              continue;
            }
            continue;
          // Field 24 fills SlotDescriptions the same way. Fields 22 and 23 are skipped by default.
          case 24:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<string> slotDescriptions1 = obj.SlotDescriptions;
            List<string> collection13 = slotDescriptions1;
            if (slotDescriptions1 == null)
              slotDescriptions1 = new List<string>();
            int fieldNumber13 = reader.FieldNumber;
            do
              slotDescriptions1.Add(reader.ReadString());
            while (reader.TryReadFieldHeader(fieldNumber13));
            List<string> list13 = (object) collection13 == (object) slotDescriptions1 ? (List<string>) null : slotDescriptions1;
            if (list13 != null)
            {
              obj.SlotDescriptions = list13;
              continue;
            }
            continue;
          // Field 25 fills SlotLockThumbnails, appending to any list obj already holds.
          case 25:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<string> slotLockThumbnails1 = obj.SlotLockThumbnails;
            List<string> collection14 = slotLockThumbnails1;
            if (slotLockThumbnails1 == null)
              slotLockThumbnails1 = new List<string>();
            int fieldNumber14 = reader.FieldNumber;
            do
              slotLockThumbnails1.Add(reader.ReadString());
            while (reader.TryReadFieldHeader(fieldNumber14));
            List<string> list14 = (object) collection14 == (object) slotLockThumbnails1 ? (List<string>) null : slotLockThumbnails1;
            if (list14 != null)
            {
              obj.SlotLockThumbnails = list14;
              continue;
            }
            continue;
          // Field 26 is a single Int32.
          case 26:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            int int32_1 = reader.ReadInt32();
            // Scalars are assigned without a check, so a value present on the wire always
            // overwrites Order, including a zero.
            obj.Order = int32_1;
            continue;
          // Field 27 is a repeated Int32 list that may be encoded either packed or unpacked.
          case 27:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<int> masteryXpValues1 = obj.SlotMasteryXPValues;
            List<int> collection15 = masteryXpValues1;
            if (masteryXpValues1 == null)
              masteryXpValues1 = new List<int>();
            // A wire type other than length-delimited means unpacked encoding, with one varint per
            // header, so the same do-while pattern as the message lists applies.
            if (reader.WireType != WireType.String)
            {
              int fieldNumber15 = reader.FieldNumber;
              do
                masteryXpValues1.Add(reader.ReadInt32());
              while (reader.TryReadFieldHeader(fieldNumber15));
            }
            else
            {
              // A length-delimited wire type means packed encoding: a single header followed by a
              // block of varints. StartSubItem bounds the reader to that block.
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              // HasSubValue reports whether bytes remain in the block. Example: a block holding
              // three varints adds three items, and the loop stops at the block's end.
              while (ProtoReader.HasSubValue(WireType.Variant, reader))
                masteryXpValues1.Add(reader.ReadInt32());
              // EndSubItem closes the packed block so the next ReadFieldHeader starts after it.
              ProtoReader.EndSubItem(subItemToken, reader);
            }
            // The list is assigned only when it was newly created, the same reference test as the
            // other repeated fields.
            List<int> list15 = (object) collection15 == (object) masteryXpValues1 ? (List<int>) null : masteryXpValues1;
            if (list15 != null)
            {
              obj.SlotMasteryXPValues = list15;
              continue;
            }
            continue;
          // Field 28 is one AnimalPreviewConfig sub-message, not a list.
          case 28:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            // Unlike the slot entries, the existing Preview is passed to the nested Read instead
            // of null, so a previously held preview is given to it.
            AnimalPreviewConfig preview = obj.Preview;
            SubItemToken subItemToken1 = ProtoReader.StartSubItem(reader);
            AnimalPreviewConfig animalPreviewConfig = Read(preview, reader);
            ProtoReader.EndSubItem(subItemToken1, reader);
            AnimalPreviewConfig animalPreviewConfig1 = animalPreviewConfig;
            // A null result leaves obj.Preview as it was, and a non-null result replaces it.
            if (animalPreviewConfig1 != null)
            {
              obj.Preview = animalPreviewConfig1;
              continue;
            }
            continue;
          // Field 29 fills SlotPictureSellPrices with the same packed-or-unpacked branch as field
          // 27.
          case 29:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<int> pictureSellPrices1 = obj.SlotPictureSellPrices;
            List<int> collection16 = pictureSellPrices1;
            if (pictureSellPrices1 == null)
              pictureSellPrices1 = new List<int>();
            // Both forms can appear for the same field across separate runs in one stream. Each
            // run re-enters this case and appends to the same list.
            if (reader.WireType != WireType.String)
            {
              int fieldNumber16 = reader.FieldNumber;
              do
                pictureSellPrices1.Add(reader.ReadInt32());
              while (reader.TryReadFieldHeader(fieldNumber16));
            }
            else
            {
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              while (ProtoReader.HasSubValue(WireType.Variant, reader))
                pictureSellPrices1.Add(reader.ReadInt32());
              ProtoReader.EndSubItem(subItemToken, reader);
            }
            List<int> list16 = (object) collection16 == (object) pictureSellPrices1 ? (List<int>) null : pictureSellPrices1;
            if (list16 != null)
            {
              obj.SlotPictureSellPrices = list16;
              continue;
            }
            continue;
          // Field 30 fills SlotMasteryMVValues with the same dual encoding handling.
          case 30:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<int> masteryMvValues1 = obj.SlotMasteryMVValues;
            List<int> collection17 = masteryMvValues1;
            if (masteryMvValues1 == null)
              masteryMvValues1 = new List<int>();
            if (reader.WireType != WireType.String)
            {
              int fieldNumber17 = reader.FieldNumber;
              do
                masteryMvValues1.Add(reader.ReadInt32());
              while (reader.TryReadFieldHeader(fieldNumber17));
            }
            else
            {
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              while (ProtoReader.HasSubValue(WireType.Variant, reader))
                masteryMvValues1.Add(reader.ReadInt32());
              ProtoReader.EndSubItem(subItemToken, reader);
            }
            List<int> list17 = (object) collection17 == (object) masteryMvValues1 ? (List<int>) null : masteryMvValues1;
            if (list17 != null)
            {
              obj.SlotMasteryMVValues = list17;
              continue;
            }
            continue;
          // Field 31 is a repeated SlotIconsInfo message. Each entry is read through its own
          // bounded sub-item, like the SlotConfig entries.
          case 31:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotIconsInfo> slotIcons1 = obj.SlotIcons;
            List<SlotIconsInfo> collection18 = slotIcons1;
            if (slotIcons1 == null)
              slotIcons1 = new List<SlotIconsInfo>();
            int fieldNumber18 = reader.FieldNumber;
            do
            {
              List<SlotIconsInfo> list = slotIcons1;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              // Null is passed so each SlotIconsInfo entry is read without an earlier instance
              // being handed in.
              SlotIconsInfo slotIconsInfo = Read((SlotIconsInfo) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotIconsInfo);
            }
            while (reader.TryReadFieldHeader(fieldNumber18));
            List<SlotIconsInfo> list18 = (object) collection18 == (object) slotIcons1 ? (List<SlotIconsInfo>) null : slotIcons1;
            if (list18 != null)
            {
              obj.SlotIcons = list18;
              continue;
            }
            continue;
          // Fields 32 to 41 fill Slot_11 to Slot_20, so the offset changes again. For example,
          // field 32 goes to Slot_11 and field 41 to Slot_20, giving the field number minus
          // twenty-one.
          case 32:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot11 = obj.Slot_11;
            List<SlotConfig> collection19 = slot11;
            if (slot11 == null)
              slot11 = new List<SlotConfig>();
            int fieldNumber19 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot11;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber19));
            List<SlotConfig> list19 = (object) collection19 == (object) slot11 ? (List<SlotConfig>) null : slot11;
            if (list19 != null)
            {
              obj.Slot_11 = list19;
              continue;
            }
            continue;
          case 33:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot12 = obj.Slot_12;
            List<SlotConfig> collection20 = slot12;
            if (slot12 == null)
              slot12 = new List<SlotConfig>();
            int fieldNumber20 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot12;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              // As in every slot case, the element is added only after EndSubItem succeeds, so a
              // failure inside it throws before a partial entry reaches the list.
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber20));
            List<SlotConfig> list20 = (object) collection20 == (object) slot12 ? (List<SlotConfig>) null : slot12;
            if (list20 != null)
            {
              obj.Slot_12 = list20;
              continue;
            }
            continue;
          case 34:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot13 = obj.Slot_13;
            List<SlotConfig> collection21 = slot13;
            if (slot13 == null)
              slot13 = new List<SlotConfig>();
            int fieldNumber21 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot13;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber21));
            List<SlotConfig> list21 = (object) collection21 == (object) slot13 ? (List<SlotConfig>) null : slot13;
            if (list21 != null)
            {
              obj.Slot_13 = list21;
              continue;
            }
            continue;
          case 35:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot14 = obj.Slot_14;
            List<SlotConfig> collection22 = slot14;
            if (slot14 == null)
              slot14 = new List<SlotConfig>();
            int fieldNumber22 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot14;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber22));
            List<SlotConfig> list22 = (object) collection22 == (object) slot14 ? (List<SlotConfig>) null : slot14;
            if (list22 != null)
            {
              obj.Slot_14 = list22;
              continue;
            }
            continue;
          // Field 36 fills Slot_15.
          case 36:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot15 = obj.Slot_15;
            List<SlotConfig> collection23 = slot15;
            if (slot15 == null)
              slot15 = new List<SlotConfig>();
            int fieldNumber23 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot15;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber23));
            List<SlotConfig> list23 = (object) collection23 == (object) slot15 ? (List<SlotConfig>) null : slot15;
            if (list23 != null)
            {
              obj.Slot_15 = list23;
              continue;
            }
            continue;
          case 37:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot16 = obj.Slot_16;
            List<SlotConfig> collection24 = slot16;
            if (slot16 == null)
              slot16 = new List<SlotConfig>();
            int fieldNumber24 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot16;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber24));
            List<SlotConfig> list24 = (object) collection24 == (object) slot16 ? (List<SlotConfig>) null : slot16;
            if (list24 != null)
            {
              obj.Slot_16 = list24;
              continue;
            }
            continue;
          // Field 38 fills Slot_17.
          case 38:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot17 = obj.Slot_17;
            List<SlotConfig> collection25 = slot17;
            if (slot17 == null)
              slot17 = new List<SlotConfig>();
            int fieldNumber25 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot17;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber25));
            List<SlotConfig> list25 = (object) collection25 == (object) slot17 ? (List<SlotConfig>) null : slot17;
            if (list25 != null)
            {
              obj.Slot_17 = list25;
              continue;
            }
            continue;
          case 39:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot18 = obj.Slot_18;
            List<SlotConfig> collection26 = slot18;
            if (slot18 == null)
              slot18 = new List<SlotConfig>();
            int fieldNumber26 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot18;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber26));
            List<SlotConfig> list26 = (object) collection26 == (object) slot18 ? (List<SlotConfig>) null : slot18;
            if (list26 != null)
            {
              obj.Slot_18 = list26;
              continue;
            }
            continue;
          // Field 40 fills Slot_19, and field 41 below fills Slot_20, the last slot field.
          case 40:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot19 = obj.Slot_19;
            List<SlotConfig> collection27 = slot19;
            if (slot19 == null)
              slot19 = new List<SlotConfig>();
            int fieldNumber27 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot19;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber27));
            List<SlotConfig> list27 = (object) collection27 == (object) slot19 ? (List<SlotConfig>) null : slot19;
            if (list27 != null)
            {
              obj.Slot_19 = list27;
              continue;
            }
            continue;
          case 41:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<SlotConfig> slot20 = obj.Slot_20;
            List<SlotConfig> collection28 = slot20;
            if (slot20 == null)
              slot20 = new List<SlotConfig>();
            int fieldNumber28 = reader.FieldNumber;
            do
            {
              List<SlotConfig> list = slot20;
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              SlotConfig slotConfig = Read((SlotConfig) null, reader);
              ProtoReader.EndSubItem(subItemToken, reader);
              list.Add(slotConfig);
            }
            while (reader.TryReadFieldHeader(fieldNumber28));
            List<SlotConfig> list28 = (object) collection28 == (object) slot20 ? (List<SlotConfig>) null : slot20;
            if (list28 != null)
            {
              obj.Slot_20 = list28;
              continue;
            }
            continue;
          // Field 42 is a repeated string list, SlotLevelUids, with one header per value and no
          // packed form.
          case 42:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<string> slotLevelUids1 = obj.SlotLevelUids;
            List<string> collection29 = slotLevelUids1;
            if (slotLevelUids1 == null)
              slotLevelUids1 = new List<string>();
            int fieldNumber29 = reader.FieldNumber;
            do
              slotLevelUids1.Add(reader.ReadString());
            while (reader.TryReadFieldHeader(fieldNumber29));
            List<string> list29 = (object) collection29 == (object) slotLevelUids1 ? (List<string>) null : slotLevelUids1;
            if (list29 != null)
            {
              obj.SlotLevelUids = list29;
              continue;
            }
            continue;
          // Field 43 fills SlotXPValues. Either an unpacked run or a packed block is accepted.
          case 43:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<int> slotxpValues1 = obj.SlotXPValues;
            List<int> collection30 = slotxpValues1;
            if (slotxpValues1 == null)
              slotxpValues1 = new List<int>();
            if (reader.WireType != WireType.String)
            {
              int fieldNumber30 = reader.FieldNumber;
              do
                slotxpValues1.Add(reader.ReadInt32());
              while (reader.TryReadFieldHeader(fieldNumber30));
            }
            else
            {
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              while (ProtoReader.HasSubValue(WireType.Variant, reader))
                slotxpValues1.Add(reader.ReadInt32());
              ProtoReader.EndSubItem(subItemToken, reader);
            }
            List<int> list30 = (object) collection30 == (object) slotxpValues1 ? (List<int>) null : slotxpValues1;
            if (list30 != null)
            {
              obj.SlotXPValues = list30;
              continue;
            }
            continue;
          // Field 44 fills SlotMVValues in the same way as field 43.
          case 44:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<int> slotmvValues1 = obj.SlotMVValues;
            List<int> collection31 = slotmvValues1;
            if (slotmvValues1 == null)
              slotmvValues1 = new List<int>();
            if (reader.WireType != WireType.String)
            {
              int fieldNumber31 = reader.FieldNumber;
              do
                slotmvValues1.Add(reader.ReadInt32());
              while (reader.TryReadFieldHeader(fieldNumber31));
            }
            else
            {
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              while (ProtoReader.HasSubValue(WireType.Variant, reader))
                slotmvValues1.Add(reader.ReadInt32());
              ProtoReader.EndSubItem(subItemToken, reader);
            }
            List<int> list31 = (object) collection31 == (object) slotmvValues1 ? (List<int>) null : slotmvValues1;
            if (list31 != null)
            {
              obj.SlotMVValues = list31;
              continue;
            }
            continue;
          // Field 45 is a repeated bool, which can also be packed, since bools are varints on the
          // wire.
          case 45:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<bool> hiddenSlots1 = obj.HiddenSlots;
            List<bool> collection32 = hiddenSlots1;
            if (hiddenSlots1 == null)
              hiddenSlots1 = new List<bool>();
            if (reader.WireType != WireType.String)
            {
              int fieldNumber32 = reader.FieldNumber;
              do
                hiddenSlots1.Add(reader.ReadBoolean());
              while (reader.TryReadFieldHeader(fieldNumber32));
            }
            else
            {
              SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
              // In packed form each varint in the block becomes one bool through ReadBoolean,
              // until HasSubValue finds the block exhausted.
              while (ProtoReader.HasSubValue(WireType.Variant, reader))
                hiddenSlots1.Add(reader.ReadBoolean());
              ProtoReader.EndSubItem(subItemToken, reader);
            }
            List<bool> list32 = (object) collection32 == (object) hiddenSlots1 ? (List<bool>) null : hiddenSlots1;
            if (list32 != null)
            {
              obj.HiddenSlots = list32;
              continue;
            }
            continue;
          // Field 46 is a single bool.
          case 46:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            bool flag = reader.ReadBoolean();
            // Hidden is overwritten on every occurrence, so the last one in the stream wins.
            obj.Hidden = flag;
            continue;
          // Field 47 fills LegendaryThumbnails, the last handled field number.
          case 47:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            List<string> legendaryThumbnails1 = obj.LegendaryThumbnails;
            List<string> collection33 = legendaryThumbnails1;
            if (legendaryThumbnails1 == null)
              legendaryThumbnails1 = new List<string>();
            int fieldNumber33 = reader.FieldNumber;
            do
              legendaryThumbnails1.Add(reader.ReadString());
            while (reader.TryReadFieldHeader(fieldNumber33));
            List<string> list33 = (object) collection33 == (object) legendaryThumbnails1 ? (List<string>) null : legendaryThumbnails1;
            if (list33 != null)
            {
              obj.LegendaryThumbnails = list33;
              continue;
            }
            continue;
          // Even for an unknown field the object is created first, so a message containing only
          // unrecognized fields still yields a registered instance.
          default:
            if (obj == null)
              ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
            // SkipField consumes the unknown value according to its wire type, keeping the reader
            // aligned for the next header.
            reader.SkipField();
            continue;
        }
      }
      // This covers input with no fields at all, such as an empty top-level stream or a
      // zero-length sub-message, so callers never receive null.
      if (obj == null)
        ProtoReader.NoteObject((object) (obj = new CollectionConfig()), reader);
      return obj;
    }
}
