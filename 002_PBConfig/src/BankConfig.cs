/*
 * Defines a bank building entry and a string-keyed dictionary of entries as protobuf-net
 * contracts. Besides deriving from PBConfig, it is declared to implement IBuildingConfig and
 * IItem, so the properties here have to satisfy the members of those interfaces.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class BankConfigList : Dictionary<string, BankConfig>
	{
	}

	[ProtoContract]
	public class BankConfig : PBConfig, IBuildingConfig, IItem
	{
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public String Name { get; set; }
		[ProtoMember(3)]
		public String EmptyPlotPrefab { get; set; }
		[ProtoMember(4)]
		public String ConstructionPrefab { get; set; }
		/// <summary>
		/// Many members here are parallel lists, and nothing in this class checks that their
		/// lengths agree.
		/// </summary>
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
		/// Zero and false are protobuf defaults, so a false flag reads back the same whether or not
		/// it was written.
		/// </summary>
		[ProtoMember(10)]
		public bool HideFromShop { get; set; }
		[ProtoMember(11)]
		public List<Int64> MuseumValues { get; set; }
		[ProtoMember(12)]
		public List<Int64> MaxLoans { get; set; }
		[ProtoMember(13)]
		public List<Int64> MinNPC { get; set; }
		[ProtoMember(14)]
		public Single PaymentPercentage { get; set; }
		[ProtoMember(15)]
		public String NPCId { get; set; }
		[ProtoMember(16)]
		public String FlavorText { get; set; }
		[ProtoMember(17)]
		public List<string> Stats { get; set; }
		[ProtoMember(18)]
		public Int32 Type { get; set; }
		[ProtoMember(19)]
		public List<string> Tags { get; set; }
		[ProtoMember(20)]
		public List<Int32> RegularCapacity { get; set; }
		[ProtoMember(21)]
		public String Prefab { get; set; }
		[ProtoMember(22)]
		public String Thumbnail { get; set; }
		/// <summary>
		/// An empty list and a null list both leave nothing on the wire, so either one may come
		/// back as null after a round trip.
		/// </summary>
		[ProtoMember(23)]
		public List<BuildingUnlockIconsConfig> UnlockIcons { get; set; }
		[ProtoMember(24)]
		public List<string> UpgradeThumbnails { get; set; }
		[ProtoMember(25)]
		public String ExhibitUid { get; set; }
		[ProtoMember(26)]
		public List<string> CompleteFlavorText { get; set; }
	}
}
