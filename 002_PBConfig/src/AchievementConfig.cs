/*
 * Defines one achievement entry and a string-keyed dictionary of entries as protobuf-net
 * contracts. Each ProtoMember number is the property's identity on the wire, so renaming a
 * property is harmless but renumbering breaks data written before.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class AchievementConfigList : Dictionary<string, AchievementConfig>
	{
	}

	[ProtoContract]
	public class AchievementConfig : PBConfig
	{
		/// <summary>
		/// Uid is abstract and has no attribute in PBConfig, so each subclass tags its own override
		/// as field 1.
		/// </summary>
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public String Name { get; set; }
		[ProtoMember(3)]
		public String Description { get; set; }
		[ProtoMember(4)]
		public Int32 Priority { get; set; }
		[ProtoMember(5)]
		public Dictionary<String, String> Reward { get; set; }
		[ProtoMember(6)]
		public String EnableCondition { get; set; }
		[ProtoMember(7)]
		public List<String> Requirements { get; set; }
		[ProtoMember(8)]
		public List<AchievementObjectiveConfig> Objectives { get; set; }
		[ProtoMember(9)]
		public String Category { get; set; }
	}
}
