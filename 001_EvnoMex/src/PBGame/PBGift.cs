using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBGame
{
	/// <summary>
	/// Gift types as plain ints, the values of GiftTypes.
	/// </summary>
	public static class PBGiftType
	{
		public const int EXPLORER = (int)GiftTypes.EXPLORER;
	}

	/// <summary>
	/// A gift box in the museum; Position is x, y, z and stays null until the box is placed.
	/// </summary>
	[ProtoContract]
	public class PBGift
	{
		public enum E_STATE
		{
			NEW
		}

		public enum E_TYPE
		{
			FRIENDSHIP = (int)GiftTypes.SOCIAL
		}

		[ProtoMember(1)]
		public string Uid { get; set; }
		[ProtoMember(2)]
		public string UserId { get; set; }
		[ProtoMember(3)]
		public string FbId { get; set; }
		[ProtoMember(4)]
		public string Name { get; set; }
		[ProtoMember(5)]
		public string Thumbnail { get; set; }
		[ProtoMember(6)]
		public int Type { get; set; }
		[ProtoMember(7)]
		public int State { get; set; }
		[ProtoMember(8)]
		public string Reward { get; set; }
		[ProtoMember(9)]
		public List<float> Position { get; set; }
	}

	/// <summary>
	/// LastDropTime holds a Unix time (seconds) per WorldDrop.DropType.
	/// </summary>
	[ProtoContract]
	public class PBWorldDrops
	{
		[ProtoMember(1)]
		public List<PBWorldDrop> Drops { get; set; }
		[ProtoMember(2)]
		public List<double> LastDropTime { get; set; }
	}

	/// <summary>
	/// A drop lying on an island; Type is a WorldDrop.DropType, Position is x, y, z.
	/// </summary>
	[ProtoContract]
	public class PBWorldDrop
	{
		public enum DropType
		{
			/// <summary>
			/// A friend's gift: Data holds "from", "from_name" and "from_thumbnail".
			/// </summary>
			Gift = (int)WorldDrop.DropType.SocialGift
		}

		[ProtoMember(1)]
		public int Type { get; set; }
		[ProtoMember(2)]
		public string IslandUId { get; set; }
		[ProtoMember(3)]
		public List<float> Position { get; set; }
		[ProtoMember(4)]
		public Dictionary<string, string> Data { get; set; }
	}
}
