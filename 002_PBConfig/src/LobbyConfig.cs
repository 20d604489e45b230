/*
 * Declares the lobby building's config as a protobuf contract, plus a string-keyed dictionary of
 * such configs. Besides the build fields, it carries the collect fields and the employee and
 * patron caps. ProtoMember numbers fix each property's place in the stored data, and they are per
 * contract: ConstructionTimes is field 2 here but 6 in LabConfig, so numbers cannot be copied
 * between configs.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class LobbyConfigList : Dictionary<string, LobbyConfig>
	{
	}

	/// <summary>
	/// Field numbers 1 to 26 are the stored layout. MaxEmployees and MaxPatrons hold one cap per
	/// upgrade level.
	/// </summary>
	[ProtoContract]
	public class LobbyConfig : PBConfig, IBuildingConfig, ICollectConfig, ILobbyConfig, IItem
	{
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public List<Single> ConstructionTimes { get; set; }
		[ProtoMember(3)]
		public String EmptyPlotPrefab { get; set; }
		[ProtoMember(4)]
		public String ConstructionPrefab { get; set; }
		[ProtoMember(5)]
		public List<String> FinishedPrefabs { get; set; }
		/// <summary>
		/// Stored as field 6, like LabConfig's own ExhibitUid, rather than mapped onto Uid as
		/// ExhibitConfig does.
		/// </summary>
		[ProtoMember(6)]
		public String ExhibitUid { get; set; }
		/// <summary>
		/// CollectCurrencyType, CollectTimes and CollectAmounts are fields 7 to 9 here but 12 to 14
		/// in ExhibitConfig.
		/// </summary>
		[ProtoMember(7)]
		public String CollectCurrencyType { get; set; }
		[ProtoMember(8)]
		public List<Single> CollectTimes { get; set; }
		[ProtoMember(9)]
		public List<Int64> CollectAmounts { get; set; }
		[ProtoMember(10)]
		public List<Int32> MaxEmployees { get; set; }
		[ProtoMember(11)]
		public List<Int32> MaxPatrons { get; set; }
		[ProtoMember(12)]
		public String CurrencyType { get; set; }
		[ProtoMember(13)]
		public List<Price> Prices { get; set; }
		[ProtoMember(14)]
		public List<Int64> FastFinishPrices { get; set; }
		[ProtoMember(15)]
		public List<Int64> MuseumValues { get; set; }
		[ProtoMember(16)]
		public String NPCId { get; set; }
		[ProtoMember(17)]
		public String Name { get; set; }
		[ProtoMember(18)]
		public String FlavorText { get; set; }
		[ProtoMember(19)]
		public List<string> Stats { get; set; }
		[ProtoMember(20)]
		public Int32 Type { get; set; }
		[ProtoMember(21)]
		public List<string> Tags { get; set; }
		[ProtoMember(22)]
		public String Prefab { get; set; }
		[ProtoMember(23)]
		public String Thumbnail { get; set; }
		[ProtoMember(24)]
		public List<BuildingUnlockIconsConfig> UnlockIcons { get; set; }
		[ProtoMember(25)]
		public List<string> UpgradeThumbnails { get; set; }
		[ProtoMember(26)]
		public List<string> CompleteFlavorText { get; set; }
	}
}
