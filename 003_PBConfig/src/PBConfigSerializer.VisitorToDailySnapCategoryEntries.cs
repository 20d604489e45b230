/*
 * Encodes and decodes string-keyed dictionary entries for protocol buffer configuration data, with
 * one Write/Read pair per value type and the same layout for all of them: the key goes in field 1
 * and the value goes in field 2 as a length-delimited nested message. Write emits each part only
 * when it is non-null, so a null key or value leaves no bytes behind. Read walks the field headers
 * of one entry, skips unknown numbers, and builds a new pair from the incoming one, so any field
 * missing from the data keeps its incoming value. Most value types go through the overloads that
 * take the base PBConfig.PBConfig type and are cast back after reading. VisitorConfig, TourList
 * and EncounterToursConfig go through overloads for their own type. Each StartSubItem here is
 * closed by its matching EndSubItem before the next field is handled.
 */
using PBConfig;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBConfigSerializer : TypeModel
{
	/// <summary>
	/// Serializes one entry whose value is a VisitorConfig. For key "a" with a non-null value, the
	/// output starts with tag byte 10 ((1 &lt;&lt; 3) | 2, field 1, length-delimited), then length
	/// 1, then the byte for 'a'. Next come tag byte 18 ((2 &lt;&lt; 3) | 2) and the nested message.
	/// A pair with both parts null writes nothing, and Read turns that back into the pair it is
	/// given.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, VisitorConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			// The header has to come before the payload; WriteString then emits the key's length
			// prefix and its UTF-8 bytes.
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		VisitorConfig value = a.Value;
		if (value != null)
		{
			// Field 2 also uses WireType.String because a nested message is length-delimited.
			// StartSubItem and EndSubItem bracket the nested bytes so the writer can supply their
			// length, and the two must stay paired around the inner Write.
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			// Goes to the VisitorConfig overload, which writes the value's own fields inside the
			// bracket.
			Write(value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Deserializes one VisitorConfig entry, starting from the pair passed in. KeyValuePair is
	/// immutable, so the method works on local copies of the key and value and returns a new pair
	/// built from them.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, VisitorConfig> Read(System.Collections.Generic.KeyValuePair<string, VisitorConfig> a, ProtoReader b)
	{
		string key = a.Key;
		VisitorConfig visitorConfig = a.Value;
		int num;
		// ReadFieldHeader returns 0 when this entry's data ends, which stops the loop; any
		// positive result is a field number.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			// Unknown field numbers are skipped rather than rejected, so an entry that carries
			// extra fields still reads.
			default:
				b.SkipField();
				continue;
			// If field 1 appears more than once, the last string wins; a null read keeps the key
			// already held.
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			// Breaking out of the switch, rather than continuing, is the only way to reach the
			// nested-message code below; every other case restarts the loop.
			case 2:
				break;
			}
			// StartSubItem limits reading to the nested message's length, so the inner Read stops
			// at its end instead of consuming the rest of the entry. EndSubItem must follow to
			// return to the outer message.
			SubItemToken token = ProtoReader.StartSubItem(b);
			// The current value is passed in, so a second occurrence of field 2 hands the inner
			// Read the object produced by the first.
			VisitorConfig obj = Read(visitorConfig, b);
			ProtoReader.EndSubItem(token, b);
			// A null result leaves the previous value in place rather than clearing it.
			if (obj != null)
			{
				visitorConfig = obj;
			}
		}
		// If the data holds no fields, this returns the incoming key and value unchanged.
		return new System.Collections.Generic.KeyValuePair<string, VisitorConfig>(key, visitorConfig);
	}

	/// <summary>
	/// Writes a CameraIslandConfig entry with the same layout as the VisitorConfig entry, except
	/// that the value goes through the overload taking the base PBConfig.PBConfig type.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, CameraIslandConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		CameraIslandConfig value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			// The cast selects the PBConfig.PBConfig overload, which most of the entry writers in
			// this class share.
			Write((PBConfig.PBConfig)value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads a CameraIslandConfig entry with the same loop as the VisitorConfig reader: field 1
	/// replaces the key, field 2 is read as a nested message, and other fields are skipped.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, CameraIslandConfig> Read(System.Collections.Generic.KeyValuePair<string, CameraIslandConfig> a, ProtoReader b)
	{
		string key = a.Key;
		CameraIslandConfig camera_IslandConfig = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// The base-type Read receives the current value as PBConfig.PBConfig, and its result
			// is cast back. That cast needs the result to be a CameraIslandConfig or null;
			// otherwise it throws InvalidCastException before EndSubItem runs.
			CameraIslandConfig obj = (CameraIslandConfig)Read((PBConfig.PBConfig)camera_IslandConfig, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				camera_IslandConfig = obj;
			}
		}
		return new System.Collections.Generic.KeyValuePair<string, CameraIslandConfig>(key, camera_IslandConfig);
	}

	/// <summary>
	/// Writes a GameUpdateConfig entry: the key in field 1 if it is non-null, then the value in
	/// field 2 as a nested message written through the base-type overload.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, GameUpdateConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		GameUpdateConfig value = a.Value;
		// A null value omits field 2 entirely, so the reader keeps whatever value its incoming
		// pair holds.
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			Write((PBConfig.PBConfig)value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads a GameUpdateConfig entry. The result starts from the incoming pair, so data without
	/// field 2 returns a.Value as given, even if that is null.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, GameUpdateConfig> Read(System.Collections.Generic.KeyValuePair<string, GameUpdateConfig> a, ProtoReader b)
	{
		string key = a.Key;
		GameUpdateConfig gameUpdateConfig = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// The cast back from PBConfig.PBConfig depends on the base-type Read returning a
			// GameUpdateConfig or null.
			GameUpdateConfig obj = (GameUpdateConfig)Read((PBConfig.PBConfig)gameUpdateConfig, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				gameUpdateConfig = obj;
			}
		}
		return new System.Collections.Generic.KeyValuePair<string, GameUpdateConfig>(key, gameUpdateConfig);
	}

	/// <summary>
	/// Writes a QuestConfig entry like the other base-typed entries: an optional key, then an
	/// optional nested value.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, QuestConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		QuestConfig value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			// The token returned here identifies this nested message, and it is the one EndSubItem
			// must receive.
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			Write((PBConfig.PBConfig)value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads a QuestConfig entry from one entry message, ending when ReadFieldHeader reports no
	/// more fields.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, QuestConfig> Read(System.Collections.Generic.KeyValuePair<string, QuestConfig> a, ProtoReader b)
	{
		string key = a.Key;
		QuestConfig questConfig = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				// An incoming key survives only when no non-null field 1 string is read.
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// The value is read through the base-type overload and cast back to QuestConfig.
			QuestConfig obj = (QuestConfig)Read((PBConfig.PBConfig)questConfig, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				questConfig = obj;
			}
		}
		return new System.Collections.Generic.KeyValuePair<string, QuestConfig>(key, questConfig);
	}

	/// <summary>
	/// Writes a QuestCategoryConfig entry, using the same two-field layout as every other entry in
	/// this class.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, QuestCategoryConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		QuestCategoryConfig value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			Write((PBConfig.PBConfig)value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads a QuestCategoryConfig entry. Fields may arrive in either order, because each case
	/// updates only its own local.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, QuestCategoryConfig> Read(System.Collections.Generic.KeyValuePair<string, QuestCategoryConfig> a, ProtoReader b)
	{
		string key = a.Key;
		QuestCategoryConfig questCategoryConfig = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// Reading into the current value and then casting means a repeated field 2 builds on
			// the earlier result rather than starting over.
			QuestCategoryConfig obj = (QuestCategoryConfig)Read((PBConfig.PBConfig)questCategoryConfig, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				questCategoryConfig = obj;
			}
		}
		return new System.Collections.Generic.KeyValuePair<string, QuestCategoryConfig>(key, questCategoryConfig);
	}

	/// <summary>
	/// Writes a WorldDropRewardConfig entry; the key is written before the value, and readers here
	/// accept either order.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, WorldDropRewardConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		WorldDropRewardConfig value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			Write((PBConfig.PBConfig)value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads a WorldDropRewardConfig entry. Tags other than 1 and 2 go to SkipField, which steps
	/// over the field according to its wire type.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, WorldDropRewardConfig> Read(System.Collections.Generic.KeyValuePair<string, WorldDropRewardConfig> a, ProtoReader b)
	{
		string key = a.Key;
		WorldDropRewardConfig worldDropRewardConfig = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// The cast back to WorldDropRewardConfig expects the base-type Read to return that
			// type or null.
			WorldDropRewardConfig obj = (WorldDropRewardConfig)Read((PBConfig.PBConfig)worldDropRewardConfig, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				worldDropRewardConfig = obj;
			}
		}
		return new System.Collections.Generic.KeyValuePair<string, WorldDropRewardConfig>(key, worldDropRewardConfig);
	}

	/// <summary>
	/// Writes a WorldDropsConfig entry, emitting only the parts that are non-null.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, WorldDropsConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		WorldDropsConfig value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			Write((PBConfig.PBConfig)value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads a WorldDropsConfig entry. The key and the value each fall back to the incoming pair
	/// when their field is absent.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, WorldDropsConfig> Read(System.Collections.Generic.KeyValuePair<string, WorldDropsConfig> a, ProtoReader b)
	{
		string key = a.Key;
		WorldDropsConfig worldDropsConfig = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// The nested value is bounded by the sub-item token, so the base-type Read cannot run
			// past field 2's length.
			WorldDropsConfig obj = (WorldDropsConfig)Read((PBConfig.PBConfig)worldDropsConfig, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				worldDropsConfig = obj;
			}
		}
		return new System.Collections.Generic.KeyValuePair<string, WorldDropsConfig>(key, worldDropsConfig);
	}

	/// <summary>
	/// Writes a PromotionButtonConfig entry: field 1 holds the string key, and field 2 holds the
	/// nested value written by the base-type overload.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, PromotionButtonConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		PromotionButtonConfig value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			Write((PBConfig.PBConfig)value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads a PromotionButtonConfig entry; the loop ends at the end of the entry, not at the end
	/// of the whole stream.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, PromotionButtonConfig> Read(System.Collections.Generic.KeyValuePair<string, PromotionButtonConfig> a, ProtoReader b)
	{
		string key = a.Key;
		PromotionButtonConfig promotionButtonConfig = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// The value is read as PBConfig.PBConfig and cast to PromotionButtonConfig; a null
			// result keeps the earlier value.
			PromotionButtonConfig obj = (PromotionButtonConfig)Read((PBConfig.PBConfig)promotionButtonConfig, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				promotionButtonConfig = obj;
			}
		}
		return new System.Collections.Generic.KeyValuePair<string, PromotionButtonConfig>(key, promotionButtonConfig);
	}

	/// <summary>
	/// Writes a PromotionModalConfig entry; with a null key and a non-null value, only field 2 is
	/// written.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, PromotionModalConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		PromotionModalConfig value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			Write((PBConfig.PBConfig)value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads a PromotionModalConfig entry. With only field 2 present, the returned key is the
	/// incoming a.Key.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, PromotionModalConfig> Read(System.Collections.Generic.KeyValuePair<string, PromotionModalConfig> a, ProtoReader b)
	{
		string key = a.Key;
		PromotionModalConfig promotionModalConfig = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// The base-type Read fills or replaces the current PromotionModalConfig, and its
			// result is cast back.
			PromotionModalConfig obj = (PromotionModalConfig)Read((PBConfig.PBConfig)promotionModalConfig, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				promotionModalConfig = obj;
			}
		}
		return new System.Collections.Generic.KeyValuePair<string, PromotionModalConfig>(key, promotionModalConfig);
	}

	/// <summary>
	/// Writes an IAPCategoryConfig entry; the nested value bytes are framed by the sub-item
	/// bracket, not by a separate count.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, IAPCategoryConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		IAPCategoryConfig value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			Write((PBConfig.PBConfig)value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads an IAPCategoryConfig entry into a fresh pair, since the incoming pair cannot be
	/// modified.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, IAPCategoryConfig> Read(System.Collections.Generic.KeyValuePair<string, IAPCategoryConfig> a, ProtoReader b)
	{
		string key = a.Key;
		IAPCategoryConfig iAPCategoryConfig = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// The cast back to IAPCategoryConfig needs a result of that type or null from the
			// base-type Read.
			IAPCategoryConfig obj = (IAPCategoryConfig)Read((PBConfig.PBConfig)iAPCategoryConfig, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				iAPCategoryConfig = obj;
			}
		}
		return new System.Collections.Generic.KeyValuePair<string, IAPCategoryConfig>(key, iAPCategoryConfig);
	}

	/// <summary>
	/// Writes a SocialConfig entry with the shared entry layout, sending the value through the
	/// base-type overload.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, SocialConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		SocialConfig value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			Write((PBConfig.PBConfig)value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads a SocialConfig entry; unknown fields are skipped and do not affect the key or the
	/// value.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, SocialConfig> Read(System.Collections.Generic.KeyValuePair<string, SocialConfig> a, ProtoReader b)
	{
		string key = a.Key;
		SocialConfig socialConfig = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// The current SocialConfig is passed in as PBConfig.PBConfig, and the result is cast
			// back.
			SocialConfig obj = (SocialConfig)Read((PBConfig.PBConfig)socialConfig, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				socialConfig = obj;
			}
		}
		return new System.Collections.Generic.KeyValuePair<string, SocialConfig>(key, socialConfig);
	}

	/// <summary>
	/// Writes a DailySnapConfig entry; a null key or a null value simply drops the matching field.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, DailySnapConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		DailySnapConfig value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			Write((PBConfig.PBConfig)value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads a DailySnapConfig entry; a repeated field 1 overwrites the key, and a repeated field 2
	/// reads again into the current value.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, DailySnapConfig> Read(System.Collections.Generic.KeyValuePair<string, DailySnapConfig> a, ProtoReader b)
	{
		string key = a.Key;
		DailySnapConfig dailySnapConfig = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// The base-type Read must yield a DailySnapConfig or null for this cast to succeed.
			DailySnapConfig obj = (DailySnapConfig)Read((PBConfig.PBConfig)dailySnapConfig, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				dailySnapConfig = obj;
			}
		}
		return new System.Collections.Generic.KeyValuePair<string, DailySnapConfig>(key, dailySnapConfig);
	}

	/// <summary>
	/// Writes a DailySnapWeightsConfig entry through the base-type overload, inside a
	/// length-delimited field 2.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, DailySnapWeightsConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		DailySnapWeightsConfig value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			Write((PBConfig.PBConfig)value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads a DailySnapWeightsConfig entry with the shared loop: field 1 is the key, field 2 is
	/// the nested value, and anything else is skipped.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, DailySnapWeightsConfig> Read(System.Collections.Generic.KeyValuePair<string, DailySnapWeightsConfig> a, ProtoReader b)
	{
		string key = a.Key;
		DailySnapWeightsConfig dailySnapWeightsConfig = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// StartSubItem and EndSubItem bracket this call so the reader returns to the entry
			// level afterward.
			DailySnapWeightsConfig obj = (DailySnapWeightsConfig)Read((PBConfig.PBConfig)dailySnapWeightsConfig, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				dailySnapWeightsConfig = obj;
			}
		}
		return new System.Collections.Generic.KeyValuePair<string, DailySnapWeightsConfig>(key, dailySnapWeightsConfig);
	}

	/// <summary>
	/// Writes a TourList entry; like the VisitorConfig entry, it uses a TourList-specific overload
	/// instead of the base-type one.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, TourList> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		TourList value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			// Calls the TourList overload directly, so no cast is involved.
			Write(value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads a TourList entry, passing the current value to the TourList-specific Read; because no
	/// cast is needed, the result is assigned as returned.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, TourList> Read(System.Collections.Generic.KeyValuePair<string, TourList> a, ProtoReader b)
	{
		string key = a.Key;
		TourList tourList = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// A non-null result replaces the held TourList, and a null result keeps it.
			TourList obj = Read(tourList, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				tourList = obj;
			}
		}
		return new System.Collections.Generic.KeyValuePair<string, TourList>(key, tourList);
	}

	/// <summary>
	/// Writes an EncounterToursConfig entry through its own overload, with the key in field 1 and
	/// the nested value in field 2.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, EncounterToursConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		EncounterToursConfig value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			// This type-specific overload writes the nested fields between the StartSubItem and
			// EndSubItem calls.
			Write(value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads an EncounterToursConfig entry, starting from the incoming key and value and updating
	/// them as fields arrive.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, EncounterToursConfig> Read(System.Collections.Generic.KeyValuePair<string, EncounterToursConfig> a, ProtoReader b)
	{
		string key = a.Key;
		EncounterToursConfig encounterToursConfig = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// The EncounterToursConfig-specific Read returns that type directly, unlike the
			// base-typed readers that cast.
			EncounterToursConfig obj = Read(encounterToursConfig, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				encounterToursConfig = obj;
			}
		}
		return new System.Collections.Generic.KeyValuePair<string, EncounterToursConfig>(key, encounterToursConfig);
	}

	/// <summary>
	/// Writes a DailySnapCategoryConfig entry, the last of the base-typed entries, with the same
	/// optional key and nested value.
	/// </summary>
	private static void Write(System.Collections.Generic.KeyValuePair<string, DailySnapCategoryConfig> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		DailySnapCategoryConfig value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(value, b);
			Write((PBConfig.PBConfig)value, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Reads a DailySnapCategoryConfig entry; with empty data it returns a pair equal to the
	/// incoming one.
	/// </summary>
	private static System.Collections.Generic.KeyValuePair<string, DailySnapCategoryConfig> Read(System.Collections.Generic.KeyValuePair<string, DailySnapCategoryConfig> a, ProtoReader b)
	{
		string key = a.Key;
		DailySnapCategoryConfig dailySnapCategoryConfig = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			default:
				b.SkipField();
				continue;
			case 1:
				text = b.ReadString();
				if (text != null)
				{
					key = text;
				}
				continue;
			case 2:
				break;
			}
			SubItemToken token = ProtoReader.StartSubItem(b);
			// The cast back from PBConfig.PBConfig requires the base-type Read to return a
			// DailySnapCategoryConfig or null.
			DailySnapCategoryConfig obj = (DailySnapCategoryConfig)Read((PBConfig.PBConfig)dailySnapCategoryConfig, b);
			ProtoReader.EndSubItem(token, b);
			if (obj != null)
			{
				dailySnapCategoryConfig = obj;
			}
		}
		// Builds the result from whatever the loop last stored; fields absent from the data fall
		// back to the values from a.
		return new System.Collections.Generic.KeyValuePair<string, DailySnapCategoryConfig>(key, dailySnapCategoryConfig);
	}
}
