namespace PBConfig
{
  
  using global::System;
  using global::System.ComponentModel;
  
  
  /// <summary>The unique identifier for a legendary creature config.</summary>
  [global::ProtoBuf.ProtoContract(Name=@"LegendaryCreatureUIdConfig")]
  [global::System.Serializable(), global::System.Xml.Serialization.XmlType(TypeName=@"LegendaryCreatureUIdConfig"), global::System.Runtime.Serialization.DataContract(Name=@"LegendaryCreatureUIdConfig")]
  public partial class LegendaryCreatureUIdConfig : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The payload carries only the tag numbers 1 and 2 and their wire types, not the property
    /// names. Renaming a property keeps existing data readable, but changing a tag number or a type
    /// does not.
    /// </summary>
    public LegendaryCreatureUIdConfig() {}
    
    /// <summary>
    /// Stays null until it is set or read from data. An instance read from a payload without tag 1
    /// still returns null here.
    /// </summary>
    private string _EnumName = null;
    /// <summary>The name of the unique legendary creature.</summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EnumName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string EnumName
    {
      get { return _EnumName; }
      set { _EnumName = value; }
    }
    /// <summary>
    /// TwosComplement writes this as a plain varint, so a value under 128 takes one byte and any
    /// negative value takes ten.
    /// </summary>
    private int _EnumValue = default(int);
    /// <summary>The value that uniquely identifies the config.</summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"EnumValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int EnumValue
    {
      get { return _EnumValue; }
      set { _EnumValue = value; }
    }
    /// <summary>
    /// Backing store for the library's extension data. GetExtensionObject creates it only when
    /// createIfMissing is true, so on most instances it stays null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The unique identifier for a building config.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"BuildingUIdConfig")]
  [global::System.Serializable(), global::System.Xml.Serialization.XmlType(TypeName=@"BuildingUIdConfig"), global::System.Runtime.Serialization.DataContract(Name=@"BuildingUIdConfig")]
  public partial class BuildingUIdConfig : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same two-field layout and tag numbers as LegendaryCreatureUIdConfig. A payload of one type
    /// reads as the other without error, because nothing in the bytes names the type.
    /// </summary>
    public BuildingUIdConfig() {}
    
    private string _EnumName = null;
    /// <summary>
    /// The name of the building.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EnumName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string EnumName
    {
      get { return _EnumName; }
      set { _EnumName = value; }
    }
    private int _EnumValue = default(int);
    /// <summary>
    /// The value that uniquely identifies the config.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"EnumValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int EnumValue
    {
      get { return _EnumValue; }
      set { _EnumValue = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>The specifications of the buildings that explorers use.</summary>
  [global::ProtoBuf.ProtoContract(Name=@"ExplorerBuildingConfig")]
  [global::System.Serializable(), global::System.Xml.Serialization.XmlType(TypeName=@"ExplorerBuildingConfig"), global::System.Runtime.Serialization.DataContract(Name=@"ExplorerBuildingConfig")]
  public partial class ExplorerBuildingConfig : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Seven lists here are indexed by upgrade level and read side by side: FinishedPrefabs,
    /// ConstructionTimes, Prices, MuseumValues, NumberOfVisits, PlayerXP and UpgradeThumbnails.
    /// Nothing in this type checks that their lengths match. A building with a base level and two
    /// upgrades needs three entries in each list, where index 2 is the second upgrade.
    /// </summary>
    public ExplorerBuildingConfig() {}
    
    /// <summary>
    /// Tags 1 to 27 are the wire contract for this type. Reordering the properties is harmless, but
    /// reusing or renumbering a tag makes existing data read into the wrong property.
    /// </summary>
    private string _Uid = null;
    /// <summary>The unique identifier.</summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public override string Uid
    {
      get { return _Uid; }
      set { _Uid = value; }
    }
    private string _Name = null;
    /// <summary>The name of the building.</summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _ConstructionPrefab = null;
    /// <summary>The path to the prefab to show when this exploration building is
    /// under construction in an explorer village</summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ConstructionPrefab", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string ConstructionPrefab
    {
      get { return _ConstructionPrefab; }
      set { _ConstructionPrefab = value; }
    }
    /// <summary>
    /// Every list here starts null. The serializer creates a list only when it meets that field in
    /// the data, so a building with no entries for a list keeps it null, not empty.
    /// </summary>
    private System.Collections.Generic.List<string> _FinishedPrefabs = null;
    /// <summary>The path to the prefabs to show when this exploration building is
    /// finished in an explorer village, in order of upgrade level. Index 0 is
    /// this building, index 1 is the first upgrade, and so on</summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FinishedPrefabs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public System.Collections.Generic.List<string> FinishedPrefabs
    {
      get { return _FinishedPrefabs; }
      set { _FinishedPrefabs = value; }
    }
    /// <summary>
    /// FixedSize makes each float exactly four bytes, and IsPacked puts them in one length-prefixed
    /// block. Three construction times therefore give a 12-byte block after the header. Level 0 is
    /// the initial build, as with the other per-level lists.
    /// </summary>
    private System.Collections.Generic.List<float> _ConstructionTimes = null;
    /// <summary>A list of times for this building to be under construction in an explorer
    /// village, in order of upgrade level. Index 0 is the time in seconds for
    /// this building to be built, index 1 for the first upgrade, and so on</summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ConstructionTimes", DataFormat = global::ProtoBuf.DataFormat.FixedSize, IsPacked = true)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public System.Collections.Generic.List<float> ConstructionTimes
    {
      get { return _ConstructionTimes; }
      set { _ConstructionTimes = value; }
    }
    /// <summary>
    /// A single value for the whole building, unlike Prices, which has one entry per level.
    /// </summary>
    private string _CurrencyType = null;
    /// <summary>The resource cost to construct this building in an explorer village</summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"CurrencyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string CurrencyType
    {
      get { return _CurrencyType; }
      set { _CurrencyType = value; }
    }
    /// <summary>
    /// Each Price is its own length-delimited sub-message, so this list is never packed. Every
    /// entry carries its own header and length.
    /// </summary>
    private System.Collections.Generic.List<global::PBConfig.Price> _Prices = null;
    /// <summary>A list of resource costs for this building to be updated in an explorer
    /// village, in order of upgrade level. Index 0 is the cost to build, index 1 for
    /// the first upgrade, and so on</summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Prices", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public System.Collections.Generic.List<global::PBConfig.Price> Prices
    {
      get { return _Prices; }
      set { _Prices = value; }
    }
    /// <summary>
    /// Packed varints, so the size depends on the value: 10 takes one byte and 300 takes two.
    /// </summary>
    private System.Collections.Generic.List<long> _FastFinishPrices = null;
    /// <summary>A list of costs in gems to be paid to finish the constructionof this building</summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"FastFinishPrices", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, IsPacked = true)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public System.Collections.Generic.List<long> FastFinishPrices
    {
      get { return _FastFinishPrices; }
      set { _FastFinishPrices = value; }
    }
    /// <summary>
    /// Packed varints at one entry per level, aligned with the other per-level lists.
    /// </summary>
    private System.Collections.Generic.List<long> _MuseumValues = null;
    /// <summary>A list of welhum, in order of upgrade level. Index 0 is the value of
    /// this building, index 1 for the first upgrade, and so on</summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"MuseumValues", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, IsPacked = true)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public System.Collections.Generic.List<long> MuseumValues
    {
      get { return _MuseumValues; }
      set { _MuseumValues = value; }
    }
    /// <summary>
    /// Maximum visits per level as packed varints. Index 1 applies once the first upgrade is done.
    /// </summary>
    private System.Collections.Generic.List<int> _NumberOfVisits = null;
    /// <summary>A list of the maximum number of times this building can be visited by
    /// players, in order of upgrade level. Index 0 is the maximum number of
    /// visits, index 1 for the first upgrade, and so on</summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"NumberOfVisits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, IsPacked = true)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public System.Collections.Generic.List<int> NumberOfVisits
    {
      get { return _NumberOfVisits; }
      set { _NumberOfVisits = value; }
    }
    /// <summary>
    /// Whole percentages only, since the field is an int. Nothing here limits the value to the
    /// range 0 to 100.
    /// </summary>
    private int _PercentageOfFB = default(int);
    /// <summary>The percetange of income recieved from facebook friends visits</summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"PercentageOfFB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PercentageOfFB
    {
      get { return _PercentageOfFB; }
      set { _PercentageOfFB = value; }
    }
    /// <summary>
    /// Whole percentages only, with no range check in this type. It is read independently of
    /// PercentageOfFB, so the two need not add up to anything.
    /// </summary>
    private int _PercentageOfFav = default(int);
    /// <summary>The precentage of the income recieved from favourites visits</summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"PercentageOfFav", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PercentageOfFav
    {
      get { return _PercentageOfFav; }
      set { _PercentageOfFav = value; }
    }
    /// <summary>
    /// FixedSize, so this is always four bytes on the wire, whatever the value.
    /// </summary>
    private float _JourneyTime = default(float);
    /// <summary>The time it takes the explorer to get to the expedition site</summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"JourneyTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float JourneyTime
    {
      get { return _JourneyTime; }
      set { _JourneyTime = value; }
    }
    private string _NPCId = null;
    /// <summary>The name of the npc that appears in the hywiki and stats windows</summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"NPCId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string NPCId
    {
      get { return _NPCId; }
      set { _NPCId = value; }
    }
    private string _FlavorText = null;
    /// <summary>The text that appears when you zoom in on the expedition in the map</summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"FlavorText", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string FlavorText
    {
      get { return _FlavorText; }
      set { _FlavorText = value; }
    }
    /// <summary>
    /// Ordered text entries. The serializer appends them in the order they appear in the data.
    /// </summary>
    private System.Collections.Generic.List<string> _Stats = null;
    /// <summary>
    /// The text that appears in the first tab of the stats window
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"Stats", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public System.Collections.Generic.List<string> Stats
    {
      get { return _Stats; }
      set { _Stats = value; }
    }
    private string _EmptyPlotPrefab = null;
    /// <summary>The path to the prefab to show when no exploration building is
    /// there in an explorer village</summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"EmptyPlotPrefab", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string EmptyPlotPrefab
    {
      get { return _EmptyPlotPrefab; }
      set { _EmptyPlotPrefab = value; }
    }
    /// <summary>
    /// Stored and sent as a plain int, never as one of the names listed above. The number written
    /// for each kind must keep its meaning once data exists.
    /// </summary>
    private int _Type = default(int);
    /// <summary>The type of building. Possible values: [AccomodationBuilding, RewardBuilding,
    ///  MuseumBuilding, DecorationBuilding, NPCBuilding, ExpeditionSiteBuilding,
    /// ConstructionSiteBuilding]</summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    /// <summary>
    /// Tags are appended in data order. Nothing here removes duplicates.
    /// </summary>
    private System.Collections.Generic.List<string> _Tags = null;
    /// <summary>A list of tags that define this building</summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"Tags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public System.Collections.Generic.List<string> Tags
    {
      get { return _Tags; }
      set { _Tags = value; }
    }
    /// <summary>
    /// Per-level XP requirement, aligned with Prices: index 0 is for the initial build. Packed
    /// varints.
    /// </summary>
    private System.Collections.Generic.List<int> _PlayerXP = null;
    /// <summary>A list of amount of xp needed for this building to be upgraded
    /// index 0 is the cost to build, index 1 for the first upgrade, and so on</summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"PlayerXP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, IsPacked = true)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public System.Collections.Generic.List<int> PlayerXP
    {
      get { return _PlayerXP; }
      set { _PlayerXP = value; }
    }
    private string _Prefab = null;
    /// <summary>The path to the prefab to show when in the player village after
    /// the exploration is complete.</summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"Prefab", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string Prefab
    {
      get { return _Prefab; }
      set { _Prefab = value; }
    }
    private System.Collections.Generic.List<string> _RewardIcons = null;
    /// <summary>A list of the paths icons to display on the expedition panel of the
    /// village view.</summary>
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"RewardIcons", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public System.Collections.Generic.List<string> RewardIcons
    {
      get { return _RewardIcons; }
      set { _RewardIcons = value; }
    }
    /// <summary>
    /// An int, unlike the float JourneyTime, so only whole units can be stored.
    /// </summary>
    private int _CooldownTime = default(int);
    /// <summary>The time it takes for this building to be able to run a new expedition
    /// after the previous one is complete</summary>
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"CooldownTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CooldownTime
    {
      get { return _CooldownTime; }
      set { _CooldownTime = value; }
    }
    /// <summary>
    /// Each entry is a nested BuildingUnlockIconsConfig message, read as its own sub-item, so this
    /// list is not packed.
    /// </summary>
    private System.Collections.Generic.List<global::PBConfig.BuildingUnlockIconsConfig> _UnlockIcons = null;
    /// <summary>A list that contains the index of each unlockable building, and the path to the
    /// icon that should be shown when the building is unlocked.</summary>
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"UnlockIcons", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public System.Collections.Generic.List<global::PBConfig.BuildingUnlockIconsConfig> UnlockIcons
    {
      get { return _UnlockIcons; }
      set { _UnlockIcons = value; }
    }
    /// <summary>
    /// One thumbnail per level, so its length should follow FinishedPrefabs.
    /// </summary>
    private System.Collections.Generic.List<string> _UpgradeThumbnails = null;
    /// <summary>A list of paths to thumbnail icons available to show when inspecting this building.
    /// Index 0 is this building, index 1 for the first upgrade, and so on</summary>
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"UpgradeThumbnails", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public System.Collections.Generic.List<string> UpgradeThumbnails
    {
      get { return _UpgradeThumbnails; }
      set { _UpgradeThumbnails = value; }
    }
    private string _ExhibitUid = null;
    /// <summary>The unique identifier for the config for the exhibit this building shows in the museum.</summary>
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"ExhibitUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string ExhibitUid
    {
      get { return _ExhibitUid; }
      set { _ExhibitUid = value; }
    }
    private System.Collections.Generic.List<string> _CompleteFlavorText = null;
    /// <summary>A list of paths to icons to display on the map expedition panel once the expedition has been completed.</summary>
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"CompleteFlavorText", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public System.Collections.Generic.List<string> CompleteFlavorText
    {
      get { return _CompleteFlavorText; }
      set { _CompleteFlavorText = value; }
    }
    /// <summary>
    /// Shares the extension pattern of the other config types; see LegendaryCreatureUIdConfig.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>The unique identifier for a language config.</summary>
  [global::ProtoBuf.ProtoContract(Name=@"LanguageUIdConfig")]
  [global::System.Serializable(), global::System.Xml.Serialization.XmlType(TypeName=@"LanguageUIdConfig"), global::System.Runtime.Serialization.DataContract(Name=@"LanguageUIdConfig")]
  public partial class LanguageUIdConfig : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same tags and layout as the other UId configs: tag 1 is the name and tag 2 is the value.
    /// </summary>
    public LanguageUIdConfig() {}
    
    private string _EnumName = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EnumName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string EnumName
    {
      get { return _EnumName; }
      set { _EnumName = value; }
    }
    private int _EnumValue = default(int);
    /// <summary>The value that uniquely identifies the config.</summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"EnumValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int EnumValue
    {
      get { return _EnumValue; }
      set { _EnumValue = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"LanguageConfig")]
  [global::System.Serializable(), global::System.Xml.Serialization.XmlType(TypeName=@"LanguageConfig"), global::System.Runtime.Serialization.DataContract(Name=@"LanguageConfig")]
  public partial class LanguageConfig : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds only a Uid under tag 1. LanguageConfigDict maps string keys to instances of this type.
    /// </summary>
    public LanguageConfig() {}
    
    private string _Uid = null;
    /// <summary>The unique identifier.</summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string Uid
    {
      get { return _Uid; }
      set { _Uid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>The unique idenitier for a localized text config.</summary>
  [global::ProtoBuf.ProtoContract(Name=@"LocalizedTextUIdConfig")]
  [global::System.Serializable(), global::System.Xml.Serialization.XmlType(TypeName=@"LocalizedTextUIdConfig"), global::System.Runtime.Serialization.DataContract(Name=@"LocalizedTextUIdConfig")]
  public partial class LocalizedTextUIdConfig : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same two-field layout and tags as the other UId configs.
    /// </summary>
    public LocalizedTextUIdConfig() {}
    
    private string _EnumName = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EnumName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string EnumName
    {
      get { return _EnumName; }
      set { _EnumName = value; }
    }
    private int _EnumValue = default(int);
    /// <summary>The value that uniquely identifies the config.</summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"EnumValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int EnumValue
    {
      get { return _EnumValue; }
      set { _EnumValue = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"LanguageConfigDict")]
  [global::System.Serializable(), global::System.Xml.Serialization.XmlType(TypeName=@"LanguageConfigDict"), global::System.Runtime.Serialization.DataContract(Name=@"LanguageConfigDict")]
  public partial class LanguageConfigDict : global::System.Collections.Generic.Dictionary<string, LanguageConfig>, global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Inherits Dictionary with the default string comparer, so keys are matched by ordinal
    /// comparison and are case-sensitive. When reading, the serializer fills it with Add, so a
    /// repeated key throws and stops the load.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>A localized text config communicates localized strings that are consumed by the
  /// various UI widgets in the game.</summary>
  [global::ProtoBuf.ProtoContract(Name=@"LocalizedTextConfig")]
  [global::System.Serializable(), global::System.Xml.Serialization.XmlType(TypeName=@"LocalizedTextConfig"), global::System.Runtime.Serialization.DataContract(Name=@"LocalizedTextConfig")]
  public partial class LocalizedTextConfig : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tag 1 is the Uid and tags 2 to 12 hold one language each, in the order of the properties
    /// below. Each language is read and written on its own. A missing translation stays null, and
    /// nothing in this type falls back to English.
    /// </summary>
    public LocalizedTextConfig() {}
    
    private string _Uid = null;
    /// <summary>The unique identifier.</summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string Uid
    {
      get { return _Uid; }
      set { _Uid = value; }
    }
    /// <summary>
    /// Tag 2 is English. The serializer writes a language only when its text is non-null.
    /// </summary>
    private string _English = null;
    /// <summary>Text that is in English</summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"English", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string English
    {
      get { return _English; }
      set { _English = value; }
    }
    private string _Spanish = null;
    /// <summary>Text that is in Spanish</summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Spanish", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string Spanish
    {
      get { return _Spanish; }
      set { _Spanish = value; }
    }
    private string _Portuguese = null;
    /// <summary>Text that is in Portuguese</summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Portuguese", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string Portuguese
    {
      get { return _Portuguese; }
      set { _Portuguese = value; }
    }
    private string _French = null;
    /// <summary>Text that is in French</summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"French", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string French
    {
      get { return _French; }
      set { _French = value; }
    }
    private string _German = null;
    /// <summary>Text that is in German</summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"German", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string German
    {
      get { return _German; }
      set { _German = value; }
    }
    private string _Italian = null;
    /// <summary>Text that is in Italian</summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Italian", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string Italian
    {
      get { return _Italian; }
      set { _Italian = value; }
    }
    private string _Chinese = null;
    /// <summary>Text that is in Chinese</summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Chinese", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string Chinese
    {
      get { return _Chinese; }
      set { _Chinese = value; }
    }
    private string _Korean = null;
    /// <summary>Text that is in Korean</summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Korean", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string Korean
    {
      get { return _Korean; }
      set { _Korean = value; }
    }
    private string _Japanese = null;
    /// <summary>Text that is in Japanese.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"Japanese", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string Japanese
    {
      get { return _Japanese; }
      set { _Japanese = value; }
    }
    private string _Russian = null;
    /// <summary>Text that is in Russian.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"Russian", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string Russian
    {
      get { return _Russian; }
      set { _Russian = value; }
    }
    /// <summary>
    /// Tag 12 is the highest tag in use. A new language needs tag 13 and matching cases in both the
    /// Write and Read of PBConfigSerializer. Without them it is never written, and the reader skips
    /// it.
    /// </summary>
    private string _ChineseTraditional = null;
    /// <summary>Text that is in Chinese Traditional.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"ChineseTraditional", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string ChineseTraditional
    {
      get { return _ChineseTraditional; }
      set { _ChineseTraditional = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
