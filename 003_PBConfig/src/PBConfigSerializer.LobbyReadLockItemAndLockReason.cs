/*
 * Reads LobbyConfig messages, and writes and reads LockItemConfig and LockReasonConfig messages,
 * in the protobuf wire format through protobuf-net's ProtoReader and ProtoWriter. Each Read loops
 * over field headers and switches on the field number. It creates the target object the first time
 * it is needed, registers it with NoteObject, then assigns scalars or appends to lists. Field
 * numbers it does not know are skipped. Each Write emits the fields in ascending number and leaves
 * out null strings and zero ints, so those come back as the constructor's defaults after a round
 * trip. Nested Price and BuildingUnlockIconsConfig elements are decoded by the Read overloads for
 * those types, each wrapped in a StartSubItem/EndSubItem pair.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Decodes one LobbyConfig message from the reader's current position. obj may be null, in
	/// which case a new instance is built. If obj is an existing instance, incoming data is merged
	/// into it: strings and ints are overwritten, lists are appended to, and fields absent from the
	/// stream keep their prior values. The returned object is the one that received the data.
	/// </summary>
	private static PBConfig.LobbyConfig Read(PBConfig.LobbyConfig obj, ProtoBuf.ProtoReader reader)
		{
		int field;
		// ReadFieldHeader returns 0 when the current message or sub-item is exhausted, which ends
		// the loop. It returns a positive field number otherwise.
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
				{
				// Every case repeats this lazy creation before touching obj. The instance is
				// registered with the reader through NoteObject before any of its fields are
				// filled in.
				case 1:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    // A null result leaves any earlier Uid in place rather than clearing it.
		    value = reader.ReadString();if(value != null){obj.Uid = value;}
		    continue;}
				case 2:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    // original keeps the reference the object already held. Items go into that same list
		    // when it exists, so merging appends. Example: existing ConstructionTimes [1.5] plus
		    // two incoming floats gives [1.5, a, b], not just [a, b].
		    List<float> list = obj.ConstructionTimes, original = list;
		    if (list == null) list = new List<float>();
		    // A String wire type on a float field means a packed encoding: one length-prefixed
		    // block holding all the values. Any other wire type means each value carries its own
		    // field header.
		    if (reader.WireType == ProtoBuf.WireType.String) {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
		    // HasSubValue keeps returning true until the packed block's length is consumed. Each
		    // Fixed32 value is 4 bytes, so a 12-byte block yields exactly 3 floats.
		    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Fixed32, reader))
		{
		    float item = reader.ReadSingle(); list.Add(item); }
		    // The token from StartSubItem must be handed back here so the reader returns to the
		    // enclosing message's bounds.
		    ProtoBuf.ProtoReader.EndSubItem(token, reader); }
		else {int fieldNumber = reader.FieldNumber;
		    do {float item = reader.ReadSingle(); list.Add(item);}
// TryReadFieldHeader consumes the next header only when it carries the same field number.
// Consecutive repeats are gathered in one pass. A later, non-adjacent occurrence re-enters this
// case and appends to the same list.
while (reader.TryReadFieldHeader(fieldNumber));}
		    // The reference comparison goes through object so that only a newly created list
		    // triggers the setter. When the existing list was filled in place, no assignment is
		    // needed.
		    if ((object)original != (object)list){obj.ConstructionTimes = list;}
		    continue;}
				case 3:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.EmptyPlotPrefab = value;}
		    continue;}
				case 4:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.ConstructionPrefab = value;}
		    continue;}
				case 5:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    // Strings are length-delimited values and cannot be packed, so only the
		    // repeated-header path is handled here.
		    List<string> list = obj.FinishedPrefabs, original = list;
		    if (list == null) list = new List<string>();
		    {int fieldNumber = reader.FieldNumber;
		    do {string item;
		    item = reader.ReadString(); list.Add(item);}
while (reader.TryReadFieldHeader(fieldNumber));}
		    if ((object)original != (object)list){obj.FinishedPrefabs = list;}
		    continue;}
				case 6:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.ExhibitUid = value;}
		    continue;}
				case 7:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.CollectCurrencyType = value;}
		    continue;}
				case 8:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    // Same packed/unpacked handling as ConstructionTimes, with 4-byte Fixed32 floats.
		    List<float> list = obj.CollectTimes, original = list;
		    if (list == null) list = new List<float>();
		    if (reader.WireType == ProtoBuf.WireType.String) {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
		    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Fixed32, reader))
		{
		    float item = reader.ReadSingle(); list.Add(item); }
		    ProtoBuf.ProtoReader.EndSubItem(token, reader); }
		else {int fieldNumber = reader.FieldNumber;
		    do {float item = reader.ReadSingle(); list.Add(item);}
while (reader.TryReadFieldHeader(fieldNumber));}
		    if ((object)original != (object)list){obj.CollectTimes = list;}
		    continue;}
				case 9:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    List<long> list = obj.CollectAmounts, original = list;
		    if (list == null) list = new List<long>();
		    // Packed varints have variable width, so the element count cannot be computed from the
		    // block length. HasSubValue with Variant reads until the block ends.
		    if (reader.WireType == ProtoBuf.WireType.String) {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
		    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
		{
		    long item = reader.ReadInt64(); list.Add(item); }
		    ProtoBuf.ProtoReader.EndSubItem(token, reader); }
		else {int fieldNumber = reader.FieldNumber;
		    // Each unpacked element is a varint decoded as a 64-bit value.
		    do {long item = reader.ReadInt64(); list.Add(item);}
while (reader.TryReadFieldHeader(fieldNumber));}
		    if ((object)original != (object)list){obj.CollectAmounts = list;}
		    continue;}
				case 10:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    // Decoded as 32-bit varints, through the same merge-or-create list logic as the other
		    // repeated scalars.
		    List<int> list = obj.MaxEmployees, original = list;
		    if (list == null) list = new List<int>();
		    if (reader.WireType == ProtoBuf.WireType.String) {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
		    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
		{
		    int item = reader.ReadInt32(); list.Add(item); }
		    ProtoBuf.ProtoReader.EndSubItem(token, reader); }
		else {int fieldNumber = reader.FieldNumber;
		    do {int item = reader.ReadInt32(); list.Add(item);}
while (reader.TryReadFieldHeader(fieldNumber));}
		    if ((object)original != (object)list){obj.MaxEmployees = list;}
		    continue;}
				case 11:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    List<int> list = obj.MaxPatrons, original = list;
		    if (list == null) list = new List<int>();
		    if (reader.WireType == ProtoBuf.WireType.String) {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
		    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
		{
		    int item = reader.ReadInt32(); list.Add(item); }
		    ProtoBuf.ProtoReader.EndSubItem(token, reader); }
		else {int fieldNumber = reader.FieldNumber;
		    do {int item = reader.ReadInt32(); list.Add(item);}
while (reader.TryReadFieldHeader(fieldNumber));}
		    if ((object)original != (object)list){obj.MaxPatrons = list;}
		    continue;}
				case 12:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.CurrencyType = value;}
		    continue;}
				case 13:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    // Price elements are nested messages. Each one occupies its own length-delimited field
		    // occurrence, so there is no packed branch.
		    List<PBConfig.Price> list = obj.Prices, original = list;
		    if (list == null) list = new List<PBConfig.Price>();
		    {int fieldNumber = reader.FieldNumber;
		    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
		    // Passing null makes the Price overload build a fresh instance for every element
		    // instead of merging into a shared one.
		    PBConfig.Price item = Read((PBConfig.Price)null, reader);
		    // The sub-item is closed before the element is added, so the reader is back at this
		    // message's level before TryReadFieldHeader runs.
		    ProtoBuf.ProtoReader.EndSubItem(token, reader); list.Add(item);}
while (reader.TryReadFieldHeader(fieldNumber));}
		    if ((object)original != (object)list){obj.Prices = list;}
		    continue;}
				case 14:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    List<long> list = obj.FastFinishPrices, original = list;
		    if (list == null) list = new List<long>();
		    if (reader.WireType == ProtoBuf.WireType.String) {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
		    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
		{
		    long item = reader.ReadInt64(); list.Add(item); }
		    ProtoBuf.ProtoReader.EndSubItem(token, reader); }
		else {int fieldNumber = reader.FieldNumber;
		    do {long item = reader.ReadInt64(); list.Add(item);}
while (reader.TryReadFieldHeader(fieldNumber));}
		    if ((object)original != (object)list){obj.FastFinishPrices = list;}
		    continue;}
				case 15:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    List<long> list = obj.MuseumValues, original = list;
		    if (list == null) list = new List<long>();
		    if (reader.WireType == ProtoBuf.WireType.String) {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
		    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
		{
		    long item = reader.ReadInt64(); list.Add(item); }
		    ProtoBuf.ProtoReader.EndSubItem(token, reader); }
		else {int fieldNumber = reader.FieldNumber;
		    do {long item = reader.ReadInt64(); list.Add(item);}
while (reader.TryReadFieldHeader(fieldNumber));}
		    if ((object)original != (object)list){obj.MuseumValues = list;}
		    continue;}
				case 16:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.NPCId = value;}
		    continue;}
				case 17:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.Name = value;}
		    continue;}
				case 18:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.FlavorText = value;}
		    continue;}
				case 19:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    List<string> list = obj.Stats, original = list;
		    if (list == null) list = new List<string>();
		    {int fieldNumber = reader.FieldNumber;
		    do {string item;
		    item = reader.ReadString(); list.Add(item);}
while (reader.TryReadFieldHeader(fieldNumber));}
		    if ((object)original != (object)list){obj.Stats = list;}
		    continue;}
				case 20:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    int value;
		    // Unlike the strings, the int is assigned unconditionally, so an explicit 0 in the
		    // stream overwrites any earlier Type.
		    value = reader.ReadInt32();obj.Type = value;
		    continue;}
				case 21:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    List<string> list = obj.Tags, original = list;
		    if (list == null) list = new List<string>();
		    {int fieldNumber = reader.FieldNumber;
		    do {string item;
		    item = reader.ReadString(); list.Add(item);}
while (reader.TryReadFieldHeader(fieldNumber));}
		    if ((object)original != (object)list){obj.Tags = list;}
		    continue;}
				case 22:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.Prefab = value;}
		    continue;}
				case 23:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.Thumbnail = value;}
		    continue;}
				case 24:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    // Each icon config is read as its own sub-message, the same way as Prices.
		    List<PBConfig.BuildingUnlockIconsConfig> list = obj.UnlockIcons, original = list;
		    if (list == null) list = new List<PBConfig.BuildingUnlockIconsConfig>();
		    {int fieldNumber = reader.FieldNumber;
		    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
		    PBConfig.BuildingUnlockIconsConfig item = Read((PBConfig.BuildingUnlockIconsConfig)null, reader);
		    ProtoBuf.ProtoReader.EndSubItem(token, reader); list.Add(item);}
while (reader.TryReadFieldHeader(fieldNumber));}
		    if ((object)original != (object)list){obj.UnlockIcons = list;}
		    continue;}
				case 25:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    List<string> list = obj.UpgradeThumbnails, original = list;
		    if (list == null) list = new List<string>();
		    {int fieldNumber = reader.FieldNumber;
		    do {string item;
		    item = reader.ReadString(); list.Add(item);}
while (reader.TryReadFieldHeader(fieldNumber));}
		    if ((object)original != (object)list){obj.UpgradeThumbnails = list;}
		    continue;}
				case 26:{if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    List<string> list = obj.CompleteFlavorText, original = list;
		    if (list == null) list = new List<string>();
		    {int fieldNumber = reader.FieldNumber;
		    do {string item;
		    item = reader.ReadString(); list.Add(item);}
while (reader.TryReadFieldHeader(fieldNumber));}
		    if ((object)original != (object)list){obj.CompleteFlavorText = list;}
		    continue;}

				// Unknown field numbers are skipped whatever their wire type. The object is still
				// created, so a message made only of unknown fields yields an instance and not
				// null.
				default:
					if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    reader.SkipField();
					break;
				}
		// Covers a message with no fields at all, for example a zero-length sub-item. The caller
		// then gets a default LobbyConfig instead of null.
		if (obj == null) {PBConfig.LobbyConfig created = new PBConfig.LobbyConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		return obj;
		}

	/// <summary>
	/// Serializes a LockItemConfig as fields 1 to 7, which Read(LockItemConfig) maps back to the
	/// same members. obj must be non-null because GetType is called on it first.
	/// </summary>
	private static void Write(PBConfig.LockItemConfig obj, ProtoBuf.ProtoWriter writer)
		{
		// Only the exact type is accepted. A derived instance throws, since this routine knows
		// only the base members and would otherwise drop the subclass's data silently.
		if (obj.GetType() != typeof(PBConfig.LockItemConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.LockItemConfig), obj.GetType());
		// Null strings are omitted entirely. An empty string is still written as a zero-length
		// field, so it reads back as empty, not as null.
		string uid = obj.Uid;if(uid != null){ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
		ProtoBuf.ProtoWriter.WriteString(uid, writer);}
		string target = obj.Target;if(target != null){ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
		ProtoBuf.ProtoWriter.WriteString(target, writer);}
		// Zero ints are omitted, as protobuf does for default values. Example: TargetType 0 writes
		// nothing, and on reading the member keeps whatever the constructor set.
		int targetType = obj.TargetType;if(targetType != 0){ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(targetType, writer);}
		int type = obj.Type;if(type != 0){ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(type, writer);}
		string level = obj.Level;if(level != null){ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
		ProtoBuf.ProtoWriter.WriteString(level, writer);}
		string value1 = obj.Value_1;if(value1 != null){ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
		ProtoBuf.ProtoWriter.WriteString(value1, writer);}
		string value2 = obj.Value_2;if(value2 != null){ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
		ProtoBuf.ProtoWriter.WriteString(value2, writer);}
		}

	/// <summary>
	/// Decodes LockItemConfig with the same lazy-create, merge and skip-unknown pattern as the
	/// LobbyConfig reader. It has only scalar fields, so repeated occurrences of a field overwrite
	/// one another and the last one wins.
	/// </summary>
	private static PBConfig.LockItemConfig Read(PBConfig.LockItemConfig obj, ProtoBuf.ProtoReader reader)
		{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
				{
				case 1:{if (obj == null) {PBConfig.LockItemConfig created = new PBConfig.LockItemConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.Uid = value;}
		    continue;}
				case 2:{if (obj == null) {PBConfig.LockItemConfig created = new PBConfig.LockItemConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.Target = value;}
		    continue;}
				case 3:{if (obj == null) {PBConfig.LockItemConfig created = new PBConfig.LockItemConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    int value;
		    // Read as a 32-bit varint and assigned even when zero, mirroring how Type is handled
		    // elsewhere.
		    value = reader.ReadInt32();obj.TargetType = value;
		    continue;}
				case 4:{if (obj == null) {PBConfig.LockItemConfig created = new PBConfig.LockItemConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    int value;
		    value = reader.ReadInt32();obj.Type = value;
		    continue;}
				case 5:{if (obj == null) {PBConfig.LockItemConfig created = new PBConfig.LockItemConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.Level = value;}
		    continue;}
				case 6:{if (obj == null) {PBConfig.LockItemConfig created = new PBConfig.LockItemConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.Value_1 = value;}
		    continue;}
				case 7:{if (obj == null) {PBConfig.LockItemConfig created = new PBConfig.LockItemConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.Value_2 = value;}
		    continue;}

				default:
					if (obj == null) {PBConfig.LockItemConfig created = new PBConfig.LockItemConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    reader.SkipField();
					break;
				}
		// Guarantees a non-null result for an empty message.
		if (obj == null) {PBConfig.LockItemConfig created = new PBConfig.LockItemConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		return obj;
		}
	/// <summary>
	/// Serializes a LockReasonConfig as three fields in ascending order. Null strings and a zero
	/// Type are left out, as in the LockItemConfig writer.
	/// </summary>
	private static void Write(PBConfig.LockReasonConfig obj, ProtoBuf.ProtoWriter writer)
		{
		// The exact-type check rejects subclasses before anything is written, so a failed call
		// emits no fields.
		if (obj.GetType() != typeof(PBConfig.LockReasonConfig)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.LockReasonConfig), obj.GetType());
		string uid = obj.Uid;if(uid != null){ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
		ProtoBuf.ProtoWriter.WriteString(uid, writer);}
		int type = obj.Type;if(type != 0){ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(type, writer);}
		string description = obj.Description;if(description != null){ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
		ProtoBuf.ProtoWriter.WriteString(description, writer);}
		}

	/// <summary>
	/// Mirror of the LockReasonConfig writer: field 1 to Uid, 2 to Type, 3 to Description. If obj
	/// is null, a new instance is created and returned.
	/// </summary>
	private static PBConfig.LockReasonConfig Read(PBConfig.LockReasonConfig obj, ProtoBuf.ProtoReader reader)
		{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
				{
				case 1:{if (obj == null) {PBConfig.LockReasonConfig created = new PBConfig.LockReasonConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.Uid = value;}
		    continue;}
				case 2:{if (obj == null) {PBConfig.LockReasonConfig created = new PBConfig.LockReasonConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    int value;
		    // Assigned unconditionally. A zero on the wire, which the writer never produces
		    // itself, would still overwrite Type here.
		    value = reader.ReadInt32();obj.Type = value;
		    continue;}
				case 3:{if (obj == null) {PBConfig.LockReasonConfig created = new PBConfig.LockReasonConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    string value;
		    value = reader.ReadString();if(value != null){obj.Description = value;}
		    continue;}

				// Data written by a different field layout is tolerated: unknown numbers are
				// skipped and the known ones are still applied.
				default:
					if (obj == null) {PBConfig.LockReasonConfig created = new PBConfig.LockReasonConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		    reader.SkipField();
					break;
				}
		// Without this, an empty LockReasonConfig message would return null to the caller.
		if (obj == null) {PBConfig.LockReasonConfig created = new PBConfig.LockReasonConfig();
		    ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created; }
		return obj;
		}

}
