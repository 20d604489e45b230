using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class ExhibitConfigList : Dictionary<string, ExhibitConfig>
	{
	}

	/// <summary>
	/// Field numbers 1 to 27 are the stored layout. The per-level lists are indexed by upgrade
	/// level, as in the other building configs.
	/// </summary>
	[ProtoContract]
	public class ExhibitConfig : PBConfig, IBuildingConfig, ICollectConfig, IShopItem, IItem
	{
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public String Name { get; set; }
		[ProtoMember(3)]
		public String EmptyPlotPrefab { get; set; }
		[ProtoMember(4)]
		public String ConstructionPrefab { get; set; }
		[ProtoMember(5)]
		public List<String> FinishedPrefabs { get; set; }
		[ProtoMember(6)]
		public List<Single> ConstructionTimes { get; set; }
		[ProtoMember(7)]
		public String CurrencyType { get; set; }
		[ProtoMember(8)]
		public List<Price> Prices { get; set; }
		[ProtoMember(9)]
		public List<Int64> FastFinishPrices { get; set; }
		/// <summary>
		/// Picture slots per upgrade level.
		/// </summary>
		[ProtoMember(10)]
		public List<Int32> PicSlots { get; set; }
		[ProtoMember(11)]
		public bool HideFromShop { get; set; }
		[ProtoMember(12)]
		public String CollectCurrencyType { get; set; }
		[ProtoMember(13)]
		public List<Single> CollectTimes { get; set; }
		[ProtoMember(14)]
		public List<Int64> CollectAmounts { get; set; }
		[ProtoMember(15)]
		public List<Int64> MuseumValues { get; set; }
		[ProtoMember(16)]
		public String FlavorText { get; set; }
		[ProtoMember(17)]
		public List<string> Stats { get; set; }
		[ProtoMember(18)]
		public Int32 Type { get; set; }
		[ProtoMember(19)]
		public List<string> Tags { get; set; }
		[ProtoMember(20)]
		public Int32 ShopOrder { get; set; }
		[ProtoMember(21)]
		public String Thumbnail { get; set; }
		[ProtoMember(22)]
		public String Prefab { get; set; }
		[ProtoMember(23)]
		public List<BuildingUnlockIconsConfig> UnlockIcons { get; set; }
		[ProtoMember(24)]
		public String LevelName { get; set; }
		[ProtoMember(25)]
		public List<string> UpgradeThumbnails { get; set; }
		[ProtoMember(26)]
		public List<string> CompleteFlavorText { get; set; }
		[ProtoMember(27)]
		public Int32 DownloadPriority { get; set; }

		/// <summary>
		/// The exhibit a building shows; for an exhibit that is the exhibit itself. Not stored.
		/// </summary>
		string IBuildingConfig.ExhibitUid
		{
			get { return Uid; }
			set { Uid = value; }
		}
	}
}
