/*
 * Declares the level config as a protobuf contract, plus a string-keyed dictionary of such
 * configs. ProtoMember numbers fix each property's place in the stored data. Unlike the building
 * configs, it carries no per-level price or time lists.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
	[ProtoContract]
	public class LevelConfigList : Dictionary<string, LevelConfig>
	{
	}

	/// <summary>
	/// Field numbers 1 to 18 are the stored layout. ExhibitUid names the exhibit the level belongs
	/// to; TourEncounters is keyed by tour name.
	/// </summary>
	[ProtoContract]
	public class LevelConfig : PBConfig, IItem
	{
		[ProtoMember(1)]
		public override String Uid { get; set; }
		[ProtoMember(2)]
		public String Name { get; set; }
		[ProtoMember(3)]
		public String SceneName { get; set; }
		[ProtoMember(4)]
		public String Url { get; set; }
		[ProtoMember(5)]
		public String VehicleUid { get; set; }
		[ProtoMember(6)]
		public Int64 CollectionMuseumValue { get; set; }
		[ProtoMember(7)]
		public String AnimalSpawnConfig { get; set; }
		[ProtoMember(8)]
		public List<String> AnimalList { get; set; }
		[ProtoMember(9)]
		public String ExhibitUid { get; set; }
		[ProtoMember(10)]
		public Int32 Order { get; set; }
		[ProtoMember(11)]
		public List<EncountersGroupConfig> Encounters { get; set; }
		[ProtoMember(12)]
		public String Thumbnail { get; set; }
		[ProtoMember(13)]
		public Int32 Version { get; set; }
		[ProtoMember(14)]
		public String CameraUid { get; set; }
		[ProtoMember(15)]
		public String EncountersZip { get; set; }
		/// <summary>
		/// The whole dictionary stays null when the data has no entries for field 16, and a missing
		/// tour name makes the indexer throw, so reads check both.
		/// </summary>
		[ProtoMember(16)]
		public Dictionary<String, TourEncountersConfig> TourEncounters { get; set; }
		[ProtoMember(17)]
		public Int32 DownloadPriority { get; set; }
		[ProtoMember(18)]
		public String EncountersBundle { get; set; }
	}
}
