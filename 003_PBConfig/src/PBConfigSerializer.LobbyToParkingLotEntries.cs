/*
 * Encodes and decodes string-keyed map entries whose values are config messages. Each entry uses
 * the protobuf map-entry layout: the key as a string in field 1, and the value as a
 * length-delimited sub-message in field 2. Each Write overload emits only the non-null parts and
 * hands the value's body to the Write overload taking PBConfig.PBConfig. Each Read overload starts
 * from the pair it is given, walks field headers until none remain, and returns a new pair. All
 * sixteen value types use the same method pair, so any change to a field number or wire type must
 * be made in every Write and its matching Read to keep them in step.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PBConfig;
public sealed partial class PBConfigSerializer : TypeModel {
	/// <summary>
	/// Emits only fields 1 and 2 of the entry; no header or length for the entry itself is written
	/// here. For key "a" with a null value, the output is the tag 10 (field 1 shifted left by
	/// three, or'd with wire type 2), a length byte of 1, and the character.
	/// </summary>
	private static void Write(KeyValuePair<string, LobbyConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		// A null key is omitted entirely, so when the entry is read back the key stays whatever
		// the pair passed to Read held.
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		LobbyConfig value = pair.Value;
		// A null value likewise writes nothing for field 2; tag 18 (field 2, wire type 2) appears
		// only when there is a value.
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			// StartSubItem and EndSubItem bracket the nested body so the writer can prefix it with
			// its length; the token from StartSubItem must be handed to the matching EndSubItem.
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			// EndSubItem runs only after the whole body is written, closing the length-delimited
			// block; leaving it out would leave the writer's nesting unbalanced.
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// The incoming pair supplies defaults: a field absent from the stream keeps the pair's
	/// existing key or value. KeyValuePair is a struct, so the caller's copy is unchanged and the
	/// result comes back only through the return value.
	/// </summary>
	private static KeyValuePair<string, LobbyConfig> Read(KeyValuePair<string, LobbyConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		LobbyConfig value = pair.Value;
		int field;
		// ReadFieldHeader returns zero at the end of the current message or sub-message, which
		// ends the loop. A repeated field number is processed again each time it appears, so the
		// last key read wins.
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			// A null from ReadString leaves the previous key in place rather than clearing it.
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			LobbyConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			// The value read so far is passed in as the starting instance, so a second field 2 in
			// one entry is handed the first result. The cast throws if a non-null result is not a
			// LobbyConfig.
			LobbyConfig readValue = (LobbyConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			// A null result never replaces a value the caller supplied or an earlier field 2
			// produced.
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			// Any field other than 1 or 2 is skipped whole according to its wire type, so extra
			// fields do not stop the entry from being read.
			reader.SkipField();
			break;
		}
		// The rebuilt pair holds whichever key and value survived the loop; for an entry with no
		// fields it equals the pair passed in.
		pair = new KeyValuePair<string, LobbyConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes a LockReasonConfig entry in the same layout: key in field 1 and a length-prefixed
	/// body in field 2, each part left out when null.
	/// </summary>
	private static void Write(KeyValuePair<string, LockReasonConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		LockReasonConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads a LockReasonConfig entry by the same rules as the LobbyConfig reader: missing or null
	/// parts keep the pair's prior values, and unknown fields are skipped.
	/// </summary>
	private static KeyValuePair<string, LockReasonConfig> Read(KeyValuePair<string, LockReasonConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		LockReasonConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			LockReasonConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			// The cast to LockReasonConfig throws if the shared reader returns some other non-null
			// config type.
			LockReasonConfig readValue = (LockReasonConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			reader.SkipField();
			break;
		}
		pair = new KeyValuePair<string, LockReasonConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes an ItemRewardConfig entry; a pair with both key and value null produces no bytes,
	/// leaving an empty entry.
	/// </summary>
	private static void Write(KeyValuePair<string, ItemRewardConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		ItemRewardConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads an ItemRewardConfig entry; reading an empty entry returns the given pair unchanged.
	/// </summary>
	private static KeyValuePair<string, ItemRewardConfig> Read(KeyValuePair<string, ItemRewardConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		ItemRewardConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			ItemRewardConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			ItemRewardConfig readValue = (ItemRewardConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			// Only a non-null result replaces the current value, so the pair's original reward
			// object survives a null read.
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			reader.SkipField();
			break;
		}
		pair = new KeyValuePair<string, ItemRewardConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes an ItemRewardCategoryConfig entry; the key goes before the value, though the reader
	/// accepts either order.
	/// </summary>
	private static void Write(KeyValuePair<string, ItemRewardCategoryConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		ItemRewardCategoryConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads an ItemRewardCategoryConfig entry; because the loop dispatches on field number, fields
	/// 1 and 2 may arrive in either order.
	/// </summary>
	private static KeyValuePair<string, ItemRewardCategoryConfig> Read(KeyValuePair<string, ItemRewardCategoryConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		ItemRewardCategoryConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			ItemRewardCategoryConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			// StartSubItem must be matched by EndSubItem before the loop reads the next header, or
			// the reader's position stays inside the nested message.
			ItemRewardCategoryConfig readValue = (ItemRewardCategoryConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			reader.SkipField();
			break;
		}
		pair = new KeyValuePair<string, ItemRewardCategoryConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes a PictureScoreConfig entry with the key in field 1 and the value nested under tag 18
	/// in field 2.
	/// </summary>
	private static void Write(KeyValuePair<string, PictureScoreConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		PictureScoreConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads a PictureScoreConfig entry, starting from the given pair's key and value as defaults.
	/// </summary>
	private static KeyValuePair<string, PictureScoreConfig> Read(KeyValuePair<string, PictureScoreConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		PictureScoreConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			PictureScoreConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			PictureScoreConfig readValue = (PictureScoreConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			// Skipping unknown fields keeps the reader aligned with the next header instead of
			// misreading stray bytes.
			reader.SkipField();
			break;
		}
		pair = new KeyValuePair<string, PictureScoreConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes a DecorationConfig entry; a null value yields a key-only entry that reads back with
	/// the reader's default value.
	/// </summary>
	private static void Write(KeyValuePair<string, DecorationConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		DecorationConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads a DecorationConfig entry; the last occurrence of field 1 decides the key.
	/// </summary>
	private static KeyValuePair<string, DecorationConfig> Read(KeyValuePair<string, DecorationConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		DecorationConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			DecorationConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			DecorationConfig readValue = (DecorationConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			reader.SkipField();
			break;
		}
		pair = new KeyValuePair<string, DecorationConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes a PlayerLevelConfig entry, using the shared PBConfig.PBConfig writer for the level
	/// data inside the sub-message.
	/// </summary>
	private static void Write(KeyValuePair<string, PlayerLevelConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		PlayerLevelConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads a PlayerLevelConfig entry; the value read so far seeds the shared reader for each
	/// field 2.
	/// </summary>
	private static KeyValuePair<string, PlayerLevelConfig> Read(KeyValuePair<string, PlayerLevelConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		PlayerLevelConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			PlayerLevelConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			PlayerLevelConfig readValue = (PlayerLevelConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			reader.SkipField();
			break;
		}
		pair = new KeyValuePair<string, PlayerLevelConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes a CollectionConfig entry under the same two-field layout as every other overload
	/// here.
	/// </summary>
	private static void Write(KeyValuePair<string, CollectionConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		CollectionConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads a CollectionConfig entry; the loop stops only at a zero header, so the reader must be
	/// positioned inside the entry when this is called.
	/// </summary>
	private static KeyValuePair<string, CollectionConfig> Read(KeyValuePair<string, CollectionConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		CollectionConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			CollectionConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			CollectionConfig readValue = (CollectionConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			reader.SkipField();
			break;
		}
		pair = new KeyValuePair<string, CollectionConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes an ExplorerBuildingConfig entry, omitting each of the key and value when null.
	/// </summary>
	private static void Write(KeyValuePair<string, ExplorerBuildingConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		ExplorerBuildingConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads an ExplorerBuildingConfig entry; the cast throws if the shared reader yields a
	/// different non-null type.
	/// </summary>
	private static KeyValuePair<string, ExplorerBuildingConfig> Read(KeyValuePair<string, ExplorerBuildingConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		ExplorerBuildingConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			ExplorerBuildingConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			ExplorerBuildingConfig readValue = (ExplorerBuildingConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			reader.SkipField();
			break;
		}
		pair = new KeyValuePair<string, ExplorerBuildingConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes an AnimalConfig entry as field 1 string plus field 2 sub-message.
	/// </summary>
	private static void Write(KeyValuePair<string, AnimalConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		AnimalConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads an AnimalConfig entry; fields absent from the stream keep the values of the pair
	/// passed in.
	/// </summary>
	private static KeyValuePair<string, AnimalConfig> Read(KeyValuePair<string, AnimalConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		AnimalConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			AnimalConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			AnimalConfig readValue = (AnimalConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			reader.SkipField();
			break;
		}
		pair = new KeyValuePair<string, AnimalConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes a BankConfig entry; the value body goes through the PBConfig.PBConfig overload after
	/// the cast.
	/// </summary>
	private static void Write(KeyValuePair<string, BankConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		BankConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads a BankConfig entry, replacing the key or value only on non-null reads.
	/// </summary>
	private static KeyValuePair<string, BankConfig> Read(KeyValuePair<string, BankConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		BankConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			BankConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			BankConfig readValue = (BankConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			reader.SkipField();
			break;
		}
		pair = new KeyValuePair<string, BankConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes a DialogConfig entry using the same tags 10 and 18 as the other overloads.
	/// </summary>
	private static void Write(KeyValuePair<string, DialogConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		DialogConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads a DialogConfig entry; unknown field numbers are skipped rather than failing the read.
	/// </summary>
	private static KeyValuePair<string, DialogConfig> Read(KeyValuePair<string, DialogConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		DialogConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			DialogConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			DialogConfig readValue = (DialogConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			reader.SkipField();
			break;
		}
		pair = new KeyValuePair<string, DialogConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes a CameraConfig entry, with the key first and the length-prefixed value second.
	/// </summary>
	private static void Write(KeyValuePair<string, CameraConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		CameraConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads a CameraConfig entry; a repeated field 2 passes the earlier result back in as the
	/// starting instance.
	/// </summary>
	private static KeyValuePair<string, CameraConfig> Read(KeyValuePair<string, CameraConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		CameraConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			CameraConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			CameraConfig readValue = (CameraConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			reader.SkipField();
			break;
		}
		pair = new KeyValuePair<string, CameraConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes a LabConfig entry; nothing is written for parts that are null.
	/// </summary>
	private static void Write(KeyValuePair<string, LabConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		LabConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads a LabConfig entry under the same default, null and skip rules as the other readers.
	/// </summary>
	private static KeyValuePair<string, LabConfig> Read(KeyValuePair<string, LabConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		LabConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			LabConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			LabConfig readValue = (LabConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			reader.SkipField();
			break;
		}
		pair = new KeyValuePair<string, LabConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes a VehicleConfig entry in the shared two-field map-entry layout.
	/// </summary>
	private static void Write(KeyValuePair<string, VehicleConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		VehicleConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads a VehicleConfig entry; the result comes back only through the return value because the
	/// pair is a struct.
	/// </summary>
	private static KeyValuePair<string, VehicleConfig> Read(KeyValuePair<string, VehicleConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		VehicleConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			VehicleConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			VehicleConfig readValue = (VehicleConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			reader.SkipField();
			break;
		}
		pair = new KeyValuePair<string, VehicleConfig>(key, value);
		return pair;
	}
	/// <summary>
	/// Writes a ParkingLotConfig entry; this is the last of the sixteen overloads, all built the
	/// same way.
	/// </summary>
	private static void Write(KeyValuePair<string, ParkingLotConfig> pair, ProtoWriter writer) {
		string key = pair.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		ParkingLotConfig value = pair.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
	/// <summary>
	/// Reads a ParkingLotConfig entry, ending when ReadFieldHeader reports that the entry has no
	/// more fields.
	/// </summary>
	private static KeyValuePair<string, ParkingLotConfig> Read(KeyValuePair<string, ParkingLotConfig> pair, ProtoReader reader) {
		string key = pair.Key;
		ParkingLotConfig value = pair.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
		case 1:
			string readKey = reader.ReadString();
			if (readKey != null) {
				key = readKey;
			}
			break;
		case 2:
			ParkingLotConfig current = value;
			SubItemToken token = ProtoReader.StartSubItem(reader);
			ParkingLotConfig readValue = (ParkingLotConfig)Read((PBConfig.PBConfig)current, reader);
			ProtoReader.EndSubItem(token, reader);
			if (readValue != null) {
				value = readValue;
			}
			break;
		default:
			reader.SkipField();
			break;
		}
		// The new pair is built from the locals, because a KeyValuePair's key and value cannot be
		// changed in place.
		pair = new KeyValuePair<string, ParkingLotConfig>(key, value);
		return pair;
	}
}
