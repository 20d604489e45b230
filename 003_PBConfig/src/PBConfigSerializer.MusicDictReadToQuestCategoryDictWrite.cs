/*
 * Reads and writes protobuf wire data for several string-keyed config dictionaries and for two
 * flat config records, using the protobuf-net ProtoReader and ProtoWriter primitives directly. The
 * writers emit a header (field number plus wire type) and then the value for each present field,
 * leaving out null strings and zero numbers. The readers loop over field headers, switch on the
 * number, create the target lazily and register it with NoteObject, and skip numbers they do not
 * know. Dictionaries travel as repeated field 1, with each entry framed as a length-delimited
 * sub-item and handed to the KeyValuePair overload of Write or Read. Each Read here returns a
 * non-null object, even when the input holds no fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBConfigSerializer : TypeModel {
    /// <summary>
    /// Fills a MusicConfigDict from a stream of repeated field-1 entries, appending to obj when one
    /// is passed in, so the caller can merge into an existing dictionary. Entries are added one at
    /// a time, and a null obj is replaced by a fresh instance at the first header.
    /// </summary>
    private static PBConfig.MusicConfigDict Read(PBConfig.MusicConfigDict obj, ProtoReader source) {
      int num;
      // ReadFieldHeader yields 0 at the end of the current message or sub-item, which ends the
      // loop; any positive number is dispatched below.
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1:
            if (obj == null) {
              obj = new PBConfig.MusicConfigDict();
              // The new instance is registered with the reader before any of its contents are
              // read, so it is known while its nested entries are still being decoded.
              ProtoReader.NoteObject(obj, source);
            }
            if (obj == null)
              obj = new PBConfig.MusicConfigDict();
            // The field number is kept so that TryReadFieldHeader consumes the next header only if
            // it repeats this number. A run of consecutive field-1 entries is then read in this
            // one loop, and any other header drops back to the outer switch.
            int fieldNumber = source.FieldNumber;
            do {
              PBConfig.MusicConfigDict singleObj = obj;
              // A default pair is the starting value; the entry overload of Read builds and
              // returns the actual key and value.
              KeyValuePair<string, PBConfig.MusicConfig> empty = new KeyValuePair<string, PBConfig.MusicConfig>();
              // StartSubItem confines reading to the length-prefixed entry, and EndSubItem must
              // get the same token back to restore the outer limit. Adding the entry only after
              // EndSubItem keeps the reader positioned at the outer level for the next
              // TryReadFieldHeader.
              SubItemToken token = ProtoReader.StartSubItem(source);
              KeyValuePair<string, PBConfig.MusicConfig> obj1 = Read(empty, source);
              ProtoReader.EndSubItem(token, source);
              ((ICollection<KeyValuePair<string, PBConfig.MusicConfig>>) singleObj).Add(obj1);
            } while (source.TryReadFieldHeader(fieldNumber));
            continue;
          // Unknown field numbers are skipped instead of failing, so data carrying extra fields
          // still loads.
          default:
            if (obj == null) {
              obj = new PBConfig.MusicConfigDict();
              ProtoReader.NoteObject(obj, source);
            }
            source.SkipField();
            continue;
        }
      }
      // An empty stream never enters the loop, so this is the point where a caller passing null
      // still gets back an empty dictionary.
      if (obj == null) {
        obj = new PBConfig.MusicConfigDict();
        ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }
    /// <summary>
    /// Writes a VisitorConfig as six fields, leaving out null strings and lists and zero numbers,
    /// so a reader gets the type's defaults for anything missing. A subtype is refused by the
    /// exact-type check, because only the fields of this type would be written.
    /// </summary>
    private static void Write(PBConfig.VisitorConfig obj, ProtoWriter dest) {
      if (obj.GetType() != typeof (PBConfig.VisitorConfig))
        TypeModel.ThrowUnexpectedSubtype(typeof (PBConfig.VisitorConfig), obj.GetType());
      string uid = obj.Uid;
      if (uid != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        ProtoWriter.WriteString(uid, dest);
      }
      List<string> dialogId = obj.DialogId;
      if (dialogId != null)
      {
        // Lists are written unpacked, with one header before each element. An empty list writes
        // nothing, so after a round trip it cannot be told apart from a null one.
        foreach (string singleObj in dialogId)
        {
          ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
          ProtoWriter.WriteString(singleObj, dest);
        }
      }
      // Zero is the omitted default. For example, TextureId 5 writes a varint header for field 3
      // followed by 5, while TextureId 0 writes no bytes at all.
      int textureId = obj.TextureId;
      if (textureId != 0) {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(textureId, dest);
      }
      List<string> headAccessories = obj.HeadAccessories;
      if (headAccessories != null)
      {
        foreach (string singleObj in headAccessories)
        {
          ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
          ProtoWriter.WriteString(singleObj, dest);
        }
      }
      float blendshapeValue = obj.BlendshapeValue;
      // Negative zero compares equal to 0f, so it is left out as well. Any other value, NaN
      // included, is written as four fixed32 bytes.
      if (blendshapeValue != 0f) {
        ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, dest);
        ProtoWriter.WriteSingle(blendshapeValue, dest);
      }
      // Order follows the same rule as TextureId: zero is left out and any other value is written
      // as a varint under field 6.
      int order = obj.Order;
      if (order != 0) {
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
        ProtoWriter.WriteInt32(order, dest);
      }
    }
    /// <summary>
    /// Reads a VisitorConfig into obj, or into a new instance when obj is null. Scalar fields
    /// overwrite what is there, and list fields append to any list already present. A field number
    /// seen more than once keeps its last scalar value.
    /// </summary>
    private static PBConfig.VisitorConfig Read(PBConfig.VisitorConfig obj, ProtoReader source) {
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        string str;
        switch (num) {
          case 1:
            if (obj == null) {
              obj = new PBConfig.VisitorConfig();
              ProtoReader.NoteObject(obj, source);
            }
            str = source.ReadString();
            // The property is set only when ReadString gives a non-null result, so in that case
            // the current Uid stays unchanged.
            if (str != null)
              obj.Uid = str;
            continue;
          case 2:
            if (obj == null) {
              obj = new PBConfig.VisitorConfig();
              ProtoReader.NoteObject(obj, source);
            }
            // If DialogId already holds a list, items are appended to that same instance. If it is
            // null, a new list is built and assigned to DialogId only after reading. For example,
            // an existing ["a"] followed by two field-2 strings ends up as three items in the
            // original list.
            List<string> collection1 = obj.DialogId;
            List<string> toAugment1 = collection1;
            if (collection1 == null)
              collection1 = new List<string>();
            // Consecutive field-2 strings are collected in one pass. If field 2 shows up again
            // later, after some other field, this case runs again and appends to the same list.
            int fieldNumber1 = source.FieldNumber;
            do
              collection1.Add(source.ReadString());
            while (source.TryReadFieldHeader(fieldNumber1));
            // When the existing list was filled in place, the two references match and the setter
            // is not called.
            List<string> dialogIdList = toAugment1 == collection1 ? null : collection1;
            if (dialogIdList != null)
              obj.DialogId = dialogIdList;
            continue;
          case 3:
            if (obj == null) {
              obj = new PBConfig.VisitorConfig();
              ProtoReader.NoteObject(obj, source);
            }
            // A zero read from the stream overwrites the current value; a field that is absent
            // leaves it untouched.
            int num2 = source.ReadInt32();
            obj.TextureId = num2;
            continue;
          case 4:
            if (obj == null) {
              obj = new PBConfig.VisitorConfig();
              ProtoReader.NoteObject(obj, source);
            }
            // HeadAccessories is read the same way as DialogId, reusing an existing list or
            // assigning a new one once it is filled.
            List<string> collection2 = obj.HeadAccessories;
            List<string> toAugment2 = collection2;
            if (collection2 == null)
              collection2 = new List<string>();
            int fieldNumber2 = source.FieldNumber;
            do
              collection2.Add(source.ReadString());
            while (source.TryReadFieldHeader(fieldNumber2));
            List<string> headAccessoriesList = toAugment2 == collection2 ? null : collection2;
            if (headAccessoriesList != null)
              obj.HeadAccessories = headAccessoriesList;
            continue;
          case 5:
            if (obj == null) {
              obj = new PBConfig.VisitorConfig();
              ProtoReader.NoteObject(obj, source);
            }
            // ReadSingle takes the four fixed32 bytes that the writer produced for field 5.
            float num3 = source.ReadSingle();
            obj.BlendshapeValue = num3;
            continue;
          case 6:
            if (obj == null) {
              obj = new PBConfig.VisitorConfig();
              ProtoReader.NoteObject(obj, source);
            }
            int num4 = source.ReadInt32();
            obj.Order = num4;
            continue;
          // Any header outside 1 to 6 is skipped, so the loop stays aligned on the next field.
          default:
            if (obj == null) {
              obj = new PBConfig.VisitorConfig();
              ProtoReader.NoteObject(obj, source);
            }
            source.SkipField();
            continue;
        }
      }
      // Reached without any field having been read, which makes an empty VisitorConfig the result
      // of an empty sub-item.
      if (obj == null) {
        obj = new PBConfig.VisitorConfig();
        ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }

    /// <summary>
    /// Writes a VisitorConfigDict as one field-1 sub-item per entry, in the dictionary's
    /// enumeration order. An empty dictionary writes nothing, which Read turns back into an empty
    /// instance.
    /// </summary>
    private static void Write(PBConfig.VisitorConfigDict obj, ProtoWriter dest) {
      if (obj.GetType() != typeof (PBConfig.VisitorConfigDict))
        TypeModel.ThrowUnexpectedSubtype(typeof (PBConfig.VisitorConfigDict), obj.GetType());
      // The cast to Dictionary lets the pairs be enumerated directly and passed to the
      // KeyValuePair overload of Write.
      foreach (KeyValuePair<string, PBConfig.VisitorConfig> singleObj in (Dictionary<string, PBConfig.VisitorConfig>) obj) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        // The token from StartSubItem must go to EndSubItem after the entry is written, which
        // finishes the length prefix of that sub-item.
        SubItemToken token = ProtoWriter.StartSubItem(null, dest);
        Write(singleObj, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
    }
    /// <summary>
    /// Reads repeated field-1 entries into a VisitorConfigDict, creating it when obj is null and
    /// merging into it otherwise.
    /// </summary>
    private static PBConfig.VisitorConfigDict Read(PBConfig.VisitorConfigDict obj, ProtoReader source) {
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1:
            if (obj == null) {
              obj = new PBConfig.VisitorConfigDict();
              ProtoReader.NoteObject(obj, source);
            }
            if (obj == null)
              obj = new PBConfig.VisitorConfigDict();
            int fieldNumber = source.FieldNumber;
            do {
              PBConfig.VisitorConfigDict singleObj = obj;
              KeyValuePair<string, PBConfig.VisitorConfig> empty = new KeyValuePair<string, PBConfig.VisitorConfig>();
              SubItemToken token = ProtoReader.StartSubItem(source);
              KeyValuePair<string, PBConfig.VisitorConfig> obj1 = Read(empty, source);
              // The entry's sub-item is closed before the add, so a failure in the add cannot
              // leave the reader inside the entry.
              ProtoReader.EndSubItem(token, source);
              ((ICollection<KeyValuePair<string, PBConfig.VisitorConfig>>) singleObj).Add(obj1);
            } while (source.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if (obj == null) {
              obj = new PBConfig.VisitorConfigDict();
              ProtoReader.NoteObject(obj, source);
            }
            source.SkipField();
            continue;
        }
      }
      if (obj == null) {
        obj = new PBConfig.VisitorConfigDict();
        ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }
    /// <summary>
    /// Writes a CameraIslandConfigDict with the same layout as the other dictionaries: field 1,
    /// length-delimited, one sub-item per pair.
    /// </summary>
    private static void Write(PBConfig.CameraIslandConfigDict obj, ProtoWriter dest) {
      if (obj.GetType() != typeof (PBConfig.CameraIslandConfigDict))
        TypeModel.ThrowUnexpectedSubtype(typeof (PBConfig.CameraIslandConfigDict), obj.GetType());
      foreach (KeyValuePair<string, PBConfig.CameraIslandConfig> singleObj in (Dictionary<string, PBConfig.CameraIslandConfig>) obj) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(null, dest);
        Write(singleObj, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
    }
    /// <summary>
    /// Mirror of the CameraIslandConfigDict writer: each field-1 sub-item becomes one added pair,
    /// and other fields are skipped.
    /// </summary>
    private static PBConfig.CameraIslandConfigDict Read(PBConfig.CameraIslandConfigDict obj, ProtoReader source) {
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1:
            if (obj == null) {
              obj = new PBConfig.CameraIslandConfigDict();
              ProtoReader.NoteObject(obj, source);
            }
            if (obj == null)
              obj = new PBConfig.CameraIslandConfigDict();
            int fieldNumber = source.FieldNumber;
            do {
              PBConfig.CameraIslandConfigDict singleObj = obj;
              KeyValuePair<string, PBConfig.CameraIslandConfig> empty = new KeyValuePair<string, PBConfig.CameraIslandConfig>();
              SubItemToken token = ProtoReader.StartSubItem(source);
              // The pair comes back fully built from the entry reader, and it is added only after
              // its sub-item has been closed.
              KeyValuePair<string, PBConfig.CameraIslandConfig> obj1 = Read(empty, source);
              ProtoReader.EndSubItem(token, source);
              ((ICollection<KeyValuePair<string, PBConfig.CameraIslandConfig>>) singleObj).Add(obj1);
            } while (source.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if (obj == null) {
              obj = new PBConfig.CameraIslandConfigDict();
              ProtoReader.NoteObject(obj, source);
            }
            source.SkipField();
            continue;
        }
      }
      if (obj == null) {
        obj = new PBConfig.CameraIslandConfigDict();
        ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }

    /// <summary>
    /// Writes a GameUpdateConfigDict, framing each pair as a field-1 sub-item whose length is
    /// filled in by EndSubItem.
    /// </summary>
    private static void Write(PBConfig.GameUpdateConfigDict obj, ProtoWriter dest) {
      if (obj.GetType() != typeof (PBConfig.GameUpdateConfigDict))
        TypeModel.ThrowUnexpectedSubtype(typeof (PBConfig.GameUpdateConfigDict), obj.GetType());
      foreach (KeyValuePair<string, PBConfig.GameUpdateConfig> singleObj in (Dictionary<string, PBConfig.GameUpdateConfig>) obj) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(null, dest);
        Write(singleObj, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
    }
    /// <summary>
    /// Reads a GameUpdateConfigDict. Consecutive field-1 entries are consumed in a single inner
    /// loop, and a later field-1 run re-enters the case and keeps adding to the same dictionary.
    /// </summary>
    private static PBConfig.GameUpdateConfigDict Read(PBConfig.GameUpdateConfigDict obj, ProtoReader source) {
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1:
            if (obj == null) {
              obj = new PBConfig.GameUpdateConfigDict();
              ProtoReader.NoteObject(obj, source);
            }
            if (obj == null)
              obj = new PBConfig.GameUpdateConfigDict();
            int fieldNumber = source.FieldNumber;
            do {
              PBConfig.GameUpdateConfigDict singleObj = obj;
              KeyValuePair<string, PBConfig.GameUpdateConfig> empty = new KeyValuePair<string, PBConfig.GameUpdateConfig>();
              SubItemToken token = ProtoReader.StartSubItem(source);
              KeyValuePair<string, PBConfig.GameUpdateConfig> obj1 = Read(empty, source);
              ProtoReader.EndSubItem(token, source);
              ((ICollection<KeyValuePair<string, PBConfig.GameUpdateConfig>>) singleObj).Add(obj1);
            } while (source.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if (obj == null) {
              obj = new PBConfig.GameUpdateConfigDict();
              ProtoReader.NoteObject(obj, source);
            }
            source.SkipField();
            continue;
        }
      }
      if (obj == null) {
        obj = new PBConfig.GameUpdateConfigDict();
        ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }
    /// <summary>
    /// Writes a QuestObjectiveConfig as fifteen fields: fourteen length-delimited strings and one
    /// varint, field 12. A null string is left out, but an empty string is non-null and still gets
    /// written, so null and empty stay distinct on the wire.
    /// </summary>
    private static void Write(PBConfig.QuestObjectiveConfig obj, ProtoWriter dest) {
      if (obj.GetType() != typeof (PBConfig.QuestObjectiveConfig))
        TypeModel.ThrowUnexpectedSubtype(typeof (PBConfig.QuestObjectiveConfig), obj.GetType());
      string uid = obj.Uid;
      if (uid != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        ProtoWriter.WriteString(uid, dest);
      }
      string questId = obj.QuestId;
      if (questId != null) {
        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        ProtoWriter.WriteString(questId, dest);
      }
      string title = obj.Title;
      if (title != null) {
        ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
        ProtoWriter.WriteString(title, dest);
      }
      string desc = obj.Desc;
      if (desc != null) {
        ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
        ProtoWriter.WriteString(desc, dest);
      }
      string completeDesc = obj.CompleteDesc;
      if (completeDesc != null) {
        ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
        ProtoWriter.WriteString(completeDesc, dest);
      }
      string thumbnail = obj.Thumbnail;
      if (thumbnail != null) {
        ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
        ProtoWriter.WriteString(thumbnail, dest);
      }
      string completeThumbnail = obj.CompleteThumbnail;
      if (completeThumbnail != null) {
        ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
        ProtoWriter.WriteString(completeThumbnail, dest);
      }
      string message = obj.Message;
      if (message != null) {
        ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
        ProtoWriter.WriteString(message, dest);
      }
      string completeCondition = obj.CompleteCondition;
      if (completeCondition != null) {
        ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
        ProtoWriter.WriteString(completeCondition, dest);
      }
      string parent = obj.Parent;
      if (parent != null) {
        ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
        ProtoWriter.WriteString(parent, dest);
      }
      string messageFilter = obj.MessageFilter;
      if (messageFilter != null) {
        ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
        ProtoWriter.WriteString(messageFilter, dest);
      }
      // Field 12 is the only number in this record; a value of 0 is left out, and a nonzero value
      // such as 3 is written as a varint.
      int progressObjective = obj.ProgressObjective;
      if (progressObjective != 0) {
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
        ProtoWriter.WriteInt32(progressObjective, dest);
      }
      string progressCondition = obj.ProgressCondition;
      if (progressCondition != null) {
        ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
        ProtoWriter.WriteString(progressCondition, dest);
      }
      string takeMeUid = obj.TakeMeUid;
      if (takeMeUid != null) {
        ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
        ProtoWriter.WriteString(takeMeUid, dest);
      }
      string takeMeAction = obj.TakeMeAction;
      if (takeMeAction != null) {
        ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
        ProtoWriter.WriteString(takeMeAction, dest);
      }
    }
    /// <summary>
    /// Reads a QuestObjectiveConfig, matching each of field numbers 1 to 15 to one property. If a
    /// string field appears twice, for example field 3 as "A" and then "B", Title ends up as "B".
    /// </summary>
    private static PBConfig.QuestObjectiveConfig Read(PBConfig.QuestObjectiveConfig obj, ProtoReader source) {
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        string str;
        switch (num) {
          case 1:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            // Every string case follows this same pattern: read the string, then assign it only
            // when it is non-null.
            str = source.ReadString();
            if (str != null)
              obj.Uid = str;
            continue;
          case 2:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            str = source.ReadString();
            if (str != null)
              obj.QuestId = str;
            continue;
          case 3:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            str = source.ReadString();
            if (str != null)
              obj.Title = str;
            continue;
          case 4:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            str = source.ReadString();
            if (str != null)
              obj.Desc = str;
            continue;
          case 5:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            str = source.ReadString();
            if (str != null)
              obj.CompleteDesc = str;
            continue;
          case 6:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            str = source.ReadString();
            if (str != null)
              obj.Thumbnail = str;
            continue;
          case 7:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            str = source.ReadString();
            if (str != null)
              obj.CompleteThumbnail = str;
            continue;
          case 8:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            str = source.ReadString();
            if (str != null)
              obj.Message = str;
            continue;
          case 9:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            str = source.ReadString();
            if (str != null)
              obj.CompleteCondition = str;
            continue;
          case 10:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            str = source.ReadString();
            if (str != null)
              obj.Parent = str;
            continue;
          case 11:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            str = source.ReadString();
            if (str != null)
              obj.MessageFilter = str;
            continue;
          case 12:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            // ProgressObjective is assigned whatever was read, zero included, unlike the string
            // fields, which are assigned only when non-null.
            int num1 = source.ReadInt32();
            obj.ProgressObjective = num1;
            continue;
          case 13:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            str = source.ReadString();
            if (str != null)
              obj.ProgressCondition = str;
            continue;
          case 14:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            str = source.ReadString();
            if (str != null)
              obj.TakeMeUid = str;
            continue;
          case 15:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            str = source.ReadString();
            if (str != null)
              obj.TakeMeAction = str;
            continue;
          // Headers above 15 are skipped, which keeps a stream carrying more objective fields
          // readable.
          default:
            if (obj == null) {
              obj = new PBConfig.QuestObjectiveConfig();
              ProtoReader.NoteObject(obj, source);
            }
            source.SkipField();
            continue;
        }
      }
      // An empty input still yields an empty QuestObjectiveConfig, never null.
      if (obj == null) {
        obj = new PBConfig.QuestObjectiveConfig();
        ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }

    /// <summary>
    /// Writes a QuestConfigDict as repeated length-delimited field-1 entries, each encoded by the
    /// KeyValuePair overload of Write.
    /// </summary>
    private static void Write(PBConfig.QuestConfigDict obj, ProtoWriter dest) {
      if (obj.GetType() != typeof (PBConfig.QuestConfigDict))
        TypeModel.ThrowUnexpectedSubtype(typeof (PBConfig.QuestConfigDict), obj.GetType());
      foreach (KeyValuePair<string, PBConfig.QuestConfig> singleObj in (Dictionary<string, PBConfig.QuestConfig>) obj) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(null, dest);
        Write(singleObj, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
    }
    /// <summary>
    /// Reads a QuestConfigDict, appending one pair per field-1 sub-item to obj or to a newly
    /// created instance.
    /// </summary>
    private static PBConfig.QuestConfigDict Read(PBConfig.QuestConfigDict obj, ProtoReader source) {
      int num;
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1:
            if (obj == null) {
              obj = new PBConfig.QuestConfigDict();
              ProtoReader.NoteObject(obj, source);
            }
            if (obj == null)
              obj = new PBConfig.QuestConfigDict();
            int fieldNumber = source.FieldNumber;
            do {
              PBConfig.QuestConfigDict singleObj = obj;
              KeyValuePair<string, PBConfig.QuestConfig> empty = new KeyValuePair<string, PBConfig.QuestConfig>();
              SubItemToken token = ProtoReader.StartSubItem(source);
              // The entry reader gets the default pair and returns the decoded key and QuestConfig
              // value.
              KeyValuePair<string, PBConfig.QuestConfig> obj1 = Read(empty, source);
              ProtoReader.EndSubItem(token, source);
              ((ICollection<KeyValuePair<string, PBConfig.QuestConfig>>) singleObj).Add(obj1);
            } while (source.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if (obj == null) {
              obj = new PBConfig.QuestConfigDict();
              ProtoReader.NoteObject(obj, source);
            }
            source.SkipField();
            continue;
        }
      }
      if (obj == null) {
        obj = new PBConfig.QuestConfigDict();
        ProtoReader.NoteObject(obj, source);
      }
      return obj;
    }
    /// <summary>
    /// Writes a QuestCategoryConfigDict in the same field-1 entry layout, so the matching reader
    /// can use the repeated field-1 loop shown above.
    /// </summary>
    private static void Write(PBConfig.QuestCategoryConfigDict obj, ProtoWriter dest) {
      if (obj.GetType() != typeof (PBConfig.QuestCategoryConfigDict))
        TypeModel.ThrowUnexpectedSubtype(typeof (PBConfig.QuestCategoryConfigDict), obj.GetType());
      foreach (KeyValuePair<string, PBConfig.QuestCategoryConfig> singleObj in (Dictionary<string, PBConfig.QuestCategoryConfig>) obj) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        // Each pair gets its own sub-item, and its token has to reach EndSubItem before the next
        // header is written.
        SubItemToken token = ProtoWriter.StartSubItem(null, dest);
        Write(singleObj, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
    }
}
