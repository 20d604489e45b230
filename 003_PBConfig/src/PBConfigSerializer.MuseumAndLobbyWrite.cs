/*
 * Converts MuseumConfig and LobbyConfig objects to and from the protobuf wire format, field by
 * field. Each Write method first refuses a runtime subtype. It then emits the fields in ascending
 * field-number order, skipping null references, zero numbers and false flags, and bracketing
 * nested messages with length-prefixed sub-items that it fills through the matching Write
 * overload. The MuseumConfig Read loops over field headers in whatever order they arrive and
 * creates the target object lazily. It appends repeated values to any list already on the object
 * and discards field numbers it does not recognise.
 */
#pragma warning restore CS1591, CS0612, CS3021

public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel{
    /// <summary>
    /// Emits each MuseumConfig member under a fixed field number from 1 to 24, in that order, so
    /// the same object produces the same bytes every time.
    /// </summary>
    private static void Write(global::PBConfig.MuseumConfig config, global::ProtoBuf.ProtoWriter writer) {
      // The field layout below covers exactly MuseumConfig, so an instance of a derived type is
      // rejected instead of being written with its extra members dropped.
      if (object.ReferenceEquals(config.GetType(), typeof(global::PBConfig.MuseumConfig))) {} else {
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.MuseumConfig), config.GetType());
      }
      string uid = config.Uid;
      // A null string writes nothing, so on reading the property is left as the object already had
      // it rather than set to null.
      if (uid == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(uid, writer);
      }
      // A zero value is omitted entirely, so a reader cannot tell zero from absent; for example
      // MaxTickets 5 is written as 0x10 0x05, the header being (2 << 3) | 0 for field 2 with
      // varint wire type.
      int maxTickets = config.MaxTickets;
      if (maxTickets == 0) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(maxTickets, writer);
      }
      // For example TicketRefillTime 300 becomes 0x18 0xAC 0x02: header (3 << 3) | 0 = 24, then
      // 300 as a varint split into 7-bit groups.
      int ticketRefillTime = config.TicketRefillTime;
      if (ticketRefillTime == 0) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(ticketRefillTime, writer);
      }
      int maxSocialTickets = config.MaxSocialTickets;
      if (maxSocialTickets == 0) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(maxSocialTickets, writer);
      }
      int workers = config.Workers;
      if (workers == 0) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(workers, writer);
      }
      global::System.Collections.Generic.List<global::PBConfig.InstantFinishPriceElem> instantFinishPrices = config.InstantFinishPrices;
      // Each element is written as its own field-6 entry, so an empty list and a null list produce
      // identical bytes, namely none.
      if (instantFinishPrices == null) {} else {
        global::System.Collections.Generic.List<global::PBConfig.InstantFinishPriceElem> items = instantFinishPrices;
        foreach (global::PBConfig.InstantFinishPriceElem price in items) {
          // The String wire type here means length-delimited, giving header (6 << 3) | 2 = 0x32
          // before each element.
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
          // The StartSubItem and EndSubItem pair wraps the nested write so its byte length can be
          // placed in front of it; the token must be passed back to the same writer after the
          // nested Write returns.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(price, writer);
          Write(price, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
      global::System.Collections.Generic.List<int> ticketRefillTimes = config.TicketRefillTimes;
      // Integers are written unpacked, one header per value; for example [60, 120] becomes 0x38
      // 0x3C 0x38 0x78.
      if (ticketRefillTimes == null) {} else {
        global::System.Collections.Generic.List<int> times = ticketRefillTimes;
        foreach (int time in times) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(time, writer);
        }
      }
      int tourBucketSize = config.TourBucketSize;
      if (tourBucketSize == 0) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(tourBucketSize, writer);
      }
      int currentTourBucketProb = config.CurrentTourBucketProb;
      if (currentTourBucketProb == 0) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(currentTourBucketProb, writer);
      }
      int maxQuestsActive = config.MaxQuestsActive;
      if (maxQuestsActive == 0) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(maxQuestsActive, writer);
      }
      int maxQuestsActiveByCategory = config.MaxQuestsActiveByCategory;
      if (maxQuestsActiveByCategory == 0) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(maxQuestsActiveByCategory, writer);
      }
      int maxRollsToBuy = config.MaxRollsToBuy;
      if (maxRollsToBuy == 0) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(maxRollsToBuy, writer);
      }
      global::PBConfig.AdRewardConfig adReward = config.AdReward;
      // The nested AdRewardConfig is written as one length-delimited field 13 by its own Write
      // overload; a null reference emits no bytes.
      if (adReward == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(adReward, writer);
        Write(adReward, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      string adPredicate = config.AdPredicate;
      if (adPredicate == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(adPredicate, writer);
      }
      int questTimerVisibleAt = config.QuestTimerVisibleAt;
      if (questTimerVisibleAt == 0) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(questTimerVisibleAt, writer);
      }
      bool enableReplayKit = config.EnableReplayKit;
      // A false flag is skipped, and only true is written; field 16 needs a two-byte header,
      // because (16 << 3) | 0 = 128 overflows one varint byte, giving 0x80 0x01 0x01.
      if (!enableReplayKit) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(enableReplayKit, writer);
      }
      string promoModalPredicate = config.PromoModalPredicate;
      if (promoModalPredicate == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(promoModalPredicate, writer);
      }
      string promoButtonPredicate = config.PromoButtonPredicate;
      if (promoButtonPredicate == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(promoButtonPredicate, writer);
      }
      bool enableMiniRollsSell = config.EnableMiniRollsSell;
      if (!enableMiniRollsSell) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(enableMiniRollsSell, writer);
      }
      string miniRollsEnablePredicate = config.MiniRollsEnablePredicate;
      if (miniRollsEnablePredicate == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(miniRollsEnablePredicate, writer);
      }
      long miniRollsPrice = config.MiniRollsPrice;
      // The long is tested against its default, zero, just like the int fields, and is written as
      // a 64-bit varint.
      if (miniRollsPrice == default(long)) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(miniRollsPrice, writer);
      }
      int miniRollsAmount = config.MiniRollsAmount;
      if (miniRollsAmount == 0) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(miniRollsAmount, writer);
      }
      int notificationsBucketInterval = config.NotificationsBucketInterval;
      if (notificationsBucketInterval == 0) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(notificationsBucketInterval, writer);
      }
      // Field 24 is the last MuseumConfig field, and the method ends after it without writing any
      // terminator; the length prefix or the end of the stream marks the end of the message.
      string pushServerUrl = config.PushServerURL;
      if (pushServerUrl == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(pushServerUrl, writer);
      }
    }
    private static global::PBConfig.MuseumConfig Read(global::PBConfig.MuseumConfig config, global::ProtoBuf.ProtoReader reader) {
      int field;
      // A header of zero or below signals the end of the current message or sub-item, which ends
      // the loop.
      while ((field = reader.ReadFieldHeader()) > 0) {
        string text;
        if (field == 1) {
          // Creation is repeated in every branch so that the object exists before its first
          // assignment, whichever field arrives first. NoteObject registers the new instance with
          // the reader right after it is constructed.
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          // A field-1 value that reads back as null leaves Uid unchanged; if field 1 appears
          // twice, the later value replaces the earlier one.
          text = reader.ReadString();
          if ((object) text != null) {
            config.Uid = text;
          }
          continue;

        } else if (field == 2) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          int number;
          // Scalars are assigned directly, so a repeated scalar field ends with its last value; a
          // zero read from the wire is assigned like any other number.
          number = reader.ReadInt32();
          config.MaxTickets = number;
          continue;

        } else if (field == 3) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          int number;
          number = reader.ReadInt32();
          config.TicketRefillTime = number;
          continue;

        } else if (field == 4) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          int number;
          number = reader.ReadInt32();
          config.MaxSocialTickets = number;
          continue;

        } else if (field == 5) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          int number;
          number = reader.ReadInt32();
          config.Workers = number;
          continue;

        } else if (field == 6) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          global::System.Collections.Generic.List<global::PBConfig.InstantFinishPriceElem> list, original;
          // The existing list is reused if there is one, so items decoded here are appended after
          // whatever the object already held instead of replacing it.
          list = config.InstantFinishPrices;
          original = list;
          if (list == null) {
            list = new global::System.Collections.Generic.List<global::PBConfig.InstantFinishPriceElem>();
          }
          int number;
          // The do/while loop consumes a run of consecutive field-6 entries in one pass.
          // TryReadFieldHeader advances only when the next header has the same number, so any
          // other field falls back to the outer loop.
          number = reader.FieldNumber;
          do {
            global::System.Collections.Generic.List<global::PBConfig.InstantFinishPriceElem> target = list;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Each element is read into a fresh object by passing null, inside its own sub-item
            // bounds; the element is added whatever the nested Read returns.
            global::PBConfig.InstantFinishPriceElem item = Read((global::PBConfig.InstantFinishPriceElem) null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            target.Add(item);
          } while (reader.TryReadFieldHeader(number));
          // The setter is called only when a new list was created; an existing list was filled in
          // place and needs no assignment.
          original = object.ReferenceEquals(original, list) ? null : list;
          if ((object) original != null) {
            config.InstantFinishPrices = original;
          }
          continue;

        } else if (field == 7) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          global::System.Collections.Generic.List<int> times, originalTimes;
          times = config.TicketRefillTimes;
          originalTimes = times;
          if (times == null) {
            times = new global::System.Collections.Generic.List<int>();
          }
          // Field 7 accepts both layouts: unpacked varints, each with its own header, or packed,
          // where one length-delimited header, for example 0x3A 0x02 0x3C 0x78, holds all values.
          if (reader.WireType != global::ProtoBuf.WireType.String) {
            int number;
            number = reader.FieldNumber;
            do {
              times.Add(reader.ReadInt32());
            } while (reader.TryReadFieldHeader(number));
          } else {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // In the packed case, values are read until the sub-item's declared length is used up,
            // then the token closes it.
            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) {
              times.Add(reader.ReadInt32());
            }
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          }
          // As with field 6, TicketRefillTimes is set only when a new list was allocated here.
          originalTimes = object.ReferenceEquals(originalTimes, times) ? null : times;
          if ((object) originalTimes != null) {
            config.TicketRefillTimes = originalTimes;
          }
          continue;

        } else if (field == 8) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          int number;
          number = reader.ReadInt32();
          config.TourBucketSize = number;
          continue;

        } else if (field == 9) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          int number;
          number = reader.ReadInt32();
          config.CurrentTourBucketProb = number;
          continue;

        } else if (field == 10) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          int number;
          number = reader.ReadInt32();
          config.MaxQuestsActive = number;
          continue;

        } else if (field == 11) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          int number;
          number = reader.ReadInt32();
          config.MaxQuestsActiveByCategory = number;
          continue;

        } else if (field == 12) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          int number;
          number = reader.ReadInt32();
          config.MaxRollsToBuy = number;
          continue;

        } else if (field == 13) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          global::PBConfig.AdRewardConfig adReward;
          // The current AdReward is passed to the nested Read as its starting object; the property
          // is reassigned only when that call returns a non-null result.
          global::PBConfig.AdRewardConfig existing = config.AdReward;
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          global::PBConfig.AdRewardConfig read = Read(existing, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          adReward = read;
          if ((object) adReward != null) {
            config.AdReward = adReward;
          }
          continue;

        } else if (field == 14) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          text = reader.ReadString();
          if ((object) text != null) {
            config.AdPredicate = text;
          }
          continue;

        } else if (field == 15) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          int number;
          number = reader.ReadInt32();
          config.QuestTimerVisibleAt = number;
          continue;

        } else if (field == 16) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          bool flag;
          // Any occurrence of field 16 overwrites EnableReplayKit, including an explicit false on
          // the wire.
          flag = reader.ReadBoolean();
          config.EnableReplayKit = flag;
          continue;

        } else if (field == 17) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          text = reader.ReadString();
          if ((object) text != null) {
            config.PromoModalPredicate = text;
          }
          continue;

        } else if (field == 18) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          text = reader.ReadString();
          if ((object) text != null) {
            config.PromoButtonPredicate = text;
          }
          continue;

        } else if (field == 19) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          bool flag;
          flag = reader.ReadBoolean();
          config.EnableMiniRollsSell = flag;
          continue;

        } else if (field == 20) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          text = reader.ReadString();
          if ((object) text != null) {
            config.MiniRollsEnablePredicate = text;
          }
          continue;

        } else if (field == 21) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          long longValue;
          // MiniRollsPrice is read as a 64-bit varint, matching WriteInt64 on the writing side.
          longValue = reader.ReadInt64();
          config.MiniRollsPrice = longValue;
          continue;

        } else if (field == 22) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          int number;
          number = reader.ReadInt32();
          config.MiniRollsAmount = number;
          continue;

        } else if (field == 23) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          int number;
          number = reader.ReadInt32();
          config.NotificationsBucketInterval = number;
          continue;

        } else if (field == 24) {
          if (object.ReferenceEquals(config, null)) {
            global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            config = created;
          }
          text = reader.ReadString();
          if ((object) text != null) {
            config.PushServerURL = text;
          }
          continue;
        }
        // A field number outside 1 to 24 still forces the object to exist, and its value is then
        // skipped and lost, so a later Write will not reproduce it.
        if (object.ReferenceEquals(config, null)) {
          global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          config = created;
        }
        reader.SkipField();
      }
      // An input with no fields at all still yields a new MuseumConfig when null was passed, so
      // this method never returns null.
      if (object.ReferenceEquals(config, null)) {
        global::PBConfig.MuseumConfig created = new global::PBConfig.MuseumConfig();
        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
        config = created;
      }
      return config;
    }
    /// <summary>
    /// Emits LobbyConfig under field numbers 1 to 26, in order. It uses the same skip rules as
    /// MuseumConfig: null strings and lists are omitted, and so is a zero Type.
    /// </summary>
    private static void Write(global::PBConfig.LobbyConfig config, global::ProtoBuf.ProtoWriter writer) {
      if (object.ReferenceEquals(config.GetType(), typeof(global::PBConfig.LobbyConfig))) {} else {
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.LobbyConfig), config.GetType());
      }
      string uid = config.Uid;
      if (uid == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(uid, writer);
      }
      global::System.Collections.Generic.List<float> constructionTimes = config.ConstructionTimes;
      // Floats use the Fixed32 wire type, so each costs a header plus 4 little-endian bytes; for
      // example 1.5f becomes 0x15 0x00 0x00 0xC0 0x3F.
      if (constructionTimes == null) {} else {
        global::System.Collections.Generic.List<float> floats = constructionTimes;
        foreach (float time in floats) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
          global::ProtoBuf.ProtoWriter.WriteSingle(time, writer);
        }
      }
      string emptyPlotPrefab = config.EmptyPlotPrefab;
      if (emptyPlotPrefab == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(emptyPlotPrefab, writer);
      }
      string constructionPrefab = config.ConstructionPrefab;
      if (constructionPrefab == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(constructionPrefab, writer);
      }
      global::System.Collections.Generic.List<string> finishedPrefabs = config.FinishedPrefabs;
      // Each string in the list gets its own field-5 header and length prefix, and the list order
      // is kept on the wire.
      if (finishedPrefabs == null) {} else {
        global::System.Collections.Generic.List<string> strings = finishedPrefabs;
        foreach (string finishedPrefab in strings) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteString(finishedPrefab, writer);
        }
      }
      string exhibitUid = config.ExhibitUid;
      if (exhibitUid == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(exhibitUid, writer);
      }
      string collectCurrencyType = config.CollectCurrencyType;
      if (collectCurrencyType == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(collectCurrencyType, writer);
      }
      global::System.Collections.Generic.List<float> collectTimes = config.CollectTimes;
      if (collectTimes == null) {} else {
        global::System.Collections.Generic.List<float> floats = collectTimes;
        foreach (float time in floats) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Fixed32, writer);
          global::ProtoBuf.ProtoWriter.WriteSingle(time, writer);
        }
      }
      global::System.Collections.Generic.List<long> collectAmounts = config.CollectAmounts;
      // Long lists are written unpacked as varints, one field-9 header per element.
      if (collectAmounts == null) {} else {
        global::System.Collections.Generic.List<long> longs = collectAmounts;
        foreach (long amount in longs) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt64(amount, writer);
        }
      }
      global::System.Collections.Generic.List<int> maxEmployees = config.MaxEmployees;
      // MaxEmployees and MaxPatrons share the same unpacked int layout, under fields 10 and 11.
      if (maxEmployees == null) {} else {
        global::System.Collections.Generic.List<int> ints = maxEmployees;
        foreach (int count in ints) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(count, writer);
        }
      }
      global::System.Collections.Generic.List<int> maxPatrons = config.MaxPatrons;
      if (maxPatrons == null) {} else {
        global::System.Collections.Generic.List<int> ints = maxPatrons;
        foreach (int count in ints) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(count, writer);
        }
      }
      string currencyType = config.CurrencyType;
      if (currencyType == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(currencyType, writer);
      }
      global::System.Collections.Generic.List<global::PBConfig.Price> prices = config.Prices;
      // Each Price is a separate length-delimited field-13 entry, filled by the Price overload of
      // Write between its own sub-item token pair.
      if (prices == null) {} else {
        global::System.Collections.Generic.List<global::PBConfig.Price> priceList = prices;
        foreach (global::PBConfig.Price price in priceList) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(price, writer);
          Write(price, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
      global::System.Collections.Generic.List<long> fastFinishPrices = config.FastFinishPrices;
      if (fastFinishPrices == null) {} else {
        global::System.Collections.Generic.List<long> longs = fastFinishPrices;
        foreach (long amount in longs) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt64(amount, writer);
        }
      }
      global::System.Collections.Generic.List<long> museumValues = config.MuseumValues;
      if (museumValues == null) {} else {
        global::System.Collections.Generic.List<long> longs = museumValues;
        foreach (long amount in longs) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt64(amount, writer);
        }
      }
      string npcId = config.NPCId;
      if (npcId == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(npcId, writer);
      }
      string name = config.Name;
      if (name == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(name, writer);
      }
      string flavorText = config.FlavorText;
      if (flavorText == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(flavorText, writer);
      }
      global::System.Collections.Generic.List<string> stats = config.Stats;
      if (stats == null) {} else {
        global::System.Collections.Generic.List<string> strings = stats;
        foreach (string stat in strings) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteString(stat, writer);
        }
      }
      int type = config.Type;
      // Type is a plain int, so zero is omitted just like the MuseumConfig counters.
      if (type == 0) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(type, writer);
      }
      global::System.Collections.Generic.List<string> tags = config.Tags;
      if (tags == null) {} else {
        global::System.Collections.Generic.List<string> strings = tags;
        foreach (string tag in strings) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteString(tag, writer);
        }
      }
      string prefab = config.Prefab;
      if (prefab == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(prefab, writer);
      }
      string thumbnail = config.Thumbnail;
      if (thumbnail == null) {} else {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(thumbnail, writer);
      }
      global::System.Collections.Generic.List<global::PBConfig.BuildingUnlockIconsConfig> unlockIcons = config.UnlockIcons;
      // Unlock icons follow the same nested-message pattern as prices, under field 24.
      if (unlockIcons == null) {} else {
        global::System.Collections.Generic.List<global::PBConfig.BuildingUnlockIconsConfig> icons = unlockIcons;
        foreach (global::PBConfig.BuildingUnlockIconsConfig icon in icons) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(icon, writer);
          Write(icon, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
      }
      global::System.Collections.Generic.List<string> upgradeThumbnails = config.UpgradeThumbnails;
      if (upgradeThumbnails == null) {} else {
        global::System.Collections.Generic.List<string> strings = upgradeThumbnails;
        foreach (string upgradeThumbnail in strings) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteString(upgradeThumbnail, writer);
        }
      }
      global::System.Collections.Generic.List<string> completeFlavorText = config.CompleteFlavorText;
      // Field 26 is the last one written, and the method returns right after it without a
      // terminator.
      if (completeFlavorText == null) {} else {
        global::System.Collections.Generic.List<string> strings = completeFlavorText;
        foreach (string line in strings) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.ProtoWriter.WriteString(line, writer);
        }
      }
    }
}
