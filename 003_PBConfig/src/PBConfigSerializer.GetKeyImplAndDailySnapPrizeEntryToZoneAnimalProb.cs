/*
 * Maps configuration objects and string-keyed map entries to and from protocol buffer fields
 * through protobuf-net's ProtoWriter and ProtoReader. Each Write emits a field header before each
 * value and brackets nested messages with StartSubItem and EndSubItem. Each Read loops over field
 * headers until none remain, skips unknown field numbers, and merges what it reads into the object
 * or pair it was given. The config Read methods create and register a new object with NoteObject
 * whenever none was supplied, so they never return null, even for an empty message. GetKeyImpl
 * resolves a type's key from the shared knownTypes table.
 */
using System;
using System.Collections.Generic;
using PBConfig;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBConfigSerializer : TypeModel {
	/// <summary>
	/// A type that is absent from knownTypes yields -1, which tells the TypeModel that this
	/// serializer has no key for it.
	/// </summary>
	protected override int GetKeyImpl(Type type) {
		int num;
		if (PBConfigSerializer.knownTypes.TryGetValue(type, out num)) {
			return num;
		}
		return -1;
	}

	/// <summary>
	/// Encodes a map entry as a small message with the key as field 1 and the value as field 2. A
	/// null key or a null value is left out entirely.
	/// </summary>
	private static void Write(KeyValuePair<string, DailySnapPrizeConfig> value, ProtoWriter writer) {
		string key = value.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		DailySnapPrizeConfig value2 = value.Value;
		if (value2 != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value2, writer);
			// The cast selects the PBConfig overload, so the value is written through the
			// base-type serializer.
			PBConfigSerializer.Write((PBConfig.PBConfig)value2, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Starts from the incoming pair, so any field missing from the stream keeps its prior value. A
	/// null string read from the stream does not overwrite the key.
	/// </summary>
	private static KeyValuePair<string, DailySnapPrizeConfig> Read(KeyValuePair<string, DailySnapPrizeConfig> value, ProtoReader reader) {
		string key = value.Key;
		DailySnapPrizeConfig value2 = value.Value;
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
			case 1: {
				string text = reader.ReadString();
				if (text != null) {
					key = text;
				}
				break;
			}
			case 2: {
				DailySnapPrizeConfig dailySnapPrizeConfig = value2;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				// The existing value is passed in so the read can merge into it. The result is
				// cast back to DailySnapPrizeConfig, so any other object type throws
				// InvalidCastException here.
				DailySnapPrizeConfig dailySnapPrizeConfig2 = (DailySnapPrizeConfig)((object)PBConfigSerializer.Read((PBConfig.PBConfig)dailySnapPrizeConfig, reader));
				ProtoReader.EndSubItem(token, reader);
				if (dailySnapPrizeConfig2 != null) {
					value2 = dailySnapPrizeConfig2;
				}
				break;
			}
			default:
				reader.SkipField();
				break;
			}
		}
		value = new KeyValuePair<string, DailySnapPrizeConfig>(key, value2);
		return value;
	}

	private static void Write(KeyValuePair<string, long> value, ProtoWriter writer) {
		string key = value.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		long value2 = value.Value;
		// Unlike the key, the value is written even when it is 0, so every entry carries field 2.
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt64(value2, writer);
	}

	private static KeyValuePair<string, long> Read(KeyValuePair<string, long> value, ProtoReader reader) {
		string key = value.Key;
		long value2 = value.Value;
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
			case 1: {
				string text = reader.ReadString();
				if (text != null) {
					key = text;
				}
				break;
			}
			case 2:
				// If field 2 appears twice, the later value replaces the earlier one.
				value2 = reader.ReadInt64();
				break;
			default:
				reader.SkipField();
				break;
			}
		}
		value = new KeyValuePair<string, long>(key, value2);
		return value;
	}

	private static void Write(TourEncountersConfig obj, ProtoWriter writer) {
		// An exact type match is required, so subclasses are rejected instead of being written
		// with this layout.
		if (obj.GetType() != typeof(TourEncountersConfig)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(TourEncountersConfig), obj.GetType());
		}
		List<EncountersGroupConfig> groups = obj.Groups;
		if (groups != null) {
			List<EncountersGroupConfig> list = groups;
			using (List<EncountersGroupConfig>.Enumerator enumerator = list.GetEnumerator()) {
				while (enumerator.MoveNext()) {
					EncountersGroupConfig encountersGroupConfig = enumerator.Current;
					// Each group becomes its own repeated field-1 entry, so an empty list writes
					// nothing.
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(encountersGroupConfig, writer);
					PBConfigSerializer.Write(encountersGroupConfig, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		string condition = obj.Condition;
		if (condition != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(condition, writer);
		}
	}

	private static TourEncountersConfig Read(TourEncountersConfig obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if (fieldNumber != 1) {
				if (fieldNumber != 2) {
					if (obj == null) {
						obj = new TourEncountersConfig();
						ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
				} else {
					if (obj == null) {
						obj = new TourEncountersConfig();
						ProtoReader.NoteObject(obj, reader);
					}
					string condition = reader.ReadString();
					if (condition != null) {
						obj.Condition = condition;
					}
				}
			} else {
				if (obj == null) {
					obj = new TourEncountersConfig();
					ProtoReader.NoteObject(obj, reader);
				}
				List<EncountersGroupConfig> groups = obj.Groups;
				List<EncountersGroupConfig> list = groups;
				// An existing list is reused and appended to, so reading into a populated object
				// adds groups rather than replacing them.
				if (groups == null) {
					groups = new List<EncountersGroupConfig>();
				}
				int fieldNumber2 = reader.FieldNumber;
				// TryReadFieldHeader consumes consecutive field-1 headers, which drains a run of
				// groups in one pass. A different header is left for the outer loop to handle.
				do {
					List<EncountersGroupConfig> list2 = groups;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					EncountersGroupConfig item = PBConfigSerializer.Read((EncountersGroupConfig)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list2.Add(item);
				} while (reader.TryReadFieldHeader(fieldNumber2));
				// Groups is assigned only when a new list had to be created.
				if (list != groups) {
					obj.Groups = groups;
				}
			}
		}
		if (obj == null) {
			obj = new TourEncountersConfig();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void Write(ZoneAnimalProb obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(ZoneAnimalProb)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(ZoneAnimalProb), obj.GetType());
		}
		int weight = obj.Weight;
		// Zero and false values are skipped. For example, Weight 0, Max 5 and UseBothSides false
		// writes only field 2, and reading that back into a new object leaves Weight at its
		// default.
		if (weight != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(weight, writer);
		}
		int max = obj.Max;
		if (max != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(max, writer);
		}
		bool useBothSides = obj.UseBothSides;
		if (useBothSides) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(useBothSides, writer);
		}
	}

	private static ZoneAnimalProb Read(ZoneAnimalProb obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if (fieldNumber != 1) {
				if (fieldNumber != 2) {
					if (fieldNumber != 3) {
						if (obj == null) {
							obj = new ZoneAnimalProb();
							ProtoReader.NoteObject(obj, reader);
						}
						reader.SkipField();
					} else {
						if (obj == null) {
							obj = new ZoneAnimalProb();
							ProtoReader.NoteObject(obj, reader);
						}
						bool flag = reader.ReadBoolean();
						// The boolean is assigned directly, so a false value written explicitly by
						// another encoder still clears a true value.
						obj.UseBothSides = flag;
					}
				} else {
					if (obj == null) {
						obj = new ZoneAnimalProb();
						ProtoReader.NoteObject(obj, reader);
					}
					int num = reader.ReadInt32();
					obj.Max = num;
				}
			} else {
				if (obj == null) {
					obj = new ZoneAnimalProb();
					ProtoReader.NoteObject(obj, reader);
				}
				int num = reader.ReadInt32();
				obj.Weight = num;
			}
		}
		if (obj == null) {
			obj = new ZoneAnimalProb();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}
}
