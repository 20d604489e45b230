using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class PictureScoreConfigList : Dictionary<string, PictureScoreConfig>
	{
	}

	/// <summary>
	/// Scoring tables for a picture, keyed by the measured value's name. Field numbers 1 to 14 are
	/// the stored layout; a zero AngleCenter or SizeThreshold is not written.
	/// </summary>
	[ProtoContract]
	public class PictureScoreConfig : PBConfig
	{
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public Dictionary<String, Int32> Size { get; set; }
		[ProtoMember(3)]
		public Dictionary<String, Int32> Position { get; set; }
		[ProtoMember(4)]
		public Dictionary<String, Int32> Facing { get; set; }
		[ProtoMember(5)]
		public Dictionary<String, List<Int32>> Pose { get; set; }
		[ProtoMember(6)]
		public Dictionary<String, Int32> Group { get; set; }
		[ProtoMember(7)]
		public List<Single> PositionCenter { get; set; }
		[ProtoMember(8)]
		public Dictionary<String, String> SpecialTags { get; set; }
		[ProtoMember(9)]
		public Dictionary<String, Single> RequiredHitboxes { get; set; }
		[ProtoMember(10)]
		public Single AngleCenter { get; set; }
		[ProtoMember(11)]
		public Dictionary<String, Int32> HeadSize { get; set; }
		[ProtoMember(12)]
		public Dictionary<String, Int32> HeadPosition { get; set; }
		[ProtoMember(13)]
		public String HeadHitbox { get; set; }
		[ProtoMember(14)]
		public Single SizeThreshold { get; set; }
	}
}
