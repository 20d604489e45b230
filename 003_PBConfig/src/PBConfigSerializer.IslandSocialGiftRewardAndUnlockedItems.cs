/*
 * Converts four config record types to and from the protobuf wire format through paired static
 * Write and Read overloads on a partial TypeModel; the overload is picked by parameter type, and
 * nested values (the unlock price, the resource map entries) go to the matching overload of this
 * class. Each Write emits only fields holding non-default values, one tag per field number. Each
 * Read loops over field headers until the reader reports the end of the current message, creating
 * the target object lazily and registering it with the reader. Reads merge into the object passed
 * in: scalars are overwritten, repeated fields and maps are appended to, and unknown fields are
 * skipped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class PBConfigSerializer : TypeModel {
  /// <summary>
  /// Writes an IslandConfig's fields in field-number order; the caller must already have opened the
  /// enclosing message or sub-item, since only field headers and values are emitted here.
  /// </summary>
  private static void Write(PBConfig.IslandConfig config, ProtoWriter writer) {
    // Only the exact type is accepted; a subclass instance is rejected before anything is written,
    // because its extra data would have no field numbers here.
    if (config.GetType() != typeof(PBConfig.IslandConfig)) {
      TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.IslandConfig), config.GetType());
    }
    {
      // A null string is omitted entirely, so a reader leaves the property at whatever it held
      // before.
      string value = config.Uid;
      if (value != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      string value = config.Name;
      if (value != null) {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      // Zero is the protobuf default and is not written; a Price of 0 and a missing field read
      // back the same. Field 3 as a varint has tag byte (3 << 3) | 0 = 0x18, and a negative int64
      // takes ten bytes.
      long value = config.Price;
      if (value != 0) {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt64(value, writer);
      }
    }
    {
      int value = config.Order;
      if (value != 0) {
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value, writer);
      }
    }
    {
      int value = config.PlayerXP;
      if (value != 0) {
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value, writer);
      }
    }
    {
      string value = config.ExhibitId;
      if (value != null) {
        ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      // The nested Price goes out as a length-prefixed sub-message under field 7 (tag byte (7 <<
      // 3) | 2 = 0x3A), encoded by the Price overload of Write.
      PBConfig.Price value = config.UnlockPrice;
      if (value != null) {
        ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
        // StartSubItem and EndSubItem must pair around the nested Write so the reader can find
        // where the nested message's length ends.
        SubItemToken token = ProtoWriter.StartSubItem(value, writer);
        Write(value, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }
    {
      // A float is compared with 0, so both 0.0 and -0.0 are skipped, while NaN is unequal to 0
      // and is written as four Fixed32 bytes.
      float value = config.UnlockDuration;
      if (value != 0) {
        ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(value, writer);
      }
    }
  }
  /// <summary>
  /// Returns the passed config updated from the stream, or a fresh one when config is null; a null
  /// config only becomes an object once the first header arrives or the stream ends.
  /// </summary>
  private static PBConfig.IslandConfig Read(PBConfig.IslandConfig config, ProtoReader reader) {
    int field;
    // ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the loop; each
    // case ends in continue so only unmatched field numbers fall through to the skip below.
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
      case 1:
        // The object is created on first use and passed to NoteObject so the reader can register
        // it for any reference tracking before its fields are filled.
        if (config == null) {
          PBConfig.IslandConfig created = new PBConfig.IslandConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          // Only a non-null result replaces the current value, so an existing Uid is never cleared
          // here.
          string text = reader.ReadString();
          if (text != null) {
            config.Uid = text;
          }
        }
        continue;
      case 2:
        if (config == null) {
          PBConfig.IslandConfig created = new PBConfig.IslandConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          string text = reader.ReadString();
          if (text != null) {
            config.Name = text;
          }
        }
        continue;
      case 3:
        if (config == null) {
          PBConfig.IslandConfig created = new PBConfig.IslandConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          // When field 3 occurs more than once, the last value read wins, as protobuf requires for
          // scalars.
          config.Price = reader.ReadInt64();
        }
        continue;
      case 4:
        if (config == null) {
          PBConfig.IslandConfig created = new PBConfig.IslandConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          config.Order = reader.ReadInt32();
        }
        continue;
      case 5:
        if (config == null) {
          PBConfig.IslandConfig created = new PBConfig.IslandConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          config.PlayerXP = reader.ReadInt32();
        }
        continue;
      case 6:
        if (config == null) {
          PBConfig.IslandConfig created = new PBConfig.IslandConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          string text = reader.ReadString();
          if (text != null) {
            config.ExhibitId = text;
          }
        }
        continue;
      case 7:
        if (config == null) {
          PBConfig.IslandConfig created = new PBConfig.IslandConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          // The current UnlockPrice is handed to the Price reader so a repeated field 7 merges
          // into the existing object instead of replacing it.
          PBConfig.Price existing = config.UnlockPrice;
          SubItemToken token = ProtoReader.StartSubItem(reader);
          PBConfig.Price loaded = Read(existing, reader);
          ProtoReader.EndSubItem(token, reader);
          PBConfig.Price price = loaded;
          // The nested read normally returns the existing or a new Price; the property is set only
          // when a non-null result comes back.
          if (price != null) {
            config.UnlockPrice = price;
          }
        }
        continue;
      case 8:
        if (config == null) {
          PBConfig.IslandConfig created = new PBConfig.IslandConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          // Field 8 was written as Fixed32, and ReadSingle decodes those four bytes as a float.
          config.UnlockDuration = reader.ReadSingle();
        }
        continue;
      }
      // Unknown field numbers still cause the object to be created, so a message holding only
      // unknown fields yields a non-null config, and SkipField then steps over the value by its
      // wire type.
      if (config == null) {
        PBConfig.IslandConfig created = new PBConfig.IslandConfig();
        ProtoReader.NoteObject(created, reader);
        config = created;
      }
      reader.SkipField();
    }
    // An empty message still produces a registered, default-valued IslandConfig rather than null.
    if (config == null) {
      PBConfig.IslandConfig created = new PBConfig.IslandConfig();
      ProtoReader.NoteObject(created, reader);
      config = created;
    }
    return config;
  }
  /// <summary>
  /// Writes a SocialGiftRewardConfig: each scalar weight is skipped at zero, and each list is
  /// written element by element with the field number repeated.
  /// </summary>
  private static void Write(PBConfig.SocialGiftRewardConfig config, ProtoWriter writer) {
    if (config.GetType() != typeof(PBConfig.SocialGiftRewardConfig)) {
      TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.SocialGiftRewardConfig), config.GetType());
    }
    {
      string value = config.Uid;
      if (value != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      int value = config.PlayerLevel;
      if (value != 0) {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value, writer);
      }
    }
    {
      int value = config.RegularWeight;
      if (value != 0) {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value, writer);
      }
    }
    {
      // Repeated fields are written unpacked, one tag per element: a Regular list of [5, 7]
      // becomes 0x20 5 0x20 7. A null or empty list writes nothing, so neither can be told apart
      // on reading.
      List<long> value = config.Regular;
      if (value != null) {
        foreach (long item in value) {
          ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
          ProtoWriter.WriteInt64(item, writer);
        }
      }
    }
    {
      int value = config.PremiumWeight;
      if (value != 0) {
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value, writer);
      }
    }
    {
      List<long> value = config.Premium;
      if (value != null) {
        foreach (long item in value) {
          ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
          ProtoWriter.WriteInt64(item, writer);
        }
      }
    }
    {
      int value = config.TicketsWeight;
      if (value != 0) {
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value, writer);
      }
    }
    {
      List<int> value = config.Tickets;
      if (value != null) {
        foreach (int item in value) {
          ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
          ProtoWriter.WriteInt32(item, writer);
        }
      }
    }
    {
      int value = config.ResourceWeight;
      if (value != 0) {
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value, writer);
      }
    }
    {
      // Each map entry becomes its own length-prefixed sub-message under field 10, encoded by the
      // KeyValuePair overload of Write; iteration follows the dictionary's own enumeration order.
      Dictionary<string, int> value = config.ResourceChances;
      if (value != null) {
        foreach (KeyValuePair<string, int> item in value) {
          ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
          // No object is supplied to StartSubItem here, since the entry is a struct that cannot be
          // reference-tracked.
          SubItemToken token = ProtoWriter.StartSubItem(null, writer);
          Write(item, writer);
          ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
    {
      List<long> value = config.ResourceAmount;
      if (value != null) {
        foreach (long item in value) {
          ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
          ProtoWriter.WriteInt64(item, writer);
        }
      }
    }
    {
      int value = config.SocialKeysWeight;
      if (value != 0) {
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value, writer);
      }
    }
    {
      List<long> value = config.SocialKeys;
      if (value != null) {
        foreach (long item in value) {
          ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
          ProtoWriter.WriteInt64(item, writer);
        }
      }
    }
    {
      int value = config.EmptyWeight;
      if (value != 0) {
        ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value, writer);
      }
    }
    {
      int value = config.ExhibitLevel;
      if (value != 0) {
        ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value, writer);
      }
    }
  }
  /// <summary>
  /// Reads a SocialGiftRewardConfig with the same lazy creation and merge rules as the island
  /// reader; the list cases accept both packed and unpacked encodings even though the writer above
  /// emits only unpacked.
  /// </summary>
  private static PBConfig.SocialGiftRewardConfig Read(PBConfig.SocialGiftRewardConfig config, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
      case 1:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          string text = reader.ReadString();
          if (text != null) {
            config.Uid = text;
          }
        }
        continue;
      case 2:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          // Each scalar read overwrites the property, so a duplicated field leaves only its last
          // value.
          config.PlayerLevel = reader.ReadInt32();
        }
        continue;
      case 3:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          config.RegularWeight = reader.ReadInt32();
        }
        continue;
      case 4:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          // An existing Regular list is appended to, not replaced, so reading into a populated
          // object adds the new values after the old ones.
          List<long> list = config.Regular;
          List<long> original = list;
          if (list == null) {
            list = new List<long>();
          }
          // A length-delimited header means the values are packed into one block; any other wire
          // type means a single unpacked element.
          if (reader.WireType != WireType.String) {
            // The field number is kept so that TryReadFieldHeader can consume the next header only
            // if it repeats field 4. For 0x20 5 0x20 7 this reads 5, matches the second tag and
            // reads 7, then stops at a different tag and leaves it to the outer loop.
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadInt64());
            } while (reader.TryReadFieldHeader(fieldNumber));
          } else {
            // For packed data, HasSubValue reports more varints until the block's length is used
            // up, and EndSubItem then returns the reader to the parent message.
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
              list.Add(reader.ReadInt64());
            }
            ProtoReader.EndSubItem(token, reader);
          }
          // The property is assigned only when a new list had to be created; if the existing list
          // was filled in place, it already holds the values.
          original = original == list ? null : list;
          if (original != null) {
            config.Regular = original;
          }
        }
        continue;
      case 5:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          config.PremiumWeight = reader.ReadInt32();
        }
        continue;
      case 6:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          List<long> list = config.Premium;
          List<long> original = list;
          if (list == null) {
            list = new List<long>();
          }
          if (reader.WireType != WireType.String) {
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadInt64());
            } while (reader.TryReadFieldHeader(fieldNumber));
          } else {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
              list.Add(reader.ReadInt64());
            }
            ProtoReader.EndSubItem(token, reader);
          }
          original = original == list ? null : list;
          if (original != null) {
            config.Premium = original;
          }
        }
        continue;
      case 7:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          config.TicketsWeight = reader.ReadInt32();
        }
        continue;
      case 8:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          // Tickets follows the same packed-or-unpacked logic as the long lists, but decodes each
          // varint with ReadInt32.
          List<int> list = config.Tickets;
          List<int> original = list;
          if (list == null) {
            list = new List<int>();
          }
          if (reader.WireType != WireType.String) {
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadInt32());
            } while (reader.TryReadFieldHeader(fieldNumber));
          } else {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
              list.Add(reader.ReadInt32());
            }
            ProtoReader.EndSubItem(token, reader);
          }
          original = original == list ? null : list;
          if (original != null) {
            config.Tickets = original;
          }
        }
        continue;
      case 9:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          config.ResourceWeight = reader.ReadInt32();
        }
        continue;
      case 10:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          // Map entries are added to the existing dictionary when there is one; otherwise a new
          // dictionary is built and assigned after the loop.
          Dictionary<string, int> map = config.ResourceChances;
          Dictionary<string, int> original = map;
          if (map == null) {
            map = new Dictionary<string, int>();
          }
          {
            // Consecutive field-10 headers are consumed in this one loop, each starting its own
            // sub-item for one key/value entry.
            int fieldNumber = reader.FieldNumber;
            do {
              var target = map;
              // Each entry starts from a default pair, so a key or value missing from the
              // sub-message keeps its default in the decoded entry.
              KeyValuePair<string, int> empty = default(KeyValuePair<string, int>);
              KeyValuePair<string, int> pair = empty;
              SubItemToken token = ProtoReader.StartSubItem(reader);
              // Entries go in through the ICollection Add of Dictionary, which throws
              // ArgumentException when a key is already present, whether from earlier in the
              // stream or from a previously populated map.
              KeyValuePair<string, int> entry = Read(pair, reader);
              ProtoReader.EndSubItem(token, reader);
              ((ICollection<KeyValuePair<string, int>>)target).Add(entry);
            } while (reader.TryReadFieldHeader(fieldNumber));
          }
          // As with the lists, the property is set only when the dictionary was newly created
          // here.
          original = original == map ? null : map;
          if (original != null) {
            config.ResourceChances = original;
          }
        }
        continue;
      case 11:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          List<long> list = config.ResourceAmount;
          List<long> original = list;
          if (list == null) {
            list = new List<long>();
          }
          if (reader.WireType != WireType.String) {
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadInt64());
            } while (reader.TryReadFieldHeader(fieldNumber));
          } else {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
              list.Add(reader.ReadInt64());
            }
            ProtoReader.EndSubItem(token, reader);
          }
          original = original == list ? null : list;
          if (original != null) {
            config.ResourceAmount = original;
          }
        }
        continue;
      case 12:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          config.SocialKeysWeight = reader.ReadInt32();
        }
        continue;
      case 13:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          List<long> list = config.SocialKeys;
          List<long> original = list;
          if (list == null) {
            list = new List<long>();
          }
          if (reader.WireType != WireType.String) {
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadInt64());
            } while (reader.TryReadFieldHeader(fieldNumber));
          } else {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
              list.Add(reader.ReadInt64());
            }
            ProtoReader.EndSubItem(token, reader);
          }
          original = original == list ? null : list;
          if (original != null) {
            config.SocialKeys = original;
          }
        }
        continue;
      case 14:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          config.EmptyWeight = reader.ReadInt32();
        }
        continue;
      case 15:
        if (config == null) {
          PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          config.ExhibitLevel = reader.ReadInt32();
        }
        continue;
      }
      if (config == null) {
        PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
        ProtoReader.NoteObject(created, reader);
        config = created;
      }
      reader.SkipField();
    }
    if (config == null) {
      PBConfig.SocialGiftRewardConfig created = new PBConfig.SocialGiftRewardConfig();
      ProtoReader.NoteObject(created, reader);
      config = created;
    }
    return config;
  }
  /// <summary>
  /// Writes a BuildingUnlockedItemsConfig as an optional Uid and a repeated string list, one
  /// field-2 entry per item.
  /// </summary>
  private static void Write(PBConfig.BuildingUnlockedItemsConfig config, ProtoWriter writer) {
    if (config.GetType() != typeof(PBConfig.BuildingUnlockedItemsConfig)) {
      TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.BuildingUnlockedItemsConfig), config.GetType());
    }
    {
      string value = config.Uid;
      if (value != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      // Strings cannot be packed, so each item gets its own field-2 header; a null or empty list
      // writes no field 2 at all.
      List<string> value = config.Items;
      if (value != null) {
        foreach (string item in value) {
          ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
          ProtoWriter.WriteString(item, writer);
        }
      }
    }
  }
  /// <summary>
  /// Reads a BuildingUnlockedItemsConfig with the same lazy creation, merge and skip rules as the
  /// other readers in this class.
  /// </summary>
  private static PBConfig.BuildingUnlockedItemsConfig Read(PBConfig.BuildingUnlockedItemsConfig config, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
      case 1:
        if (config == null) {
          PBConfig.BuildingUnlockedItemsConfig created = new PBConfig.BuildingUnlockedItemsConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          string text = reader.ReadString();
          if (text != null) {
            config.Uid = text;
          }
        }
        continue;
      case 2:
        if (config == null) {
          PBConfig.BuildingUnlockedItemsConfig created = new PBConfig.BuildingUnlockedItemsConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          List<string> list = config.Items;
          List<string> original = list;
          if (list == null) {
            list = new List<string>();
          }
          {
            // Only the unpacked form is handled because strings are always length-delimited;
            // consecutive field-2 headers are read in this loop, and each item is appended to any
            // existing list.
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadString());
            } while (reader.TryReadFieldHeader(fieldNumber));
          }
          // A new list is assigned only when the object had none; otherwise the appended items are
          // already in place.
          original = original == list ? null : list;
          if (original != null) {
            config.Items = original;
          }
        }
        continue;
      }
      if (config == null) {
        PBConfig.BuildingUnlockedItemsConfig created = new PBConfig.BuildingUnlockedItemsConfig();
        ProtoReader.NoteObject(created, reader);
        config = created;
      }
      reader.SkipField();
    }
    if (config == null) {
      PBConfig.BuildingUnlockedItemsConfig created = new PBConfig.BuildingUnlockedItemsConfig();
      ProtoReader.NoteObject(created, reader);
      config = created;
    }
    return config;
  }
  /// <summary>
  /// Writes a LevelUnlockedItemsConfig with the same two-field layout and field numbers as the
  /// building variant, so the two encodings match byte for byte.
  /// </summary>
  private static void Write(PBConfig.LevelUnlockedItemsConfig config, ProtoWriter writer) {
    if (config.GetType() != typeof(PBConfig.LevelUnlockedItemsConfig)) {
      TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.LevelUnlockedItemsConfig), config.GetType());
    }
    {
      string value = config.Uid;
      if (value != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        ProtoWriter.WriteString(value, writer);
      }
    }
    {
      List<string> value = config.Items;
      if (value != null) {
        foreach (string item in value) {
          ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
          ProtoWriter.WriteString(item, writer);
        }
      }
    }
  }
  /// <summary>
  /// Reads a LevelUnlockedItemsConfig exactly as the building reader does, appending string items
  /// and skipping unknown fields.
  /// </summary>
  private static PBConfig.LevelUnlockedItemsConfig Read(PBConfig.LevelUnlockedItemsConfig config, ProtoReader reader) {
    int field;
    while ((field = reader.ReadFieldHeader()) > 0) {
      switch (field) {
      case 1:
        if (config == null) {
          PBConfig.LevelUnlockedItemsConfig created = new PBConfig.LevelUnlockedItemsConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          string text = reader.ReadString();
          if (text != null) {
            config.Uid = text;
          }
        }
        continue;
      case 2:
        if (config == null) {
          PBConfig.LevelUnlockedItemsConfig created = new PBConfig.LevelUnlockedItemsConfig();
          ProtoReader.NoteObject(created, reader);
          config = created;
        }
        {
          List<string> list = config.Items;
          List<string> original = list;
          if (list == null) {
            list = new List<string>();
          }
          {
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadString());
            } while (reader.TryReadFieldHeader(fieldNumber));
          }
          original = original == list ? null : list;
          if (original != null) {
            config.Items = original;
          }
        }
        continue;
      }
      if (config == null) {
        PBConfig.LevelUnlockedItemsConfig created = new PBConfig.LevelUnlockedItemsConfig();
        ProtoReader.NoteObject(created, reader);
        config = created;
      }
      // Unknown fields are skipped by wire type, so data written with field numbers beyond 2 still
      // reads without error.
      reader.SkipField();
    }
    if (config == null) {
      PBConfig.LevelUnlockedItemsConfig created = new PBConfig.LevelUnlockedItemsConfig();
      ProtoReader.NoteObject(created, reader);
      config = created;
    }
    // A stream with no fields still yields a new, registered LevelUnlockedItemsConfig instead of
    // null.
    return config;
  }
}
