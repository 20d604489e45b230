using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBGame
{
	/// <summary>
	/// A placed building. State holds a BuildingStatus (or a building's own status values, 10 and
	/// up); Position, Rotation and Scale are x, y, z. Field 100 carries the PBExplorerBuilding part.
	/// </summary>
	[ProtoContract]
	[ProtoInclude(100, typeof(PBExplorerBuilding))]
	public class PBBuilding
	{
		/// <summary>
		/// Compared and assigned as plain ints, like State itself.
		/// </summary>
		public static class States
		{
			public const int BUILT = (int)BuildingStatus.FINISHED;
		}

		public enum CollectStates
		{
			EMPTY,
			COLLECTING,
			PAUSED
		}

		[ProtoMember(1)]
		public string Uid { get; set; }
		[ProtoMember(2)]
		public string UniqueId { get; set; }
		[ProtoMember(3)]
		public int Type { get; set; }
		[ProtoMember(4)]
		public int State { get; set; }
		[ProtoMember(5)]
		public int UpgradeLevel { get; set; }
		/// <summary>
		/// Seconds left of the construction, upgrade or job under way.
		/// </summary>
		[ProtoMember(6)]
		public float RemainingTime { get; set; }
		[ProtoMember(7)]
		public DateTime LastUpgrade { get; set; }
		[ProtoMember(8)]
		public List<float> Position { get; set; }
		[ProtoMember(9)]
		public List<float> Rotation { get; set; }
		[ProtoMember(10)]
		public List<float> Scale { get; set; }
		[ProtoMember(11)]
		public Dictionary<string, string> Data { get; set; }
		[ProtoMember(12)]
		public CollectStates CollectState { get; set; }
		/// <summary>
		/// Seconds left of the current collect cycle.
		/// </summary>
		[ProtoMember(13)]
		public float CollectRemainingTime { get; set; }
	}

	/// <summary>
	/// VisitsAccumated holds pairs, newest first: a Unix time (seconds), then the visits counted then.
	/// </summary>
	[ProtoContract]
	public class PBExplorerBuilding : PBBuilding
	{
		[ProtoMember(1)]
		public int NumberOfVisits { get; set; }
		[ProtoMember(2)]
		public List<long> VisitsAccumated { get; set; }
		[ProtoMember(3)]
		public long LastInvitationTime { get; set; }
	}

	[ProtoContract]
	public class Building
	{
	}

	[ProtoContract]
	public class Character
	{
	}

	[ProtoContract]
	public class Lock
	{
	}
}
