/*
 * Converts config objects to and from the protobuf wire format as part of a TypeModel-derived
 * serializer. Each Read loops over field headers until the message ends. It creates its target
 * lazily, registers it with NoteObject, and routes each field number to a property. Nested
 * messages and map entries go through StartSubItem/EndSubItem and the Read or Write overload for
 * the element type. Each Write rejects subclasses, then emits fields in ascending number order and
 * leaves out nulls, zeros and false. A field's number and wire type must stay identical between a
 * type's Write and Read, or values land in the wrong property or are skipped.
 */
using System.Collections.Generic;

public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Fills a, or a new instance when a is null, from the reader's current message and returns it.
	/// Handled numbers are 1 Uid, 2 PlayerLevel, 3 Regular, 5 Premium, 6 Tickets, 9 MiniLevels, 10
	/// ReSpinPrice and 11 Predicate. Every other number, 4, 7 and 8 included, is passed to
	/// SkipField.
	/// </summary>
	private static PBConfig.DailySnapPrizeConfig Read(PBConfig.DailySnapPrizeConfig a, ProtoBuf.ProtoReader b){
		int num;
		// ReadFieldHeader returns 0 once the message or enclosing sub-item has no fields left,
		// which ends the loop. Fields may arrive in any order, and a repeated scalar field
		// overwrites the earlier value.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text2;
			if (num != 1)
			{
				if (num == 2)
				{
					// The object is created only when the first field arrives, and NoteObject
					// registers the new instance with the reader. This same guard opens every
					// branch, so any field can be the first one.
					if (a == null)
					{
						PBConfig.DailySnapPrizeConfig obj = new PBConfig.DailySnapPrizeConfig();
						ProtoBuf.ProtoReader.NoteObject(obj, b);
						a = obj;
					}
					int num3 = (a.PlayerLevel = b.ReadInt32());
				}
				else if (num == 3)
				{
					if (a == null)
					{
						PBConfig.DailySnapPrizeConfig obj2 = new PBConfig.DailySnapPrizeConfig();
						ProtoBuf.ProtoReader.NoteObject(obj2, b);
						a = obj2;
					}
					// list2 keeps the list the object already had, so the code can tell afterwards
					// whether a new list was created.
					List<PBConfig.PrizeProb> list = a.Regular;
					List<PBConfig.PrizeProb> list2 = list;
					if (list == null)
					{
						list = new List<PBConfig.PrizeProb>();
					}
					// A repeated message field carries one header per element. TryReadFieldHeader
					// consumes the next header only when it has the same field number, so three
					// consecutive field-3 entries become three items. The first different header
					// is left for the outer loop.
					int fieldNumber = b.FieldNumber;
					do
					{
						List<PBConfig.PrizeProb> list3 = list;
						// StartSubItem confines the reader to this length-delimited element, and
						// Read(PrizeProb) builds a fresh element from it. EndSubItem must follow
						// so the reader moves past the element's end before the next header.
						ProtoBuf.SubItemToken val = ProtoBuf.ProtoReader.StartSubItem(b);
						PBConfig.PrizeProb prizeProb = Read((PBConfig.PrizeProb)null, b);
						ProtoBuf.ProtoReader.EndSubItem(val, b);
						list3.Add(prizeProb);
					}
					while (b.TryReadFieldHeader(fieldNumber));
					// If Regular was null, list2 is null and differs from the new list, so the new
					// list is assigned. If Regular already existed, items were appended in place
					// and nothing is reassigned. Example: null plus two entries gives a new list
					// of 2; an existing list of 1 grows to 3.
					list2 = ((list2 == list) ? null : list);
					if (list2 != null)
					{
						a.Regular = list2;
					}
				}
				else if (num != 5)
				{
					if (num != 6)
					{
						if (num == 9)
						{
							if (a == null)
							{
								PBConfig.DailySnapPrizeConfig obj4 = new PBConfig.DailySnapPrizeConfig();
								ProtoBuf.ProtoReader.NoteObject(obj4, b);
								a = obj4;
							}
							// Map field 9 uses the same keep-or-create pattern as the lists, with
							// one sub-message per entry.
							Dictionary<string, List<int>> dictionary = a.MiniLevels;
							Dictionary<string, List<int>> dictionary2 = dictionary;
							if (dictionary == null)
							{
								dictionary = new Dictionary<string, List<int>>();
							}
							int fieldNumber2 = b.FieldNumber;
							do
							{
								Dictionary<string, List<int>> dictionary3 = dictionary;
								// Each entry starts from a default pair, and Read(KeyValuePair)
								// returns the key and value decoded from the sub-message.
								KeyValuePair<string, List<int>> keyValuePair = default(KeyValuePair<string, List<int>>);
								ProtoBuf.SubItemToken val2 = ProtoBuf.ProtoReader.StartSubItem(b);
								KeyValuePair<string, List<int>> keyValuePair2 = Read(keyValuePair, b);
								ProtoBuf.ProtoReader.EndSubItem(val2, b);
								// Dictionary.Add throws on a key that is already present, whether
								// it came earlier in the stream or was already in the dictionary
								// the object held.
								dictionary3.Add(keyValuePair2.Key, keyValuePair2.Value);
							}
							while (b.TryReadFieldHeader(fieldNumber2));
							dictionary2 = ((dictionary2 == dictionary) ? null : dictionary);
							if (dictionary2 != null)
							{
								a.MiniLevels = dictionary2;
							}
						}
						else if (num != 10)
						{
							if (num != 11)
							{
								// An unknown field number still causes the object to be created.
								// SkipField then discards the value so the reader stays aligned on
								// the next header.
								if (a == null)
								{
									PBConfig.DailySnapPrizeConfig obj9 = new PBConfig.DailySnapPrizeConfig();
									ProtoBuf.ProtoReader.NoteObject(obj9, b);
									a = obj9;
								}
								b.SkipField();
							}
							else
							{
								if (a == null)
								{
									PBConfig.DailySnapPrizeConfig obj8 = new PBConfig.DailySnapPrizeConfig();
									ProtoBuf.ProtoReader.NoteObject(obj8, b);
									a = obj8;
								}
								// A null result leaves Predicate as it was; otherwise the string
								// replaces it.
								text2 = b.ReadString();
								if (text2 != null)
								{
									a.Predicate = text2;
								}
							}
						}
						else
						{
							if (a == null)
							{
								PBConfig.DailySnapPrizeConfig obj6 = new PBConfig.DailySnapPrizeConfig();
								ProtoBuf.ProtoReader.NoteObject(obj6, b);
								a = obj6;
							}
							// ReSpinPrice reuses an existing list or creates one, exactly as the
							// message lists do.
							List<int> list7 = a.ReSpinPrice;
							List<int> list8 = list7;
							if (list7 == null)
							{
								list7 = new List<int>();
							}
							// Both encodings of a repeated int are accepted. Wire type String
							// means one packed, length-delimited block of consecutive varints,
							// read until HasSubValue reports it is exhausted. Any other wire type
							// means one varint per field-10 header.
							if (b.WireType != ProtoBuf.WireType.String)
							{
								int fieldNumber3 = b.FieldNumber;
								do
								{
									list7.Add(b.ReadInt32());
								}
								while (b.TryReadFieldHeader(fieldNumber3));
							}
							else
							{
								ProtoBuf.SubItemToken val3 = ProtoBuf.ProtoReader.StartSubItem(b);
								while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, b))
								{
									list7.Add(b.ReadInt32());
								}
								ProtoBuf.ProtoReader.EndSubItem(val3, b);
							}
							list8 = ((list8 == list7) ? null : list7);
							if (list8 != null)
							{
								a.ReSpinPrice = list8;
							}
						}
					}
					else
					{
						if (a == null)
						{
							PBConfig.DailySnapPrizeConfig obj11 = new PBConfig.DailySnapPrizeConfig();
							ProtoBuf.ProtoReader.NoteObject(obj11, b);
							a = obj11;
						}
						// Tickets, field 6, is read the same way as Regular: one PrizeProb
						// sub-message per header, appended to the existing or new list.
						List<PBConfig.PrizeProb> list9 = a.Tickets;
						List<PBConfig.PrizeProb> list10 = list9;
						if (list9 == null)
						{
							list9 = new List<PBConfig.PrizeProb>();
						}
						int fieldNumber4 = b.FieldNumber;
						do
						{
							List<PBConfig.PrizeProb> list11 = list9;
							ProtoBuf.SubItemToken val4 = ProtoBuf.ProtoReader.StartSubItem(b);
							PBConfig.PrizeProb prizeProb3 = Read((PBConfig.PrizeProb)null, b);
							ProtoBuf.ProtoReader.EndSubItem(val4, b);
							list11.Add(prizeProb3);
						}
						while (b.TryReadFieldHeader(fieldNumber4));
						list10 = ((list10 == list9) ? null : list9);
						if (list10 != null)
						{
							a.Tickets = list10;
						}
					}
				}
				else
				{
					if (a == null)
					{
						PBConfig.DailySnapPrizeConfig obj10 = new PBConfig.DailySnapPrizeConfig();
						ProtoBuf.ProtoReader.NoteObject(obj10, b);
						a = obj10;
					}
					// Premium, field 5, follows the Regular pattern, including in-place appending
					// when a list already exists.
					List<PBConfig.PrizeProb> list4 = a.Premium;
					List<PBConfig.PrizeProb> list5 = list4;
					if (list4 == null)
					{
						list4 = new List<PBConfig.PrizeProb>();
					}
					int fieldNumber5 = b.FieldNumber;
					do
					{
						List<PBConfig.PrizeProb> list6 = list4;
						ProtoBuf.SubItemToken val5 = ProtoBuf.ProtoReader.StartSubItem(b);
						PBConfig.PrizeProb prizeProb2 = Read((PBConfig.PrizeProb)null, b);
						ProtoBuf.ProtoReader.EndSubItem(val5, b);
						list6.Add(prizeProb2);
					}
					while (b.TryReadFieldHeader(fieldNumber5));
					list5 = ((list5 == list4) ? null : list4);
					if (list5 != null)
					{
						a.Premium = list5;
					}
				}
			}
			else
			{
				if (a == null)
				{
					PBConfig.DailySnapPrizeConfig obj13 = new PBConfig.DailySnapPrizeConfig();
					ProtoBuf.ProtoReader.NoteObject(obj13, b);
					a = obj13;
				}
				// Field 1 sets Uid unless ReadString returned null.
				text2 = b.ReadString();
				if (text2 != null)
				{
					a.Uid = text2;
				}
			}
		}
		// A message with no fields never enters a branch, so the object is created here. An empty
		// payload therefore yields a default instance rather than null.
		if (a == null)
		{
			PBConfig.DailySnapPrizeConfig obj14 = new PBConfig.DailySnapPrizeConfig();
			ProtoBuf.ProtoReader.NoteObject(obj14, b);
			a = obj14;
		}
		return a;
	}

	/// <summary>
	/// Writes with the numbers Read(QuestConfig) expects: 1 Uid, 2 Category, 3 Thumbnail, 4
	/// Priority, 5 Reward, 6 EnableCondition, 7 Requirements, 8 Objectives, 9 PlayerXP, 10
	/// DurationTime, 11 DurationVisible. A null, 0 or false value is left out and reads back as
	/// whatever a new QuestConfig holds.
	/// </summary>
	private static void Write(PBConfig.QuestConfig a, ProtoBuf.ProtoWriter b){
		// Only the exact type is accepted; an instance of a derived class makes
		// ThrowUnexpectedSubtype throw before anything is written.
		if (a.GetType() != typeof(PBConfig.QuestConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.QuestConfig), a.GetType());
		}
		string uid = a.Uid;
		if (uid != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
			ProtoBuf.ProtoWriter.WriteString(uid, b);
		}
		string category = a.Category;
		if (category != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
			ProtoBuf.ProtoWriter.WriteString(category, b);
		}
		string thumbnail = a.Thumbnail;
		if (thumbnail != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
			ProtoBuf.ProtoWriter.WriteString(thumbnail, b);
		}
		int priority = a.Priority;
		if (priority != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(priority, b);
		}
		Dictionary<string, string> dictionary = a.Reward;
		if (dictionary != null)
		{
			// Each Reward entry becomes its own field-5 sub-message holding one key/value pair. An
			// empty dictionary writes nothing, the same as null.
			using (Dictionary<string, string>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, string> current = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, b);
					ProtoBuf.SubItemToken val = ProtoBuf.ProtoWriter.StartSubItem(null, b);
					Write(current, b);
					ProtoBuf.ProtoWriter.EndSubItem(val, b);
				}
			}
		}
		string enableCondition = a.EnableCondition;
		if (enableCondition != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, b);
			ProtoBuf.ProtoWriter.WriteString(enableCondition, b);
		}
		List<string> list = a.Requirements;
		if (list != null)
		{
			using (List<string>.Enumerator enumerator2 = list.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					string current2 = enumerator2.Current;
					// Requirements are written unpacked, one field-7 string per item in list
					// order, which is the form the reader's TryReadFieldHeader loop collects.
					ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, b);
					ProtoBuf.ProtoWriter.WriteString(current2, b);
				}
			}
		}
		List<PBConfig.QuestObjectiveConfig> list2 = a.Objectives;
		if (list2 != null)
		{
			using (List<PBConfig.QuestObjectiveConfig>.Enumerator enumerator3 = list2.GetEnumerator())
			{
				while (enumerator3.MoveNext())
				{
					PBConfig.QuestObjectiveConfig current3 = enumerator3.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, b);
					// The objective itself is handed to StartSubItem, and
					// Write(QuestObjectiveConfig) then fills the length-delimited body, which
					// EndSubItem closes.
					ProtoBuf.SubItemToken val2 = ProtoBuf.ProtoWriter.StartSubItem(current3, b);
					Write(current3, b);
					ProtoBuf.ProtoWriter.EndSubItem(val2, b);
				}
			}
		}
		int playerXP = a.PlayerXP;
		if (playerXP != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(playerXP, b);
		}
		int durationTime = a.DurationTime;
		if (durationTime != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(durationTime, b);
		}
		bool durationVisible = a.DurationVisible;
		// Only true is written, so a false DurationVisible adds no bytes.
		if (durationVisible)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteBoolean(durationVisible, b);
		}
	}

	/// <summary>
	/// Mirrors Write(QuestConfig) field for field. Any number outside 1–11 is skipped, and a
	/// message with no fields returns a new empty QuestConfig.
	/// </summary>
	private static PBConfig.QuestConfig Read(PBConfig.QuestConfig a, ProtoBuf.ProtoReader b){
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			if (num != 1)
			{
				if (num == 2)
				{
					if (a == null)
					{
						PBConfig.QuestConfig obj = new PBConfig.QuestConfig();
						ProtoBuf.ProtoReader.NoteObject(obj, b);
						a = obj;
					}
					text = b.ReadString();
					if (text != null)
					{
						a.Category = text;
					}
				}
				else if (num != 3)
				{
					if (num != 4)
					{
						if (num != 5)
						{
							if (num == 6)
							{
								if (a == null)
								{
									PBConfig.QuestConfig obj2 = new PBConfig.QuestConfig();
									ProtoBuf.ProtoReader.NoteObject(obj2, b);
									a = obj2;
								}
								text = b.ReadString();
								if (text != null)
								{
									a.EnableCondition = text;
								}
							}
							else if (num != 7)
							{
								if (num != 8)
								{
									if (num != 9)
									{
										if (num != 10)
										{
											if (num != 11)
											{
												if (a == null)
												{
													PBConfig.QuestConfig obj9 = new PBConfig.QuestConfig();
													ProtoBuf.ProtoReader.NoteObject(obj9, b);
													a = obj9;
												}
												b.SkipField();
											}
											else
											{
												if (a == null)
												{
													PBConfig.QuestConfig obj8 = new PBConfig.QuestConfig();
													ProtoBuf.ProtoReader.NoteObject(obj8, b);
													a = obj8;
												}
												// The boolean is assigned directly, without the null
												// check used for strings.
												bool durationVisible = b.ReadBoolean();
												a.DurationVisible = durationVisible;
											}
										}
										else
										{
											if (a == null)
											{
												PBConfig.QuestConfig obj7 = new PBConfig.QuestConfig();
												ProtoBuf.ProtoReader.NoteObject(obj7, b);
												a = obj7;
											}
											int num3 = (a.DurationTime = b.ReadInt32());
										}
									}
									else
									{
										if (a == null)
										{
											PBConfig.QuestConfig obj6 = new PBConfig.QuestConfig();
											ProtoBuf.ProtoReader.NoteObject(obj6, b);
											a = obj6;
										}
										int num3 = (a.PlayerXP = b.ReadInt32());
									}
								}
								else
								{
									if (a == null)
									{
										PBConfig.QuestConfig obj10 = new PBConfig.QuestConfig();
										ProtoBuf.ProtoReader.NoteObject(obj10, b);
										a = obj10;
									}
									// Objectives are read one sub-message per field-8 header. They
									// are appended to an existing list in place, or to a new list
									// that is then assigned.
									List<PBConfig.QuestObjectiveConfig> list = a.Objectives;
									List<PBConfig.QuestObjectiveConfig> list2 = list;
									if (list == null)
									{
										list = new List<PBConfig.QuestObjectiveConfig>();
									}
									int fieldNumber = b.FieldNumber;
									do
									{
										List<PBConfig.QuestObjectiveConfig> list3 = list;
										ProtoBuf.SubItemToken val = ProtoBuf.ProtoReader.StartSubItem(b);
										PBConfig.QuestObjectiveConfig questObjectiveConfig = Read((PBConfig.QuestObjectiveConfig)null, b);
										ProtoBuf.ProtoReader.EndSubItem(val, b);
										list3.Add(questObjectiveConfig);
									}
									while (b.TryReadFieldHeader(fieldNumber));
									list2 = ((list2 == list) ? null : list);
									if (list2 != null)
									{
										a.Objectives = list2;
									}
								}
							}
							else
							{
								if (a == null)
								{
									PBConfig.QuestConfig obj12 = new PBConfig.QuestConfig();
									ProtoBuf.ProtoReader.NoteObject(obj12, b);
									a = obj12;
								}
								List<string> list4 = a.Requirements;
								List<string> list5 = list4;
								if (list4 == null)
								{
									list4 = new List<string>();
								}
								// Strings cannot be packed in protobuf, so only the
								// one-value-per-header form is handled here.
								int fieldNumber2 = b.FieldNumber;
								do
								{
									list4.Add(b.ReadString());
								}
								while (b.TryReadFieldHeader(fieldNumber2));
								list5 = ((list5 == list4) ? null : list4);
								if (list5 != null)
								{
									a.Requirements = list5;
								}
							}
						}
						else
						{
							if (a == null)
							{
								PBConfig.QuestConfig obj3 = new PBConfig.QuestConfig();
								ProtoBuf.ProtoReader.NoteObject(obj3, b);
								a = obj3;
							}
							// Reward entries are added with Dictionary.Add, so a key repeated in
							// the stream, or already present, throws instead of overwriting.
							Dictionary<string, string> dictionary = a.Reward;
							Dictionary<string, string> dictionary2 = dictionary;
							if (dictionary == null)
							{
								dictionary = new Dictionary<string, string>();
							}
							int fieldNumber3 = b.FieldNumber;
							do
							{
								Dictionary<string, string> dictionary3 = dictionary;
								KeyValuePair<string, string> keyValuePair = default(KeyValuePair<string, string>);
								ProtoBuf.SubItemToken val2 = ProtoBuf.ProtoReader.StartSubItem(b);
								KeyValuePair<string, string> keyValuePair2 = Read(keyValuePair, b);
								ProtoBuf.ProtoReader.EndSubItem(val2, b);
								dictionary3.Add(keyValuePair2.Key, keyValuePair2.Value);
							}
							while (b.TryReadFieldHeader(fieldNumber3));
							dictionary2 = ((dictionary2 == dictionary) ? null : dictionary);
							if (dictionary2 != null)
							{
								a.Reward = dictionary2;
							}
						}
					}
					else
					{
						if (a == null)
						{
							PBConfig.QuestConfig obj14 = new PBConfig.QuestConfig();
							ProtoBuf.ProtoReader.NoteObject(obj14, b);
							a = obj14;
						}
						int num3 = (a.Priority = b.ReadInt32());
					}
				}
				else
				{
					if (a == null)
					{
						PBConfig.QuestConfig obj15 = new PBConfig.QuestConfig();
						ProtoBuf.ProtoReader.NoteObject(obj15, b);
						a = obj15;
					}
					text = b.ReadString();
					if (text != null)
					{
						a.Thumbnail = text;
					}
				}
			}
			else
			{
				if (a == null)
				{
					PBConfig.QuestConfig obj16 = new PBConfig.QuestConfig();
					ProtoBuf.ProtoReader.NoteObject(obj16, b);
					a = obj16;
				}
				text = b.ReadString();
				if (text != null)
				{
					a.Uid = text;
				}
			}
		}
		if (a == null)
		{
			PBConfig.QuestConfig obj17 = new PBConfig.QuestConfig();
			ProtoBuf.ProtoReader.NoteObject(obj17, b);
			a = obj17;
		}
		return a;
	}

	/// <summary>
	/// Writes 1 Uid, 2 Name, 3 PictureXP, 4 Prefab, 5 BehaviourT, 6 Blackboard, 7 BlackboardProb, 8
	/// PictureSellPrice, 9 PointedMultiplier, 10 PictureMuseumValue and 11 DownloadPriority. These
	/// numbers must match Read(AnimalConfig). Null strings and zero ints are omitted.
	/// </summary>
	private static void Write(PBConfig.AnimalConfig a, ProtoBuf.ProtoWriter b){
		if (a.GetType() != typeof(PBConfig.AnimalConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.AnimalConfig), a.GetType());
		}
		string uid = a.Uid;
		if (uid != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
			ProtoBuf.ProtoWriter.WriteString(uid, b);
		}
		string name = a.Name;
		if (name != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
			ProtoBuf.ProtoWriter.WriteString(name, b);
		}
		int pictureXP = a.PictureXP;
		if (pictureXP != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(pictureXP, b);
		}
		string prefab = a.Prefab;
		if (prefab != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
			ProtoBuf.ProtoWriter.WriteString(prefab, b);
		}
		string behaviourT = a.BehaviourT;
		if (behaviourT != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, b);
			ProtoBuf.ProtoWriter.WriteString(behaviourT, b);
		}
		string blackboard = a.Blackboard;
		if (blackboard != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, b);
			ProtoBuf.ProtoWriter.WriteString(blackboard, b);
		}
		// Each BlackboardProb pair is written as a separate field-7 sub-message through
		// Write(KeyValuePair). Entries follow the dictionary's enumeration order, which the reader
		// does not depend on.
		Dictionary<string, string> dictionary = a.BlackboardProb;
		if (dictionary != null)
		{
			using (Dictionary<string, string>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, string> current = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, b);
					ProtoBuf.SubItemToken val = ProtoBuf.ProtoWriter.StartSubItem(null, b);
					Write(current, b);
					ProtoBuf.ProtoWriter.EndSubItem(val, b);
				}
			}
		}
		int pictureSellPrice = a.PictureSellPrice;
		if (pictureSellPrice != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(pictureSellPrice, b);
		}
		int pointedMultiplier = a.PointedMultiplier;
		if (pointedMultiplier != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(pointedMultiplier, b);
		}
		int pictureMuseumValue = a.PictureMuseumValue;
		if (pictureMuseumValue != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(pictureMuseumValue, b);
		}
		int downloadPriority = a.DownloadPriority;
		if (downloadPriority != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(downloadPriority, b);
		}
	}

	/// <summary>
	/// Reverses Write(AnimalConfig) using the same lazy creation, null-string check and SkipField
	/// fallback for numbers outside 1–11.
	/// </summary>
	private static PBConfig.AnimalConfig Read(PBConfig.AnimalConfig a, ProtoBuf.ProtoReader b){
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			if (num != 1)
			{
				if (num == 2)
				{
					if (a == null)
					{
						PBConfig.AnimalConfig obj = new PBConfig.AnimalConfig();
						ProtoBuf.ProtoReader.NoteObject(obj, b);
						a = obj;
					}
					text = b.ReadString();
					if (text != null)
					{
						a.Name = text;
					}
				}
				else if (num != 3)
				{
					if (num != 4)
					{
						if (num != 5)
						{
							if (num == 6)
							{
								if (a == null)
								{
									PBConfig.AnimalConfig obj2 = new PBConfig.AnimalConfig();
									ProtoBuf.ProtoReader.NoteObject(obj2, b);
									a = obj2;
								}
								text = b.ReadString();
								if (text != null)
								{
									a.Blackboard = text;
								}
							}
							else if (num != 7)
							{
								if (num != 8)
								{
									if (num != 9)
									{
										if (num != 10)
										{
											if (num != 11)
											{
												if (a == null)
												{
													PBConfig.AnimalConfig obj9 = new PBConfig.AnimalConfig();
													ProtoBuf.ProtoReader.NoteObject(obj9, b);
													a = obj9;
												}
												b.SkipField();
											}
											else
											{
												if (a == null)
												{
													PBConfig.AnimalConfig obj8 = new PBConfig.AnimalConfig();
													ProtoBuf.ProtoReader.NoteObject(obj8, b);
													a = obj8;
												}
												int num3 = (a.DownloadPriority = b.ReadInt32());
											}
										}
										else
										{
											if (a == null)
											{
												PBConfig.AnimalConfig obj7 = new PBConfig.AnimalConfig();
												ProtoBuf.ProtoReader.NoteObject(obj7, b);
												a = obj7;
											}
											int num3 = (a.PictureMuseumValue = b.ReadInt32());
										}
									}
									else
									{
										if (a == null)
										{
											PBConfig.AnimalConfig obj6 = new PBConfig.AnimalConfig();
											ProtoBuf.ProtoReader.NoteObject(obj6, b);
											a = obj6;
										}
										int num3 = (a.PointedMultiplier = b.ReadInt32());
									}
								}
								else
								{
									if (a == null)
									{
										PBConfig.AnimalConfig obj10 = new PBConfig.AnimalConfig();
										ProtoBuf.ProtoReader.NoteObject(obj10, b);
										a = obj10;
									}
									int num3 = (a.PictureSellPrice = b.ReadInt32());
								}
							}
							else
							{
								if (a == null)
								{
									PBConfig.AnimalConfig obj11 = new PBConfig.AnimalConfig();
									ProtoBuf.ProtoReader.NoteObject(obj11, b);
									a = obj11;
								}
								// BlackboardProb entries are merged into any dictionary the object
								// already holds. A duplicate key makes Add throw.
								Dictionary<string, string> dictionary = a.BlackboardProb;
								Dictionary<string, string> dictionary2 = dictionary;
								if (dictionary == null)
								{
									dictionary = new Dictionary<string, string>();
								}
								int fieldNumber = b.FieldNumber;
								do
								{
									Dictionary<string, string> dictionary3 = dictionary;
									KeyValuePair<string, string> keyValuePair = default(KeyValuePair<string, string>);
									ProtoBuf.SubItemToken val = ProtoBuf.ProtoReader.StartSubItem(b);
									KeyValuePair<string, string> keyValuePair2 = Read(keyValuePair, b);
									ProtoBuf.ProtoReader.EndSubItem(val, b);
									dictionary3.Add(keyValuePair2.Key, keyValuePair2.Value);
								}
								while (b.TryReadFieldHeader(fieldNumber));
								dictionary2 = ((dictionary2 == dictionary) ? null : dictionary);
								if (dictionary2 != null)
								{
									a.BlackboardProb = dictionary2;
								}
							}
						}
						else
						{
							if (a == null)
							{
								PBConfig.AnimalConfig obj13 = new PBConfig.AnimalConfig();
								ProtoBuf.ProtoReader.NoteObject(obj13, b);
								a = obj13;
							}
							text = b.ReadString();
							if (text != null)
							{
								a.BehaviourT = text;
							}
						}
					}
					else
					{
						if (a == null)
						{
							PBConfig.AnimalConfig obj14 = new PBConfig.AnimalConfig();
							ProtoBuf.ProtoReader.NoteObject(obj14, b);
							a = obj14;
						}
						text = b.ReadString();
						if (text != null)
						{
							a.Prefab = text;
						}
					}
				}
				else
				{
					// PictureXP is overwritten by every field-3 header, so only the last value in
					// the stream is kept.
					if (a == null)
					{
						PBConfig.AnimalConfig obj15 = new PBConfig.AnimalConfig();
						ProtoBuf.ProtoReader.NoteObject(obj15, b);
						a = obj15;
					}
					int num3 = (a.PictureXP = b.ReadInt32());
				}
			}
			else
			{
				if (a == null)
				{
					PBConfig.AnimalConfig obj16 = new PBConfig.AnimalConfig();
					ProtoBuf.ProtoReader.NoteObject(obj16, b);
					a = obj16;
				}
				text = b.ReadString();
				if (text != null)
				{
					a.Uid = text;
				}
			}
		}
		if (a == null)
		{
			PBConfig.AnimalConfig obj17 = new PBConfig.AnimalConfig();
			ProtoBuf.ProtoReader.NoteObject(obj17, b);
			a = obj17;
		}
		return a;
	}

	/// <summary>
	/// Writes 1 Uid, 2 Title, 3 Thumbnail, 4 Order and 5 Visible. An Order of 0 and a Visible of
	/// false are left out, so they read back as a new instance's defaults.
	/// </summary>
	private static void Write(PBConfig.IAPCategoryConfig a, ProtoBuf.ProtoWriter b){
		if (a.GetType() != typeof(PBConfig.IAPCategoryConfig))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.IAPCategoryConfig), a.GetType());
		}
		string uid = a.Uid;
		if (uid != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
			ProtoBuf.ProtoWriter.WriteString(uid, b);
		}
		string title = a.Title;
		if (title != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
			ProtoBuf.ProtoWriter.WriteString(title, b);
		}
		string thumbnail = a.Thumbnail;
		if (thumbnail != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
			ProtoBuf.ProtoWriter.WriteString(thumbnail, b);
		}
		int order = a.Order;
		if (order != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(order, b);
		}
		bool visible = a.Visible;
		if (visible)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteBoolean(visible, b);
		}
	}

	/// <summary>
	/// Reverses Write(IAPCategoryConfig) with the same field numbers. Any number other than 1–5 is
	/// passed to SkipField after the object exists.
	/// </summary>
	private static PBConfig.IAPCategoryConfig Read(PBConfig.IAPCategoryConfig a, ProtoBuf.ProtoReader b){
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			string text;
			if (num != 1)
			{
				if (num == 2)
				{
					if (a == null)
					{
						PBConfig.IAPCategoryConfig obj = new PBConfig.IAPCategoryConfig();
						ProtoBuf.ProtoReader.NoteObject(obj, b);
						a = obj;
					}
					text = b.ReadString();
					if (text != null)
					{
						a.Title = text;
					}
				}
				else if (num != 3)
				{
					if (num != 4)
					{
						if (num != 5)
						{
							if (a == null)
							{
								PBConfig.IAPCategoryConfig obj6 = new PBConfig.IAPCategoryConfig();
								ProtoBuf.ProtoReader.NoteObject(obj6, b);
								a = obj6;
							}
							b.SkipField();
						}
						else
						{
							if (a == null)
							{
								PBConfig.IAPCategoryConfig obj5 = new PBConfig.IAPCategoryConfig();
								ProtoBuf.ProtoReader.NoteObject(obj5, b);
								a = obj5;
							}
							// The flag comes from the varint that WriteBoolean produced for field
							// 5.
							bool visible = b.ReadBoolean();
							a.Visible = visible;
						}
					}
					else
					{
						if (a == null)
						{
							PBConfig.IAPCategoryConfig obj7 = new PBConfig.IAPCategoryConfig();
							ProtoBuf.ProtoReader.NoteObject(obj7, b);
							a = obj7;
						}
						// Order is read as a signed 32-bit varint, matching WriteInt32 on the
						// writing side.
						int order = b.ReadInt32();
						a.Order = order;
					}
				}
				else
				{
					if (a == null)
					{
						PBConfig.IAPCategoryConfig obj8 = new PBConfig.IAPCategoryConfig();
						ProtoBuf.ProtoReader.NoteObject(obj8, b);
						a = obj8;
					}
					text = b.ReadString();
					if (text != null)
					{
						a.Thumbnail = text;
					}
				}
			}
			else
			{
				if (a == null)
				{
					PBConfig.IAPCategoryConfig obj9 = new PBConfig.IAPCategoryConfig();
					ProtoBuf.ProtoReader.NoteObject(obj9, b);
					a = obj9;
				}
				text = b.ReadString();
				if (text != null)
				{
					a.Uid = text;
				}
			}
		}
		// An empty message still returns a new, registered IAPCategoryConfig instead of null.
		if (a == null)
		{
			PBConfig.IAPCategoryConfig obj10 = new PBConfig.IAPCategoryConfig();
			ProtoBuf.ProtoReader.NoteObject(obj10, b);
			a = obj10;
		}
		return a;
	}
}
