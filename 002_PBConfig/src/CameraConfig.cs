/*
 * Defines a camera item and a string-keyed dictionary of cameras as protobuf-net contracts. Most
 * properties fall into three name families, zoom, stability and capacity. Each family is spread
 * across separate lists for prices, upgrade values, times, instant finish prices and player XP.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class CameraConfigList : Dictionary<string, CameraConfig>
	{
	}

	[ProtoContract]
	public class CameraConfig : PBConfig, IItem
	{
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public String Name { get; set; }
		[ProtoMember(3)]
		public String Prefab { get; set; }
		/// <summary>
		/// Within a family the lists are separate fields, so this type does not keep them the same
		/// length. Their number types also differ: upgrade values are Single for zoom and stability
		/// but Int32 for capacity.
		/// </summary>
		[ProtoMember(4)]
		public List<Price> ZoomPrices { get; set; }
		[ProtoMember(5)]
		public List<Price> StabilityPrices { get; set; }
		[ProtoMember(6)]
		public List<Price> CapacityPrices { get; set; }
		[ProtoMember(7)]
		public List<Single> ZoomUpgrades { get; set; }
		[ProtoMember(8)]
		public List<Single> StabilityUpgrades { get; set; }
		[ProtoMember(9)]
		public List<Int32> CapacityUpgrades { get; set; }
		[ProtoMember(10)]
		public List<Single> ZoomUpgradeTimes { get; set; }
		[ProtoMember(11)]
		public List<Single> StabilityUpgradeTimes { get; set; }
		[ProtoMember(12)]
		public List<Single> CapacityUpgradeTimes { get; set; }
		[ProtoMember(13)]
		public List<Int32> ZoomInstantFinishPrices { get; set; }
		[ProtoMember(14)]
		public List<Int32> StabilityInstantFinishPrices { get; set; }
		[ProtoMember(15)]
		public List<Int32> CapacityInstantFinishPrices { get; set; }
		[ProtoMember(16)]
		public List<int> ZoomPlayerXP { get; set; }
		[ProtoMember(17)]
		public List<int> StabilityPlayerXP { get; set; }
		[ProtoMember(18)]
		public List<int> CapacityPlayerXP { get; set; }
		[ProtoMember(19)]
		public String Thumbnail { get; set; }
		[ProtoMember(20)]
		public String IslandUid { get; set; }
		[ProtoMember(21)]
		public String ZoomDescription { get; set; }
		[ProtoMember(22)]
		public String ZoomThumbnail { get; set; }
		[ProtoMember(23)]
		public String TitleImage { get; set; }
		/// <summary>
		/// Order is a plain int, so a zero read back cannot be told apart from an unset value.
		/// </summary>
		[ProtoMember(24)]
		public int Order { get; set; }
	}
}
