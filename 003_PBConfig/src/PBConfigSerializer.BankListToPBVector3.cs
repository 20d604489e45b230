/*
 * Converts a set of config collections and two level-config types to and from the protobuf wire
 * format by driving protobuf-net's ProtoWriter and ProtoReader directly. Each collection is
 * written as repeated field 1, and each key/value pair is framed as a length-delimited sub-item
 * encoded by the KeyValuePair Write and Read overloads it calls. Reading reverses this, adding
 * each decoded pair to the collection through ICollection.Add. PBGroup carries five int32 lists in
 * fields 1 to 5 and a boolean in field 6, and PBVector3 carries three floats in fields 1 to 3.
 * Every Read accepts an existing instance or null, creates and registers an instance with the
 * reader when it is null, and skips field numbers it does not know.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
#pragma warning disable 1591, 0612, 3021
public sealed partial class PBConfigSerializer  : TypeModel {
	/// <summary>
	/// obj must not be null, because GetType is called on it first. The exact-type check rejects
	/// subclasses, since only this type's layout is encoded here. An empty collection writes no
	/// bytes at all and reads back as an empty instance.
	/// </summary>
	static void Write(PBConfig.BankConfigList obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(PBConfig.BankConfigList)) { TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.BankConfigList), obj.GetType()); }
		foreach(var pair in obj) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			// StartSubItem and EndSubItem bracket the pair so it is framed as one length-delimited
			// value. The token returned here must be handed back to EndSubItem on the same writer
			// once the pair's fields are written.
			var tok2 = ProtoWriter.StartSubItem(null, writer);
			{ var _pairX0 = pair; Write(_pairX0, writer); }
			ProtoWriter.EndSubItem(tok2, writer);
		}
	}
	/// <summary>
	/// The outer loop runs until ReadFieldHeader returns 0, which marks the end of the message or
	/// enclosing sub-item. Passing an existing obj merges into it: decoded pairs are added to what
	/// it already holds.
	/// </summary>
	static PBConfig.BankConfigList Read(PBConfig.BankConfigList obj, ProtoReader reader) {
		while(reader.ReadFieldHeader() > 0)
		switch (reader.FieldNumber)
		{
			case 1:
				// The new instance is registered with the reader through NoteObject before any
				// pair is read into it.
				if(null == obj) { var _tmp0 = new PBConfig.BankConfigList(); ProtoReader.NoteObject(_tmp0, reader); obj = _tmp0; }
				if (obj == null) obj = new PBConfig.BankConfigList();
				// The field number is kept so that TryReadFieldHeader continues only while the
				// next header repeats this field. Any other header is left for the outer loop. For
				// fields 1, 1, 1, 2 the do/while adds three pairs in one pass, and field 2 then
				// reaches the default branch.
				int field3 = reader.FieldNumber;
				do {
					// val starts as the default pair, and the pair Read overload builds the real
					// key and value from the sub-item's contents before it is added.
					var _pairX1 = obj; KeyValuePair<string, PBConfig.BankConfig> val; val = default(KeyValuePair<string, PBConfig.BankConfig>);
					{ var tok5 = ProtoReader.StartSubItem(reader); val = Read(val, reader); ProtoReader.EndSubItem(tok5, reader); }
					((ICollection<KeyValuePair<string, PBConfig.BankConfig>>)_pairX1).Add(val);
				} while (reader.TryReadFieldHeader(field3));
				break;
			// Unknown field numbers are skipped rather than rejected, so a payload carrying extra
			// fields still loads.
			default:
				if(null == obj) { var _tmp6 = new PBConfig.BankConfigList(); ProtoReader.NoteObject(_tmp6, reader); obj = _tmp6; }
				reader.SkipField();
				break;
		}
		// A message with no fields still yields a non-null, registered instance instead of
		// returning null.
		if(null == obj) { var _tmp7 = new PBConfig.BankConfigList(); ProtoReader.NoteObject(_tmp7, reader); obj = _tmp7; }
		return obj;
	}






	/// <summary>
	/// Same layout as the other collections: one field-1 sub-item per pair, and nothing for an
	/// empty collection.
	/// </summary>
	static void Write(PBConfig.DialogConfigList obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(PBConfig.DialogConfigList)) { TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.DialogConfigList), obj.GetType()); }
		foreach(var pair in obj) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			var tok0 = ProtoWriter.StartSubItem(null, writer);
			{ var _pairX0 = pair; Write(_pairX0, writer); }
			ProtoWriter.EndSubItem(tok0, writer);
		}
	}
	/// <summary>
	/// Decodes consecutive field-1 sub-items into pairs and appends them to obj, or to a new
	/// instance when obj is null.
	/// </summary>
	static PBConfig.DialogConfigList Read(PBConfig.DialogConfigList obj, ProtoReader reader) {
		while(reader.ReadFieldHeader() > 0)
		switch (reader.FieldNumber)
		{
			case 1:
				if(null == obj) { var _tmp0 = new PBConfig.DialogConfigList(); ProtoReader.NoteObject(_tmp0, reader); obj = _tmp0; }
				if (obj == null) obj = new PBConfig.DialogConfigList();
				int field1 = reader.FieldNumber;
				do {
					var _pairX1 = obj; KeyValuePair<string, PBConfig.DialogConfig> val; val = default(KeyValuePair<string, PBConfig.DialogConfig>);
					{ var tok3 = ProtoReader.StartSubItem(reader); val = Read(val, reader); ProtoReader.EndSubItem(tok3, reader); }
					((ICollection<KeyValuePair<string, PBConfig.DialogConfig>>)_pairX1).Add(val);
				} while (reader.TryReadFieldHeader(field1));
				break;
			default:
				if(null == obj) { var _tmp4 = new PBConfig.DialogConfigList(); ProtoReader.NoteObject(_tmp4, reader); obj = _tmp4; }
				reader.SkipField();
				break;
		}
		if(null == obj) { var _tmp5 = new PBConfig.DialogConfigList(); ProtoReader.NoteObject(_tmp5, reader); obj = _tmp5; }
		return obj;
	}






	/// <summary>
	/// Each pair becomes a separate field-1 length-delimited entry, in the order the collection
	/// enumerates them.
	/// </summary>
	static void Write(PBConfig.CameraConfigList obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(PBConfig.CameraConfigList)) { TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.CameraConfigList), obj.GetType()); }
		foreach(var pair in obj) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			var tok2 = ProtoWriter.StartSubItem(null, writer);
			{ var _pairX0 = pair; Write(_pairX0, writer); }
			ProtoWriter.EndSubItem(tok2, writer);
		}
	}
	/// <summary>
	/// Pairs are added in stream order. Unknown fields are skipped, and an instance is returned
	/// even for an empty payload.
	/// </summary>
	static PBConfig.CameraConfigList Read(PBConfig.CameraConfigList obj, ProtoReader reader) {
		while(reader.ReadFieldHeader() > 0)
		switch (reader.FieldNumber)
		{
			case 1:
				if(null == obj) { var _tmp0 = new PBConfig.CameraConfigList(); ProtoReader.NoteObject(_tmp0, reader); obj = _tmp0; }
				if (obj == null) obj = new PBConfig.CameraConfigList();
				int field1 = reader.FieldNumber;
				do {
					var _pairX1 = obj; KeyValuePair<string, PBConfig.CameraConfig> val; val = default(KeyValuePair<string, PBConfig.CameraConfig>);
					{ var tok3 = ProtoReader.StartSubItem(reader); val = Read(val, reader); ProtoReader.EndSubItem(tok3, reader); }
					((ICollection<KeyValuePair<string, PBConfig.CameraConfig>>)_pairX1).Add(val);
				} while (reader.TryReadFieldHeader(field1));
				break;
			default:
				if(null == obj) { var _tmp4 = new PBConfig.CameraConfigList(); ProtoReader.NoteObject(_tmp4, reader); obj = _tmp4; }
				reader.SkipField();
				break;
		}
		if(null == obj) { var _tmp5 = new PBConfig.CameraConfigList(); ProtoReader.NoteObject(_tmp5, reader); obj = _tmp5; }
		return obj;
	}






	/// <summary>
	/// Encodes every pair as its own field-1 sub-item, using the pair Write overload between
	/// StartSubItem and EndSubItem.
	/// </summary>
	static void Write(PBConfig.LabConfigList obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(PBConfig.LabConfigList)) { TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.LabConfigList), obj.GetType()); }
		foreach(var pair in obj) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			var tok2 = ProtoWriter.StartSubItem(null, writer);
			{ var _pairX0 = pair; Write(_pairX0, writer); }
			ProtoWriter.EndSubItem(tok2, writer);
		}
	}
	/// <summary>
	/// Reading appends to a supplied instance rather than clearing it first.
	/// </summary>
	static PBConfig.LabConfigList Read(PBConfig.LabConfigList obj, ProtoReader reader) {
		while(reader.ReadFieldHeader() > 0)
		switch (reader.FieldNumber)
		{
			case 1:
				if(null == obj) { var _tmp0 = new PBConfig.LabConfigList(); ProtoReader.NoteObject(_tmp0, reader); obj = _tmp0; }
				if (obj == null) obj = new PBConfig.LabConfigList();
				int field1 = reader.FieldNumber;
				do {
					var _pairX1 = obj; KeyValuePair<string, PBConfig.LabConfig> val; val = default(KeyValuePair<string, PBConfig.LabConfig>);
					{ var tok3 = ProtoReader.StartSubItem(reader); val = Read(val, reader); ProtoReader.EndSubItem(tok3, reader); }
					((ICollection<KeyValuePair<string, PBConfig.LabConfig>>)_pairX1).Add(val);
				} while (reader.TryReadFieldHeader(field1));
				break;
			default:
				if(null == obj) { var _tmp4 = new PBConfig.LabConfigList(); ProtoReader.NoteObject(_tmp4, reader); obj = _tmp4; }
				reader.SkipField();
				break;
		}
		if(null == obj) { var _tmp5 = new PBConfig.LabConfigList(); ProtoReader.NoteObject(_tmp5, reader); obj = _tmp5; }
		return obj;
	}






	/// <summary>
	/// One field-1 sub-item is written for each pair in the collection.
	/// </summary>
	static void Write(PBConfig.VehicleConfigList obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(PBConfig.VehicleConfigList)) { TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.VehicleConfigList), obj.GetType()); }
		foreach(var pair in obj) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			var tok2 = ProtoWriter.StartSubItem(null, writer);
			{ var _pairX0 = pair; Write(_pairX0, writer); }
			ProtoWriter.EndSubItem(tok2, writer);
		}
	}
	/// <summary>
	/// Consecutive field-1 headers are consumed together inside the do/while before control returns
	/// to the outer switch.
	/// </summary>
	static PBConfig.VehicleConfigList Read(PBConfig.VehicleConfigList obj, ProtoReader reader) {
		while(reader.ReadFieldHeader() > 0)
		switch (reader.FieldNumber)
		{
			case 1:
				if(null == obj) { var _tmp0 = new PBConfig.VehicleConfigList(); ProtoReader.NoteObject(_tmp0, reader); obj = _tmp0; }
				if (obj == null) obj = new PBConfig.VehicleConfigList();
				int field1 = reader.FieldNumber;
				do {
					var _pairX1 = obj; KeyValuePair<string, PBConfig.VehicleConfig> val; val = default(KeyValuePair<string, PBConfig.VehicleConfig>);
					{ var tok3 = ProtoReader.StartSubItem(reader); val = Read(val, reader); ProtoReader.EndSubItem(tok3, reader); }
					((ICollection<KeyValuePair<string, PBConfig.VehicleConfig>>)_pairX1).Add(val);
				} while (reader.TryReadFieldHeader(field1));
				break;
			default:
				if(null == obj) { var _tmp4 = new PBConfig.VehicleConfigList(); ProtoReader.NoteObject(_tmp4, reader); obj = _tmp4; }
				reader.SkipField();
				break;
		}
		if(null == obj) { var _tmp5 = new PBConfig.VehicleConfigList(); ProtoReader.NoteObject(_tmp5, reader); obj = _tmp5; }
		return obj;
	}






	/// <summary>
	/// Field 1 is repeated once per pair, so the count of entries on the wire equals the count of
	/// pairs.
	/// </summary>
	static void Write(PBConfig.ParkingLotConfigList obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(PBConfig.ParkingLotConfigList)) { TypeModel.ThrowUnexpectedSubtype(typeof(PBConfig.ParkingLotConfigList), obj.GetType()); }
		foreach(var pair in obj) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			var tok2 = ProtoWriter.StartSubItem(null, writer);
			{ var _pairX0 = pair; Write(_pairX0, writer); }
			ProtoWriter.EndSubItem(tok2, writer);
		}
	}
	/// <summary>
	/// Decodes field-1 sub-items into pairs, adding them to obj or to a freshly registered
	/// instance.
	/// </summary>
	static PBConfig.ParkingLotConfigList Read(PBConfig.ParkingLotConfigList obj, ProtoReader reader) {
		while(reader.ReadFieldHeader() > 0)
		switch (reader.FieldNumber)
		{
			case 1:
				if(null == obj) { var _tmp0 = new PBConfig.ParkingLotConfigList(); ProtoReader.NoteObject(_tmp0, reader); obj = _tmp0; }
				if (obj == null) obj = new PBConfig.ParkingLotConfigList();
				int field1 = reader.FieldNumber;
				do {
					var _pairX1 = obj; KeyValuePair<string, PBConfig.ParkingLotConfig> val; val = default(KeyValuePair<string, PBConfig.ParkingLotConfig>);
					{ var tok3 = ProtoReader.StartSubItem(reader); val = Read(val, reader); ProtoReader.EndSubItem(tok3, reader); }
					((ICollection<KeyValuePair<string, PBConfig.ParkingLotConfig>>)_pairX1).Add(val);
				} while (reader.TryReadFieldHeader(field1));
				break;
			default:
				if(null == obj) { var _tmp4 = new PBConfig.ParkingLotConfigList(); ProtoReader.NoteObject(_tmp4, reader); obj = _tmp4; }
				reader.SkipField();
				break;
		}
		if(null == obj) { var _tmp5 = new PBConfig.ParkingLotConfigList(); ProtoReader.NoteObject(_tmp5, reader); obj = _tmp5; }
		return obj;
	}






	/// <summary>
	/// Each non-null list is written unpacked, with one header and one varint per element. For
	/// example, WaypointsLeft [4, 7] writes two field-1 varints. A null list writes nothing.
	/// UseBothSide is written only when true, so false is simply absent from the stream.
	/// </summary>
	static void Write(PBAnimalLevelConfig.PBGroup obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(PBAnimalLevelConfig.PBGroup)) { TypeModel.ThrowUnexpectedSubtype(typeof(PBAnimalLevelConfig.PBGroup), obj.GetType()); }
		var waypointsLeft = obj.WaypointsLeft;
		if (waypointsLeft != null) {
			foreach(int __value in waypointsLeft) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt32(__value, writer); }
		}
		var spawnpointsLeft = obj.SpawnpointsLeft;
		if (spawnpointsLeft != null) {
			foreach(int __value in spawnpointsLeft) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt32(__value, writer); }
		}
		var idlepoints = obj.Idlepoints;
		if (idlepoints != null) {
			foreach(int __value in idlepoints) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteInt32(__value, writer); }
		}
		var waypointsRight = obj.WaypointsRight;
		if (waypointsRight != null) {
			foreach(int __value in waypointsRight) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer); ProtoWriter.WriteInt32(__value, writer); }
		}
		var spawnpointsRight = obj.SpawnpointsRight;
		if (spawnpointsRight != null) {
			foreach(int __value in spawnpointsRight) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer); ProtoWriter.WriteInt32(__value, writer); }
		}
		var useBothSide = obj.UseBothSide;
		if (useBothSide != false) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(useBothSide, writer);
		}
	}
	/// <summary>
	/// Lists are appended to rather than replaced, so an obj that already holds elements keeps
	/// them. A field that appears again later in the stream adds more elements to the same list.
	/// </summary>
	static PBAnimalLevelConfig.PBGroup Read(PBAnimalLevelConfig.PBGroup obj, ProtoReader reader) {
		while(reader.ReadFieldHeader() > 0)
		switch (reader.FieldNumber)
		{
			case 1:
				if(null == obj) { var _tmp0 = new PBAnimalLevelConfig.PBGroup(); ProtoReader.NoteObject(_tmp0, reader); obj = _tmp0; }
				// The current list is fetched first. A new List<int> is created only when the
				// property is null.
				var waypointsLeft = obj.WaypointsLeft;
				var list1 = waypointsLeft;
				if(null == waypointsLeft) waypointsLeft = new List<int>();
				// Both encodings are accepted: an unpacked run of varint entries under repeated
				// headers, or a packed block whose length-delimited body holds consecutive
				// varints.
				if(reader.WireType != ProtoBuf.WireType.String) {
					int field1 = reader.FieldNumber;
					do { waypointsLeft.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field1));
				} else {
					var tok2 = ProtoReader.StartSubItem(reader);
					while(ProtoReader.HasSubValue(WireType.Variant, reader)) waypointsLeft.Add(reader.ReadInt32());
					ProtoReader.EndSubItem(tok2, reader);
				}
				// The property is assigned only when a new list was created here. If the existing
				// list was appended to in place, its setter is not called. Example: a null
				// WaypointsLeft that reads [3, 5] gets the new list assigned, while an existing
				// [1] becomes [1, 3, 5] with no assignment.
				list1 = ReferenceEquals(list1, waypointsLeft) ? null : waypointsLeft;
				if(null != list1) obj.WaypointsLeft = list1;
				break;
			case 2:
				if(null == obj) { var _tmp3 = new PBAnimalLevelConfig.PBGroup(); ProtoReader.NoteObject(_tmp3, reader); obj = _tmp3; }
				// Same append-or-create handling as field 1, applied to SpawnpointsLeft.
				var spawnpointsLeft = obj.SpawnpointsLeft;
				var list4 = spawnpointsLeft;
				if(null == spawnpointsLeft) spawnpointsLeft = new List<int>();
				if(reader.WireType != ProtoBuf.WireType.String) {
					int field5 = reader.FieldNumber;
					do { spawnpointsLeft.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field5));
				} else {
					var tok5 = ProtoReader.StartSubItem(reader);
					while(ProtoReader.HasSubValue(WireType.Variant, reader)) spawnpointsLeft.Add(reader.ReadInt32());
					ProtoReader.EndSubItem(tok5, reader);
				}
				list4 = ReferenceEquals(list4, spawnpointsLeft) ? null : spawnpointsLeft;
				if(null != list4) obj.SpawnpointsLeft = list4;
				break;
			case 3:
				if(null == obj) { var _tmp6 = new PBAnimalLevelConfig.PBGroup(); ProtoReader.NoteObject(_tmp6, reader); obj = _tmp6; }
				// Idlepoints follows the same pattern: packed or unpacked int32 values are added
				// to the existing or new list.
				var idlepoints = obj.Idlepoints;
				var list7 = idlepoints;
				if(null == idlepoints) idlepoints = new List<int>();
				if(reader.WireType != ProtoBuf.WireType.String) {
					int field8 = reader.FieldNumber;
					do { idlepoints.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field8));
				} else {
					var tok8 = ProtoReader.StartSubItem(reader);
					while(ProtoReader.HasSubValue(WireType.Variant, reader)) idlepoints.Add(reader.ReadInt32());
					ProtoReader.EndSubItem(tok8, reader);
				}
				list7 = ReferenceEquals(list7, idlepoints) ? null : idlepoints;
				if(null != list7) obj.Idlepoints = list7;
				break;
			case 4:
				if(null == obj) { var _tmp9 = new PBAnimalLevelConfig.PBGroup(); ProtoReader.NoteObject(_tmp9, reader); obj = _tmp9; }
				// Field 4 fills WaypointsRight the same way, and the setter runs only if a list
				// was created.
				var waypointsRight = obj.WaypointsRight;
				var list10 = waypointsRight;
				if(null == waypointsRight) waypointsRight = new List<int>();
				if(reader.WireType != ProtoBuf.WireType.String) {
					int field11 = reader.FieldNumber;
					do { waypointsRight.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field11));
				} else {
					var tok11 = ProtoReader.StartSubItem(reader);
					while(ProtoReader.HasSubValue(WireType.Variant, reader)) waypointsRight.Add(reader.ReadInt32());
					ProtoReader.EndSubItem(tok11, reader);
				}
				list10 = ReferenceEquals(list10, waypointsRight) ? null : waypointsRight;
				if(null != list10) obj.WaypointsRight = list10;
				break;
			case 5:
				if(null == obj) { var _tmp12 = new PBAnimalLevelConfig.PBGroup(); ProtoReader.NoteObject(_tmp12, reader); obj = _tmp12; }
				// Field 5 fills SpawnpointsRight, and a packed block and an unpacked run can both
				// appear and add to the same list.
				var spawnpointsRight = obj.SpawnpointsRight;
				var list13 = spawnpointsRight;
				if(null == spawnpointsRight) spawnpointsRight = new List<int>();
				if(reader.WireType != ProtoBuf.WireType.String) {
					int field14 = reader.FieldNumber;
					do { spawnpointsRight.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field14));
				} else {
					var tok14 = ProtoReader.StartSubItem(reader);
					while(ProtoReader.HasSubValue(WireType.Variant, reader)) spawnpointsRight.Add(reader.ReadInt32());
					ProtoReader.EndSubItem(tok14, reader);
				}
				list13 = ReferenceEquals(list13, spawnpointsRight) ? null : spawnpointsRight;
				if(null != list13) obj.SpawnpointsRight = list13;
				break;
			case 6:
				if(null == obj) { var _tmp15 = new PBAnimalLevelConfig.PBGroup(); ProtoReader.NoteObject(_tmp15, reader); obj = _tmp15; }
				// A plain assignment, so if field 6 occurs more than once the last value read
				// wins.
				obj.UseBothSide = reader.ReadBoolean();
				break;
			default:
				if(null == obj) { var _tmp16 = new PBAnimalLevelConfig.PBGroup(); ProtoReader.NoteObject(_tmp16, reader); obj = _tmp16; }
				reader.SkipField();
				break;
		}
		if(null == obj) { var _tmp17 = new PBAnimalLevelConfig.PBGroup(); ProtoReader.NoteObject(_tmp17, reader); obj = _tmp17; }
		return obj;
	}






	/// <summary>
	/// Components equal to zero are omitted. For example, (0, 2.5, 0) writes only field 2 as a
	/// fixed 32-bit float. Negative zero also compares equal to 0F and is omitted, so an omitted
	/// component reads back as whatever a fresh instance holds.
	/// </summary>
	static void Write(PBAnimalLevelConfig.PBVector3 obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(PBAnimalLevelConfig.PBVector3)) { TypeModel.ThrowUnexpectedSubtype(typeof(PBAnimalLevelConfig.PBVector3), obj.GetType()); }
		var xValue = obj.x;
		if (xValue != 0F) {
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(xValue, writer);
		}
		var yValue = obj.y;
		if (yValue != 0F) {
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(yValue, writer);
		}
		var zValue = obj.z;
		if (zValue != 0F) {
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(zValue, writer);
		}
	}
	/// <summary>
	/// ReadSingle decodes each fixed 32-bit value. Each field overwrites its component, so repeated
	/// occurrences keep the last value. Components absent from the stream keep the value already in
	/// obj or in the new instance.
	/// </summary>
	static PBAnimalLevelConfig.PBVector3 Read(PBAnimalLevelConfig.PBVector3 obj, ProtoReader reader) {
		while(reader.ReadFieldHeader() > 0)
		switch (reader.FieldNumber)
		{
			case 1:
				if(null == obj) { var _tmp0 = new PBAnimalLevelConfig.PBVector3(); ProtoReader.NoteObject(_tmp0, reader); obj = _tmp0; }
				float val1 = reader.ReadSingle(); obj.x = val1;
				break;
			case 2:
				if(null == obj) { var _tmp2 = new PBAnimalLevelConfig.PBVector3(); ProtoReader.NoteObject(_tmp2, reader); obj = _tmp2; }
				float val3 = reader.ReadSingle(); obj.y = val3;
				break;
			case 3:
				if(null == obj) { var _tmp4 = new PBAnimalLevelConfig.PBVector3(); ProtoReader.NoteObject(_tmp4, reader); obj = _tmp4; }
				float val5 = reader.ReadSingle(); obj.z = val5;
				break;
			default:
				if(null == obj) { var _tmp6 = new PBAnimalLevelConfig.PBVector3(); ProtoReader.NoteObject(_tmp6, reader); obj = _tmp6; }
				reader.SkipField();
				break;
		}
		// An empty payload still returns a registered, non-null vector.
		if(null == obj) { var _tmp7 = new PBAnimalLevelConfig.PBVector3(); ProtoReader.NoteObject(_tmp7, reader); obj = _tmp7; }
		return obj;
	}

}
#pragma warning restore 1591, 0612, 3021
