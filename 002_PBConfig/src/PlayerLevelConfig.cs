using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class PlayerLevelConfigList : Dictionary<string, PlayerLevelConfig>
	{
	}

	/// <summary>
	/// Field numbers 1 to 7 are the stored layout. Reward maps a currency to its amount as text;
	/// ExchangeRates maps a currency to its rate.
	/// </summary>
	[ProtoContract]
	public class PlayerLevelConfig : PBConfig
	{
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public Int32 Level { get; set; }
		[ProtoMember(3)]
		public Int64 RequiredXP { get; set; }
		[ProtoMember(4)]
		public Dictionary<String, String> Reward { get; set; }
		[ProtoMember(5)]
		public Int64 TourXP { get; set; }
		[ProtoMember(6)]
		public Dictionary<String, Single> ExchangeRates { get; set; }
		[ProtoMember(7)]
		public Int64 TourMV { get; set; }
	}
}
