using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class LockItemConfigList : Dictionary<string, LockItemConfig>
	{
	}

	/// <summary>
	/// One lock: Target of kind TargetType (and Level) stays locked until the condition of kind
	/// Type, with its Value_1 and Value_2, is met. Field numbers 1 to 7 are the stored layout.
	/// </summary>
	[ProtoContract]
	public class LockItemConfig : PBConfig
	{
		/// <summary>
		/// Values of Type; the numbers are those of the game's LockItemType.
		/// </summary>
		public enum LOCK_ITEM_TYPE
		{
			ALBUM_SLOT_WITH_KEYS = 12
		}

		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public String Target { get; set; }
		[ProtoMember(3)]
		public Int32 TargetType { get; set; }
		[ProtoMember(4)]
		public Int32 Type { get; set; }
		[ProtoMember(5)]
		public String Level { get; set; }
		[ProtoMember(6)]
		public String Value_1 { get; set; }
		[ProtoMember(7)]
		public String Value_2 { get; set; }
	}
}
