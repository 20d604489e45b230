/*
 * Holds a four-field entry as a protobuf-net contract, plus a string-keyed dictionary type that is
 * named Dict, where the sibling files say List, though all of them derive from Dictionary.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class CameraIslandConfigDict : Dictionary<string, CameraIslandConfig>
	{
	}
	
	[ProtoContract]
	public class CameraIslandConfig : PBConfig
	{
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public String Name { get; set; }
		[ProtoMember(3)]
		public String Thumbnail { get; set; }
		[ProtoMember(4)]
		public int Order { get; set; }
	}
}
