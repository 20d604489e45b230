/*
 * Defines one animal entry and a string-keyed dictionary of entries as protobuf-net contracts, and
 * overrides the base hook that reports which files an entry depends on.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class AnimalConfigList : Dictionary<string, AnimalConfig>
	{
	}

	[ProtoContract]
	public class AnimalConfig : PBConfig
	{
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public String Name { get; set; }
		[ProtoMember(3)]
		public Int32 PictureXP { get; set; }
		[ProtoMember(4)]
		public String Prefab { get; set; }
		[ProtoMember(5)]
		public String BehaviourT { get; set; }
		[ProtoMember(6)]
		public String Blackboard { get; set; }
		[ProtoMember(7)]
		public Dictionary<String,String> BlackboardProb { get; set; }
		[ProtoMember(8)]
		public Int32 PictureSellPrice { get; set; }
		[ProtoMember(9)]
		public Int32 PointedMultiplier { get; set; }
		[ProtoMember(10)]
		public Int32 PictureMuseumValue { get; set; }
		[ProtoMember(11)]
		public Int32 DownloadPriority { get; set; }

		/// <summary>
		/// Returns null when Prefab is null or empty, so callers must handle null. Otherwise it
		/// returns one pair of Prefab and DownloadPriority as text. For example, Prefab a with
		/// priority 3 gives [[a, 3]].
		/// </summary>
		public override IList<IList<string>> GetRequiredFiles()
		{
			string requiredFile = Prefab;

			if (!string.IsNullOrEmpty(requiredFile))
			{
				IList<IList<string>> required = new List<IList<string>>();
				required.Add(new List<string> {Prefab, DownloadPriority.ToString()});
				return required;
			}

			return null;
		}
	}
}
