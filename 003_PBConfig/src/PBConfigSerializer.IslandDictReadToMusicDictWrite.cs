/*
 * Converts several keyed configuration collections and one string list to and from the protobuf
 * wire format through direct protobuf-net reader and writer calls. Each keyed collection travels
 * as repeated field 1. Every entry is a length-delimited sub-message that an overload of Write or
 * Read for the matching KeyValuePair type encodes, and these methods only frame those entries and
 * add them. Readers loop over field headers until none remain, create their target lazily,
 * register it with the reader, skip unknown fields and merge into any instance they are handed.
 * Writers accept only the exact declared type and emit entries in enumeration order, so an empty
 * collection produces no bytes and reads back as an empty, non-null instance.
 */
using System.Collections.Generic;

public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Fills thisValue, or a new instance when it is null, from the fields of the current message
	/// and returns it. Entries already present in a passed-in instance stay in place, so reading
	/// merges into it rather than replacing it.
	/// </summary>
	private static PBConfig.IslandConfigDict Read(PBConfig.IslandConfigDict thisValue, ProtoBuf.ProtoReader source)
	{
		int field;
		// ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
		// the loop; each positive value is the number of the field that follows.
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				// The instance is created and noted before any entry is read, so the object exists
				// and is registered with the reader before the nested entry reads run.
				if (thisValue == null)
				{
					thisValue = new PBConfig.IslandConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				if (thisValue == null)
				{
					thisValue = new PBConfig.IslandConfigDict();
				}
				// Keeps the field number so the inner loop consumes only consecutive field-1
				// headers. TryReadFieldHeader leaves any other header unread for the outer
				// ReadFieldHeader, and a later field 1 after other fields re-enters this case and
				// appends to the same instance.
				int num = source.FieldNumber;
				do
				{
					PBConfig.IslandConfigDict obj = thisValue;
					// The entry reader starts from a default pair whose key and value are both
					// null. Because KeyValuePair is immutable, the pair that Read returns is what
					// gets added, not item.
					KeyValuePair<string, PBConfig.IslandConfig> keyValuePair = default(KeyValuePair<string, PBConfig.IslandConfig>);
					KeyValuePair<string, PBConfig.IslandConfig> item = keyValuePair;
					// StartSubItem reads the entry's length prefix and limits the reader to those
					// bytes. EndSubItem must follow with the same token to return to the enclosing
					// message, or every later field would be read from the wrong position.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					KeyValuePair<string, PBConfig.IslandConfig> value2 = Read(item, source);
					// The pair is added through ICollection of KeyValuePair as a single item. On a
					// Dictionary-based type this reaches Dictionary.Add, which throws on a key
					// that is already present instead of overwriting it.
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<string, PBConfig.IslandConfig>>)obj).Add(value2);
				}
				while (source.TryReadFieldHeader(num));
				break;
			}
			default:
				// Unknown field numbers are skipped whole, whatever their wire type, but only
				// after the instance exists. A message holding nothing except unknown fields
				// therefore still yields a registered object.
				if (thisValue == null)
				{
					thisValue = new PBConfig.IslandConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				source.SkipField();
				break;
			}
		}
		// An empty message never enters the loop. This step still hands the caller a non-null,
		// registered instance, so zero bytes read back as an empty collection.
		if (thisValue == null)
		{
			thisValue = new PBConfig.IslandConfigDict();
			ProtoBuf.ProtoReader.NoteObject(thisValue, source);
		}
		return thisValue;
	}

	/// <summary>
	/// Writes each entry of the collection as field 1. thisValue must not be null because GetType
	/// is called on it first, and a derived type is refused through ThrowUnexpectedSubtype instead
	/// of being written as the base type.
	/// </summary>
	private static void Write(PBConfig.MarketConfigDict thisValue, ProtoBuf.ProtoWriter dest)
	{
		if (thisValue.GetType() != typeof(PBConfig.MarketConfigDict))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.MarketConfigDict), thisValue.GetType());
		}
		using Dictionary<string, PBConfig.MarketConfig>.Enumerator enumerator = thisValue.GetEnumerator();
		// Entries go out in the dictionary's enumeration order, and the matching Read does not
		// rely on that order.
		while (enumerator.MoveNext())
		{
			KeyValuePair<string, PBConfig.MarketConfig> current = enumerator.Current;
			// Wire type String is the length-delimited form, so the tag for field 1 is (1 << 3) |
			// 2 = 10. A length prefix and the entry's bytes follow it.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			// Passing null starts a length-prefixed block that is not tied to any object.
			// EndSubItem with the same token closes the block, so each StartSubItem needs its
			// EndSubItem before the next entry begins.
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(current, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Has the same shape as the island reader: lazy creation, merging into a given instance,
	/// skipping of unknown fields, and a non-null result even for an empty message.
	/// </summary>
	private static PBConfig.MarketConfigDict Read(PBConfig.MarketConfigDict thisValue, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (thisValue == null)
				{
					thisValue = new PBConfig.MarketConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				if (thisValue == null)
				{
					thisValue = new PBConfig.MarketConfigDict();
				}
				// Example: with three field-1 entries back to back, the switch enters here once
				// and the do-while adds all three. With a field 2 between the second and third
				// entry, it enters twice and adds to the same instance both times.
				int num = source.FieldNumber;
				do
				{
					PBConfig.MarketConfigDict obj = thisValue;
					KeyValuePair<string, PBConfig.MarketConfig> keyValuePair = default(KeyValuePair<string, PBConfig.MarketConfig>);
					KeyValuePair<string, PBConfig.MarketConfig> item = keyValuePair;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					// Reads one key and value inside the bounds set by StartSubItem. The pair
					// overload decides what an absent key or value becomes.
					KeyValuePair<string, PBConfig.MarketConfig> value2 = Read(item, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<string, PBConfig.MarketConfig>>)obj).Add(value2);
				}
				while (source.TryReadFieldHeader(num));
				break;
			}
			default:
				if (thisValue == null)
				{
					thisValue = new PBConfig.MarketConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				// Any field number other than 1 is not part of this collection's layout and is
				// passed over.
				source.SkipField();
				break;
			}
		}
		if (thisValue == null)
		{
			thisValue = new PBConfig.MarketConfigDict();
			ProtoBuf.ProtoReader.NoteObject(thisValue, source);
		}
		return thisValue;
	}

	/// <summary>
	/// Uses the same framing as the market writer: one length-delimited field-1 sub-message per
	/// entry, and nothing at all for an empty collection.
	/// </summary>
	private static void Write(PBConfig.MarketCategoryConfigDict thisValue, ProtoBuf.ProtoWriter dest)
	{
		if (thisValue.GetType() != typeof(PBConfig.MarketCategoryConfigDict))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.MarketCategoryConfigDict), thisValue.GetType());
		}
		using Dictionary<string, PBConfig.MarketCategoryConfig>.Enumerator enumerator = thisValue.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<string, PBConfig.MarketCategoryConfig> current = enumerator.Current;
			// Every entry carries its own tag, so a collection of n entries produces n tag, length
			// and payload groups rather than one block.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(current, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Merges category entries into thisValue or into a fresh instance. Entry bytes are bounded by
	/// StartSubItem and EndSubItem exactly as in the market reader.
	/// </summary>
	private static PBConfig.MarketCategoryConfigDict Read(PBConfig.MarketCategoryConfigDict thisValue, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (thisValue == null)
				{
					thisValue = new PBConfig.MarketCategoryConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				if (thisValue == null)
				{
					thisValue = new PBConfig.MarketCategoryConfigDict();
				}
				int num = source.FieldNumber;
				// The do-while reads at least one entry, since the header that selected this case
				// has already been consumed. It then repeats while the next header is field 1
				// again.
				do
				{
					PBConfig.MarketCategoryConfigDict obj = thisValue;
					KeyValuePair<string, PBConfig.MarketCategoryConfig> keyValuePair = default(KeyValuePair<string, PBConfig.MarketCategoryConfig>);
					KeyValuePair<string, PBConfig.MarketCategoryConfig> item = keyValuePair;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					KeyValuePair<string, PBConfig.MarketCategoryConfig> value2 = Read(item, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<string, PBConfig.MarketCategoryConfig>>)obj).Add(value2);
				}
				while (source.TryReadFieldHeader(num));
				break;
			}
			default:
				if (thisValue == null)
				{
					thisValue = new PBConfig.MarketCategoryConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				// The instance is created before skipping so that the returned object is the one
				// already registered with the reader.
				source.SkipField();
				break;
			}
		}
		if (thisValue == null)
		{
			thisValue = new PBConfig.MarketCategoryConfigDict();
			ProtoBuf.ProtoReader.NoteObject(thisValue, source);
		}
		return thisValue;
	}

	/// <summary>
	/// Writes gift reward entries as repeated field-1 sub-messages after the exact-type check. A
	/// null argument fails at GetType before anything is written.
	/// </summary>
	private static void Write(PBConfig.GiftRewardConfigDict thisValue, ProtoBuf.ProtoWriter dest)
	{
		if (thisValue.GetType() != typeof(PBConfig.GiftRewardConfigDict))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.GiftRewardConfigDict), thisValue.GetType());
		}
		using Dictionary<string, PBConfig.GiftRewardConfig>.Enumerator enumerator = thisValue.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<string, PBConfig.GiftRewardConfig> current = enumerator.Current;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			// The pair overload writes the key and value inside the open sub-item, and EndSubItem
			// then fixes the length that precedes them.
			Write(current, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Reads gift reward entries back into thisValue or into a new instance, following the same
	/// merge and skip rules as the other collection readers.
	/// </summary>
	private static PBConfig.GiftRewardConfigDict Read(PBConfig.GiftRewardConfigDict thisValue, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (thisValue == null)
				{
					thisValue = new PBConfig.GiftRewardConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				if (thisValue == null)
				{
					thisValue = new PBConfig.GiftRewardConfigDict();
				}
				int num = source.FieldNumber;
				do
				{
					PBConfig.GiftRewardConfigDict obj = thisValue;
					KeyValuePair<string, PBConfig.GiftRewardConfig> keyValuePair = default(KeyValuePair<string, PBConfig.GiftRewardConfig>);
					KeyValuePair<string, PBConfig.GiftRewardConfig> item = keyValuePair;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					// The entry read stays inside the sub-item bounds. Calling EndSubItem right
					// after it moves the reader back to the enclosing message before the next
					// header is tested.
					KeyValuePair<string, PBConfig.GiftRewardConfig> value2 = Read(item, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<string, PBConfig.GiftRewardConfig>>)obj).Add(value2);
				}
				while (source.TryReadFieldHeader(num));
				break;
			}
			default:
				if (thisValue == null)
				{
					thisValue = new PBConfig.GiftRewardConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				source.SkipField();
				break;
			}
		}
		if (thisValue == null)
		{
			thisValue = new PBConfig.GiftRewardConfigDict();
			ProtoBuf.ProtoReader.NoteObject(thisValue, source);
		}
		return thisValue;
	}

	/// <summary>
	/// Writes in-app purchase config entries with the same field-1, length-delimited framing.
	/// Subclasses are rejected before the first byte is written.
	/// </summary>
	private static void Write(PBConfig.IAPConfigDict thisValue, ProtoBuf.ProtoWriter dest)
	{
		if (thisValue.GetType() != typeof(PBConfig.IAPConfigDict))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.IAPConfigDict), thisValue.GetType());
		}
		using Dictionary<string, PBConfig.IAPConfig>.Enumerator enumerator = thisValue.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<string, PBConfig.IAPConfig> current = enumerator.Current;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(current, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Reads the purchase config collection. Fields other than 1 are skipped, and a missing field 1
	/// still yields an empty, non-null instance.
	/// </summary>
	private static PBConfig.IAPConfigDict Read(PBConfig.IAPConfigDict thisValue, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (thisValue == null)
				{
					thisValue = new PBConfig.IAPConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				if (thisValue == null)
				{
					thisValue = new PBConfig.IAPConfigDict();
				}
				// Holding the number lets TryReadFieldHeader accept only another field-1 header.
				// Any other header is left unread for the outer loop.
				int num = source.FieldNumber;
				do
				{
					PBConfig.IAPConfigDict obj = thisValue;
					KeyValuePair<string, PBConfig.IAPConfig> keyValuePair = default(KeyValuePair<string, PBConfig.IAPConfig>);
					KeyValuePair<string, PBConfig.IAPConfig> item = keyValuePair;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					KeyValuePair<string, PBConfig.IAPConfig> value2 = Read(item, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<string, PBConfig.IAPConfig>>)obj).Add(value2);
				}
				while (source.TryReadFieldHeader(num));
				break;
			}
			default:
				if (thisValue == null)
				{
					thisValue = new PBConfig.IAPConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				source.SkipField();
				break;
			}
		}
		if (thisValue == null)
		{
			thisValue = new PBConfig.IAPConfigDict();
			ProtoBuf.ProtoReader.NoteObject(thisValue, source);
		}
		return thisValue;
	}

	/// <summary>
	/// Writes social gift reward entries, one field-1 sub-message each. Nothing is written for an
	/// empty collection.
	/// </summary>
	private static void Write(PBConfig.SocialGiftRewardConfigDict thisValue, ProtoBuf.ProtoWriter dest)
	{
		if (thisValue.GetType() != typeof(PBConfig.SocialGiftRewardConfigDict))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.SocialGiftRewardConfigDict), thisValue.GetType());
		}
		using Dictionary<string, PBConfig.SocialGiftRewardConfig>.Enumerator enumerator = thisValue.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<string, PBConfig.SocialGiftRewardConfig> current = enumerator.Current;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(current, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Reads social gift reward entries. Any instance passed in keeps its entries, and new ones are
	/// added to it.
	/// </summary>
	private static PBConfig.SocialGiftRewardConfigDict Read(PBConfig.SocialGiftRewardConfigDict thisValue, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (thisValue == null)
				{
					thisValue = new PBConfig.SocialGiftRewardConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				if (thisValue == null)
				{
					thisValue = new PBConfig.SocialGiftRewardConfigDict();
				}
				int num = source.FieldNumber;
				do
				{
					PBConfig.SocialGiftRewardConfigDict obj = thisValue;
					KeyValuePair<string, PBConfig.SocialGiftRewardConfig> keyValuePair = default(KeyValuePair<string, PBConfig.SocialGiftRewardConfig>);
					KeyValuePair<string, PBConfig.SocialGiftRewardConfig> item = keyValuePair;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					// Each pair is read between its own StartSubItem and EndSubItem, so a
					// malformed entry cannot run past its length prefix into the next one.
					KeyValuePair<string, PBConfig.SocialGiftRewardConfig> value2 = Read(item, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<string, PBConfig.SocialGiftRewardConfig>>)obj).Add(value2);
				}
				while (source.TryReadFieldHeader(num));
				break;
			}
			default:
				if (thisValue == null)
				{
					thisValue = new PBConfig.SocialGiftRewardConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				source.SkipField();
				break;
			}
		}
		if (thisValue == null)
		{
			thisValue = new PBConfig.SocialGiftRewardConfigDict();
			ProtoBuf.ProtoReader.NoteObject(thisValue, source);
		}
		return thisValue;
	}

	/// <summary>
	/// Writes local notification config entries after the exact-type check, as length-delimited
	/// sub-messages under field 1.
	/// </summary>
	private static void Write(PBConfig.LocalNotificationConfigDict thisValue, ProtoBuf.ProtoWriter dest)
	{
		if (thisValue.GetType() != typeof(PBConfig.LocalNotificationConfigDict))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.LocalNotificationConfigDict), thisValue.GetType());
		}
		using Dictionary<string, PBConfig.LocalNotificationConfig>.Enumerator enumerator = thisValue.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<string, PBConfig.LocalNotificationConfig> current = enumerator.Current;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(current, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Reads local notification config entries and returns the filled instance. The result is never
	/// null, even when the message is empty.
	/// </summary>
	private static PBConfig.LocalNotificationConfigDict Read(PBConfig.LocalNotificationConfigDict thisValue, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (thisValue == null)
				{
					thisValue = new PBConfig.LocalNotificationConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				if (thisValue == null)
				{
					thisValue = new PBConfig.LocalNotificationConfigDict();
				}
				int num = source.FieldNumber;
				do
				{
					PBConfig.LocalNotificationConfigDict obj = thisValue;
					KeyValuePair<string, PBConfig.LocalNotificationConfig> keyValuePair = default(KeyValuePair<string, PBConfig.LocalNotificationConfig>);
					KeyValuePair<string, PBConfig.LocalNotificationConfig> item = keyValuePair;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					KeyValuePair<string, PBConfig.LocalNotificationConfig> value2 = Read(item, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<string, PBConfig.LocalNotificationConfig>>)obj).Add(value2);
				}
				while (source.TryReadFieldHeader(num));
				break;
			}
			default:
				if (thisValue == null)
				{
					thisValue = new PBConfig.LocalNotificationConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				// SkipField consumes the whole value of the unknown field, so the next
				// ReadFieldHeader lands on a real header.
				source.SkipField();
				break;
			}
		}
		if (thisValue == null)
		{
			thisValue = new PBConfig.LocalNotificationConfigDict();
			ProtoBuf.ProtoReader.NoteObject(thisValue, source);
		}
		return thisValue;
	}

	/// <summary>
	/// Writes level-unlock entries the same way as the other keyed collections, in enumeration
	/// order.
	/// </summary>
	private static void Write(PBConfig.LevelUnlockedItemsConfigDict thisValue, ProtoBuf.ProtoWriter dest)
	{
		if (thisValue.GetType() != typeof(PBConfig.LevelUnlockedItemsConfigDict))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.LevelUnlockedItemsConfigDict), thisValue.GetType());
		}
		using Dictionary<string, PBConfig.LevelUnlockedItemsConfig>.Enumerator enumerator = thisValue.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<string, PBConfig.LevelUnlockedItemsConfig> current = enumerator.Current;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(current, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Reads level-unlock entries. Repeated field-1 runs, even when split by other fields, all land
	/// in the same instance.
	/// </summary>
	private static PBConfig.LevelUnlockedItemsConfigDict Read(PBConfig.LevelUnlockedItemsConfigDict thisValue, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (thisValue == null)
				{
					thisValue = new PBConfig.LevelUnlockedItemsConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				if (thisValue == null)
				{
					thisValue = new PBConfig.LevelUnlockedItemsConfigDict();
				}
				int num = source.FieldNumber;
				do
				{
					PBConfig.LevelUnlockedItemsConfigDict obj = thisValue;
					KeyValuePair<string, PBConfig.LevelUnlockedItemsConfig> keyValuePair = default(KeyValuePair<string, PBConfig.LevelUnlockedItemsConfig>);
					KeyValuePair<string, PBConfig.LevelUnlockedItemsConfig> item = keyValuePair;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					// The default pair passed in carries no data. Only the pair returned from the
					// nested read holds the key and value.
					KeyValuePair<string, PBConfig.LevelUnlockedItemsConfig> value2 = Read(item, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<string, PBConfig.LevelUnlockedItemsConfig>>)obj).Add(value2);
				}
				while (source.TryReadFieldHeader(num));
				break;
			}
			default:
				if (thisValue == null)
				{
					thisValue = new PBConfig.LevelUnlockedItemsConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				source.SkipField();
				break;
			}
		}
		if (thisValue == null)
		{
			thisValue = new PBConfig.LevelUnlockedItemsConfigDict();
			ProtoBuf.ProtoReader.NoteObject(thisValue, source);
		}
		return thisValue;
	}

	/// <summary>
	/// Writes building-unlock entries as field-1 sub-messages. A derived type stops the write
	/// before any output.
	/// </summary>
	private static void Write(PBConfig.BuildingUnlockedItemsConfigDict thisValue, ProtoBuf.ProtoWriter dest)
	{
		if (thisValue.GetType() != typeof(PBConfig.BuildingUnlockedItemsConfigDict))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.BuildingUnlockedItemsConfigDict), thisValue.GetType());
		}
		using Dictionary<string, PBConfig.BuildingUnlockedItemsConfig>.Enumerator enumerator = thisValue.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<string, PBConfig.BuildingUnlockedItemsConfig> current = enumerator.Current;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(current, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Reads building-unlock entries. The same instance is created, registered and returned whether
	/// the message has entries, only unknown fields, or nothing.
	/// </summary>
	private static PBConfig.BuildingUnlockedItemsConfigDict Read(PBConfig.BuildingUnlockedItemsConfigDict thisValue, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (thisValue == null)
				{
					thisValue = new PBConfig.BuildingUnlockedItemsConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				if (thisValue == null)
				{
					thisValue = new PBConfig.BuildingUnlockedItemsConfigDict();
				}
				int num = source.FieldNumber;
				do
				{
					PBConfig.BuildingUnlockedItemsConfigDict obj = thisValue;
					KeyValuePair<string, PBConfig.BuildingUnlockedItemsConfig> keyValuePair = default(KeyValuePair<string, PBConfig.BuildingUnlockedItemsConfig>);
					KeyValuePair<string, PBConfig.BuildingUnlockedItemsConfig> item = keyValuePair;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					KeyValuePair<string, PBConfig.BuildingUnlockedItemsConfig> value2 = Read(item, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<string, PBConfig.BuildingUnlockedItemsConfig>>)obj).Add(value2);
				}
				while (source.TryReadFieldHeader(num));
				break;
			}
			default:
				if (thisValue == null)
				{
					thisValue = new PBConfig.BuildingUnlockedItemsConfigDict();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				source.SkipField();
				break;
			}
		}
		if (thisValue == null)
		{
			thisValue = new PBConfig.BuildingUnlockedItemsConfigDict();
			ProtoBuf.ProtoReader.NoteObject(thisValue, source);
		}
		return thisValue;
	}

	/// <summary>
	/// Unlike the keyed collections, the Icons list is written as repeated plain strings under
	/// field 1, with one tag per string and no sub-item. A null or empty list writes nothing.
	/// </summary>
	private static void Write(PBConfig.BuildingUnlockIconsConfig thisValue, ProtoBuf.ProtoWriter dest)
	{
		if (thisValue.GetType() != typeof(PBConfig.BuildingUnlockIconsConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.BuildingUnlockIconsConfig), thisValue.GetType());
		}
		List<string> icons = thisValue.Icons;
		// A null Icons list is handled as empty: the method returns before writing any field.
		if (icons == null)
		{
			return;
		}
		using List<string>.Enumerator enumerator = icons.GetEnumerator();
		while (enumerator.MoveNext())
		{
			string current = enumerator.Current;
			// Each string gets its own field-1 tag with wire type String, so a list of n strings
			// becomes n tag, length and UTF-8 payload groups.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(current, dest);
		}
	}

	/// <summary>
	/// Adds the incoming strings to the instance's existing Icons list, and creates a list only
	/// when Icons is null.
	/// </summary>
	private static PBConfig.BuildingUnlockIconsConfig Read(PBConfig.BuildingUnlockIconsConfig thisValue, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (thisValue == null)
				{
					thisValue = new PBConfig.BuildingUnlockIconsConfig();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				// list2 keeps the original reference so that the list is assigned back only when a
				// new one had to be made. An existing list is filled in place.
				List<string> icons = thisValue.Icons;
				List<string> list2 = icons;
				if (icons == null)
				{
					icons = new List<string>();
				}
				int num = source.FieldNumber;
				do
				{
					// Example: Icons holds one string and the stream carries two consecutive
					// field-1 strings, so after this loop the list holds three strings in stream
					// order.
					icons.Add(source.ReadString());
				}
				while (source.TryReadFieldHeader(num));
				// The reference comparison is true only when the original list was null and a new
				// one was created here, so the setter runs only in that case.
				if ((object)list2 != icons)
				{
					thisValue.Icons = icons;
				}
				break;
			}
			default:
				if (thisValue == null)
				{
					thisValue = new PBConfig.BuildingUnlockIconsConfig();
					ProtoBuf.ProtoReader.NoteObject(thisValue, source);
				}
				// Unknown fields do not touch Icons. A message with only such fields returns an
				// instance whose list is left as the object was built.
				source.SkipField();
				break;
			}
		}
		if (thisValue == null)
		{
			thisValue = new PBConfig.BuildingUnlockIconsConfig();
			ProtoBuf.ProtoReader.NoteObject(thisValue, source);
		}
		return thisValue;
	}

	/// <summary>
	/// Writes music config entries as repeated field-1 sub-messages after checking for the exact
	/// type. The instance must not be null.
	/// </summary>
	private static void Write(PBConfig.MusicConfigDict thisValue, ProtoBuf.ProtoWriter dest)
	{
		if (thisValue.GetType() != typeof(PBConfig.MusicConfigDict))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.MusicConfigDict), thisValue.GetType());
		}
		using Dictionary<string, PBConfig.MusicConfig>.Enumerator enumerator = thisValue.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<string, PBConfig.MusicConfig> current = enumerator.Current;
			// Tag 10 (field 1, length-delimited) comes before each entry, matching the layout the
			// collection readers accept for field 1.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(current, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
	}
}
