/*
 * Converts three config record types (LabConfig, SocialConfig and TextConfig) to and from the
 * protobuf wire format with protobuf-net's ProtoWriter and ProtoReader. Each type has a Write that
 * emits its set members in ascending field-number order and a Read that rebuilds the object from a
 * stream of field headers. Write leaves out null references, null lists, zero integers and false
 * booleans, so Read leaves those members at whatever the constructor set. Read creates the target
 * object on the first field it meets, registers it with NoteObject, and skips unknown fields.
 * Nested Price and BuildingUnlockIconsConfig items go through the matching Write and Read
 * overloads, wrapped in length-delimited sub-items.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;

public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Serializes a LabConfig as fields 1 to 22, in number order; Read below uses the same numbers
	/// and wire types, so a number or wire type changed here must also change there.
	/// </summary>
	private static void Write(PBConfig.LabConfig value, ProtoWriter dest)
	{
		// Only the exact LabConfig type is accepted, because this writer knows only the base
		// members; a derived instance throws rather than silently losing its extra data.
		if (value.GetType() != typeof(PBConfig.LabConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.LabConfig), value.GetType());
		}
		// Null strings are left out entirely, so Read keeps the existing value; an empty string is
		// still written as a zero-length field.
		string text = value.Uid;
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(text, dest);
		}
		string text2 = value.Name;
		if (text2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(text2, dest);
		}
		string text3 = value.EmptyPlotPrefab;
		if (text3 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(text3, dest);
		}
		string text4 = value.ConstructionPrefab;
		if (text4 != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(text4, dest);
		}
		// Repeated strings are not packed: each element gets its own field-5 header, and a list of
		// three names produces three field-5 entries.
		List<string> finishedPrefabs = value.FinishedPrefabs;
		if (finishedPrefabs != null)
		{
			foreach (string text5 in finishedPrefabs)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				ProtoWriter.WriteString(text5, dest);
			}
		}
		// Floats are written unpacked as Fixed32, so each entry is a header plus 4 bytes; [2.5,
		// 10] becomes two field-6 entries. Read accepts this form and the packed form.
		List<float> constructionTimes = value.ConstructionTimes;
		if (constructionTimes != null)
		{
			foreach (float num in constructionTimes)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(num, dest);
			}
		}
		string currencyType = value.CurrencyType;
		if (currencyType != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
			ProtoWriter.WriteString(currencyType, dest);
		}
		// Each Price is a length-delimited sub-message: StartSubItem reserves the length prefix
		// and EndSubItem fills it once the nested Write has produced its bytes.
		List<PBConfig.Price> prices = value.Prices;
		if (prices != null)
		{
			foreach (PBConfig.Price price in prices)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(price, dest);
				PBConfigSerializer.Write(price, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		// Longs go out one varint per element, unpacked; a negative long takes the full 10-byte
		// varint.
		List<long> fastFinishPrices = value.FastFinishPrices;
		if (fastFinishPrices != null)
		{
			foreach (long num2 in fastFinishPrices)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
				ProtoWriter.WriteInt64(num2, dest);
			}
		}
		// Only true is written, so false and absent mean the same thing on the wire.
		bool hideFromShop = value.HideFromShop;
		if (hideFromShop)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(hideFromShop, dest);
		}
		List<long> museumValues = value.MuseumValues;
		if (museumValues != null)
		{
			foreach (long num3 in museumValues)
			{
				ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
				ProtoWriter.WriteInt64(num3, dest);
			}
		}
		string npcid = value.NPCId;
		if (npcid != null)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
			ProtoWriter.WriteString(npcid, dest);
		}
		string flavorText = value.FlavorText;
		if (flavorText != null)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
			ProtoWriter.WriteString(flavorText, dest);
		}
		List<string> stats = value.Stats;
		if (stats != null)
		{
			foreach (string text6 in stats)
			{
				ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
				ProtoWriter.WriteString(text6, dest);
			}
		}
		// A Type of 0 is not written, so after a round trip Type holds the constructor's default
		// rather than an explicit 0.
		int type = value.Type;
		if (type != 0)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
			ProtoWriter.WriteInt32(type, dest);
		}
		List<string> tags = value.Tags;
		if (tags != null)
		{
			foreach (string text7 in tags)
			{
				ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
				ProtoWriter.WriteString(text7, dest);
			}
		}
		string prefab = value.Prefab;
		if (prefab != null)
		{
			ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
			ProtoWriter.WriteString(prefab, dest);
		}
		string thumbnail = value.Thumbnail;
		if (thumbnail != null)
		{
			ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
			ProtoWriter.WriteString(thumbnail, dest);
		}
		// Unlock icons follow the same sub-item pattern as prices, one field-19 entry per element.
		List<PBConfig.BuildingUnlockIconsConfig> unlockIcons = value.UnlockIcons;
		if (unlockIcons != null)
		{
			foreach (PBConfig.BuildingUnlockIconsConfig buildingUnlockIconsConfig in unlockIcons)
			{
				ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
				SubItemToken token2 = ProtoWriter.StartSubItem(buildingUnlockIconsConfig, dest);
				PBConfigSerializer.Write(buildingUnlockIconsConfig, dest);
				ProtoWriter.EndSubItem(token2, dest);
			}
		}
		List<string> upgradeThumbnails = value.UpgradeThumbnails;
		if (upgradeThumbnails != null)
		{
			foreach (string text8 in upgradeThumbnails)
			{
				ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
				ProtoWriter.WriteString(text8, dest);
			}
		}
		string exhibitUid = value.ExhibitUid;
		if (exhibitUid != null)
		{
			ProtoWriter.WriteFieldHeader(21, WireType.String, dest);
			ProtoWriter.WriteString(exhibitUid, dest);
		}
		// Field 22 is the last one written; new fields need numbers that do not clash with 1 to 22
		// and a matching case in Read.
		List<string> completeFlavorText = value.CompleteFlavorText;
		if (completeFlavorText != null)
		{
			foreach (string text9 in completeFlavorText)
			{
				ProtoWriter.WriteFieldHeader(22, WireType.String, dest);
				ProtoWriter.WriteString(text9, dest);
			}
		}
	}

	/// <summary>
	/// Deserializes a LabConfig, merging into value when one is passed and otherwise creating it;
	/// the result is never null, even for an empty message.
	/// </summary>
	private static PBConfig.LabConfig Read(PBConfig.LabConfig value, ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
		// ends the loop.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			// Unknown field numbers are skipped with SkipField, but the object is still created so
			// that the method returns an instance.
			default:
				if (value == null)
				{
					PBConfig.LabConfig _tmp = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp, source);
					value = _tmp;
				}
				source.SkipField();
				break;
			case 1:
			{
				// The object is created lazily and passed to NoteObject straight away, so the
				// reader records it before any of its fields are filled.
				if (value == null)
				{
					PBConfig.LabConfig _tmp2 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp2, source);
					value = _tmp2;
				}
				// A null read result leaves the current Uid in place instead of clearing it.
				string text = source.ReadString();
				if (text != null)
				{
					value.Uid = text;
					continue;
				}
				continue;
			}
			case 2:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp3 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp3, source);
					value = _tmp3;
				}
				string text2 = source.ReadString();
				if (text2 != null)
				{
					value.Name = text2;
					continue;
				}
				continue;
			}
			case 3:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp4 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp4, source);
					value = _tmp4;
				}
				string text3 = source.ReadString();
				if (text3 != null)
				{
					value.EmptyPlotPrefab = text3;
					continue;
				}
				continue;
			}
			case 4:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp5 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp5, source);
					value = _tmp5;
				}
				string text4 = source.ReadString();
				if (text4 != null)
				{
					value.ConstructionPrefab = text4;
					continue;
				}
				continue;
			}
			case 5:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp6 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp6, source);
					value = _tmp6;
				}
				// The original list reference is kept so the code can tell afterwards whether a
				// new list had to be made.
				List<string> finishedPrefabs = value.FinishedPrefabs;
				List<string> list = finishedPrefabs;
				if (finishedPrefabs == null)
				{
					finishedPrefabs = new List<string>();
				}
				// TryReadFieldHeader consumes the next header only if it has the same field
				// number, so adjacent field-5 entries are read in one loop; a later, non-adjacent
				// field 5 enters this case again and appends to the same list.
				int fieldNumber = source.FieldNumber;
				do
				{
					finishedPrefabs.Add(source.ReadString());
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// If the member already held a list, items were appended in place and the setter
				// is not called; if it was null, the new list is assigned. Example:
				// FinishedPrefabs null plus two entries gives a new two-item list that is stored
				// on the object.
				list = ((list == finishedPrefabs) ? null : finishedPrefabs);
				if (list != null)
				{
					value.FinishedPrefabs = list;
					continue;
				}
				continue;
			}
			case 6:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp7 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp7, source);
					value = _tmp7;
				}
				List<float> constructionTimes = value.ConstructionTimes;
				List<float> list2 = constructionTimes;
				if (constructionTimes == null)
				{
					constructionTimes = new List<float>();
				}
				// A length-delimited wire type means the packed form: one field-6 header followed
				// by a block of 4-byte floats.
				if (source.WireType == WireType.String)
				{
					SubItemToken token = ProtoReader.StartSubItem(source);
					// HasSubValue stays true until the packed block's length is used up; a 12-byte
					// block yields three floats.
					while (ProtoReader.HasSubValue(WireType.Fixed32, source))
					{
						constructionTimes.Add(source.ReadSingle());
					}
					ProtoReader.EndSubItem(token, source);
				}
				else
				{
					// Otherwise each float carries its own Fixed32 header, which is the form Write
					// above produces.
					int fieldNumber = source.FieldNumber;
					do
					{
						constructionTimes.Add(source.ReadSingle());
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				list2 = ((list2 == constructionTimes) ? null : constructionTimes);
				if (list2 != null)
				{
					value.ConstructionTimes = list2;
					continue;
				}
				continue;
			}
			case 7:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp8 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp8, source);
					value = _tmp8;
				}
				string text5 = source.ReadString();
				if (text5 != null)
				{
					value.CurrencyType = text5;
					continue;
				}
				continue;
			}
			case 8:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp9 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp9, source);
					value = _tmp9;
				}
				List<PBConfig.Price> prices = value.Prices;
				List<PBConfig.Price> list3 = prices;
				if (prices == null)
				{
					prices = new List<PBConfig.Price>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					List<PBConfig.Price> list4 = prices;
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Passing null makes Read create a new Price for each entry, so elements never
					// share an instance.
					PBConfig.Price item = PBConfigSerializer.Read((PBConfig.Price)null, source);
					ProtoReader.EndSubItem(token, source);
					list4.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				list3 = ((list3 == prices) ? null : prices);
				if (list3 != null)
				{
					value.Prices = list3;
					continue;
				}
				continue;
			}
			case 9:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp10 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp10, source);
					value = _tmp10;
				}
				List<long> fastFinishPrices = value.FastFinishPrices;
				List<long> list5 = fastFinishPrices;
				if (fastFinishPrices == null)
				{
					fastFinishPrices = new List<long>();
				}
				// Same packed or unpacked choice as field 6, but the packed block holds varints,
				// whose lengths vary, so the item count comes only from reading until the block
				// ends.
				if (source.WireType == WireType.String)
				{
					SubItemToken token2 = ProtoReader.StartSubItem(source);
					while (ProtoReader.HasSubValue(WireType.Variant, source))
					{
						fastFinishPrices.Add(source.ReadInt64());
					}
					ProtoReader.EndSubItem(token2, source);
				}
				else
				{
					int fieldNumber = source.FieldNumber;
					do
					{
						fastFinishPrices.Add(source.ReadInt64());
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				list5 = ((list5 == fastFinishPrices) ? null : fastFinishPrices);
				if (list5 != null)
				{
					value.FastFinishPrices = list5;
					continue;
				}
				continue;
			}
			case 10:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp11 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp11, source);
					value = _tmp11;
				}
				// Booleans are assigned whenever present, so an explicit false on the wire
				// overwrites a true already on the object.
				bool flag = source.ReadBoolean();
				value.HideFromShop = flag;
				continue;
			}
			case 11:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp12 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp12, source);
					value = _tmp12;
				}
				List<long> museumValues = value.MuseumValues;
				List<long> list6 = museumValues;
				if (museumValues == null)
				{
					museumValues = new List<long>();
				}
				// Museum values accept both encodings, exactly as fast-finish prices do.
				if (source.WireType == WireType.String)
				{
					SubItemToken token3 = ProtoReader.StartSubItem(source);
					while (ProtoReader.HasSubValue(WireType.Variant, source))
					{
						museumValues.Add(source.ReadInt64());
					}
					ProtoReader.EndSubItem(token3, source);
				}
				else
				{
					int fieldNumber = source.FieldNumber;
					do
					{
						museumValues.Add(source.ReadInt64());
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				list6 = ((list6 == museumValues) ? null : museumValues);
				if (list6 != null)
				{
					value.MuseumValues = list6;
					continue;
				}
				continue;
			}
			case 12:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp13 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp13, source);
					value = _tmp13;
				}
				string text6 = source.ReadString();
				if (text6 != null)
				{
					value.NPCId = text6;
					continue;
				}
				continue;
			}
			case 13:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp14 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp14, source);
					value = _tmp14;
				}
				string text7 = source.ReadString();
				if (text7 != null)
				{
					value.FlavorText = text7;
					continue;
				}
				continue;
			}
			case 14:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp15 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp15, source);
					value = _tmp15;
				}
				List<string> stats = value.Stats;
				List<string> list7 = stats;
				if (stats == null)
				{
					stats = new List<string>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					stats.Add(source.ReadString());
				}
				while (source.TryReadFieldHeader(fieldNumber));
				list7 = ((list7 == stats) ? null : stats);
				if (list7 != null)
				{
					value.Stats = list7;
					continue;
				}
				continue;
			}
			case 15:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp16 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp16, source);
					value = _tmp16;
				}
				// Type is assigned directly with no null check, since an int has no absent state
				// once its field appears.
				int type = source.ReadInt32();
				value.Type = type;
				continue;
			}
			case 16:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp17 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp17, source);
					value = _tmp17;
				}
				List<string> tags = value.Tags;
				List<string> list8 = tags;
				if (tags == null)
				{
					tags = new List<string>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					tags.Add(source.ReadString());
				}
				while (source.TryReadFieldHeader(fieldNumber));
				list8 = ((list8 == tags) ? null : tags);
				if (list8 != null)
				{
					value.Tags = list8;
					continue;
				}
				continue;
			}
			case 17:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp18 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp18, source);
					value = _tmp18;
				}
				string text8 = source.ReadString();
				if (text8 != null)
				{
					value.Prefab = text8;
					continue;
				}
				continue;
			}
			case 18:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp19 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp19, source);
					value = _tmp19;
				}
				string text9 = source.ReadString();
				if (text9 != null)
				{
					value.Thumbnail = text9;
					continue;
				}
				continue;
			}
			case 19:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp20 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp20, source);
					value = _tmp20;
				}
				List<PBConfig.BuildingUnlockIconsConfig> unlockIcons = value.UnlockIcons;
				List<PBConfig.BuildingUnlockIconsConfig> list9 = unlockIcons;
				if (unlockIcons == null)
				{
					unlockIcons = new List<PBConfig.BuildingUnlockIconsConfig>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					List<PBConfig.BuildingUnlockIconsConfig> list10 = unlockIcons;
					SubItemToken token4 = ProtoReader.StartSubItem(source);
					// Each icon entry is read into a fresh object inside its own sub-item window,
					// then appended.
					PBConfig.BuildingUnlockIconsConfig item2 = PBConfigSerializer.Read((PBConfig.BuildingUnlockIconsConfig)null, source);
					ProtoReader.EndSubItem(token4, source);
					list10.Add(item2);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				list9 = ((list9 == unlockIcons) ? null : unlockIcons);
				if (list9 != null)
				{
					value.UnlockIcons = list9;
					continue;
				}
				continue;
			}
			case 20:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp21 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp21, source);
					value = _tmp21;
				}
				List<string> upgradeThumbnails = value.UpgradeThumbnails;
				List<string> list11 = upgradeThumbnails;
				if (upgradeThumbnails == null)
				{
					upgradeThumbnails = new List<string>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					upgradeThumbnails.Add(source.ReadString());
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// Same keep-or-assign rule as the other repeated fields.
				list11 = ((list11 == upgradeThumbnails) ? null : upgradeThumbnails);
				if (list11 != null)
				{
					value.UpgradeThumbnails = list11;
					continue;
				}
				continue;
			}
			case 21:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp22 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp22, source);
					value = _tmp22;
				}
				string text10 = source.ReadString();
				if (text10 != null)
				{
					value.ExhibitUid = text10;
					continue;
				}
				continue;
			}
			case 22:
			{
				if (value == null)
				{
					PBConfig.LabConfig _tmp23 = new PBConfig.LabConfig();
					ProtoReader.NoteObject(_tmp23, source);
					value = _tmp23;
				}
				List<string> completeFlavorText = value.CompleteFlavorText;
				List<string> list12 = completeFlavorText;
				if (completeFlavorText == null)
				{
					completeFlavorText = new List<string>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					completeFlavorText.Add(source.ReadString());
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// Last repeated field; once assigned, the list stays on the object for any later
				// field-22 entries.
				list12 = ((list12 == completeFlavorText) ? null : completeFlavorText);
				if (list12 != null)
				{
					value.CompleteFlavorText = list12;
					continue;
				}
				continue;
			}
			}
		}
		// Reached with value null only when the input had no fields at all; an empty message still
		// yields a new, registered LabConfig.
		if (value == null)
		{
			PBConfig.LabConfig _tmp24 = new PBConfig.LabConfig();
			ProtoReader.NoteObject(_tmp24, source);
			value = _tmp24;
		}
		return value;
	}

	/// <summary>
	/// Writes SocialConfig fields 1 to 7 in order, with the same exact-type check and skipping
	/// rules as LabConfig.
	/// </summary>
	private static void Write(PBConfig.SocialConfig value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(PBConfig.SocialConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.SocialConfig), value.GetType());
		}
		string text = value.Uid;
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(text, dest);
		}
		// Zero limits are omitted, so 0 and absent are the same on the wire; a negative limit is
		// written as a 10-byte varint by WriteInt32.
		int limitTicketsPerDay = value.LimitTicketsPerDay;
		if (limitTicketsPerDay != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(limitTicketsPerDay, dest);
		}
		int limitCoinsPerDay = value.LimitCoinsPerDay;
		if (limitCoinsPerDay != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(limitCoinsPerDay, dest);
		}
		int limitPremiumPerDay = value.LimitPremiumPerDay;
		if (limitPremiumPerDay != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(limitPremiumPerDay, dest);
		}
		int cooldownTimeGifts = value.CooldownTimeGifts;
		if (cooldownTimeGifts != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(cooldownTimeGifts, dest);
		}
		// HUDPredicate is a plain string field, written only when non-null.
		string hudpredicate = value.HUDPredicate;
		if (hudpredicate != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
			ProtoWriter.WriteString(hudpredicate, dest);
		}
		int limitSocialKeysPerDay = value.LimitSocialKeysPerDay;
		if (limitSocialKeysPerDay != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(limitSocialKeysPerDay, dest);
		}
	}

	/// <summary>
	/// Deserializes a SocialConfig into value or a new instance, using the same lazy creation,
	/// NoteObject and skip rules as the LabConfig reader.
	/// </summary>
	private static PBConfig.SocialConfig Read(PBConfig.SocialConfig value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			default:
				if (value == null)
				{
					PBConfig.SocialConfig _tmp = new PBConfig.SocialConfig();
					ProtoReader.NoteObject(_tmp, source);
					value = _tmp;
				}
				source.SkipField();
				break;
			case 1:
			{
				if (value == null)
				{
					PBConfig.SocialConfig _tmp2 = new PBConfig.SocialConfig();
					ProtoReader.NoteObject(_tmp2, source);
					value = _tmp2;
				}
				string text = source.ReadString();
				if (text != null)
				{
					value.Uid = text;
					continue;
				}
				continue;
			}
			case 2:
			{
				if (value == null)
				{
					PBConfig.SocialConfig _tmp3 = new PBConfig.SocialConfig();
					ProtoReader.NoteObject(_tmp3, source);
					value = _tmp3;
				}
				// Each integer limit is assigned as read; a repeated field number means the last
				// value wins.
				int num2 = source.ReadInt32();
				value.LimitTicketsPerDay = num2;
				continue;
			}
			case 3:
			{
				if (value == null)
				{
					PBConfig.SocialConfig _tmp4 = new PBConfig.SocialConfig();
					ProtoReader.NoteObject(_tmp4, source);
					value = _tmp4;
				}
				int num2 = source.ReadInt32();
				value.LimitCoinsPerDay = num2;
				continue;
			}
			case 4:
			{
				if (value == null)
				{
					PBConfig.SocialConfig _tmp5 = new PBConfig.SocialConfig();
					ProtoReader.NoteObject(_tmp5, source);
					value = _tmp5;
				}
				int num2 = source.ReadInt32();
				value.LimitPremiumPerDay = num2;
				continue;
			}
			case 5:
			{
				if (value == null)
				{
					PBConfig.SocialConfig _tmp6 = new PBConfig.SocialConfig();
					ProtoReader.NoteObject(_tmp6, source);
					value = _tmp6;
				}
				int num2 = source.ReadInt32();
				value.CooldownTimeGifts = num2;
				continue;
			}
			case 6:
			{
				if (value == null)
				{
					PBConfig.SocialConfig _tmp7 = new PBConfig.SocialConfig();
					ProtoReader.NoteObject(_tmp7, source);
					value = _tmp7;
				}
				// The null check keeps any existing HUDPredicate when nothing is read.
				string text2 = source.ReadString();
				if (text2 != null)
				{
					value.HUDPredicate = text2;
					continue;
				}
				continue;
			}
			case 7:
			{
				if (value == null)
				{
					PBConfig.SocialConfig _tmp8 = new PBConfig.SocialConfig();
					ProtoReader.NoteObject(_tmp8, source);
					value = _tmp8;
				}
				int num2 = source.ReadInt32();
				value.LimitSocialKeysPerDay = num2;
				continue;
			}
			}
		}
		// An empty message still produces a new SocialConfig, so callers never receive null.
		if (value == null)
		{
			PBConfig.SocialConfig _tmp9 = new PBConfig.SocialConfig();
			ProtoReader.NoteObject(_tmp9, source);
			value = _tmp9;
		}
		return value;
	}

	/// <summary>
	/// Writes a TextConfig as two optional strings: field 1 for Uid and field 2 for Text.
	/// </summary>
	private static void Write(PBConfig.TextConfig value, ProtoWriter dest)
	{
		if (value.GetType() != typeof(PBConfig.TextConfig))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.TextConfig), value.GetType());
		}
		string text = value.Uid;
		if (text != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(text, dest);
		}
		string text2 = value.Text;
		if (text2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(text2, dest);
		}
	}

	/// <summary>
	/// Deserializes a TextConfig; unknown fields are skipped, and repeated occurrences of field 1
	/// or 2 overwrite earlier ones.
	/// </summary>
	private static PBConfig.TextConfig Read(PBConfig.TextConfig value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			default:
				if (value == null)
				{
					PBConfig.TextConfig _tmp = new PBConfig.TextConfig();
					ProtoReader.NoteObject(_tmp, source);
					value = _tmp;
				}
				source.SkipField();
				break;
			case 1:
			{
				if (value == null)
				{
					PBConfig.TextConfig _tmp2 = new PBConfig.TextConfig();
					ProtoReader.NoteObject(_tmp2, source);
					value = _tmp2;
				}
				string text = source.ReadString();
				if (text != null)
				{
					value.Uid = text;
					continue;
				}
				continue;
			}
			case 2:
			{
				if (value == null)
				{
					PBConfig.TextConfig _tmp3 = new PBConfig.TextConfig();
					ProtoReader.NoteObject(_tmp3, source);
					value = _tmp3;
				}
				string text2 = source.ReadString();
				if (text2 != null)
				{
					value.Text = text2;
					continue;
				}
				continue;
			}
			}
		}
		// No fields read leaves value null here, so a new TextConfig is created and registered
		// before it is returned.
		if (value == null)
		{
			PBConfig.TextConfig _tmp4 = new PBConfig.TextConfig();
			ProtoReader.NoteObject(_tmp4, source);
			value = _tmp4;
		}
		return value;
	}
}
