/*
 * Defines a decoration entry and a string-keyed dictionary of entries as protobuf-net contracts.
 * On top of PBConfig it is declared to implement IShopItem and IItem. Unlike BankConfig, it
 * carries a single Price and a single MuseumValue rather than lists.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class DecorationConfigList : Dictionary<string, DecorationConfig>
	{
	}

	[ProtoContract]
	public class DecorationConfig : PBConfig, IShopItem, IItem
	{
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public String Name { get; set; }
		[ProtoMember(3)]
		public String CurrencyType { get; set; }
		[ProtoMember(4)]
		public Price Price { get; set; }
		[ProtoMember(5)]
		public String Prefab { get; set; }
		[ProtoMember(6)]
		public Boolean HideFromShop { get; set; }
		[ProtoMember(7)]
		public Int64 MuseumValue { get; set; }
		[ProtoMember(8)]
		public bool IsPlaceable { get; set; }
		[ProtoMember(9)]
		public int Type { get; set; }
		[ProtoMember(10)]
		public List<string> Tags { get; set; } 
		[ProtoMember(11)]
		public int ShopOrder { get; set; } 
		[ProtoMember(12)]
		public String Thumbnail { get; set; }
	}
}
