/*
 * Converts five configuration record types to and from the protocol buffer wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with a Write and Read pair for IAPConfig,
 * LocalNotificationConfig, AchievementConfig and MusicConfig and a Write for CameraIslandConfig.
 * Each Write first rejects subclasses, then emits fields in ascending field-number order, leaving
 * out null strings, zero numbers and false flags so unset values cost no bytes. Each Read loops
 * over field headers until the reader reports the end of the current message, creates the target
 * object on the first field it applies, and never returns null. Repeated fields and maps are
 * written as one header per element and read by draining consecutive same-numbered headers into an
 * existing or new collection. Nested messages are bracketed by StartSubItem and EndSubItem calls
 * whose tokens must pair up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Serializes an IAPConfig as nineteen possible fields numbered 1 to 19. Strings go out as
  /// length-delimited values, Type, Amount, Order and the two flags as varints, PriceUSD as a fixed
  /// 8-byte double, and Reward as one nested message per dictionary entry. The obj argument must
  /// not be null, because GetType is called on it before anything is written.
  /// </summary>
  private static void Write(global::PBConfig.IAPConfig obj,global::ProtoBuf.ProtoWriter writer)
  {
    // Only fields declared for exactly IAPConfig are written here, so a derived instance would
    // lose its extra data; the comparison is by reference on the Type objects and throws through
    // the TypeModel helper instead of writing a partial message.
    if((object) obj.GetType() != (object) typeof(global::PBConfig.IAPConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.IAPConfig), obj.GetType());
    // obj.Uid
    {
      
      
      string _ = obj.Uid;
      // A null string writes nothing at all, while an empty string still writes the header plus a
      // zero length byte, so a reader can tell the two apart only by whether the field appears.
      if (_ != null)
      {
        // The header packs field number and wire type as (field << 3) | type; here 1 << 3 | 2
        // gives 10, a single byte, followed by the length and the string's bytes.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Name
    {
      
      
      string _ = obj.Name;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Description
    {
      
      
      string _ = obj.Description;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Type
    {
      
      
      // Type is cast to int before the zero test, so whatever value maps to 0 is never written and
      // a reader keeps its own starting value for it.
      int num = (int) obj.Type;
      if (num != (int) 0)
      {
        // Varint encoding makes small values short: header 4 << 3 | 0 is 32, and a Type of 3 then
        // costs one more byte; a negative int32 is sign-extended and takes ten bytes.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
      }
    }
    
    
    // obj.Icon
    {
      
      
      string _ = obj.Icon;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Amount
    {
      
      
      int num = (int) obj.Amount;
      // An Amount of 0 is left out; an Amount of 150 produces header byte 48 (6 << 3) followed by
      // the two varint bytes 0x96 0x01.
      if (num != (int) 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
      }
    }
    
    
    // obj.Enabled
    {
      
      
      bool num = (bool) obj.Enabled;
      // Only true is written, as header 56 (7 << 3) and the byte 1; false produces no bytes,
      // matching the skip-on-default rule used for the numbers.
      if (num != (bool) false)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(num, writer);
      }
    }
    
    
    // obj.Order
    {
      
      
      int num = (int) obj.Order;
      if (num != (int) 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
      }
    }
    
    
    // obj.AppleId
    {
      
      
      string _ = obj.AppleId;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.GoogleId
    {
      
      
      string _ = obj.GoogleId;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.AmazonId
    {
      
      
      string _ = obj.AmazonId;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.WindowsId
    {
      
      
      string _ = obj.WindowsId;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.PriceUSD
    {
      
      
      double num = (double) obj.PriceUSD;
      // The comparison uses double equality, so negative zero also counts as zero and is left out,
      // while NaN is unequal to everything and is written.
      if (num != (double) 0.0)
      {
        // Fixed64 means the header 105 (13 << 3 | 1) is followed by exactly eight bytes of the
        // double, regardless of its magnitude.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Fixed64, writer);
        global::ProtoBuf.ProtoWriter.WriteDouble(num, writer);
      }
    }
    
    
    // obj.DiscountOfId
    {
      
      
      string _ = obj.DiscountOfId;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.SaleBadgeText
    {
      
      
      string _ = obj.SaleBadgeText;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Category
    {
      
      
      string _ = obj.Category;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Reward
    {
      
      
      Dictionary<string, string> list = obj.Reward;
      // A null dictionary and an empty one both produce no bytes, so a reader cannot distinguish
      // them; each entry otherwise becomes its own field 17 record.
      if (list != null)
      {
      foreach (var x in list)
      {
        // Field 17 no longer fits in one header byte: 17 << 3 | 2 is 138, encoded as the two
        // varint bytes 0x8A 0x01.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, writer);
        // The token returned here marks where the nested entry's length belongs; the Write call
        // for the pair must finish before EndSubItem receives the same token, or the length prefix
        // and the enclosing message go out of step.
        var _ = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
        global::PBConfigSerializer.Write(x, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(_, writer);
      }
      }
    }
    
    
    // obj.Visible
    {
      
      
      bool num = (bool) obj.Visible;
      // Visible follows the same rule as Enabled: only true is written, as header 144 (18 << 3),
      // which takes two varint bytes.
      if (num != (bool) false)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(num, writer);
      }
    }
    
    
    // obj.DealBadgeText
    {
      
      
      string _ = obj.DealBadgeText;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
  }
  
  /// <summary>
  /// Fills an IAPConfig from the reader, either into the instance passed in or into one it creates.
  /// Fields may arrive in any order; when the same scalar field appears twice, the later value
  /// overwrites the earlier one. Unknown field numbers are skipped, and the result is never null.
  /// </summary>
  private static global::PBConfig.IAPConfig Read(global::PBConfig.IAPConfig obj,global::ProtoBuf.ProtoReader reader)
  {
    int num;
    // ReadFieldHeader yields the next field number and returns 0 at the end of the data or at the
    // end of the current sub-item, which is what stops this loop.
    while((num = reader.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1: {
          
          var _f = reader.ReadString();
          // A null result is neither assigned nor used to create the object, so such a field
          // leaves obj untouched.
          if(_f != null)
          {
            if(obj == null)
            {
              // The object is created lazily inside each case, just before its first assignment,
              // so an obj passed in by the caller is filled in place rather than replaced.
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              // The new instance is recorded with the reader right after construction and before
              // any property is set.
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Uid = _f;
          }
          

      
          break;
        }
        
        case 2: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Name = _f;
          }
          

      
          break;
        }
        
        case 3: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Description = _f;
          }
          

      
          break;
        }
        
        case 4: {
          
          // Numeric and boolean fields have no null test, so a 0 or false sent by another writer
          // is still assigned, overwriting any value already on obj.
          var _f = reader.ReadInt32();
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            // The int read from the wire is assigned to Type directly, the reverse of the (int)
            // cast used when writing.
            obj.Type = _f;
          }
          
    
          break;
        }
        
        case 5: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Icon = _f;
          }
          

      
          break;
        }
        
        case 6: {
          
          var _f = reader.ReadInt32();
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Amount = _f;
          }
          

      
          break;
        }
        
        case 7: {
          
          var _f = reader.ReadBoolean();
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Enabled = _f;
          }
          

      
          break;
        }
        
        case 8: {
          
          var _f = reader.ReadInt32();
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Order = _f;
          }
          

      
          break;
        }
        
        case 9: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.AppleId = _f;
          }
          

      
          break;
        }
        
        case 10: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.GoogleId = _f;
          }
          

      
          break;
        }
        
        case 11: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.AmazonId = _f;
          }
          

      
          break;
        }
        
        case 12: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.WindowsId = _f;
          }
          

      
          break;
        }
        
        case 13: {
          
          // ReadDouble consumes the eight fixed bytes written under wire type Fixed64; a
          // mismatched wire type in the data makes the reader fail here rather than guess.
          var _f = reader.ReadDouble();
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.PriceUSD = _f;
          }
          

      
          break;
        }
        
        case 14: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.DiscountOfId = _f;
          }
          

      
          break;
        }
        
        case 15: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.SaleBadgeText = _f;
          }
          

      
          break;
        }
        
        case 16: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Category = _f;
          }
          

      
          break;
        }
        
        case 17: {
          
          {
            // The object has to exist before its Reward property can be read, so this case creates
            // it first even though no value has been decoded yet.
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            Dictionary<string, string> _f = obj.Reward;
            var f = _f;
            // An existing dictionary is reused and appended to, not cleared; only when Reward is
            // null is a new one made, and _f then points at it while f still holds the old null.
            ICollection<KeyValuePair<string, string>> list = _f ?? (_f = new Dictionary<string, string>());
            // The current field number is captured so the loop below keeps consuming entries only
            // while the next header carries this same number.
            int field = reader.FieldNumber;
            // Each entry starts from a default pair and is read inside its own sub-item;
            // TryReadFieldHeader then consumes the next header only if it is field 17 again, so
            // consecutive entries are gathered in one pass.
            do { var _ = default(KeyValuePair<string, string>);
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var __ = global::PBConfigSerializer.Read(_, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            // Adding through ICollection calls Dictionary's Add, which throws if the key is
            // already present, whether it came earlier in the stream or was in the reused
            // dictionary.
            list.Add(__);
            } while (reader.TryReadFieldHeader(field));
            
            // Trace: if Reward was null, f is null and _f is the new dictionary, so they differ
            // and f becomes the new one, which is then assigned; if Reward already existed, f and
            // _f are the same object, f becomes null, and the filled dictionary is left where it
            // was.
            f = ReferenceEquals(f, _f) ? null : _f;
            if(f != null)
            {
              
              obj.Reward = f;
            }
            
          }

      
          break;
        }
        
        case 18: {
          
          var _f = reader.ReadBoolean();
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Visible = _f;
          }
          

      
          break;
        }
        
        case 19: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.DealBadgeText = _f;
          }
          

      
          break;
        }
        
        // An unrecognized field number still creates the object, so a message made only of unknown
        // fields still yields an instance; SkipField then discards the value according to its wire
        // type.
        default: if(obj == null)
          {
            global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
            global::ProtoBuf.ProtoReader.NoteObject(c, reader);
            
            obj = c;
            
          }
          reader.SkipField(); break;
      }
      
    // Reached with obj still null only when the message had no fields or only null strings, so an
    // empty message yields a fresh instance instead of null.
    if(obj == null)
    {
      global::PBConfig.IAPConfig c = new global::PBConfig.IAPConfig();
      global::ProtoBuf.ProtoReader.NoteObject(c, reader);
      
      obj = c;
      
    }
    
    return obj;
  }
  /// <summary>
  /// Serializes a LocalNotificationConfig as three fields: Uid and Message as length-delimited
  /// strings and Priority as a varint. Null strings and a zero Priority produce no bytes, and obj
  /// must not be null.
  /// </summary>
  private static void Write(global::PBConfig.LocalNotificationConfig obj,global::ProtoBuf.ProtoWriter writer)
  {
    if((object) obj.GetType() != (object) typeof(global::PBConfig.LocalNotificationConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.LocalNotificationConfig), obj.GetType());
    // obj.Uid
    {
      
      
      string _ = obj.Uid;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Message
    {
      
      
      string _ = obj.Message;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Priority
    {
      
      
      int num = (int) obj.Priority;
      // A Priority of 0 is omitted; 2 is written as header 24 (3 << 3) followed by a single byte
      // 2.
      if (num != (int) 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
      }
    }
    
  }
  
  /// <summary>
  /// Fills a LocalNotificationConfig field by field until the reader signals the end of the
  /// message, creating the instance on the first applied field, and returns an instance even for
  /// empty input.
  /// </summary>
  private static global::PBConfig.LocalNotificationConfig Read(global::PBConfig.LocalNotificationConfig obj,global::ProtoBuf.ProtoReader reader)
  {
    int num;
    while((num = reader.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.LocalNotificationConfig c = new global::PBConfig.LocalNotificationConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Uid = _f;
          }
          

      
          break;
        }
        
        case 2: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.LocalNotificationConfig c = new global::PBConfig.LocalNotificationConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Message = _f;
          }
          

      
          break;
        }
        
        case 3: {
          
          // No null test applies here, so an explicit 0 in the stream still overwrites Priority on
          // an existing object.
          var _f = reader.ReadInt32();
          {
            if(obj == null)
            {
              global::PBConfig.LocalNotificationConfig c = new global::PBConfig.LocalNotificationConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Priority = _f;
          }
          
    
          break;
        }
        
        // Fields other than 1 to 3 are skipped, so data carrying additional fields still loads,
        // losing only those values.
        default: if(obj == null)
          {
            global::PBConfig.LocalNotificationConfig c = new global::PBConfig.LocalNotificationConfig();
            global::ProtoBuf.ProtoReader.NoteObject(c, reader);
            
            obj = c;
            
          }
          reader.SkipField(); break;
      }
      
    // Guarantees a non-null result when nothing was applied, for example when the stream held only
    // unknown fields or no fields at all.
    if(obj == null)
    {
      global::PBConfig.LocalNotificationConfig c = new global::PBConfig.LocalNotificationConfig();
      global::ProtoBuf.ProtoReader.NoteObject(c, reader);
      
      obj = c;
      
    }
    
    return obj;
  }
  /// <summary>
  /// Serializes an AchievementConfig as nine fields. Reward is written as one nested message per
  /// dictionary entry, Requirements as one string record per list item, and Objectives as one
  /// nested message per item, all in field-number order. obj must not be null.
  /// </summary>
  private static void Write(global::PBConfig.AchievementConfig obj,global::ProtoBuf.ProtoWriter writer)
  {
    if((object) obj.GetType() != (object) typeof(global::PBConfig.AchievementConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.AchievementConfig), obj.GetType());
    // obj.Uid
    {
      
      
      string _ = obj.Uid;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Name
    {
      
      
      string _ = obj.Name;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Description
    {
      
      
      string _ = obj.Description;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Priority
    {
      
      
      int num = (int) obj.Priority;
      // Zero is omitted here as elsewhere, so readers keep their own starting value when Priority
      // is 0.
      if (num != (int) 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
      }
    }
    
    
    // obj.Reward
    {
      
      
      Dictionary<string, string> list = obj.Reward;
      // A null or empty Reward dictionary writes nothing; otherwise every entry is a separate
      // field 5 record holding a nested pair.
      if (list != null)
      {
      foreach (var x in list)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        var _ = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
        global::PBConfigSerializer.Write(x, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(_, writer);
      }
      }
    }
    
    
    // obj.EnableCondition
    {
      
      
      string _ = obj.EnableCondition;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Requirements
    {
      
      
      List<string> list = obj.Requirements;
      // Requirements is repeated, not packed: each string gets its own field 7 header, and a null
      // or empty list writes nothing.
      if (list != null)
      {
      foreach (var x in list)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(x, writer);
      }
      }
    }
    
    
    // obj.Objectives
    {
      
      
      List<global::PBConfig.AchievementObjectiveConfig> list = obj.Objectives;
      if (list != null)
      {
      foreach (var x in list)
      {
        // Each objective becomes a nested message under field 8; unlike the Reward entries, the
        // item itself is passed to StartSubItem.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
        // The token must be handed back to EndSubItem after the nested Write returns, so that the
        // child's length prefix can be completed.
        var _ = global::ProtoBuf.ProtoWriter.StartSubItem(x, writer);
        global::PBConfigSerializer.Write(x, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(_, writer);
      }
      }
    }
    
    
    // obj.Category
    {
      
      
      string _ = obj.Category;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
  }
  
  /// <summary>
  /// Reads an AchievementConfig, merging into the passed instance when there is one. Repeated and
  /// map fields are appended to any existing collections, while scalar fields are overwritten.
  /// </summary>
  private static global::PBConfig.AchievementConfig Read(global::PBConfig.AchievementConfig obj,global::ProtoBuf.ProtoReader reader)
  {
    int num;
    while((num = reader.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.AchievementConfig c = new global::PBConfig.AchievementConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Uid = _f;
          }
          

      
          break;
        }
        
        case 2: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.AchievementConfig c = new global::PBConfig.AchievementConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Name = _f;
          }
          

      
          break;
        }
        
        case 3: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.AchievementConfig c = new global::PBConfig.AchievementConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Description = _f;
          }
          

      
          break;
        }
        
        case 4: {
          
          var _f = reader.ReadInt32();
          {
            if(obj == null)
            {
              global::PBConfig.AchievementConfig c = new global::PBConfig.AchievementConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Priority = _f;
          }
          
    
          break;
        }
        
        case 5: {
          
          {
            if(obj == null)
            {
              global::PBConfig.AchievementConfig c = new global::PBConfig.AchievementConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            // As with IAPConfig.Reward, the existing dictionary is appended to, and a new
            // dictionary is made only when none exists; a key already present raises the Add
            // exception.
            Dictionary<string, string> _f = obj.Reward;
            var f = _f;
            ICollection<KeyValuePair<string, string>> list = _f ?? (_f = new Dictionary<string, string>());
            int field = reader.FieldNumber;
            do { var _ = default(KeyValuePair<string, string>);
            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            var __ = global::PBConfigSerializer.Read(_, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(__);
            } while (reader.TryReadFieldHeader(field));
            
            // Only a dictionary created in this case is written back to obj.Reward; one that
            // already existed was filled in place.
            f = ReferenceEquals(f, _f) ? null : _f;
            if(f != null)
            {
              
              obj.Reward = f;
            }
          }
          

      
          break;
        }
        
        case 6: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.AchievementConfig c = new global::PBConfig.AchievementConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.EnableCondition = _f;
          }
          

      
          break;
        }
        
        case 7: {
          
          {
            if(obj == null)
            {
              global::PBConfig.AchievementConfig c = new global::PBConfig.AchievementConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            // Requirements are appended, so reading into an object that already holds ["a"] and
            // receiving "b" and "c" leaves ["a", "b", "c"].
            List<string> _f = obj.Requirements;
            var f = _f;
            var list = _f ?? (_f = new List<string>());
            int field = reader.FieldNumber;
            // Every consecutive field 7 record is drained here in one pass, each consuming one
            // length-delimited string.
            do { list.Add(reader.ReadString()); } while (reader.TryReadFieldHeader(field));
            
            // When Requirements was null, the new list differs from the captured null and is
            // assigned; an existing list is already the one filled, so nothing is reassigned.
            f = ReferenceEquals(f, _f) ? null : _f;
            if(f != null)
            {
              
              
              obj.Requirements = f;
            }
          }

      
          break;
        }
        
        case 8: {
          
          {
            if(obj == null)
            {
              global::PBConfig.AchievementConfig c = new global::PBConfig.AchievementConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            // Objectives follows the same reuse-or-create rule as Requirements, but each element
            // is a nested message read within its own sub-item bounds.
            List<global::PBConfig.AchievementObjectiveConfig> _f = obj.Objectives;
            var f = _f;
            var list = _f ?? (_f = new List<global::PBConfig.AchievementObjectiveConfig>());
            int field = reader.FieldNumber;
            do { var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Null is passed as the target, so each element is read as a separate object and not
            // merged into a previous one.
            var __ = global::PBConfigSerializer.Read(default(global::PBConfig.AchievementObjectiveConfig), reader);
            // EndSubItem takes the token from the matching StartSubItem and returns the reader to
            // the enclosing message, so the following field 8 header is read at the correct level.
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            list.Add(__);
            } while (reader.TryReadFieldHeader(field));
            
            f = ReferenceEquals(f, _f) ? null : _f;
            if(f != null)
            {
              
              
              obj.Objectives = f;
            }
          }

      
          break;
        }
        
        case 9: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.AchievementConfig c = new global::PBConfig.AchievementConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Category = _f;
          }
          

      
          break;
        }
        
        default: if(obj == null)
          {
            global::PBConfig.AchievementConfig c = new global::PBConfig.AchievementConfig();
            global::ProtoBuf.ProtoReader.NoteObject(c, reader);
            
            obj = c;
            
          }
          reader.SkipField(); break;
      }
      
    if(obj == null)
    {
      global::PBConfig.AchievementConfig c = new global::PBConfig.AchievementConfig();
      global::ProtoBuf.ProtoReader.NoteObject(c, reader);
      
      obj = c;
      
    }
    
    return obj;
  }
  /// <summary>
  /// Serializes a MusicConfig as Uid, Filename, DownloadPriority and Volume, using length-delimited
  /// strings, a varint and a fixed 4-byte float, and leaves out null strings and zero numbers. obj
  /// must not be null.
  /// </summary>
  private static void Write(global::PBConfig.MusicConfig obj,global::ProtoBuf.ProtoWriter writer)
  {
    if((object) obj.GetType() != (object) typeof(global::PBConfig.MusicConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.MusicConfig), obj.GetType());
    // obj.Uid
    {
      
      
      string _ = obj.Uid;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Filename
    {
      
      
      string _ = obj.Filename;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.DownloadPriority
    {
      
      
      int num = (int) obj.DownloadPriority;
      // A DownloadPriority of 0 is not written; 1 costs two bytes in total, header 24 and the
      // value.
      if (num != (int) 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
      }
    }
    
    
    // obj.Volume
    {
      
      
      float num = (float) obj.Volume;
      // Float equality treats negative zero as zero, so it is omitted as well, while NaN is
      // written.
      if (num != (float) 0.0)
      {
        // Fixed32 makes the header 37 (4 << 3 | 5), followed by exactly four bytes of the float.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
        global::ProtoBuf.ProtoWriter.WriteSingle(num, writer);
      }
    }
    
  }
  
  /// <summary>
  /// Fills a MusicConfig until the end of the message, skipping unknown fields, and returns an
  /// instance even when no fields were applied.
  /// </summary>
  private static global::PBConfig.MusicConfig Read(global::PBConfig.MusicConfig obj,global::ProtoBuf.ProtoReader reader)
  {
    int num;
    while((num = reader.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.MusicConfig c = new global::PBConfig.MusicConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Uid = _f;
          }
          

      
          break;
        }
        
        case 2: {
          
          var _f = reader.ReadString();
          if(_f != null)
          {
            if(obj == null)
            {
              global::PBConfig.MusicConfig c = new global::PBConfig.MusicConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Filename = _f;
          }
          

      
          break;
        }
        
        case 3: {
          
          // Like the other int fields, this assigns a received 0 instead of ignoring it.
          var _f = reader.ReadInt32();
          {
            if(obj == null)
            {
              global::PBConfig.MusicConfig c = new global::PBConfig.MusicConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.DownloadPriority = _f;
          }
          

      
          break;
        }
        
        case 4: {
          
          // ReadSingle consumes the four bytes written under Fixed32 and assigns the float to
          // Volume without a range check.
          var _f = reader.ReadSingle();
          {
            if(obj == null)
            {
              global::PBConfig.MusicConfig c = new global::PBConfig.MusicConfig();
              global::ProtoBuf.ProtoReader.NoteObject(c, reader);
              
              obj = c;
              
            }
            
            obj.Volume = _f;
          }
          

      
          break;
        }
        
        // Unknown fields create the object and are then discarded by wire type, so they never
        // reach any property.
        default: if(obj == null)
          {
            global::PBConfig.MusicConfig c = new global::PBConfig.MusicConfig();
            global::ProtoBuf.ProtoReader.NoteObject(c, reader);
            
            obj = c;
            
          }
          reader.SkipField(); break;
      }
      
    // Only an input with no applied fields reaches this point with obj still null; the new
    // instance keeps the result non-null.
    if(obj == null)
    {
      global::PBConfig.MusicConfig c = new global::PBConfig.MusicConfig();
      global::ProtoBuf.ProtoReader.NoteObject(c, reader);
      
      obj = c;
      
    }
    
    return obj;
  }
  /// <summary>
  /// Serializes a CameraIslandConfig as Uid, Name and Thumbnail strings plus an Order varint,
  /// leaving out null strings and a zero Order. obj must not be null, and an instance of a derived
  /// type is rejected.
  /// </summary>
  private static void Write(global::PBConfig.CameraIslandConfig obj,global::ProtoBuf.ProtoWriter writer)
  {
    if((object) obj.GetType() != (object) typeof(global::PBConfig.CameraIslandConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.CameraIslandConfig), obj.GetType());
    // obj.Uid
    {
      
      
      string _ = obj.Uid;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Name
    {
      
      
      string _ = obj.Name;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Thumbnail
    {
      
      
      string _ = obj.Thumbnail;
      if (_ != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(_, writer);
      }
    }
    
    
    // obj.Order
    {
      
      
      int num = (int) obj.Order;
      // An Order of 0 is omitted, so it cannot be told apart from an unset Order; 5 is written as
      // header 32 and the byte 5.
      if (num != (int) 0)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
      }
    }
    
  }
}
