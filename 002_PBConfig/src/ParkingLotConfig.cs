/*
 * Declares the protobuf-net layout of parking lot rows and the string-keyed map that holds them.
 * Each property is written under its field number, so renumbering a field or changing its type
 * would stop data already stored from reading back correctly. Through its interfaces the same row
 * also serves as a building, collect, shop item and item config.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class ParkingLotConfigList : Dictionary<string, ParkingLotConfig>
	{
	}

	/// <summary>
	/// Field numbers 1 to 34 are the stored layout. MaxVisitors, VisitorsType and NumVisitors hold
	/// one entry per upgrade level.
	/// </summary>
	[ProtoContract]
	public class ParkingLotConfig : PBConfig, IBuildingConfig, ICollectConfig, IShopItem, IItem
	{
		/// <summary>
		/// Uid overrides the base PBConfig member so it is written here as field 1.
		/// </summary>
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public String Name { get; set; }
		[ProtoMember(3)]
		public String ConstructionPrefab { get; set; }
		/// <summary>
		/// A list that is null and one that is empty are both written as no entries, so after
		/// reading, such a list comes back null rather than empty.
		/// </summary>
		[ProtoMember(4)]
		public List<String> FinishedPrefabs { get; set; }
		[ProtoMember(5)]
		public List<Single> ConstructionTimes { get; set; }
		[ProtoMember(6)]
		public String CurrencyType { get; set; }
		[ProtoMember(7)]
		public List<Price> Prices { get; set; }
		[ProtoMember(8)]
		public List<Int64> FastFinishPrices { get; set; }
		[ProtoMember(9)]
		public List<Int64> MuseumValues { get; set; }
		[ProtoMember(10)]
		public List<Int32> MaxVisitors { get; set; }
		[ProtoMember(11)]
		public String FlavorText { get; set; }
		[ProtoMember(12)]
		public List<string> Stats { get; set; }
		[ProtoMember(13)]
		public String EmptyPlotPrefab { get; set; }
		[ProtoMember(14)]
		public String CollectCurrencyType { get; set; }
		[ProtoMember(15)]
		public List<Single> CollectTimes { get; set; }
		[ProtoMember(16)]
		public List<Int64> CollectAmounts { get; set; }
		[ProtoMember(17)]
		public String Prefab { get; set; }
		/// <summary>
		/// False is the default and is not written, so a row read without this field gets false.
		/// </summary>
		[ProtoMember(18)]
		public bool IsPlaceable { get; set; }
		[ProtoMember(19)]
		public Int32 Type { get; set; }
		[ProtoMember(20)]
		public List<string> Tags { get; set; }
		[ProtoMember(21)]
		public Int32 ShopOrder { get; set; }
		[ProtoMember(22)]
		public bool HideFromShop { get; set; }
		[ProtoMember(23)]
		public String Thumbnail { get; set; }
		[ProtoMember(24)]
		public List<BuildingUnlockIconsConfig> UnlockIcons { get; set; }
		[ProtoMember(25)]
		public List<string> UpgradeThumbnails { get; set; }
		[ProtoMember(26)]
		public String ExhibitUid { get; set; }
		[ProtoMember(27)]
		public List<string> CompleteFlavorText { get; set; }
		[ProtoMember(28)]
		public List<string> ConnectedParkings { get; set; }
		[ProtoMember(29)]
		public List<string> TransportPrefabs { get; set; }
		[ProtoMember(30)]
		public List<string> PossiblePaths { get; set; }
		[ProtoMember(31)]
		public List<Int32> VisitorsType { get; set; }
		[ProtoMember(32)]
		public List<Int32> NumVisitors { get; set; }
		/// <summary>
		/// A null WorldDropLimits is not written, and a row read without it leaves this null.
		/// </summary>
		[ProtoMember(33)]
		public WorldDropLimitsConfig WorldDropLimits { get; set; }
		[ProtoMember(34)]
		public Int32 DownloadPriority { get; set; }
	}
}
