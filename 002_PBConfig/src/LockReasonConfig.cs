/*
 * Protobuf layout of lock reason rows and their string-keyed list, with field numbers 1 to 3.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class LockReasonConfigList : Dictionary<string, LockReasonConfig>
	{
	}

	[ProtoContract]
	public class LockReasonConfig : PBConfig
	{
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public Int32 Type { get; set; }
		[ProtoMember(3)]
		public String Description { get; set; }
	}
}
