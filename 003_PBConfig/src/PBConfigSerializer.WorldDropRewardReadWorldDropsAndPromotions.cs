/*
 * Converts four config types to and from the protobuf wire format: WorldDropRewardConfig (read
 * only here), WorldDropsConfig, PromotionButtonConfig and PromotionModalConfig. Each Write method
 * emits a fixed field number and wire type for every non-default property, and the matching Read
 * method maps those numbers back onto properties. Nested messages and list elements are handed to
 * other Read/Write overloads of this partial class, bracketed by StartSubItem/EndSubItem so each
 * sits inside its own length-delimited block. Every Read creates its target lazily and registers
 * it with NoteObject, so an empty message still yields a non-null instance. Field numbers must
 * match between a Write and its Read, or values land on the wrong property or are skipped.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class PBConfigSerializer : TypeModel
{
	/// <summary>
	/// Fills obj, or a new instance when obj is null, from fields 1 to 4 until the current message
	/// or sub-item ends, then returns it. Fields may arrive in any order and may repeat; a repeated
	/// scalar field overwrites the earlier value.
	/// </summary>
	private static PBConfig.WorldDropRewardConfig Read(PBConfig.WorldDropRewardConfig obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which is the
		// only way out of this loop.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			case 1:
				// The instance is created on the first field seen, not up front, so a
				// caller-supplied obj is reused. NoteObject registers it with the reader before
				// any nested reads run.
				if (obj == null)
				{
					PBConfig.WorldDropRewardConfig worldDropRewardConfig = new PBConfig.WorldDropRewardConfig();
					ProtoBuf.ProtoReader.NoteObject(worldDropRewardConfig, reader);
					obj = worldDropRewardConfig;
				}
				else
				{
				}
				text = reader.ReadString();
				// A null string leaves Uid unchanged instead of clearing it.
				if (text != null)
				{
					obj.Uid = text;
				}
				break;
			case 2:
				if (obj == null)
				{
					PBConfig.WorldDropRewardConfig worldDropRewardConfig2 = new PBConfig.WorldDropRewardConfig();
					ProtoBuf.ProtoReader.NoteObject(worldDropRewardConfig2, reader);
					obj = worldDropRewardConfig2;
				}
				else
				{
				}
				// Reads a varint; a field the writer omitted for being 0 leaves DropType at
				// whatever value the instance already holds.
				obj.DropType = reader.ReadInt32();
				break;
			case 3:
				if (obj == null)
				{
					PBConfig.WorldDropRewardConfig worldDropRewardConfig3 = new PBConfig.WorldDropRewardConfig();
					ProtoBuf.ProtoReader.NoteObject(worldDropRewardConfig3, reader);
					obj = worldDropRewardConfig3;
				}
				else
				{
				}
				obj.PlayerLevel = reader.ReadInt32();
				break;
			case 4:
			{
				if (obj == null)
				{
					PBConfig.WorldDropRewardConfig worldDropRewardConfig4 = new PBConfig.WorldDropRewardConfig();
					ProtoBuf.ProtoReader.NoteObject(worldDropRewardConfig4, reader);
					obj = worldDropRewardConfig4;
				}
				else
				{
				}
				// list keeps the working list and list2 remembers the original reference.
				// Comparing the two afterwards tells whether a new list was created.
				System.Collections.Generic.List<PBConfig.WorldDropRewardDataConfig> list = obj.Rewards;
				System.Collections.Generic.List<PBConfig.WorldDropRewardDataConfig> list2 = list;
				if (list == null)
				{
					list = new System.Collections.Generic.List<PBConfig.WorldDropRewardDataConfig>();
				}
				else
				{
				}
				// Saved so the do/while keeps consuming entries only while the next header carries
				// this same field number.
				int fieldNumber = reader.FieldNumber;
				do
				{
					System.Collections.Generic.List<PBConfig.WorldDropRewardDataConfig> list3 = list;
					// Each reward is its own length-delimited sub-message, read into a fresh
					// element because null is passed.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					PBConfig.WorldDropRewardDataConfig value = PBConfigSerializer.Read((PBConfig.WorldDropRewardDataConfig)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list3.Add(value);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// If Rewards was null and three field-4 entries follow each other, a new list of 3
				// is assigned. If Rewards already held 2 items, the same input appends into that
				// list in place, giving 5, and the setter is not called. Entries separated by
				// other fields are handled in later passes through case 4 and append to the same
				// list.
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					obj.Rewards = list2;
					break;
				}
				break;
			}
			// Unknown field numbers are skipped without error, so data with extra fields still
			// loads.
			default:
				if (obj == null)
				{
					PBConfig.WorldDropRewardConfig worldDropRewardConfig5 = new PBConfig.WorldDropRewardConfig();
					ProtoBuf.ProtoReader.NoteObject(worldDropRewardConfig5, reader);
					obj = worldDropRewardConfig5;
				}
				else
				{
				}
				reader.SkipField();
				break;
			}
		}
		// Reached when the message had no fields at all, or obj was supplied. Guarantees a
		// non-null result either way.
		if (obj == null)
		{
			PBConfig.WorldDropRewardConfig worldDropRewardConfig6 = new PBConfig.WorldDropRewardConfig();
			ProtoBuf.ProtoReader.NoteObject(worldDropRewardConfig6, reader);
			obj = worldDropRewardConfig6;
		}
		else
		{
		}
		return obj;
	}

	/// <summary>
	/// Writes only non-default values: a null Uid, a null Types list and a DropsDelay of 0 produce
	/// no bytes.
	/// </summary>
	private static void Write(PBConfig.WorldDropsConfig obj, ProtoBuf.ProtoWriter writer)
	{
		// The check needs an exact type match, so an instance of any subclass throws. obj must be
		// non-null because GetType is called on it first.
		if (((object)obj).GetType() != typeof(PBConfig.WorldDropsConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.WorldDropsConfig), ((object)obj).GetType());
		}
		else
		{
		}
		string uid = obj.Uid;
		if (uid != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(uid, writer);
		}
		else
		{
		}
		System.Collections.Generic.List<PBConfig.WorldDropTypeConfig> types = obj.Types;
		if (types != null)
		{
			System.Collections.Generic.List<PBConfig.WorldDropTypeConfig> list = types;
			// Each element gets its own field-2 header followed by a length-prefixed sub-message,
			// which is the non-packed form that Read's TryReadFieldHeader loop expects. An empty
			// list writes nothing, the same as null.
			using (System.Collections.Generic.List<PBConfig.WorldDropTypeConfig>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PBConfig.WorldDropTypeConfig current = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, writer);
					PBConfigSerializer.Write(current, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		else
		{
		}
		float dropsDelay = obj.DropsDelay;
		// Negative zero compares equal to 0f and is also omitted. NaN compares unequal and is
		// written.
		if (dropsDelay != 0f)
		{
			// Fixed32 matches the 4-byte ReadSingle used for field 3 in Read.
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(dropsDelay, writer);
		}
		else
		{
		}
	}

	/// <summary>
	/// Mirrors the WorldDropsConfig writer: field 1 is Uid, field 2 is repeated Types, field 3 is
	/// DropsDelay, and anything else is skipped.
	/// </summary>
	private static PBConfig.WorldDropsConfig Read(PBConfig.WorldDropsConfig obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			case 1:
				if (obj == null)
				{
					PBConfig.WorldDropsConfig worldDropsConfig = new PBConfig.WorldDropsConfig();
					ProtoBuf.ProtoReader.NoteObject(worldDropsConfig, reader);
					obj = worldDropsConfig;
				}
				else
				{
				}
				text = reader.ReadString();
				if (text != null)
				{
					obj.Uid = text;
				}
				break;
			case 2:
			{
				if (obj == null)
				{
					PBConfig.WorldDropsConfig worldDropsConfig2 = new PBConfig.WorldDropsConfig();
					ProtoBuf.ProtoReader.NoteObject(worldDropsConfig2, reader);
					obj = worldDropsConfig2;
				}
				else
				{
				}
				// Follows the same pattern as Rewards above. Existing Types lists are appended to
				// in place, and only a newly created list is assigned back.
				System.Collections.Generic.List<PBConfig.WorldDropTypeConfig> list = obj.Types;
				System.Collections.Generic.List<PBConfig.WorldDropTypeConfig> list2 = list;
				if (list == null)
				{
					list = new System.Collections.Generic.List<PBConfig.WorldDropTypeConfig>();
				}
				else
				{
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					System.Collections.Generic.List<PBConfig.WorldDropTypeConfig> list3 = list;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					// Passing null makes the element reader build a new WorldDropTypeConfig for
					// every entry.
					PBConfig.WorldDropTypeConfig value = PBConfigSerializer.Read((PBConfig.WorldDropTypeConfig)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list3.Add(value);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					obj.Types = list2;
					break;
				}
				break;
			}
			case 3:
				if (obj == null)
				{
					PBConfig.WorldDropsConfig worldDropsConfig3 = new PBConfig.WorldDropsConfig();
					ProtoBuf.ProtoReader.NoteObject(worldDropsConfig3, reader);
					obj = worldDropsConfig3;
				}
				else
				{
				}
				// An omitted field 3 leaves DropsDelay untouched rather than resetting it to 0.
				obj.DropsDelay = reader.ReadSingle();
				break;
			default:
				if (obj == null)
				{
					PBConfig.WorldDropsConfig worldDropsConfig4 = new PBConfig.WorldDropsConfig();
					ProtoBuf.ProtoReader.NoteObject(worldDropsConfig4, reader);
					obj = worldDropsConfig4;
				}
				else
				{
				}
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			PBConfig.WorldDropsConfig worldDropsConfig5 = new PBConfig.WorldDropsConfig();
			ProtoBuf.ProtoReader.NoteObject(worldDropsConfig5, reader);
			obj = worldDropsConfig5;
		}
		else
		{
		}
		return obj;
	}

	/// <summary>
	/// Uses field numbers 1, 2, 3, 5, 6, 7 and 8, with no field 4. Strings are skipped when null,
	/// TimeRange when null, and DurationTime when 0.
	/// </summary>
	private static void Write(PBConfig.PromotionButtonConfig obj, ProtoBuf.ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(PBConfig.PromotionButtonConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PromotionButtonConfig), ((object)obj).GetType());
		}
		else
		{
		}
		string uid = obj.Uid;
		if (uid != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(uid, writer);
		}
		else
		{
		}
		PBConfig.TimeRange timeRange = obj.TimeRange;
		if (timeRange != null)
		{
			// TimeRange goes out as a nested message under field 2, written by the TimeRange
			// overload inside its own length-delimited block.
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(timeRange, writer);
			PBConfigSerializer.Write(timeRange, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		else
		{
		}
		string text = obj.Text;
		if (text != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(text, writer);
		}
		else
		{
		}
		string image = obj.Image;
		if (image != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(image, writer);
		}
		else
		{
		}
		string takeMeUid = obj.TakeMeUid;
		if (takeMeUid != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(takeMeUid, writer);
		}
		else
		{
		}
		string takeMeAction = obj.TakeMeAction;
		if (takeMeAction != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(takeMeAction, writer);
		}
		else
		{
		}
		double durationTime = obj.DurationTime;
		// Fixed64 carries the 8-byte double. Both 0.0 and -0.0 are omitted.
		if (durationTime != 0.0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Fixed64, writer);
			ProtoBuf.ProtoWriter.WriteDouble(durationTime, writer);
		}
		else
		{
		}
	}

	/// <summary>
	/// Case labels follow the writer's numbering. A field 4 in the data has no case, so it falls to
	/// default and is skipped.
	/// </summary>
	private static PBConfig.PromotionButtonConfig Read(PBConfig.PromotionButtonConfig obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			case 1:
				if (obj == null)
				{
					PBConfig.PromotionButtonConfig promotionButtonConfig = new PBConfig.PromotionButtonConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionButtonConfig, reader);
					obj = promotionButtonConfig;
				}
				else
				{
				}
				text = reader.ReadString();
				if (text != null)
				{
					obj.Uid = text;
				}
				break;
			case 2:
			{
				if (obj == null)
				{
					PBConfig.PromotionButtonConfig promotionButtonConfig2 = new PBConfig.PromotionButtonConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionButtonConfig2, reader);
					obj = promotionButtonConfig2;
				}
				else
				{
				}
				// The current TimeRange is passed into the nested Read so it can fill that
				// existing instance. When TimeRange is null, whatever that Read returns is used
				// instead.
				PBConfig.TimeRange timeRange = obj.TimeRange;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				PBConfig.TimeRange timeRange2 = PBConfigSerializer.Read(timeRange, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				PBConfig.TimeRange value = timeRange2;
				// The property is assigned only when the nested Read returns non-null. Otherwise
				// any existing TimeRange is left as it was.
				if (value != null)
				{
					obj.TimeRange = value;
					break;
				}
				break;
			}
			case 3:
				if (obj == null)
				{
					PBConfig.PromotionButtonConfig promotionButtonConfig3 = new PBConfig.PromotionButtonConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionButtonConfig3, reader);
					obj = promotionButtonConfig3;
				}
				else
				{
				}
				// Text, Image, TakeMeUid and TakeMeAction follow the same rule as Uid: a null read
				// keeps the old value.
				text = reader.ReadString();
				if (text != null)
				{
					obj.Text = text;
				}
				break;
			case 5:
				if (obj == null)
				{
					PBConfig.PromotionButtonConfig promotionButtonConfig4 = new PBConfig.PromotionButtonConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionButtonConfig4, reader);
					obj = promotionButtonConfig4;
				}
				else
				{
				}
				text = reader.ReadString();
				if (text != null)
				{
					obj.Image = text;
				}
				break;
			case 6:
				if (obj == null)
				{
					PBConfig.PromotionButtonConfig promotionButtonConfig5 = new PBConfig.PromotionButtonConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionButtonConfig5, reader);
					obj = promotionButtonConfig5;
				}
				else
				{
				}
				text = reader.ReadString();
				if (text != null)
				{
					obj.TakeMeUid = text;
				}
				break;
			case 7:
				if (obj == null)
				{
					PBConfig.PromotionButtonConfig promotionButtonConfig6 = new PBConfig.PromotionButtonConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionButtonConfig6, reader);
					obj = promotionButtonConfig6;
				}
				else
				{
				}
				text = reader.ReadString();
				if (text != null)
				{
					obj.TakeMeAction = text;
				}
				break;
			case 8:
				if (obj == null)
				{
					PBConfig.PromotionButtonConfig promotionButtonConfig7 = new PBConfig.PromotionButtonConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionButtonConfig7, reader);
					obj = promotionButtonConfig7;
				}
				else
				{
				}
				// Pairs with the Fixed64 header written for field 8.
				obj.DurationTime = reader.ReadDouble();
				break;
			default:
				if (obj == null)
				{
					PBConfig.PromotionButtonConfig promotionButtonConfig8 = new PBConfig.PromotionButtonConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionButtonConfig8, reader);
					obj = promotionButtonConfig8;
				}
				else
				{
				}
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			PBConfig.PromotionButtonConfig promotionButtonConfig9 = new PBConfig.PromotionButtonConfig();
			ProtoBuf.ProtoReader.NoteObject(promotionButtonConfig9, reader);
			obj = promotionButtonConfig9;
		}
		else
		{
		}
		return obj;
	}

	/// <summary>
	/// Writes fifteen fields numbered 1 to 15. Strings and TimeRange are written when non-null,
	/// ints and the double when non-zero, and AutoEvaluate only when true.
	/// </summary>
	private static void Write(PBConfig.PromotionModalConfig obj, ProtoBuf.ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(PBConfig.PromotionModalConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.PromotionModalConfig), ((object)obj).GetType());
		}
		else
		{
		}
		string uid = obj.Uid;
		if (uid != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(uid, writer);
		}
		else
		{
		}
		string descriptionText = obj.DescriptionText1;
		if (descriptionText != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(descriptionText, writer);
		}
		else
		{
		}
		string descriptionText2 = obj.DescriptionText2;
		if (descriptionText2 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(descriptionText2, writer);
		}
		else
		{
		}
		string image = obj.Image;
		if (image != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(image, writer);
		}
		else
		{
		}
		string showCondition = obj.ShowCondition;
		if (showCondition != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(showCondition, writer);
		}
		else
		{
		}
		string buttonText = obj.ButtonText;
		if (buttonText != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(buttonText, writer);
		}
		else
		{
		}
		string takeMeUid = obj.TakeMeUid;
		if (takeMeUid != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(takeMeUid, writer);
		}
		else
		{
		}
		string takeMeAction = obj.TakeMeAction;
		if (takeMeAction != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(takeMeAction, writer);
		}
		else
		{
		}
		int contentType = obj.ContentType;
		// ContentType is written as a varint. A negative int32 is still written, taking the full
		// ten-byte varint form.
		if (contentType != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(contentType, writer);
		}
		else
		{
		}
		string iAPUid = obj.IAPUid;
		if (iAPUid != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(iAPUid, writer);
		}
		else
		{
		}
		PBConfig.TimeRange timeRange = obj.TimeRange;
		if (timeRange != null)
		{
			// Field 11 is the only nested message in this type and is bracketed the same way as
			// field 2 in PromotionButtonConfig.
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(timeRange, writer);
			PBConfigSerializer.Write(timeRange, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		else
		{
		}
		double durationTime = obj.DurationTime;
		if (durationTime != 0.0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Fixed64, writer);
			ProtoBuf.ProtoWriter.WriteDouble(durationTime, writer);
		}
		else
		{
		}
		bool autoEvaluate = obj.AutoEvaluate;
		// A false AutoEvaluate produces no bytes, so on read it keeps whatever value the instance
		// already holds.
		if (autoEvaluate)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(autoEvaluate, writer);
		}
		else
		{
		}
		// A count of 0 is omitted. A count of 3 is written as header 14 followed by the varint 3.
		int numTimesDisplayedPerSession = obj.NumTimesDisplayedPerSession;
		if (numTimesDisplayedPerSession != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(numTimesDisplayedPerSession, writer);
		}
		else
		{
		}
		int numTimesDisplayed = obj.NumTimesDisplayed;
		if (numTimesDisplayed != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(numTimesDisplayed, writer);
		}
		else
		{
		}
	}

	/// <summary>
	/// Cases 1 to 15 match the writer's field numbers. Each one lazily creates the instance before
	/// assigning to it.
	/// </summary>
	private static PBConfig.PromotionModalConfig Read(PBConfig.PromotionModalConfig obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			case 1:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig, reader);
					obj = promotionModalConfig;
				}
				else
				{
				}
				text = reader.ReadString();
				if (text != null)
				{
					obj.Uid = text;
				}
				break;
			case 2:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig2 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig2, reader);
					obj = promotionModalConfig2;
				}
				else
				{
				}
				text = reader.ReadString();
				if (text != null)
				{
					obj.DescriptionText1 = text;
				}
				break;
			case 3:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig3 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig3, reader);
					obj = promotionModalConfig3;
				}
				else
				{
				}
				text = reader.ReadString();
				if (text != null)
				{
					obj.DescriptionText2 = text;
				}
				break;
			case 4:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig4 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig4, reader);
					obj = promotionModalConfig4;
				}
				else
				{
				}
				text = reader.ReadString();
				if (text != null)
				{
					obj.Image = text;
				}
				break;
			case 5:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig5 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig5, reader);
					obj = promotionModalConfig5;
				}
				else
				{
				}
				text = reader.ReadString();
				if (text != null)
				{
					obj.ShowCondition = text;
				}
				break;
			case 6:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig6 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig6, reader);
					obj = promotionModalConfig6;
				}
				else
				{
				}
				text = reader.ReadString();
				if (text != null)
				{
					obj.ButtonText = text;
				}
				break;
			case 7:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig7 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig7, reader);
					obj = promotionModalConfig7;
				}
				else
				{
				}
				text = reader.ReadString();
				if (text != null)
				{
					obj.TakeMeUid = text;
				}
				break;
			case 8:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig8 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig8, reader);
					obj = promotionModalConfig8;
				}
				else
				{
				}
				text = reader.ReadString();
				if (text != null)
				{
					obj.TakeMeAction = text;
				}
				break;
			case 9:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig9 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig9, reader);
					obj = promotionModalConfig9;
				}
				else
				{
				}
				// Reads field 9 as a 32-bit varint, matching WriteInt32 in the writer.
				obj.ContentType = reader.ReadInt32();
				break;
			case 10:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig10 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig10, reader);
					obj = promotionModalConfig10;
				}
				else
				{
				}
				text = reader.ReadString();
				if (text != null)
				{
					obj.IAPUid = text;
				}
				break;
			case 11:
			{
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig11 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig11, reader);
					obj = promotionModalConfig11;
				}
				else
				{
				}
				// Merges into the existing TimeRange, the same way case 2 does for
				// PromotionButtonConfig.
				PBConfig.TimeRange timeRange = obj.TimeRange;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				PBConfig.TimeRange timeRange2 = PBConfigSerializer.Read(timeRange, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				PBConfig.TimeRange value = timeRange2;
				if (value != null)
				{
					obj.TimeRange = value;
					break;
				}
				break;
			}
			case 12:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig12 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig12, reader);
					obj = promotionModalConfig12;
				}
				else
				{
				}
				obj.DurationTime = reader.ReadDouble();
				break;
			case 13:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig13 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig13, reader);
					obj = promotionModalConfig13;
				}
				else
				{
				}
				// A varint of 0 reads as false and any other value as true.
				obj.AutoEvaluate = reader.ReadBoolean();
				break;
			case 14:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig14 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig14, reader);
					obj = promotionModalConfig14;
				}
				else
				{
				}
				obj.NumTimesDisplayedPerSession = reader.ReadInt32();
				break;
			case 15:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig15 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig15, reader);
					obj = promotionModalConfig15;
				}
				else
				{
				}
				// NumTimesDisplayed and NumTimesDisplayedPerSession use separate fields, 15 and
				// 14, so swapping the case labels would swap the two counts.
				obj.NumTimesDisplayed = reader.ReadInt32();
				break;
			default:
				if (obj == null)
				{
					PBConfig.PromotionModalConfig promotionModalConfig16 = new PBConfig.PromotionModalConfig();
					ProtoBuf.ProtoReader.NoteObject(promotionModalConfig16, reader);
					obj = promotionModalConfig16;
				}
				else
				{
				}
				reader.SkipField();
				break;
			}
		}
		// An empty PromotionModalConfig message still produces a registered, non-null instance
		// here.
		if (obj == null)
		{
			PBConfig.PromotionModalConfig promotionModalConfig17 = new PBConfig.PromotionModalConfig();
			ProtoBuf.ProtoReader.NoteObject(promotionModalConfig17, reader);
			obj = promotionModalConfig17;
		}
		else
		{
		}
		return obj;
	}
}
