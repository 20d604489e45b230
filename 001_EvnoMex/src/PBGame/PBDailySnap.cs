using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBGame
{
	/// <summary>
	/// The daily snap challenge: the silhouettes on show, and the pools they are drawn from.
	/// </summary>
	[ProtoContract]
	public class PBDailySnap
	{
		/// <summary>
		/// Unix time (seconds) the current challenge ends.
		/// </summary>
		[ProtoMember(1)]
		public double EndTime { get; set; }
		[ProtoMember(2)]
		public bool Ended { get; set; }
		[ProtoMember(3)]
		public int TimesCompleted { get; set; }
		[ProtoMember(4)]
		public int PlayerLevel { get; set; }
		[ProtoMember(5)]
		public string Keyword { get; set; }
		[ProtoMember(6)]
		public string WeightsConfigUid { get; set; }
		[ProtoMember(7)]
		public List<PBDailySnapSil> CurrentSils { get; set; }
		[ProtoMember(8)]
		public List<PBDailySnapSil> SilsAvailable { get; set; }
		[ProtoMember(9)]
		public List<PBDailySnapSil> SilsUsed { get; set; }
		[ProtoMember(10)]
		public PBDailySnapPrize Prize { get; set; }
	}

	/// <summary>
	/// One album slot to photograph, with the keyword letter it reveals.
	/// </summary>
	[ProtoContract]
	public class PBDailySnapSil
	{
		[ProtoMember(1)]
		public string ExhibitUid { get; set; }
		[ProtoMember(2)]
		public string AnimalUid { get; set; }
		[ProtoMember(3)]
		public int SlotIndex { get; set; }
		[ProtoMember(4)]
		public char KeywordLetter { get; set; }
		[ProtoMember(5)]
		public bool Unveiled { get; set; }
		[ProtoMember(6)]
		public PBPicture Picture { get; set; }
	}

	/// <summary>
	/// Type is a currency name.
	/// </summary>
	[ProtoContract]
	public class PBDailySnapPrize
	{
		[ProtoMember(1)]
		public string Type { get; set; }
		[ProtoMember(2)]
		public int Amount { get; set; }
	}
}
