/*
 * Serializes keyed configuration collections, and a holder of icon strings, to and from protobuf
 * with protobuf-net's low-level ProtoWriter and ProtoReader, inside a partial TypeModel. Each
 * collection Write treats the object as a Dictionary<string, T>. It emits every entry as a
 * repeated field 1, wrapped in a length-delimited sub-item whose body comes from the KeyValuePair
 * overload of Write. Each Read loops over field headers until the reader reports 0, turns every
 * field 1 into an entry through the matching KeyValuePair Read overload, and skips other fields.
 * Every Read returns a non-null instance, registering any object it creates with NoteObject.
 * SlotIconsInfo follows the same pattern, but its field 1 holds plain strings that are appended to
 * Icons.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

using PBConfig;
	public sealed partial class PBConfigSerializer : TypeModel
	{
		/// <summary>
		/// Fills obj, or a new LockItemConfigList when obj is null, from the current message.
		/// Entries are added to any that obj already holds, so passing a populated instance merges
		/// rather than replaces. The result is never null, even for an empty message.
		/// </summary>
		private static global::PBConfig.LockItemConfigList Read(global::PBConfig.LockItemConfigList obj, ProtoReader reader)
		{
			int num;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
			// the loop. Fields may arrive in any order and may repeat.
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				// Only field 1 carries data for this type. Any other field number is unknown here
				// and is consumed without effect.
				if (num != 1)
				{
					// The instance is created even for an unknown field, so that the object exists
					// and is registered with the reader as soon as any field has been seen.
					if (obj == null)
					{
						global::PBConfig.LockItemConfigList lockItemConfigList = new global::PBConfig.LockItemConfigList();
						ProtoReader.NoteObject(lockItemConfigList, reader);
						obj = lockItemConfigList;
					}
					// Skipping advances past the whole field according to its wire type. Without
					// it, the next ReadFieldHeader would misread the unknown field's payload as a
					// header.
					reader.SkipField();
				}
				else
				{
					// NoteObject registers the new instance with the reader before its entries are
					// read, so the object is known to the reader while its nested sub-items are
					// parsed.
					if (obj == null)
					{
						global::PBConfig.LockItemConfigList lockItemConfigList2 = new global::PBConfig.LockItemConfigList();
						ProtoReader.NoteObject(lockItemConfigList2, reader);
						obj = lockItemConfigList2;
					}
					if (obj == null)
					{
						obj = new global::PBConfig.LockItemConfigList();
					}
					// The field number is captured so the inner loop can keep consuming headers
					// only while they repeat this same field.
					int fieldNumber = reader.FieldNumber;
					// Reads one entry per pass. TryReadFieldHeader consumes the next header only
					// if it matches fieldNumber; otherwise it leaves the header for the outer
					// loop. For headers 1, 1, 3, 1 this loop reads two entries, the outer loop
					// skips 3, then re-enters here for the final 1, giving three entries in all.
					do
					{
						global::PBConfig.LockItemConfigList lockItemConfigList3 = obj;
						// KeyValuePair is a struct, so the overload receives an empty pair (null
						// key and value) as its seed and returns a new filled pair rather than
						// changing this one.
						KeyValuePair<string, global::PBConfig.LockItemConfig> key = default(KeyValuePair<string, global::PBConfig.LockItemConfig>);
						// StartSubItem reads the length prefix of the embedded entry and limits
						// the reader to it. The returned token must go to the matching EndSubItem.
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// The key and value of a single entry are parsed by the KeyValuePair
						// overload while the reader is confined to this sub-item.
						KeyValuePair<string, global::PBConfig.LockItemConfig> item = global::PBConfigSerializer.Read(key, reader);
						// EndSubItem checks that the entry was read to its end and restores the
						// outer message's limit. It has to run before the next header is tried, or
						// that header would be looked for inside the entry.
						ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<string, global::PBConfig.LockItemConfig>>)lockItemConfigList3).Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
			}
			// Covers a message with no fields at all. The caller still gets an empty, registered
			// instance rather than null.
			if (obj == null)
			{
				global::PBConfig.LockItemConfigList lockItemConfigList4 = new global::PBConfig.LockItemConfigList();
				ProtoReader.NoteObject(lockItemConfigList4, reader);
				obj = lockItemConfigList4;
			}
			// This is either the caller's instance, with entries appended, or the one created
			// here.
			return obj;
		}

		/// <summary>
		/// Writes every entry of a LevelConfigList as a repeated field 1. An empty collection
		/// writes no bytes, which Read turns back into an empty instance.
		/// </summary>
		private static void Write(global::PBConfig.LevelConfigList obj, ProtoWriter writer)
		{
			// The exact-type comparison rejects subclasses. ThrowUnexpectedSubtype raises an error
			// instead of writing the object as its base type and losing the derived part.
			if (((object)obj).GetType() != typeof(global::PBConfig.LevelConfigList))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.LevelConfigList), ((object)obj).GetType());
			}
			// Entries are written in the dictionary's enumeration order. The output has no
			// sorting, so byte-for-byte identical output is not promised for equal contents built
			// in a different order.
			using (Dictionary<string, global::PBConfig.LevelConfig>.Enumerator enumerator = ((Dictionary<string, global::PBConfig.LevelConfig>)obj).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, global::PBConfig.LevelConfig> current = enumerator.Current;
					// WireType.String marks the field as length-delimited, which is how embedded
					// messages are framed. Read relies on this to call StartSubItem.
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					// StartSubItem with a null instance opens a length-prefixed sub-item. Its
					// length is fixed up by EndSubItem once the entry body is known.
					SubItemToken token = ProtoWriter.StartSubItem(null, writer);
					// The KeyValuePair overload writes the key and value fields of this entry
					// inside the open sub-item.
					global::PBConfigSerializer.Write(current, writer);
					// Closing with the token from StartSubItem fills in the length. Every Start
					// must be paired with exactly one End in this order.
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}

		/// <summary>
		/// Reads a LevelConfigList by the same rules as the LockItemConfigList reader. It appends
		/// each field 1 entry to obj, or to a new registered instance, and skips all other fields.
		/// </summary>
		private static global::PBConfig.LevelConfigList Read(global::PBConfig.LevelConfigList obj, ProtoReader reader)
		{
			int num;
			// Stops when the reader reports 0, that is, at the end of this message.
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						global::PBConfig.LevelConfigList levelConfigList = new global::PBConfig.LevelConfigList();
						ProtoReader.NoteObject(levelConfigList, reader);
						obj = levelConfigList;
					}
					// An unknown field number is consumed whole so that later headers stay
					// aligned.
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						global::PBConfig.LevelConfigList levelConfigList2 = new global::PBConfig.LevelConfigList();
						ProtoReader.NoteObject(levelConfigList2, reader);
						obj = levelConfigList2;
					}
					if (obj == null)
					{
						obj = new global::PBConfig.LevelConfigList();
					}
					// Contiguous repeats of field 1 are read in one inner loop. Repeats separated
					// by other fields re-enter through the outer loop and still append.
					int fieldNumber = reader.FieldNumber;
					do
					{
						global::PBConfig.LevelConfigList levelConfigList3 = obj;
						KeyValuePair<string, global::PBConfig.LevelConfig> key = default(KeyValuePair<string, global::PBConfig.LevelConfig>);
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Each entry is decoded from its own length-delimited sub-item by the
						// KeyValuePair overload for LevelConfig.
						KeyValuePair<string, global::PBConfig.LevelConfig> item = global::PBConfigSerializer.Read(key, reader);
						ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<string, global::PBConfig.LevelConfig>>)levelConfigList3).Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
			}
			// An empty message still yields an empty, registered instance.
			if (obj == null)
			{
				global::PBConfig.LevelConfigList levelConfigList4 = new global::PBConfig.LevelConfigList();
				ProtoReader.NoteObject(levelConfigList4, reader);
				obj = levelConfigList4;
			}
			return obj;
		}

		/// <summary>
		/// Serializes a LobbyConfigList, and only an exact LobbyConfigList, as one length-delimited
		/// field 1 per dictionary entry.
		/// </summary>
		private static void Write(global::PBConfig.LobbyConfigList obj, ProtoWriter writer)
		{
			if (((object)obj).GetType() != typeof(global::PBConfig.LobbyConfigList))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.LobbyConfigList), ((object)obj).GetType());
			}
			// Iteration follows the dictionary's own order, so entry order in the output is not
			// sorted.
			using (Dictionary<string, global::PBConfig.LobbyConfig>.Enumerator enumerator = ((Dictionary<string, global::PBConfig.LobbyConfig>)obj).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, global::PBConfig.LobbyConfig> current = enumerator.Current;
					// Every entry uses the same field number 1. The reader tells entries apart
					// only by their sub-item boundaries.
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(null, writer);
					global::PBConfigSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}

		/// <summary>
		/// Rebuilds a LobbyConfigList from field 1 entries. It adds to a caller-supplied instance
		/// if one is given, and never returns null.
		/// </summary>
		private static global::PBConfig.LobbyConfigList Read(global::PBConfig.LobbyConfigList obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						global::PBConfig.LobbyConfigList lobbyConfigList = new global::PBConfig.LobbyConfigList();
						ProtoReader.NoteObject(lobbyConfigList, reader);
						obj = lobbyConfigList;
					}
					// Fields other than 1 are skipped rather than rejected, so data carrying extra
					// fields still loads.
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						global::PBConfig.LobbyConfigList lobbyConfigList2 = new global::PBConfig.LobbyConfigList();
						ProtoReader.NoteObject(lobbyConfigList2, reader);
						obj = lobbyConfigList2;
					}
					if (obj == null)
					{
						obj = new global::PBConfig.LobbyConfigList();
					}
					// The field number is kept so that TryReadFieldHeader only accepts further
					// headers for field 1.
					int fieldNumber = reader.FieldNumber;
					do
					{
						global::PBConfig.LobbyConfigList lobbyConfigList3 = obj;
						KeyValuePair<string, global::PBConfig.LobbyConfig> key = default(KeyValuePair<string, global::PBConfig.LobbyConfig>);
						SubItemToken token = ProtoReader.StartSubItem(reader);
						KeyValuePair<string, global::PBConfig.LobbyConfig> item = global::PBConfigSerializer.Read(key, reader);
						ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<string, global::PBConfig.LobbyConfig>>)lobbyConfigList3).Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
			}
			// No fields at all still produces an empty LobbyConfigList.
			if (obj == null)
			{
				global::PBConfig.LobbyConfigList lobbyConfigList4 = new global::PBConfig.LobbyConfigList();
				ProtoReader.NoteObject(lobbyConfigList4, reader);
				obj = lobbyConfigList4;
			}
			return obj;
		}

		/// <summary>
		/// Writes a LockReasonConfigList. A subclass instance is refused by the exact-type check
		/// before anything is written.
		/// </summary>
		private static void Write(global::PBConfig.LockReasonConfigList obj, ProtoWriter writer)
		{
			if (((object)obj).GetType() != typeof(global::PBConfig.LockReasonConfigList))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.LockReasonConfigList), ((object)obj).GetType());
			}
			// One sub-item is emitted per key/value pair, in dictionary enumeration order.
			using (Dictionary<string, global::PBConfig.LockReasonConfig>.Enumerator enumerator = ((Dictionary<string, global::PBConfig.LockReasonConfig>)obj).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, global::PBConfig.LockReasonConfig> current = enumerator.Current;
					// The length-delimited wire type is required because the entry body is a
					// nested message.
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(null, writer);
					global::PBConfigSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}

		/// <summary>
		/// Reads a LockReasonConfigList, appending each field 1 entry. The order in which entries
		/// are added is the order in which they appear in the stream.
		/// </summary>
		private static global::PBConfig.LockReasonConfigList Read(global::PBConfig.LockReasonConfigList obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				// Any header other than 1 leads to SkipField below after the instance is ensured.
				if (num != 1)
				{
					if (obj == null)
					{
						global::PBConfig.LockReasonConfigList lockReasonConfigList = new global::PBConfig.LockReasonConfigList();
						ProtoReader.NoteObject(lockReasonConfigList, reader);
						obj = lockReasonConfigList;
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						global::PBConfig.LockReasonConfigList lockReasonConfigList2 = new global::PBConfig.LockReasonConfigList();
						ProtoReader.NoteObject(lockReasonConfigList2, reader);
						obj = lockReasonConfigList2;
					}
					if (obj == null)
					{
						obj = new global::PBConfig.LockReasonConfigList();
					}
					// Captured once per run of repeated field 1 headers.
					int fieldNumber = reader.FieldNumber;
					do
					{
						global::PBConfig.LockReasonConfigList lockReasonConfigList3 = obj;
						KeyValuePair<string, global::PBConfig.LockReasonConfig> key = default(KeyValuePair<string, global::PBConfig.LockReasonConfig>);
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Entry decoding is delegated to the KeyValuePair overload for
						// LockReasonConfig, inside StartSubItem/EndSubItem bounds.
						KeyValuePair<string, global::PBConfig.LockReasonConfig> item = global::PBConfigSerializer.Read(key, reader);
						ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<string, global::PBConfig.LockReasonConfig>>)lockReasonConfigList3).Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
			}
			// Returns an empty instance when the message had no fields.
			if (obj == null)
			{
				global::PBConfig.LockReasonConfigList lockReasonConfigList4 = new global::PBConfig.LockReasonConfigList();
				ProtoReader.NoteObject(lockReasonConfigList4, reader);
				obj = lockReasonConfigList4;
			}
			return obj;
		}

		/// <summary>
		/// Writes an ItemRewardConfigList as repeated field 1 sub-items. It throws for any runtime
		/// type other than exactly ItemRewardConfigList.
		/// </summary>
		private static void Write(global::PBConfig.ItemRewardConfigList obj, ProtoWriter writer)
		{
			if (((object)obj).GetType() != typeof(global::PBConfig.ItemRewardConfigList))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.ItemRewardConfigList), ((object)obj).GetType());
			}
			// Each pair is handed whole to the KeyValuePair overload, so this method never touches
			// the key or value itself.
			using (Dictionary<string, global::PBConfig.ItemRewardConfig>.Enumerator enumerator = ((Dictionary<string, global::PBConfig.ItemRewardConfig>)obj).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, global::PBConfig.ItemRewardConfig> current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(null, writer);
					global::PBConfigSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}

		/// <summary>
		/// Reads an ItemRewardConfigList, adding decoded entries to obj or to a new instance
		/// registered with NoteObject.
		/// </summary>
		private static global::PBConfig.ItemRewardConfigList Read(global::PBConfig.ItemRewardConfigList obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						global::PBConfig.ItemRewardConfigList itemRewardConfigList = new global::PBConfig.ItemRewardConfigList();
						ProtoReader.NoteObject(itemRewardConfigList, reader);
						obj = itemRewardConfigList;
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						global::PBConfig.ItemRewardConfigList itemRewardConfigList2 = new global::PBConfig.ItemRewardConfigList();
						ProtoReader.NoteObject(itemRewardConfigList2, reader);
						obj = itemRewardConfigList2;
					}
					if (obj == null)
					{
						obj = new global::PBConfig.ItemRewardConfigList();
					}
					// Repeated field 1 headers that follow one another are drained here without
					// going back to the outer loop.
					int fieldNumber = reader.FieldNumber;
					do
					{
						global::PBConfig.ItemRewardConfigList itemRewardConfigList3 = obj;
						KeyValuePair<string, global::PBConfig.ItemRewardConfig> key = default(KeyValuePair<string, global::PBConfig.ItemRewardConfig>);
						SubItemToken token = ProtoReader.StartSubItem(reader);
						KeyValuePair<string, global::PBConfig.ItemRewardConfig> item = global::PBConfigSerializer.Read(key, reader);
						ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<string, global::PBConfig.ItemRewardConfig>>)itemRewardConfigList3).Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
			}
			// An empty message yields an empty ItemRewardConfigList, never null.
			if (obj == null)
			{
				global::PBConfig.ItemRewardConfigList itemRewardConfigList4 = new global::PBConfig.ItemRewardConfigList();
				ProtoReader.NoteObject(itemRewardConfigList4, reader);
				obj = itemRewardConfigList4;
			}
			return obj;
		}

		/// <summary>
		/// Writes an ItemRewardCategoryConfigList entry by entry, each as a field 1 sub-item. Exact
		/// type only.
		/// </summary>
		private static void Write(global::PBConfig.ItemRewardCategoryConfigList obj, ProtoWriter writer)
		{
			if (((object)obj).GetType() != typeof(global::PBConfig.ItemRewardCategoryConfigList))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.ItemRewardCategoryConfigList), ((object)obj).GetType());
			}
			// Zero entries means no fields are written, and the matching Read then returns an
			// empty instance.
			using (Dictionary<string, global::PBConfig.ItemRewardCategoryConfig>.Enumerator enumerator = ((Dictionary<string, global::PBConfig.ItemRewardCategoryConfig>)obj).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, global::PBConfig.ItemRewardCategoryConfig> current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(null, writer);
					global::PBConfigSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}

		/// <summary>
		/// Reads an ItemRewardCategoryConfigList from field 1 entries and ignores other fields.
		/// </summary>
		private static global::PBConfig.ItemRewardCategoryConfigList Read(global::PBConfig.ItemRewardCategoryConfigList obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						global::PBConfig.ItemRewardCategoryConfigList itemRewardCategoryConfigList = new global::PBConfig.ItemRewardCategoryConfigList();
						ProtoReader.NoteObject(itemRewardCategoryConfigList, reader);
						obj = itemRewardCategoryConfigList;
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						global::PBConfig.ItemRewardCategoryConfigList itemRewardCategoryConfigList2 = new global::PBConfig.ItemRewardCategoryConfigList();
						ProtoReader.NoteObject(itemRewardCategoryConfigList2, reader);
						obj = itemRewardCategoryConfigList2;
					}
					if (obj == null)
					{
						obj = new global::PBConfig.ItemRewardCategoryConfigList();
					}
					// Any header that is not field 1 ends this inner loop and is handled by the
					// outer while.
					int fieldNumber = reader.FieldNumber;
					do
					{
						global::PBConfig.ItemRewardCategoryConfigList itemRewardCategoryConfigList3 = obj;
						KeyValuePair<string, global::PBConfig.ItemRewardCategoryConfig> key = default(KeyValuePair<string, global::PBConfig.ItemRewardCategoryConfig>);
						SubItemToken token = ProtoReader.StartSubItem(reader);
						KeyValuePair<string, global::PBConfig.ItemRewardCategoryConfig> item = global::PBConfigSerializer.Read(key, reader);
						ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<string, global::PBConfig.ItemRewardCategoryConfig>>)itemRewardCategoryConfigList3).Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
			}
			// Guarantees a non-null result for an empty message.
			if (obj == null)
			{
				global::PBConfig.ItemRewardCategoryConfigList itemRewardCategoryConfigList4 = new global::PBConfig.ItemRewardCategoryConfigList();
				ProtoReader.NoteObject(itemRewardCategoryConfigList4, reader);
				obj = itemRewardCategoryConfigList4;
			}
			return obj;
		}

		/// <summary>
		/// Writes a PictureScoreConfigList. A subtype is refused, and each entry becomes its own
		/// length-delimited field 1.
		/// </summary>
		private static void Write(global::PBConfig.PictureScoreConfigList obj, ProtoWriter writer)
		{
			if (((object)obj).GetType() != typeof(global::PBConfig.PictureScoreConfigList))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.PictureScoreConfigList), ((object)obj).GetType());
			}
			// Entries are serialized in the order the dictionary enumerates them.
			using (Dictionary<string, global::PBConfig.PictureScoreConfig>.Enumerator enumerator = ((Dictionary<string, global::PBConfig.PictureScoreConfig>)obj).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, global::PBConfig.PictureScoreConfig> current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(null, writer);
					global::PBConfigSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}

		/// <summary>
		/// Reads a PictureScoreConfigList. Unknown fields are skipped and field 1 entries are
		/// appended.
		/// </summary>
		private static global::PBConfig.PictureScoreConfigList Read(global::PBConfig.PictureScoreConfigList obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						global::PBConfig.PictureScoreConfigList pictureScoreConfigList = new global::PBConfig.PictureScoreConfigList();
						ProtoReader.NoteObject(pictureScoreConfigList, reader);
						obj = pictureScoreConfigList;
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						global::PBConfig.PictureScoreConfigList pictureScoreConfigList2 = new global::PBConfig.PictureScoreConfigList();
						ProtoReader.NoteObject(pictureScoreConfigList2, reader);
						obj = pictureScoreConfigList2;
					}
					if (obj == null)
					{
						obj = new global::PBConfig.PictureScoreConfigList();
					}
					// Lets the do/while consume consecutive field 1 entries directly.
					int fieldNumber = reader.FieldNumber;
					do
					{
						global::PBConfig.PictureScoreConfigList pictureScoreConfigList3 = obj;
						KeyValuePair<string, global::PBConfig.PictureScoreConfig> key = default(KeyValuePair<string, global::PBConfig.PictureScoreConfig>);
						SubItemToken token = ProtoReader.StartSubItem(reader);
						KeyValuePair<string, global::PBConfig.PictureScoreConfig> item = global::PBConfigSerializer.Read(key, reader);
						ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<string, global::PBConfig.PictureScoreConfig>>)pictureScoreConfigList3).Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
			}
			// An empty input still produces an empty, registered instance.
			if (obj == null)
			{
				global::PBConfig.PictureScoreConfigList pictureScoreConfigList4 = new global::PBConfig.PictureScoreConfigList();
				ProtoReader.NoteObject(pictureScoreConfigList4, reader);
				obj = pictureScoreConfigList4;
			}
			return obj;
		}

		/// <summary>
		/// Writes a DecorationConfigList as repeated field 1 sub-items after rejecting any
		/// subclass.
		/// </summary>
		private static void Write(global::PBConfig.DecorationConfigList obj, ProtoWriter writer)
		{
			if (((object)obj).GetType() != typeof(global::PBConfig.DecorationConfigList))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.DecorationConfigList), ((object)obj).GetType());
			}
			// Each dictionary pair produces exactly one framed sub-item.
			using (Dictionary<string, global::PBConfig.DecorationConfig>.Enumerator enumerator = ((Dictionary<string, global::PBConfig.DecorationConfig>)obj).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, global::PBConfig.DecorationConfig> current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(null, writer);
					global::PBConfigSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}

		/// <summary>
		/// Reads a DecorationConfigList. A supplied obj receives the new entries in addition to
		/// those it already has.
		/// </summary>
		private static global::PBConfig.DecorationConfigList Read(global::PBConfig.DecorationConfigList obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						global::PBConfig.DecorationConfigList decorationConfigList = new global::PBConfig.DecorationConfigList();
						ProtoReader.NoteObject(decorationConfigList, reader);
						obj = decorationConfigList;
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						global::PBConfig.DecorationConfigList decorationConfigList2 = new global::PBConfig.DecorationConfigList();
						ProtoReader.NoteObject(decorationConfigList2, reader);
						obj = decorationConfigList2;
					}
					if (obj == null)
					{
						obj = new global::PBConfig.DecorationConfigList();
					}
					// Recorded so that only further field 1 headers continue the run.
					int fieldNumber = reader.FieldNumber;
					do
					{
						global::PBConfig.DecorationConfigList decorationConfigList3 = obj;
						KeyValuePair<string, global::PBConfig.DecorationConfig> key = default(KeyValuePair<string, global::PBConfig.DecorationConfig>);
						SubItemToken token = ProtoReader.StartSubItem(reader);
						KeyValuePair<string, global::PBConfig.DecorationConfig> item = global::PBConfigSerializer.Read(key, reader);
						ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<string, global::PBConfig.DecorationConfig>>)decorationConfigList3).Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
			}
			// No fields at all gives an empty DecorationConfigList.
			if (obj == null)
			{
				global::PBConfig.DecorationConfigList decorationConfigList4 = new global::PBConfig.DecorationConfigList();
				ProtoReader.NoteObject(decorationConfigList4, reader);
				obj = decorationConfigList4;
			}
			return obj;
		}

		/// <summary>
		/// Writes a PlayerLevelConfigList, one length-delimited field 1 per entry, exact type only.
		/// </summary>
		private static void Write(global::PBConfig.PlayerLevelConfigList obj, ProtoWriter writer)
		{
			if (((object)obj).GetType() != typeof(global::PBConfig.PlayerLevelConfigList))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.PlayerLevelConfigList), ((object)obj).GetType());
			}
			using (Dictionary<string, global::PBConfig.PlayerLevelConfig>.Enumerator enumerator = ((Dictionary<string, global::PBConfig.PlayerLevelConfig>)obj).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, global::PBConfig.PlayerLevelConfig> current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(null, writer);
					global::PBConfigSerializer.Write(current, writer);
					// Closes the sub-item opened for this entry, using its token, so the length
					// prefix is written.
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}

		/// <summary>
		/// Reads a PlayerLevelConfigList from field 1 entries and skips everything else.
		/// </summary>
		private static global::PBConfig.PlayerLevelConfigList Read(global::PBConfig.PlayerLevelConfigList obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						global::PBConfig.PlayerLevelConfigList playerLevelConfigList = new global::PBConfig.PlayerLevelConfigList();
						ProtoReader.NoteObject(playerLevelConfigList, reader);
						obj = playerLevelConfigList;
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						global::PBConfig.PlayerLevelConfigList playerLevelConfigList2 = new global::PBConfig.PlayerLevelConfigList();
						ProtoReader.NoteObject(playerLevelConfigList2, reader);
						obj = playerLevelConfigList2;
					}
					if (obj == null)
					{
						obj = new global::PBConfig.PlayerLevelConfigList();
					}
					// Consecutive field 1 headers are read as a batch through TryReadFieldHeader.
					int fieldNumber = reader.FieldNumber;
					do
					{
						global::PBConfig.PlayerLevelConfigList playerLevelConfigList3 = obj;
						KeyValuePair<string, global::PBConfig.PlayerLevelConfig> key = default(KeyValuePair<string, global::PBConfig.PlayerLevelConfig>);
						SubItemToken token = ProtoReader.StartSubItem(reader);
						KeyValuePair<string, global::PBConfig.PlayerLevelConfig> item = global::PBConfigSerializer.Read(key, reader);
						ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<string, global::PBConfig.PlayerLevelConfig>>)playerLevelConfigList3).Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
			}
			// The result is non-null even for an empty message.
			if (obj == null)
			{
				global::PBConfig.PlayerLevelConfigList playerLevelConfigList4 = new global::PBConfig.PlayerLevelConfigList();
				ProtoReader.NoteObject(playerLevelConfigList4, reader);
				obj = playerLevelConfigList4;
			}
			return obj;
		}

		/// <summary>
		/// Writes a CollectionConfigList. It throws for subtypes and emits each entry as a framed
		/// field 1.
		/// </summary>
		private static void Write(global::PBConfig.CollectionConfigList obj, ProtoWriter writer)
		{
			if (((object)obj).GetType() != typeof(global::PBConfig.CollectionConfigList))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.CollectionConfigList), ((object)obj).GetType());
			}
			using (Dictionary<string, global::PBConfig.CollectionConfig>.Enumerator enumerator = ((Dictionary<string, global::PBConfig.CollectionConfig>)obj).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, global::PBConfig.CollectionConfig> current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(null, writer);
					// The KeyValuePair overload fills the body of the sub-item opened just before.
					global::PBConfigSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}

		/// <summary>
		/// Reads a CollectionConfigList, appending decoded entries in stream order.
		/// </summary>
		private static global::PBConfig.CollectionConfigList Read(global::PBConfig.CollectionConfigList obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						global::PBConfig.CollectionConfigList collectionConfigList = new global::PBConfig.CollectionConfigList();
						ProtoReader.NoteObject(collectionConfigList, reader);
						obj = collectionConfigList;
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						global::PBConfig.CollectionConfigList collectionConfigList2 = new global::PBConfig.CollectionConfigList();
						ProtoReader.NoteObject(collectionConfigList2, reader);
						obj = collectionConfigList2;
					}
					if (obj == null)
					{
						obj = new global::PBConfig.CollectionConfigList();
					}
					// Limits the inner loop to headers that repeat field 1.
					int fieldNumber = reader.FieldNumber;
					do
					{
						global::PBConfig.CollectionConfigList collectionConfigList3 = obj;
						KeyValuePair<string, global::PBConfig.CollectionConfig> key = default(KeyValuePair<string, global::PBConfig.CollectionConfig>);
						SubItemToken token = ProtoReader.StartSubItem(reader);
						KeyValuePair<string, global::PBConfig.CollectionConfig> item = global::PBConfigSerializer.Read(key, reader);
						ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<string, global::PBConfig.CollectionConfig>>)collectionConfigList3).Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
			}
			// An empty message still returns a registered, empty instance.
			if (obj == null)
			{
				global::PBConfig.CollectionConfigList collectionConfigList4 = new global::PBConfig.CollectionConfigList();
				ProtoReader.NoteObject(collectionConfigList4, reader);
				obj = collectionConfigList4;
			}
			return obj;
		}

		/// <summary>
		/// Writes every string in Icons as its own field 1 with a length-delimited string value.
		/// Strings are not wrapped in sub-items.
		/// </summary>
		private static void Write(global::PBConfig.SlotIconsInfo obj, ProtoWriter writer)
		{
			// Only an exact SlotIconsInfo is accepted, as with the collection writers.
			if (((object)obj).GetType() != typeof(global::PBConfig.SlotIconsInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(global::PBConfig.SlotIconsInfo), ((object)obj).GetType());
			}
			// The list is read once into a local so the null check and the loop work on the same
			// list.
			List<string> icons = obj.Icons;
			// A null Icons list writes nothing. After a round trip, Read leaves Icons at whatever
			// the new instance starts with, not necessarily null.
			if (icons == null)
			{
				return;
			}
			// Strings are written in list order, so that order survives a round trip.
			using (List<string>.Enumerator enumerator = icons.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string current = enumerator.Current;
					// Each element gets its own header. For Icons of three strings this writes
					// three field 1 headers, each followed by a string.
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					// The string is written with its length prefix right after the header.
					ProtoWriter.WriteString(current, writer);
				}
			}
		}

		/// <summary>
		/// Reads a SlotIconsInfo. Field 1 strings are appended to Icons, so reading into a
		/// populated instance adds to its existing icons rather than replacing them.
		/// </summary>
		private static global::PBConfig.SlotIconsInfo Read(global::PBConfig.SlotIconsInfo obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				// Fields other than 1 are skipped after the instance is ensured.
				if (num != 1)
				{
					if (obj == null)
					{
						global::PBConfig.SlotIconsInfo slotIconsInfo = new global::PBConfig.SlotIconsInfo();
						ProtoReader.NoteObject(slotIconsInfo, reader);
						obj = slotIconsInfo;
					}
					reader.SkipField();
				}
				else
				{
					// The instance is created and registered before its list is touched, because
					// the strings go into obj.Icons.
					if (obj == null)
					{
						global::PBConfig.SlotIconsInfo slotIconsInfo2 = new global::PBConfig.SlotIconsInfo();
						ProtoReader.NoteObject(slotIconsInfo2, reader);
						obj = slotIconsInfo2;
					}
					// The existing list is reused when present, so new strings are appended to it.
					List<string> list = obj.Icons;
					// Holds the original reference so the code can tell afterwards whether a new
					// list had to be made.
					List<string> list2 = list;
					// Only a null Icons gets a fresh list. A non-null but empty list is kept and
					// filled.
					if (list == null)
					{
						list = new List<string>();
					}
					// Consecutive field 1 headers are read in one run through TryReadFieldHeader.
					int fieldNumber = reader.FieldNumber;
					do
					{
						// Each header carries exactly one string, which is read and appended in
						// stream order.
						list.Add(reader.ReadString());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// The property is assigned only when a new list was created. An existing list
					// was filled in place and needs no assignment.
					if (list2 != list)
					{
						obj.Icons = list;
					}
				}
			}
			// No fields at all still yields a registered, empty SlotIconsInfo.
			if (obj == null)
			{
				global::PBConfig.SlotIconsInfo slotIconsInfo3 = new global::PBConfig.SlotIconsInfo();
				ProtoReader.NoteObject(slotIconsInfo3, reader);
				obj = slotIconsInfo3;
			}
			// The returned object is either the caller's instance with strings appended or the
			// newly created one.
			return obj;
		}
	}
