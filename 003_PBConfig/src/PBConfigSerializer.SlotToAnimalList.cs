/*
 * Converts the slot, animal preview and keyed-collection config types to and from protobuf wire
 * data through one static Write and one static Read overload per type, chosen by the compile-time
 * type of the argument. Each Write first rejects any subclass, then emits fields in ascending
 * field-number order. Nested messages and dictionary entries are framed by StartSubItem and
 * EndSubItem, and each call passes its token back. Each Read loops over field headers until none
 * remain, creates its object on the first field and registers it with NoteObject, and returns a
 * non-null object even for an empty message. Repeated fields append to any list already present,
 * so reading into an existing object merges instead of replacing.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// The only check on each string is for null. An empty string is still written as a zero-length
  /// field, so a SlotConfig left at its "" defaults emits all fourteen string fields, and the
  /// DefaultValue attributes suppress nothing.
  /// </summary>
  static void Write(PBConfig.SlotConfig obj, ProtoBuf.ProtoWriter writer)
  {
    // Only the exact class is accepted. A derived instance raises through ThrowUnexpectedSubtype
    // instead of being written as its base.
    if (obj.GetType() != typeof(PBConfig.SlotConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.SlotConfig), obj.GetType());
    {
      var val = obj.type;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    {
      var val = obj.score;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    {
      var val = obj.minsize;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    {
      var val = obj.mingroup;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    {
      var val = obj.partner;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    {
      var val = obj.animation;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    {
      var val = obj.startframe;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    {
      var val = obj.endframe;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    // Field 9 is written unpacked, with one header and one string per element, so a three-entry
    // list yields three field-9 records. A null list and an empty list both write nothing, and
    // both read back as a null encounter on a fresh object.
    if (obj.encounter != null)
    {
      var arr = obj.encounter;
      foreach (var item in arr)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(item, writer);
      }
    }
    {
      var val = obj.minposition;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    {
      var val = obj.maxposition;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    {
      var val = obj.maxgroup;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    {
      var val = obj.maxsize;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    {
      var val = obj.minfacingangle;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    {
      var val = obj.maxfacingangle;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
  }

  /// <summary>
  /// Takes an existing instance to fill, or null to build a new one. String fields follow
  /// last-one-wins: if field 2 appears twice, the second value replaces the first. The null checks
  /// leave the current value in place whenever the reader yields no string.
  /// </summary>
  static PBConfig.SlotConfig Read(PBConfig.SlotConfig obj, ProtoBuf.ProtoReader reader)
  {
    int fieldNumber;
    // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, and that
    // ends the loop.
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
      switch (fieldNumber)
      {
        case 1:
          // Creation waits until the first field so that a caller-supplied obj is reused.
          // NoteObject registers the new instance with the reader before any of its fields are
          // filled.
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.type = tmp;
          }
          break;
        
        case 2:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.score = tmp;
          }
          break;
        
        case 3:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.minsize = tmp;
          }
          break;
        
        case 4:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.mingroup = tmp;
          }
          break;
        
        case 5:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.partner = tmp;
          }
          break;
        
        case 6:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.animation = tmp;
          }
          break;
        
        case 7:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.startframe = tmp;
          }
          break;
        
        case 8:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.endframe = tmp;
          }
          break;
        
        case 9:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            // knownLength holds the current field number, 9. TryReadFieldHeader consumes the next
            // header only when it repeats that same field, so a run of adjacent field-9 records is
            // read in one pass. A later, separate run comes back through this case and appends to
            // the same list.
            var knownLength = reader.FieldNumber;
            var tmp = obj.encounter ?? new global::System.Collections.Generic.List<string>();
            do
            {
              tmp.Add(reader.ReadString());
            } while (reader.TryReadFieldHeader(knownLength));
            var newval = tmp;
            // The setter runs only when a new list was created because encounter was null on
            // entry. An existing list has already been filled in place.
            if (!object.ReferenceEquals(obj.encounter, newval)) obj.encounter = newval;
          }
          break;
        
        case 10:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.minposition = tmp;
          }
          break;
        
        case 11:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.maxposition = tmp;
          }
          break;
        
        case 12:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.maxgroup = tmp;
          }
          break;
        
        case 13:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.maxsize = tmp;
          }
          break;
        
        case 14:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.minfacingangle = tmp;
          }
          break;
        
        case 15:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.maxfacingangle = tmp;
          }
          break;
        
        // Unrecognized field numbers are passed over with SkipField, so messages carrying extra
        // fields still read. This method does not copy the skipped values onto obj.
        default:
          if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          reader.SkipField();
          break;
      }
    }
    // An empty message arrives here with obj still null. Creating it here keeps the result
    // non-null, with every string at "" and encounter null.
    if (obj == null) { obj = new PBConfig.SlotConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
    return obj;
  }
  /// <summary>
  /// Fields go out in this order: 1 and 2 as strings, 3 and 4 as unpacked Fixed32 floats, 5 as one
  /// Fixed32 float when non-zero, and 6 as nested messages.
  /// </summary>
  static void Write(PBConfig.AnimalPreviewConfig obj, ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(PBConfig.AnimalPreviewConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.AnimalPreviewConfig), obj.GetType());
    {
      var val = obj.Prefab;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    {
      var val = obj.AnimController;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    // Each float is its own field-3 record, not one packed block. A Position of [1, 2, 3] produces
    // three records, each a 1-byte header and a 4-byte float, for 15 bytes in total.
    if (obj.Position != null)
    {
      var arr = obj.Position;
      foreach (var item in arr)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
        global::ProtoBuf.ProtoWriter.WriteSingle(item, writer);
      }
    }
    if (obj.Rotation != null)
    {
      var arr = obj.Rotation;
      foreach (var item in arr)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
        global::ProtoBuf.ProtoWriter.WriteSingle(item, writer);
      }
    }
    // Scale is skipped when it compares equal to 0, so an explicit 0 and an unset Scale look the
    // same after a round trip. -0f also compares equal and is skipped, while NaN does not and is
    // written.
    if (obj.Scale != default)
    {
      {
        var val = obj.Scale;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, writer);
        global::ProtoBuf.ProtoWriter.WriteSingle(val, writer);
      }
    }
    // Each animation state becomes a length-delimited field-6 record. StartSubItem opens the
    // frame, the nested Write fills it, and EndSubItem closes it with the token StartSubItem
    // returned.
    if (obj.AnimStates != null)
    {
      var arr = obj.AnimStates;
      foreach (var item in arr)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
        // Binds to the AnimalPreviewAnimationStateConfig overload because item has that static
        // type.
        Write(item, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
      }
    }
  }

  /// <summary>
  /// Mirrors the writer above. It also accepts packed float lists, which that writer never
  /// produces, so data from other protobuf encoders reads the same way.
  /// </summary>
  static PBConfig.AnimalPreviewConfig Read(PBConfig.AnimalPreviewConfig obj, ProtoBuf.ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
      switch (fieldNumber)
      {
        case 1:
          if (obj == null) { obj = new PBConfig.AnimalPreviewConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.Prefab = tmp;
          }
          break;
        
        case 2:
          if (obj == null) { obj = new PBConfig.AnimalPreviewConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.AnimController = tmp;
          }
          break;
        
        case 3:
          if (obj == null) { obj = new PBConfig.AnimalPreviewConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var knownLength = reader.FieldNumber;
            var tmp = obj.Position ?? new global::System.Collections.Generic.List<float>();
            // A length-delimited wire type means one packed block of back-to-back 4-byte floats,
            // read until HasSubValue reports the block is used up. Any other wire type means one
            // float per record, with adjacent field-3 records taken by the do loop. A 12-byte
            // packed block and three unpacked records both yield three floats.
            if(reader.WireType == global::ProtoBuf.WireType.String)
            {
              var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              while(global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Fixed32, reader))
                tmp.Add(reader.ReadSingle());
              global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
            }
            else
            {
              do
              {
                tmp.Add(reader.ReadSingle());
              } while (reader.TryReadFieldHeader(knownLength));
            }
            var newval = tmp;
            if (!object.ReferenceEquals(obj.Position, newval)) obj.Position = newval;
          }
          break;
        
        case 4:
          if (obj == null) { obj = new PBConfig.AnimalPreviewConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var knownLength = reader.FieldNumber;
            var tmp = obj.Rotation ?? new global::System.Collections.Generic.List<float>();
            if(reader.WireType == global::ProtoBuf.WireType.String)
            {
              var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              while(global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Fixed32, reader))
                tmp.Add(reader.ReadSingle());
              global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
            }
            else
            {
              do
              {
                tmp.Add(reader.ReadSingle());
              } while (reader.TryReadFieldHeader(knownLength));
            }
            var newval = tmp;
            if (!object.ReferenceEquals(obj.Rotation, newval)) obj.Rotation = newval;
          }
          break;
        
        case 5:
          if (obj == null) { obj = new PBConfig.AnimalPreviewConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            // The last occurrence wins. There is no zero check on reading, so an explicit 0 on the
            // wire sets Scale to 0.
            obj.Scale = reader.ReadSingle();
          }
          break;
        
        case 6:
          if (obj == null) { obj = new PBConfig.AnimalPreviewConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var knownLength = reader.FieldNumber;
            var tmp = obj.AnimStates ?? new global::System.Collections.Generic.List<PBConfig.AnimalPreviewAnimationStateConfig>();
            do
            {
              // tmpitem is reset to null on every pass, so the nested Read builds a fresh state
              // object for each record instead of reusing the previous one.
              PBConfig.AnimalPreviewAnimationStateConfig tmpitem = null;
              var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              // Binds to the AnimalPreviewAnimationStateConfig reader below. That reader returns a
              // non-null object even for an empty sub-message, so AnimStates never receives a null
              // from this loop.
              tmpitem = Read(tmpitem, reader);
              global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
              tmp.Add(tmpitem);
            } while (reader.TryReadFieldHeader(knownLength));
            var newval = tmp;
            if (!object.ReferenceEquals(obj.AnimStates, newval)) obj.AnimStates = newval;
          }
          break;
        
        default:
          if (obj == null) { obj = new PBConfig.AnimalPreviewConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          reader.SkipField();
          break;
      }
    }
    if (obj == null) { obj = new PBConfig.AnimalPreviewConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
    return obj;
  }
  /// <summary>
  /// Same null and zero rules as the preview writer, applied to the smaller field set: Name 1,
  /// Position 2, Rotation 3, Scale 4.
  /// </summary>
  static void Write(PBConfig.AnimalPreviewAnimationStateConfig obj, ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(PBConfig.AnimalPreviewAnimationStateConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.AnimalPreviewAnimationStateConfig), obj.GetType());
    {
      var val = obj.Name;
      if (val != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
      }
    }
    if (obj.Position != null)
    {
      var arr = obj.Position;
      foreach (var item in arr)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
        global::ProtoBuf.ProtoWriter.WriteSingle(item, writer);
      }
    }
    if (obj.Rotation != null)
    {
      var arr = obj.Rotation;
      foreach (var item in arr)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
        global::ProtoBuf.ProtoWriter.WriteSingle(item, writer);
      }
    }
    // A zero Scale is omitted here as well, and the reader's default of 0 restores it.
    if (obj.Scale != default)
    {
      {
        var val = obj.Scale;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
        global::ProtoBuf.ProtoWriter.WriteSingle(val, writer);
      }
    }
  }

  /// <summary>
  /// Called per field-6 record from the AnimalPreviewConfig reader, inside a sub-item frame, so the
  /// loop ends at the end of that frame and not at the end of the outer message.
  /// </summary>
  static PBConfig.AnimalPreviewAnimationStateConfig Read(PBConfig.AnimalPreviewAnimationStateConfig obj, ProtoBuf.ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
      switch (fieldNumber)
      {
        case 1:
          if (obj == null) { obj = new PBConfig.AnimalPreviewAnimationStateConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var tmp = reader.ReadString();
            if (tmp != null) obj.Name = tmp;
          }
          break;
        
        case 2:
          if (obj == null) { obj = new PBConfig.AnimalPreviewAnimationStateConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var knownLength = reader.FieldNumber;
            var tmp = obj.Position ?? new global::System.Collections.Generic.List<float>();
            // Packed or unpacked floats are handled the same way as in the preview's Position and
            // Rotation.
            if(reader.WireType == global::ProtoBuf.WireType.String)
            {
              var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              while(global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Fixed32, reader))
                tmp.Add(reader.ReadSingle());
              global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
            }
            else
            {
              do
              {
                tmp.Add(reader.ReadSingle());
              } while (reader.TryReadFieldHeader(knownLength));
            }
            var newval = tmp;
            if (!object.ReferenceEquals(obj.Position, newval)) obj.Position = newval;
          }
          break;
        
        case 3:
          if (obj == null) { obj = new PBConfig.AnimalPreviewAnimationStateConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var knownLength = reader.FieldNumber;
            var tmp = obj.Rotation ?? new global::System.Collections.Generic.List<float>();
            if(reader.WireType == global::ProtoBuf.WireType.String)
            {
              var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              while(global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Fixed32, reader))
                tmp.Add(reader.ReadSingle());
              global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
            }
            else
            {
              do
              {
                tmp.Add(reader.ReadSingle());
              } while (reader.TryReadFieldHeader(knownLength));
            }
            var newval = tmp;
            if (!object.ReferenceEquals(obj.Rotation, newval)) obj.Rotation = newval;
          }
          break;
        
        case 4:
          if (obj == null) { obj = new PBConfig.AnimalPreviewAnimationStateConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            // Reads one 4-byte float. A repeated field 4 simply overwrites the earlier value.
            obj.Scale = reader.ReadSingle();
          }
          break;
        
        default:
          if (obj == null) { obj = new PBConfig.AnimalPreviewAnimationStateConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          reader.SkipField();
          break;
      }
    }
    if (obj == null) { obj = new PBConfig.AnimalPreviewAnimationStateConfig(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
    return obj;
  }
  /// <summary>
  /// Each dictionary entry becomes one field-1 record holding a nested key/value message. Entries
  /// go out in the dictionary's enumeration order, and the reader does not depend on that order.
  /// </summary>
  static void Write(PBConfig.ExplorerBuildingConfigList obj, ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(PBConfig.ExplorerBuildingConfigList)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.ExplorerBuildingConfigList), obj.GetType());
    foreach (global::System.Collections.Generic.KeyValuePair<string, PBConfig.ExplorerBuildingConfig> kvp in obj)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      // null is passed because the entry is a KeyValuePair struct, not an object the writer could
      // track. The KeyValuePair overload of Write produces the key and value inside the frame.
      var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
      Write(kvp, writer);
      global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
    }
  }

  /// <summary>
  /// Rebuilds the dictionary entry by entry. An absent or empty message still yields an empty
  /// ExplorerBuildingConfigList, never null.
  /// </summary>
  static PBConfig.ExplorerBuildingConfigList Read(PBConfig.ExplorerBuildingConfigList obj, ProtoBuf.ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
      switch (fieldNumber)
      {
        case 1:
          if (obj == null) { obj = new PBConfig.ExplorerBuildingConfigList(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            var knownLength = reader.FieldNumber;
            do {
              // Each entry starts from a default pair and is filled by the KeyValuePair overload
              // of Read within its own sub-item frame.
              global::System.Collections.Generic.KeyValuePair<string, PBConfig.ExplorerBuildingConfig> tmpitem = default;
              var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              tmpitem = Read(tmpitem, reader);
              global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
              // Dictionary.Add throws ArgumentException on a repeated key. Two entries sharing a
              // key in one stream fail here, as does reading into an existing list that already
              // holds that key.
              obj.Add(tmpitem.Key, tmpitem.Value);
            } while (reader.TryReadFieldHeader(knownLength));
          }
          break;
        default:
          if (obj == null) { obj = new PBConfig.ExplorerBuildingConfigList(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          reader.SkipField();
          break;
      }
    }
    if (obj == null) { obj = new PBConfig.ExplorerBuildingConfigList(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
    return obj;
  }
  static void Write(PBConfig.AnimalConfigList obj, ProtoBuf.ProtoWriter writer)
  {
    if (obj.GetType() != typeof(PBConfig.AnimalConfigList)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.AnimalConfigList), obj.GetType());
    // Same framing as ExplorerBuildingConfigList: one field-1 sub-item per entry, written by the
    // KeyValuePair overload.
    foreach (global::System.Collections.Generic.KeyValuePair<string, PBConfig.AnimalConfig> kvp in obj)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      var tok = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
      Write(kvp, writer);
      global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
    }
  }

  static PBConfig.AnimalConfigList Read(PBConfig.AnimalConfigList obj, ProtoBuf.ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
      switch (fieldNumber)
      {
        case 1:
          if (obj == null) { obj = new PBConfig.AnimalConfigList(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          {
            // Holds field number 1, so adjacent entry records are consumed in a single do loop.
            var knownLength = reader.FieldNumber;
            do {
              global::System.Collections.Generic.KeyValuePair<string, PBConfig.AnimalConfig> tmpitem = default;
              var tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              tmpitem = Read(tmpitem, reader);
              global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
              // A repeated key raises ArgumentException from Dictionary.Add, the same as in the
              // ExplorerBuildingConfigList reader.
              obj.Add(tmpitem.Key, tmpitem.Value);
            } while (reader.TryReadFieldHeader(knownLength));
          }
          break;
        default:
          if (obj == null) { obj = new PBConfig.AnimalConfigList(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
          reader.SkipField();
          break;
      }
    }
    // Empty input yields an empty AnimalConfigList rather than null.
    if (obj == null) { obj = new PBConfig.AnimalConfigList(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
    return obj;
  }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
