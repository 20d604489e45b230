/*
 * Converts several configuration types to and from the protobuf wire format through paired static
 * Write and Read overloads on the partial PBConfigSerializer. Each Write first rejects any runtime
 * subtype, then emits fields in ascending field-number order, skipping null references and zero
 * numbers. Dictionaries and lists become one repeated length-delimited entry per element, each
 * wrapped in StartSubItem/EndSubItem around a call to the matching Write overload. Each Read loops
 * over field headers until the current message ends, creates its target lazily, and falls back to
 * an empty instance, so it never returns null. Passing an existing instance to Read merges into
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf.Meta;

public sealed partial class PBConfigSerializer : TypeModel {
  /// <summary>
  /// Emits Animals as repeated field 1, one length-delimited sub-message per key/value pair encoded
  /// by the KeyValuePair overload, then Nodes as repeated field 2 with each PBVector3 in its own
  /// sub-message. A null collection writes nothing for its field, and so does an empty one, because
  /// the loop body never runs.
  /// </summary>
  private static void Write(PBAnimalLevelConfig.PBZoneAnimalInfo a, global::ProtoBuf.ProtoWriter b) {
    // The comparison is on the exact runtime type, so an instance of a derived class throws here
    // instead of being written with only the base fields.
    if ((object) ((object) a).GetType() != (object) typeof (PBAnimalLevelConfig.PBZoneAnimalInfo)) TypeModel.ThrowUnexpectedSubtype(typeof (PBAnimalLevelConfig.PBZoneAnimalInfo), ((object) a).GetType());
    IDictionary<string, IList<PBAnimalLevelConfig.PBGroup>> animals = a.Animals;
    if (animals != null)
    {
      foreach (KeyValuePair<string, IList<PBAnimalLevelConfig.PBGroup>> keyValuePair in (IEnumerable<KeyValuePair<string, IList<PBAnimalLevelConfig.PBGroup>>>) animals)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
        // A KeyValuePair is a struct, so there is no object reference to hand over and null is
        // passed; the returned token must go to the matching EndSubItem to close this sub-message.
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) null, b);
        PBConfigSerializer.Write(keyValuePair, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
      }
    }
    IList<PBAnimalLevelConfig.PBVector3> nodes = a.Nodes;
    // Nodes is the last field, so returning early on null skips nothing else.
    if (nodes == null)
      return;
    foreach (PBAnimalLevelConfig.PBVector3 pbVector3 in (IEnumerable<PBAnimalLevelConfig.PBVector3>) nodes)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
      // Unlike the map entries, the element object itself is passed to StartSubItem here.
      global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) pbVector3, b);
      PBConfigSerializer.Write(pbVector3, b);
      global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
    }
  }

  /// <summary>
  /// Reads field 1 entries into Animals and field 2 entries into Nodes until ReadFieldHeader
  /// returns zero at the end of the current message or sub-item. When a is non-null, its existing
  /// collections are appended to rather than replaced, so reading into a populated instance merges
  /// the stream into it.
  /// </summary>
  private static PBAnimalLevelConfig.PBZoneAnimalInfo Read(PBAnimalLevelConfig.PBZoneAnimalInfo a, global::ProtoBuf.ProtoReader b)
  {
    int num;
    while ((num = b.ReadFieldHeader()) > 0)
    {
      if (num != 1)
      {
        if (num != 2)
        {
          // Even a message holding only unknown fields yields a fresh instance before the field is
          // skipped.
          if (a == null)
          {
            PBAnimalLevelConfig.PBZoneAnimalInfo zoneAnimalInfo = new PBAnimalLevelConfig.PBZoneAnimalInfo();
            // NoteObject registers the new instance with the reader as soon as it exists, before
            // any of its fields are read.
            global::ProtoBuf.ProtoReader.NoteObject((object) zoneAnimalInfo, b);
            a = zoneAnimalInfo;
          }
          // Unknown field numbers are skipped without error, so extra data in the stream is
          // dropped rather than rejected.
          b.SkipField();
        }
        else
        {
          if (a == null)
          {
            PBAnimalLevelConfig.PBZoneAnimalInfo zoneAnimalInfo = new PBAnimalLevelConfig.PBZoneAnimalInfo();
            global::ProtoBuf.ProtoReader.NoteObject((object) zoneAnimalInfo, b);
            a = zoneAnimalInfo;
          }
          // The original reference is kept in obj so that, after the loop, the code can tell
          // whether a new list had to be created.
          IList<PBAnimalLevelConfig.PBVector3> nodes = a.Nodes;
          IList<PBAnimalLevelConfig.PBVector3> obj = nodes;
          if (nodes == null)
            nodes = (IList<PBAnimalLevelConfig.PBVector3>)new List<PBAnimalLevelConfig.PBVector3>();
          // The header for this field has already been consumed, so the do-while reads that
          // element first and then continues only while the very next header has the same field
          // number.
          int fieldNumber = b.FieldNumber;
          do
          {
            IList<PBAnimalLevelConfig.PBVector3> pbVector3List = nodes;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
            // Each node is read into a fresh object rather than merged into an existing one.
            PBAnimalLevelConfig.PBVector3 td = PBConfigSerializer.Read((PBAnimalLevelConfig.PBVector3) null, b);
            global::ProtoBuf.ProtoReader.EndSubItem(token, b);
            pbVector3List.Add(td);
          }
          while (b.TryReadFieldHeader(fieldNumber));
          // The setter runs only when a new list replaced a null one; an existing list was filled
          // in place. Example: with Nodes holding 2 items and 3 node entries in the stream, Nodes
          // stays the same list, now with 5 items, and is never assigned.
          IList<PBAnimalLevelConfig.PBVector3> classInstance = obj == nodes ? (IList<PBAnimalLevelConfig.PBVector3>) null : nodes;
          if (classInstance != null)
            a.Nodes = classInstance;
        }
      }
      else
      {
        if (a == null)
        {
          PBAnimalLevelConfig.PBZoneAnimalInfo zoneAnimalInfo = new PBAnimalLevelConfig.PBZoneAnimalInfo();
          global::ProtoBuf.ProtoReader.NoteObject((object) zoneAnimalInfo, b);
          a = zoneAnimalInfo;
        }
        IDictionary<string, IList <PBAnimalLevelConfig.PBGroup>> animals = a.Animals;
        IDictionary<string, IList<PBAnimalLevelConfig.PBGroup>> dictionary = animals;
        if (animals == null)
          animals = (IDictionary<string, IList<PBAnimalLevelConfig.PBGroup>>) new Dictionary<string, IList<PBAnimalLevelConfig.PBGroup>>();
        // If field 1 entries are split by a field 2 entry, the outer loop re-enters this branch
        // and adds them to the same dictionary.
        int fieldNumber = b.FieldNumber;
        do
        {
          IDictionary<string, IList<PBAnimalLevelConfig.PBGroup>> dictionary1 = animals;
          KeyValuePair<string, IList<PBAnimalLevelConfig.PBGroup>> pair = new KeyValuePair<string, IList<PBAnimalLevelConfig.PBGroup>>();
          KeyValuePair<string, IList<PBAnimalLevelConfig.PBGroup>> a1 = pair;
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
          // A default pair is passed in, and the KeyValuePair overload of Read returns the filled
          // pair, which is then added.
          KeyValuePair<string, IList<PBAnimalLevelConfig.PBGroup>> keyValuePair = PBConfigSerializer.Read(a1, b);
          global::ProtoBuf.ProtoReader.EndSubItem(token, b);
          // With a Dictionary, Add throws ArgumentException when the key is already present, so a
          // repeated key in the stream, or one already in an existing Animals, aborts the read.
          dictionary1.Add(keyValuePair);
        }
        while (b.TryReadFieldHeader(fieldNumber));
        // Same rule as for Nodes: assign only when a new dictionary was created.
        IDictionary<string, IList<PBAnimalLevelConfig.PBGroup>> classInstance = dictionary == animals ? (IDictionary<string, IList<PBAnimalLevelConfig.PBGroup>>) null : animals;
        if (classInstance != null)
          a.Animals = classInstance;
      }
    }
    // Reached when the message had no fields at all, so an empty sub-message still produces an
    // instance.
    if (a == null)
    {
      PBAnimalLevelConfig.PBZoneAnimalInfo zoneAnimalInfo = new PBAnimalLevelConfig.PBZoneAnimalInfo();
      global::ProtoBuf.ProtoReader.NoteObject((object) zoneAnimalInfo, b);
      a = zoneAnimalInfo;
    }
    return a;
  }

  /// <summary>
  /// The instance is enumerated as a Dictionary, and each entry goes out as repeated field 1 in its
  /// own sub-message. Output order is whatever the Dictionary enumerator yields, and an empty
  /// dictionary writes no bytes.
  /// </summary>
  private static void Write(PBAnimalLevelConfig.PBZoneAnimalInfoDict a, global::ProtoBuf.ProtoWriter b) {
    if ((object) ((object) a).GetType() != (object) typeof (PBAnimalLevelConfig.PBZoneAnimalInfoDict)) TypeModel.ThrowUnexpectedSubtype(typeof (PBAnimalLevelConfig.PBZoneAnimalInfoDict), ((object) a).GetType());
    // The using block disposes the struct enumerator even when writing a pair throws.
    using (Dictionary<string, PBAnimalLevelConfig.PBZoneAnimalInfo>.Enumerator enumerator = ((Dictionary<string, PBAnimalLevelConfig.PBZoneAnimalInfo>) a).GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        KeyValuePair<string, PBAnimalLevelConfig.PBZoneAnimalInfo> keyValuePair = enumerator.Current;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) null, b);
        PBConfigSerializer.Write(keyValuePair, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
      }
    }
  }

  /// <summary>
  /// Entries are added to the instance itself, so reading into a non-null a keeps its current keys
  /// and adds the new ones. Field numbers other than 1 are skipped.
  /// </summary>
  private static PBAnimalLevelConfig.PBZoneAnimalInfoDict Read(PBAnimalLevelConfig.PBZoneAnimalInfoDict a, global::ProtoBuf.ProtoReader b)
  {
    int num;
    while ((num = b.ReadFieldHeader()) > 0)
    {
      if (num != 1)
      {
        if (a == null)
        {
          PBAnimalLevelConfig.PBZoneAnimalInfoDict animalInfoDict = new PBAnimalLevelConfig.PBZoneAnimalInfoDict();
          global::ProtoBuf.ProtoReader.NoteObject((object) animalInfoDict, b);
          a = animalInfoDict;
        }
        b.SkipField();
      }
      else
      {
        if (a == null)
        {
          PBAnimalLevelConfig.PBZoneAnimalInfoDict animalInfoDict = new PBAnimalLevelConfig.PBZoneAnimalInfoDict();
          global::ProtoBuf.ProtoReader.NoteObject((object) animalInfoDict, b);
          a = animalInfoDict;
        }
        if (a == null)
          a = new PBAnimalLevelConfig.PBZoneAnimalInfoDict();
        // Consecutive field 1 headers are consumed in one pass; the first entry is already
        // positioned when the loop starts.
        int fieldNumber = b.FieldNumber;
        do
        {
          PBAnimalLevelConfig.PBZoneAnimalInfoDict animalInfoDict1 = a;
          KeyValuePair<string, PBAnimalLevelConfig.PBZoneAnimalInfo> keyValuePair1 = new KeyValuePair<string, PBAnimalLevelConfig.PBZoneAnimalInfo>();
          KeyValuePair<string, PBAnimalLevelConfig.PBZoneAnimalInfo> a1 = keyValuePair1;
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
          KeyValuePair<string, PBAnimalLevelConfig.PBZoneAnimalInfo> keyValuePair2 = PBConfigSerializer.Read(a1, b);
          global::ProtoBuf.ProtoReader.EndSubItem(token, b);
          ((ICollection<KeyValuePair<string, PBAnimalLevelConfig.PBZoneAnimalInfo>>) animalInfoDict1).Add(keyValuePair2);
        }
        while (b.TryReadFieldHeader(fieldNumber));
      }
    }
    if (a == null)
    {
      PBAnimalLevelConfig.PBZoneAnimalInfoDict animalInfoDict = new PBAnimalLevelConfig.PBZoneAnimalInfoDict();
      global::ProtoBuf.ProtoReader.NoteObject((object) animalInfoDict, b);
      a = animalInfoDict;
    }
    return a;
  }
  /// <summary>
  /// Writes bundlename as string field 1, version as varint field 2, and each dependency as its own
  /// string field 3. Example: "core", 3 and ["a","b"] produce header 0x0A then "core", header 0x10
  /// then 0x03, and two 0x1A headers, each followed by one string.
  /// </summary>
  private static void Write(BundleIndex.BundleIndexConfig a, global::ProtoBuf.ProtoWriter b) {
    if ((object) ((object) a).GetType() != (object) typeof (BundleIndex.BundleIndexConfig)) TypeModel.ThrowUnexpectedSubtype(typeof (BundleIndex.BundleIndexConfig), ((object) a).GetType());
    string bundlename = a.bundlename;
    // Only null is skipped; an empty string is still written, so it reads back as empty rather
    // than null.
    if (bundlename != null)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
      global::ProtoBuf.ProtoWriter.WriteString(bundlename, b);
    }
    int version = a.version;
    // Zero is not written, so a reader leaves version at whatever the instance already held. A
    // negative version is written as a ten-byte varint.
    if (version != 0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(version, b);
    }
    List<string> dependencies = a.dependencies;
    if (dependencies == null)
      return;
    // Each string gets its own field-3 header; the list is not packed into one length-delimited
    // block.
    foreach (string str in dependencies)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
      global::ProtoBuf.ProtoWriter.WriteString(str, b);
    }
  }

  /// <summary>
  /// Fields 1 and 2 overwrite, so if either appears twice, the last value wins. Field 3 strings are
  /// appended to dependencies, and unknown fields are skipped.
  /// </summary>
  private static BundleIndex.BundleIndexConfig Read(BundleIndex.BundleIndexConfig a, global::ProtoBuf.ProtoReader b)
  {
    int num;
    while ((num = b.ReadFieldHeader()) > 0)
    {
      if (num != 1)
      {
        if (num != 2)
        {
          if (num != 3)
          {
            if (a == null)
            {
              BundleIndex.BundleIndexConfig bundleIndexConfig = new BundleIndex.BundleIndexConfig();
              global::ProtoBuf.ProtoReader.NoteObject((object) bundleIndexConfig, b);
              a = bundleIndexConfig;
            }
            b.SkipField();
          }
          else
          {
            if (a == null)
            {
              BundleIndex.BundleIndexConfig bundleIndexConfig = new BundleIndex.BundleIndexConfig();
              global::ProtoBuf.ProtoReader.NoteObject((object) bundleIndexConfig, b);
              a = bundleIndexConfig;
            }
            List<string> dependencies = a.dependencies;
            List<string> strList = dependencies;
            if (dependencies == null)
              dependencies = new List<string>();
            // Continuing the example, the first 0x1A header leads here and "a" is read.
            // TryReadFieldHeader(3) then matches the second header and "b" is read, and the loop
            // stops at the next different header or at the end.
            int fieldNumber = b.FieldNumber;
            do
              dependencies.Add((string) b.ReadString());
            while (b.TryReadFieldHeader(fieldNumber));
            // The list is assigned back only when it was newly created; an existing list was
            // appended to in place.
            List<string> obj = strList == dependencies ? (List<string>) null : dependencies;
            if (obj != null)
              a.dependencies = obj;
          }
        }
        else
        {
          if (a == null)
          {
            BundleIndex.BundleIndexConfig bundleIndexConfig = new BundleIndex.BundleIndexConfig();
            global::ProtoBuf.ProtoReader.NoteObject((object) bundleIndexConfig, b);
            a = bundleIndexConfig;
          }
          // A repeated field 2 simply overwrites, so only the last version read is kept.
          int num2 = b.ReadInt32();
          a.version = num2;
        }
      }
      else
      {
        if (a == null)
        {
          BundleIndex.BundleIndexConfig bundleIndexConfig = new BundleIndex.BundleIndexConfig();
          global::ProtoBuf.ProtoReader.NoteObject((object) bundleIndexConfig, b);
          a = bundleIndexConfig;
        }
        string str = b.ReadString();
        // A null result leaves the current bundlename untouched.
        if (str != null)
          a.bundlename = str;
      }
    }
    if (a == null)
    {
      BundleIndex.BundleIndexConfig bundleIndexConfig = new BundleIndex.BundleIndexConfig();
      global::ProtoBuf.ProtoReader.NoteObject((object) bundleIndexConfig, b);
      a = bundleIndexConfig;
    }
    return a;
  }

  /// <summary>
  /// Writes each map entry as repeated field 1 in its own sub-message, in the order the Dictionary
  /// enumerator yields them.
  /// </summary>
  private static void Write(BundleIndex.BundleIndexMap a, global::ProtoBuf.ProtoWriter b) {
    if ((object) ((object) a).GetType() != (object) typeof (BundleIndex.BundleIndexMap)) TypeModel.ThrowUnexpectedSubtype(typeof (BundleIndex.BundleIndexMap), ((object) a).GetType());
    using (Dictionary<string, BundleIndex.BundleIndexConfig>.Enumerator enumerator = ((Dictionary<string, BundleIndex.BundleIndexConfig>) a).GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        KeyValuePair<string, BundleIndex.BundleIndexConfig> keyValuePair = enumerator.Current;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) null, b);
        PBConfigSerializer.Write(keyValuePair, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
      }
    }
  }

  /// <summary>
  /// Adds each field 1 entry to the map itself, so a non-null a is extended, not replaced. A
  /// duplicate key throws from the Dictionary Add.
  /// </summary>
  private static BundleIndex.BundleIndexMap Read(BundleIndex.BundleIndexMap a, global::ProtoBuf.ProtoReader b)
  {
    int num;
    while ((num = b.ReadFieldHeader()) > 0)
    {
      if (num != 1)
      {
        if (a == null)
        {
          BundleIndex.BundleIndexMap indexMap = new BundleIndex.BundleIndexMap();
          global::ProtoBuf.ProtoReader.NoteObject((object) indexMap, b);
          a = indexMap;
        }
        b.SkipField();
      }
      else
      {
        if (a == null)
        {
          BundleIndex.BundleIndexMap indexMap = new BundleIndex.BundleIndexMap();
          global::ProtoBuf.ProtoReader.NoteObject((object) indexMap, b);
          a = indexMap;
        }
        if (a == null)
          a = new BundleIndex.BundleIndexMap();
        // All consecutive field 1 entries are read in this one pass; entries that come after
        // another field re-enter the branch.
        int fieldNumber = b.FieldNumber;
        do
        {
          BundleIndex.BundleIndexMap indexMap1 = a;
          KeyValuePair<string, BundleIndex.BundleIndexConfig> keyValuePair1 = new KeyValuePair<string, BundleIndex.BundleIndexConfig>();
          KeyValuePair<string, BundleIndex.BundleIndexConfig> a1 = keyValuePair1;
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
          KeyValuePair<string, BundleIndex.BundleIndexConfig> keyValuePair2 = PBConfigSerializer.Read(a1, b);
          global::ProtoBuf.ProtoReader.EndSubItem(token, b);
          ((ICollection<KeyValuePair<string, BundleIndex.BundleIndexConfig>>) indexMap1).Add(keyValuePair2);
        }
        while (b.TryReadFieldHeader(fieldNumber));
      }
    }
    if (a == null)
    {
      BundleIndex.BundleIndexMap indexMap = new BundleIndex.BundleIndexMap();
      global::ProtoBuf.ProtoReader.NoteObject((object) indexMap, b);
      a = indexMap;
    }
    return a;
  }

  /// <summary>
  /// Each zone entry goes out as repeated field 1, encoded by the KeyValuePair overload inside its
  /// own sub-message; an empty list writes nothing.
  /// </summary>
  private static void Write(PBConfig.ZoneConfigList a, global::ProtoBuf.ProtoWriter b) {
    if ((object) ((object) a).GetType() != (object) typeof (PBConfig.ZoneConfigList)) TypeModel.ThrowUnexpectedSubtype(typeof (PBConfig.ZoneConfigList), ((object) a).GetType());
    using (Dictionary<string, PBConfig.ZoneConfig>.Enumerator enumerator = ((Dictionary<string, PBConfig.ZoneConfig>) a).GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        KeyValuePair<string, PBConfig.ZoneConfig> keyValuePair = enumerator.Current;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) null, b);
        PBConfigSerializer.Write(keyValuePair, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
      }
    }
  }

  /// <summary>
  /// Collects field 1 entries directly into the list instance and skips every other field number; a
  /// key already present makes the Dictionary Add throw.
  /// </summary>
  private static PBConfig.ZoneConfigList Read(PBConfig.ZoneConfigList a, global::ProtoBuf.ProtoReader b)
  {
    int num;
    while ((num = b.ReadFieldHeader()) > 0)
    {
      if (num != 1)
      {
        if (a == null)
        {
          PBConfig.ZoneConfigList zoneConfigList = new PBConfig.ZoneConfigList();
          global::ProtoBuf.ProtoReader.NoteObject((object) zoneConfigList, b);
          a = zoneConfigList;
        }
        b.SkipField();
      }
      else
      {
        if (a == null)
        {
          PBConfig.ZoneConfigList zoneConfigList = new PBConfig.ZoneConfigList();
          global::ProtoBuf.ProtoReader.NoteObject((object) zoneConfigList, b);
          a = zoneConfigList;
        }
        if (a == null)
          a = new PBConfig.ZoneConfigList();
        int fieldNumber = b.FieldNumber;
        do
        {
          PBConfig.ZoneConfigList zoneConfigList1 = a;
          KeyValuePair<string, PBConfig.ZoneConfig> keyValuePair1 = new KeyValuePair<string, PBConfig.ZoneConfig>();
          KeyValuePair<string, PBConfig.ZoneConfig> a1 = keyValuePair1;
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
          KeyValuePair<string, PBConfig.ZoneConfig> keyValuePair2 = PBConfigSerializer.Read(a1, b);
          global::ProtoBuf.ProtoReader.EndSubItem(token, b);
          ((ICollection<KeyValuePair<string, PBConfig.ZoneConfig>>) zoneConfigList1).Add(keyValuePair2);
        }
        while (b.TryReadFieldHeader(fieldNumber));
      }
    }
    if (a == null)
    {
      PBConfig.ZoneConfigList zoneConfigList = new PBConfig.ZoneConfigList();
      global::ProtoBuf.ProtoReader.NoteObject((object) zoneConfigList, b);
      a = zoneConfigList;
    }
    return a;
  }
  /// <summary>
  /// Writes Prefab as string field 1, Condition as string field 2 and Weight as varint field 3,
  /// each only when non-null or non-zero. Weight is last, so a zero Weight simply returns.
  /// </summary>
  private static void Write(PBConfig.EncounterConfig a, global::ProtoBuf.ProtoWriter b) {
    if ((object) ((object) a).GetType() != (object) typeof (PBConfig.EncounterConfig)) TypeModel.ThrowUnexpectedSubtype(typeof (PBConfig.EncounterConfig), ((object) a).GetType());
    string prefab = a.Prefab;
    if (prefab != null)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
      global::ProtoBuf.ProtoWriter.WriteString(prefab, b);
    }
    string condition = a.Condition;
    if (condition != null)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
      global::ProtoBuf.ProtoWriter.WriteString(condition, b);
    }
    int weight = a.Weight;
    if (weight == 0)
      return;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
    global::ProtoBuf.ProtoWriter.WriteInt32(weight, b);
  }

  /// <summary>
  /// Fields 1 and 2 are assigned only for non-null strings, and field 3 always overwrites Weight.
  /// Fields absent from the stream keep the values already in a.
  /// </summary>
  private static PBConfig.EncounterConfig Read(PBConfig.EncounterConfig a, global::ProtoBuf.ProtoReader b)
  {
    int num;
    while ((num = b.ReadFieldHeader()) > 0)
    {
      if (num != 1)
      {
        if (num != 2)
        {
          if (num != 3)
          {
            if (a == null)
            {
              PBConfig.EncounterConfig encounterConfig = new PBConfig.EncounterConfig();
              global::ProtoBuf.ProtoReader.NoteObject((object) encounterConfig, b);
              a = encounterConfig;
            }
            b.SkipField();
          }
          else
          {
            if (a == null)
            {
              PBConfig.EncounterConfig encounterConfig = new PBConfig.EncounterConfig();
              global::ProtoBuf.ProtoReader.NoteObject((object) encounterConfig, b);
              a = encounterConfig;
            }
            // Read as a 32-bit varint, matching the Variant wire type used by Write.
            int num2 = b.ReadInt32();
            a.Weight = num2;
          }
        }
        else
        {
          if (a == null)
          {
            PBConfig.EncounterConfig encounterConfig = new PBConfig.EncounterConfig();
            global::ProtoBuf.ProtoReader.NoteObject((object) encounterConfig, b);
            a = encounterConfig;
          }
          string str = b.ReadString();
          if (str != null)
            a.Condition = str;
        }
      }
      else
      {
        if (a == null)
        {
          PBConfig.EncounterConfig encounterConfig = new PBConfig.EncounterConfig();
          global::ProtoBuf.ProtoReader.NoteObject((object) encounterConfig, b);
          a = encounterConfig;
        }
        string str = b.ReadString();
        if (str != null)
          a.Prefab = str;
      }
    }
    if (a == null)
    {
      PBConfig.EncounterConfig encounterConfig = new PBConfig.EncounterConfig();
      global::ProtoBuf.ProtoReader.NoteObject((object) encounterConfig, b);
      a = encounterConfig;
    }
    return a;
  }

  /// <summary>
  /// Each encounter is nested as field 1 and encoded by the EncounterConfig overload, so inside an
  /// element a null Prefab or zero Weight is omitted too. A null list writes nothing.
  /// </summary>
  private static void Write(PBConfig.EncountersGroupConfig a, global::ProtoBuf.ProtoWriter b) {
    if ((object) ((object) a).GetType() != (object) typeof (PBConfig.EncountersGroupConfig)) TypeModel.ThrowUnexpectedSubtype(typeof (PBConfig.EncountersGroupConfig), ((object) a).GetType());
    List<PBConfig.EncounterConfig> encounters = a.Encounters;
    if (encounters == null)
      return;
    foreach (PBConfig.EncounterConfig encounterConfig in encounters)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
      // The element object itself is passed to StartSubItem, unlike the dictionary pairs, which
      // pass null.
      global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) encounterConfig, b);
      PBConfigSerializer.Write(encounterConfig, b);
      global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
    }
  }

  /// <summary>
  /// Appends every field 1 sub-message to Encounters and skips other fields; an existing list is
  /// extended in place.
  /// </summary>
  private static PBConfig.EncountersGroupConfig Read(PBConfig.EncountersGroupConfig a, global::ProtoBuf.ProtoReader b)
  {
    int num;
    while ((num = b.ReadFieldHeader()) > 0)
    {
      if (num != 1)
      {
        if (a == null)
        {
          PBConfig.EncountersGroupConfig encountersGroupConfig = new PBConfig.EncountersGroupConfig();
          global::ProtoBuf.ProtoReader.NoteObject((object) encountersGroupConfig, b);
          a = encountersGroupConfig;
        }
        b.SkipField();
      }
      else
      {
        if (a == null)
        {
          PBConfig.EncountersGroupConfig encountersGroupConfig = new PBConfig.EncountersGroupConfig();
          global::ProtoBuf.ProtoReader.NoteObject((object) encountersGroupConfig, b);
          a = encountersGroupConfig;
        }
        List<PBConfig.EncounterConfig> encounters = a.Encounters;
        List<PBConfig.EncounterConfig> objList = encounters;
        if (encounters == null)
          encounters = new List<PBConfig.EncounterConfig>();
        int fieldNumber = b.FieldNumber;
        do
        {
          List<PBConfig.EncounterConfig> encounterConfigList = encounters;
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
          // Passing null makes each element a new EncounterConfig. An empty sub-message still
          // yields an element, because that Read never returns null.
          PBConfig.EncounterConfig from = PBConfigSerializer.Read((PBConfig.EncounterConfig) null, b);
          global::ProtoBuf.ProtoReader.EndSubItem(token, b);
          encounterConfigList.Add(from);
        }
        while (b.TryReadFieldHeader(fieldNumber));
        // Assigned only when a new list replaced a null Encounters.
        List<PBConfig.EncounterConfig> classInstance = objList == encounters ? (List<PBConfig.EncounterConfig>) null : encounters;
        if (classInstance != null)
          a.Encounters = classInstance;
      }
    }
    if (a == null)
    {
      PBConfig.EncountersGroupConfig encountersGroupConfig = new PBConfig.EncountersGroupConfig();
      global::ProtoBuf.ProtoReader.NoteObject((object) encountersGroupConfig, b);
      a = encountersGroupConfig;
    }
    return a;
  }

  /// <summary>
  /// Same layout as the other dictionaries: one field 1 sub-message per entry, with no count or
  /// other header.
  /// </summary>
  private static void Write(PBConfig.MuseumConfigDict a, global::ProtoBuf.ProtoWriter b) {
    if ((object) ((object) a).GetType() != (object) typeof (PBConfig.MuseumConfigDict)) TypeModel.ThrowUnexpectedSubtype(typeof (PBConfig.MuseumConfigDict), ((object) a).GetType());
    using (Dictionary<string, PBConfig.MuseumConfig>.Enumerator enumerator = ((Dictionary<string, PBConfig.MuseumConfig>) a).GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        KeyValuePair<string, PBConfig.MuseumConfig> keyValuePair = enumerator.Current;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) null, b);
        PBConfigSerializer.Write(keyValuePair, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
      }
    }
  }

  /// <summary>
  /// Fills the dictionary instance from consecutive field 1 entries and skips unknown field
  /// numbers; a duplicate key throws ArgumentException from Add.
  /// </summary>
  private static PBConfig.MuseumConfigDict Read(PBConfig.MuseumConfigDict a, global::ProtoBuf.ProtoReader b)
  {
    int num;
    while ((num = b.ReadFieldHeader()) > 0)
    {
      if (num != 1)
      {
        if (a == null)
        {
          PBConfig.MuseumConfigDict museumConfigDict = new PBConfig.MuseumConfigDict();
          global::ProtoBuf.ProtoReader.NoteObject((object) museumConfigDict, b);
          a = museumConfigDict;
        }
        b.SkipField();
      }
      else
      {
        if (a == null)
        {
          PBConfig.MuseumConfigDict museumConfigDict = new PBConfig.MuseumConfigDict();
          global::ProtoBuf.ProtoReader.NoteObject((object) museumConfigDict, b);
          a = museumConfigDict;
        }
        if (a == null)
          a = new PBConfig.MuseumConfigDict();
        int fieldNumber = b.FieldNumber;
        do
        {
          PBConfig.MuseumConfigDict museumConfigDict1 = a;
          KeyValuePair<string, PBConfig.MuseumConfig> keyValuePair1 = new KeyValuePair<string, PBConfig.MuseumConfig>();
          KeyValuePair<string, PBConfig.MuseumConfig> a1 = keyValuePair1;
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
          KeyValuePair<string, PBConfig.MuseumConfig> keyValuePair2 = PBConfigSerializer.Read(a1, b);
          global::ProtoBuf.ProtoReader.EndSubItem(token, b);
          ((ICollection<KeyValuePair<string, PBConfig.MuseumConfig>>) museumConfigDict1).Add(keyValuePair2);
        }
        while (b.TryReadFieldHeader(fieldNumber));
      }
    }
    if (a == null)
    {
      PBConfig.MuseumConfigDict museumConfigDict = new PBConfig.MuseumConfigDict();
      global::ProtoBuf.ProtoReader.NoteObject((object) museumConfigDict, b);
      a = museumConfigDict;
    }
    return a;
  }
  /// <summary>
  /// Writes Time as a 32-bit fixed float in field 1 and Price as a varint in field 2. The test
  /// widens Time to double, so 0.0 and -0.0 are both skipped, while NaN, which compares unequal to
  /// zero, is written.
  /// </summary>
  private static void Write(PBConfig.InstantFinishPriceElem a, global::ProtoBuf.ProtoWriter b) {
    if ((object) ((object) a).GetType() != (object) typeof (PBConfig.InstantFinishPriceElem)) TypeModel.ThrowUnexpectedSubtype(typeof (PBConfig.InstantFinishPriceElem), ((object) a).GetType());
    float time = a.Time;
    if ((double) time != 0.0)
    {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, b);
      global::ProtoBuf.ProtoWriter.WriteSingle(time, b);
    }
    long price = a.Price;
    // Price is the last field, so a zero Price ends the method without writing anything for it.
    if (price == 0L)
      return;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
    global::ProtoBuf.ProtoWriter.WriteInt64(price, b);
  }

  /// <summary>
  /// Field 1 is read with ReadSingle to match the Fixed32 wire type written above, and field 2 with
  /// ReadInt64. Each field overwrites, so a value absent from the stream keeps what a already held.
  /// </summary>
  private static PBConfig.InstantFinishPriceElem Read(PBConfig.InstantFinishPriceElem a, global::ProtoBuf.ProtoReader b)
  {
    int num;
    while ((num = b.ReadFieldHeader()) > 0)
    {
      if (num != 1)
      {
        if (num != 2)
        {
          if (a == null)
          {
            PBConfig.InstantFinishPriceElem instantFinishPriceElem = new PBConfig.InstantFinishPriceElem();
            global::ProtoBuf.ProtoReader.NoteObject((object) instantFinishPriceElem, b);
            a = instantFinishPriceElem;
          }
          b.SkipField();
        }
        else
        {
          if (a == null)
          {
            PBConfig.InstantFinishPriceElem instantFinishPriceElem = new PBConfig.InstantFinishPriceElem();
            global::ProtoBuf.ProtoReader.NoteObject((object) instantFinishPriceElem, b);
            a = instantFinishPriceElem;
          }
          long num2 = b.ReadInt64();
          a.Price = num2;
        }
      }
      else
      {
        if (a == null)
        {
          PBConfig.InstantFinishPriceElem instantFinishPriceElem = new PBConfig.InstantFinishPriceElem();
          global::ProtoBuf.ProtoReader.NoteObject((object) instantFinishPriceElem, b);
          a = instantFinishPriceElem;
        }
        float num2 = b.ReadSingle();
        a.Time = num2;
      }
    }
    if (a == null)
    {
      PBConfig.InstantFinishPriceElem instantFinishPriceElem = new PBConfig.InstantFinishPriceElem();
      global::ProtoBuf.ProtoReader.NoteObject((object) instantFinishPriceElem, b);
      a = instantFinishPriceElem;
    }
    return a;
  }
  /// <summary>
  /// Writes every island entry as repeated field 1 in its own sub-message, in Dictionary
  /// enumeration order; subclasses are rejected by the exact-type check first.
  /// </summary>
  private static void Write(PBConfig.IslandConfigDict a, global::ProtoBuf.ProtoWriter b) {
    if ((object) ((object) a).GetType() != (object) typeof (PBConfig.IslandConfigDict)) TypeModel.ThrowUnexpectedSubtype(typeof (PBConfig.IslandConfigDict), ((object) a).GetType());
    using (Dictionary<string, PBConfig.IslandConfig>.Enumerator enumerator = ((Dictionary<string, PBConfig.IslandConfig>) a).GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        KeyValuePair<string, PBConfig.IslandConfig> keyValuePair = enumerator.Current;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) null, b);
        PBConfigSerializer.Write(keyValuePair, b);
        global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, b);
      }
    }
  }
}
