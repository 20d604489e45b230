/*
 * Protobuf-net contracts for the museum part of a player's save. PBMuseum is the root and nests
 * stats, buildings, the bank, per-exhibit data, islands, albums and shuffle bags. Each member is
 * stored under the number in its ProtoMember attribute. The classes have no logic: they are
 * property bags that the serializer fills and writes by field number, and game code reads and
 * changes them through their properties.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBGame
{
	/// <summary>
	/// The player's museum; Museum.SetProtoBufObject fills in the collections a save leaves empty.
	/// </summary>
	[ProtoContract]
	public class PBMuseum
	{
		/// <summary>
		/// The field numbers are the stored layout. If a member is renumbered, older saves put its
		/// value in another member or skip it. If a member's type changes, older saves may fail to
		/// read.
		/// </summary>
		[ProtoMember(1)]
		public long Value { get; set; }
		[ProtoMember(2)]
		public PBMuseumStat Stats { get; set; }
		[ProtoMember(3)]
		public IList<PBBuilding> Buildings { get; set; }
		[ProtoMember(4)]
		public PBLobby Lobby { get; set; }
		[ProtoMember(5)]
		public PBBank Bank { get; set; }
		[ProtoMember(6)]
		public PBExplorerBuilding ExplorerBuilding { get; set; }
		[ProtoMember(7)]
		public IDictionary<string, PBExhibitData> ExhibitsData { get; set; }
		/// <summary>
		/// This date is a DateTime, unlike the double Unix-second times elsewhere in the save. The
		/// serializer model keeps DateTime.Kind, so a UTC date reads back as UTC.
		/// </summary>
		[ProtoMember(8)]
		public DateTime LastDecoPurchaseDate { get; set; }
		[ProtoMember(9)]
		public Dictionary<string, PBIsland> Islands { get; set; }
		[ProtoMember(10)]
		public List<string> UnlockedIslands { get; set; }
		[ProtoMember(11)]
		public Dictionary<string, bool> MiniLevelsUnlocked { get; set; }
		[ProtoMember(12)]
		public List<PBGift> Gifts { get; set; }
		[ProtoMember(13)]
		public Dictionary<string, PBCollection> Collections { get; set; }
		[ProtoMember(14)]
		public Dictionary<string, int> NumPicturesPerAnimal { get; set; }
		[ProtoMember(15)]
		public PBWorldDrops WorldDrops { get; set; }
		[ProtoMember(16)]
		public int TotalNumberOfPlays { get; set; }
		/// <summary>
		/// This bag is for the whole museum. The per-level bags are kept in the member below.
		/// </summary>
		[ProtoMember(17)]
		public IList<int> TourShuffleBag { get; set; }
		/// <summary>
		/// The bags are keyed by string. Each value wraps its list in a PBLevelShuffleBag rather
		/// than holding a bare list.
		/// </summary>
		[ProtoMember(18)]
		public Dictionary<string, PBLevelShuffleBag> LevelTourShuffleBag { get; set; }
	}

	[ProtoContract]
	public class PBMuseumStat
	{
		[ProtoMember(1)]
		public int PicturesTaken { get; set; }
		[ProtoMember(2)]
		public int PicturesStored { get; set; }
		[ProtoMember(3)]
		public int PicturesSold { get; set; }
		[ProtoMember(4)]
		public int FriendsInvited { get; set; }
		[ProtoMember(5)]
		public int CoinsSpentDecorations { get; set; }
		[ProtoMember(6)]
		public int NumberOfRollPacksPurchased { get; set; }
		[ProtoMember(7)]
		public int NumberOfTimesAlbumWasOpened { get; set; }
		[ProtoMember(8)]
		public Dictionary<string, int> NumberOfTimesAlbumWasOpenedByLevel { get; set; }
	}

	/// <summary>
	/// This class has no members. A non-null Lobby is therefore written as an empty nested message,
	/// and reading one gives back an empty object.
	/// </summary>
	[ProtoContract]
	public class PBLobby
	{
	}

	/// <summary>
	/// The bank building's loans. The Last* dates feed Util.HoursSince.
	/// </summary>
	[ProtoContract]
	public class PBBank
	{
		[ProtoMember(1)]
		public string Uid { get; set; }
		[ProtoMember(2)]
		public int UpgradeLevel { get; set; }
		[ProtoMember(3)]
		public double Debt_1 { get; set; }
		[ProtoMember(4)]
		public double Debt_2 { get; set; }
		[ProtoMember(5)]
		public double PayedDebt_1 { get; set; }
		[ProtoMember(6)]
		public double PayedDebt_2 { get; set; }
		/// <summary>
		/// The three dates are DateTime values, so they go through the same Kind-preserving
		/// handling as LastDecoPurchaseDate.
		/// </summary>
		[ProtoMember(7)]
		public DateTime LastPayment { get; set; }
		[ProtoMember(8)]
		public DateTime LastApprovedLoan { get; set; }
		[ProtoMember(9)]
		public DateTime LastRejectedLoan { get; set; }
	}

	/// <summary>
	/// Per exhibit: its level, plays and the items bought in its gift shop.
	/// </summary>
	[ProtoContract]
	public class PBExhibitData
	{
		[ProtoMember(1)]
		public int CurrentLevel { get; set; }
		[ProtoMember(2)]
		public int NumberOfPlays { get; set; }
		[ProtoMember(3)]
		public int TotalPicSlots { get; set; }
		[ProtoMember(4)]
		public int UsedPicSlots { get; set; }
		/// <summary>
		/// The keys are strings, so any level identifier is stored as text, not as an int.
		/// </summary>
		[ProtoMember(5)]
		public Dictionary<string, int> NumberOfPlaysPerLevel { get; set; }
		[ProtoMember(6)]
		public Dictionary<string, int> MaxTourOnLevel { get; set; }
		[ProtoMember(7)]
		public List<string> GiftShopItems { get; set; }
		[ProtoMember(8)]
		public List<string> Artifacts { get; set; }
	}

	/// <summary>
	/// Status is an IslandStatus; WorkStartTime the Unix time (seconds) the unlock began.
	/// </summary>
	[ProtoContract]
	public class PBIsland
	{
		/// <summary>
		/// Status is stored as a plain int, so the save holds the numeric value of the status.
		/// </summary>
		[ProtoMember(1)]
		public int Status { get; set; }
		[ProtoMember(2)]
		public double WorkStartTime { get; set; }
	}

	[ProtoContract]
	public class PBLevelShuffleBag
	{
		[ProtoMember(1)]
		public List<int> TourShuffleBag { get; set; }
	}

	/// <summary>
	/// The album of one exhibit, by animal uid.
	/// </summary>
	[ProtoContract]
	public class PBCollection
	{
		[ProtoMember(1)]
		public Dictionary<string, PBAnimalCollection> CollectionData { get; set; }
		/// <summary>
		/// TotalScore is a float total kept next to the per-animal pages; nothing in these
		/// contracts recomputes it.
		/// </summary>
		[ProtoMember(2)]
		public float TotalScore { get; set; }
	}

	/// <summary>
	/// One animal's album page; State is an AnimalCollectionState, Slots are keyed by slot index.
	/// </summary>
	[ProtoContract]
	public class PBAnimalCollection
	{
		[ProtoMember(1)]
		public string AnimalUid { get; set; }
		[ProtoMember(2)]
		public int State { get; set; }
		[ProtoMember(3)]
		public int UsedSlots { get; set; }
		/// <summary>
		/// Slots are keyed by an int slot index rather than held in a list, so the keys need not be
		/// contiguous.
		/// </summary>
		[ProtoMember(4)]
		public Dictionary<int, PBCollectionSlot> Slots { get; set; }
	}

	/// <summary>
	/// State is an AnimalCollectionSlotState; Mastery goes from 0 to 3.
	/// </summary>
	[ProtoContract]
	public class PBCollectionSlot
	{
		[ProtoMember(1)]
		public int State { get; set; }
		[ProtoMember(2)]
		public int Mastery { get; set; }
		[ProtoMember(3)]
		public PBPicture Picture { get; set; }
		/// <summary>
		/// Each slot can hold two full nested pictures. Both are stored completely, including each
		/// picture's Score dictionary.
		/// </summary>
		[ProtoMember(4)]
		public PBPicture PreviousPicture { get; set; }
	}
}
