using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class DialogConfigList : Dictionary<string, DialogConfig>
	{
	}

	/// <summary>
	/// Field numbers 1 to 12 are the stored layout. Zero limits and a false Important are not
	/// written, so they read back as 0 and false.
	/// </summary>
	[ProtoContract]
	public class DialogConfig : PBConfig
	{
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public String NPCId { get; set; }
		[ProtoMember(3)]
		public List<String> Text { get; set; }
		[ProtoMember(4)]
		public Int32 Category { get; set; }
		[ProtoMember(5)]
		public String Predicate { get; set; }
		[ProtoMember(6)]
		public Int32 Priority { get; set; }
		[ProtoMember(7)]
		public bool Important { get; set; }
		[ProtoMember(8)]
		public Int32 MaxShowTimes { get; set; }
		[ProtoMember(9)]
		public Int32 MaxShowTimesPerSession { get; set; }
		[ProtoMember(10)]
		public String Title { get; set; }
		[ProtoMember(11)]
		public String TakeMeThereParam { get; set; }
		[ProtoMember(12)]
		public String TakeMeThereUid { get; set; }
	}
}
