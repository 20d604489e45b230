using System;
using ProtoBuf;
using System.Collections.Generic;

namespace PBGame
{
	/// <summary>
	/// The player's save, the root that PBHelper encodes. Field numbers in every PBGame contract
	/// run 1, 2, 3... in the order the members are declared; they are the stored layout, so a new
	/// member takes the next free number and an existing one never changes its number or type.
	/// Members typed as interfaces are the ones that IPlayer hands out and takes back as such.
	/// </summary>
	[ProtoContract]
	public class PBPlayer
	{
		[ProtoMember(1)]
		public PBMuseum Museum { get; set; }
		[ProtoMember(2)]
		public float Level { get; set; }
		[ProtoMember(3)]
		public int TutorialStep { get; set; }
		[ProtoMember(4)]
		public int TutorialFlags { get; set; }
		/// <summary>
		/// Created empty: WalletManager writes its currencies into it at once.
		/// </summary>
		[ProtoMember(5)]
		public Dictionary<string, PBWalletCurrency> Wallet { get; set; } = new Dictionary<string, PBWalletCurrency>();
		[ProtoMember(6)]
		public Dictionary<string, PBResource> Resources { get; set; }
		[ProtoMember(7)]
		public IList<string> CompletedAchievements { get; set; }
		[ProtoMember(8)]
		public IDictionary<string, PBAchievementProgress> InProgressAchievements { get; set; }
		[ProtoMember(9)]
		public int Workers { get; set; }
		[ProtoMember(10)]
		public long ExtraXP { get; set; }
		[ProtoMember(11)]
		public IList<string> FBFriends { get; set; }
		[ProtoMember(12)]
		public IDictionary<string, PBFBFriendsData> FBFriendsData { get; set; }
		[ProtoMember(13)]
		public IList<string> Favorites { get; set; }
		[ProtoMember(14)]
		public string FacebookId { get; set; }
		[ProtoMember(15)]
		public string FBName { get; set; }
		[ProtoMember(16)]
		public string FBThumbnail { get; set; }
		[ProtoMember(17)]
		public string GameCenterId { get; set; }
		[ProtoMember(18)]
		public string GCName { get; set; }
		[ProtoMember(19)]
		public string Name { get; set; }
		[ProtoMember(20)]
		public IDictionary<string, int> DialogsShown { get; set; }
		[ProtoMember(21)]
		public int DialogsShownToday { get; set; }
		[ProtoMember(22)]
		public IDictionary<string, PBCamera> Cameras { get; set; }
		[ProtoMember(23)]
		public IDictionary<string, PBVehicle> Vehicles { get; set; }
		[ProtoMember(24)]
		public int PicturesShared { get; set; }
		[ProtoMember(25)]
		public float NextTicketRemainingTime { get; set; }
		[ProtoMember(26)]
		public int NextTicketIndex { get; set; }
		[ProtoMember(27)]
		public IList<PBPicture> Album { get; set; }
		[ProtoMember(28)]
		public IDictionary<string, int> Inventory { get; set; }
		/// <summary>
		/// Keyed by the int value of NotificationType.
		/// </summary>
		[ProtoMember(29)]
		public IDictionary<int, PBLocalNotification> LocalNotifications { get; set; }
		[ProtoMember(30)]
		public Dictionary<string, PBObjectiveProgress> ObjectivesInProgress { get; set; }
		[ProtoMember(31)]
		public IList<string> CompletedQuests { get; set; }
		[ProtoMember(32)]
		public IList<string> ExpiredQuests { get; set; }
		[ProtoMember(33)]
		public List<PBIAPRecord> IAPHistory { get; set; }
		[ProtoMember(34)]
		public double TotalIAPUSD { get; set; }
		[ProtoMember(35)]
		public double MaxIAPUSD { get; set; }
		/// <summary>
		/// Null when the save predates it; Player then rebuilds it from IAPHistory.
		/// </summary>
		[ProtoMember(36)]
		public string MaxIAPBought { get; set; }
		[ProtoMember(37)]
		public IList<PBObjectiveProgress> OrphanObjectivesInProgress { get; set; }
		[ProtoMember(38)]
		public Dictionary<string, PBGiftInfo> GiftsPerUser { get; set; }
		[ProtoMember(39)]
		public Dictionary<string, int> SocialRewardsDailyTrack { get; set; }
		[ProtoMember(40)]
		public int NumGiftsAccepted { get; set; }
		[ProtoMember(41)]
		public int NumGiftsSent { get; set; }
		[ProtoMember(42)]
		public int NumGiftsThankyouSent { get; set; }
		/// <summary>
		/// Despite the name, the Unix time (seconds) of the last gift sent.
		/// </summary>
		[ProtoMember(43)]
		public long TimeSinceLastGiftSent { get; set; }
		[ProtoMember(44)]
		public long NumFriendRequestAccepted { get; set; }
		[ProtoMember(45)]
		public long NumFriendRequestRejected { get; set; }
		[ProtoMember(46)]
		public int NumFriends { get; set; }
		[ProtoMember(47)]
		public IDictionary<string, string> Flags { get; set; }
		[ProtoMember(48)]
		public IDictionary<string, PBPromotionInfo> Promotions { get; set; }
		[ProtoMember(49)]
		public PBDailySnap DailySnap { get; set; }
		[ProtoMember(50)]
		public PBFerrisWheel FerrisWheel { get; set; }
		[ProtoMember(51)]
		public PBLeaderboard Leaderboard { get; set; }
		/// <summary>
		/// Raised on every save; the local copy wins over the server's when both carry the same number.
		/// </summary>
		[ProtoMember(52)]
		public int SaveNumber { get; set; }
		/// <summary>
		/// Unix time (seconds) of the last save.
		/// </summary>
		[ProtoMember(53)]
		public double SaveTime { get; set; }
	}

	/// <summary>
	/// Balance is Earned + Bought - Spent (WalletManager).
	/// </summary>
	[ProtoContract]
	public class PBWalletCurrency
	{
		[ProtoMember(1)]
		public long Earned { get; set; }
		[ProtoMember(2)]
		public long Bought { get; set; }
		[ProtoMember(3)]
		public long Spent { get; set; }
	}

	/// <summary>
	/// Balance is Earned + Bought - Spent (ResourceManager).
	/// </summary>
	[ProtoContract]
	public class PBResource
	{
		[ProtoMember(1)]
		public long Earned { get; set; }
		[ProtoMember(2)]
		public long Bought { get; set; }
		[ProtoMember(3)]
		public long Spent { get; set; }
	}

	/// <summary>
	/// Upgrade levels of one owned camera.
	/// </summary>
	[ProtoContract]
	public class PBCamera
	{
		[ProtoMember(1)]
		public int Zoom { get; set; }
		[ProtoMember(2)]
		public int Stability { get; set; }
		[ProtoMember(3)]
		public int Capacity { get; set; }
	}

	[ProtoContract]
	public class PBVehicle
	{
		[ProtoMember(1)]
		public int Engine { get; set; }
	}

	/// <summary>
	/// A picture the player kept. Slot is CollectionManager.NO_SLOT (-1) while it fills no album slot.
	/// </summary>
	[ProtoContract]
	public class PBPicture
	{
		[ProtoMember(1)]
		public string Filename { get; set; }
		[ProtoMember(2)]
		public string ExhibitUid { get; set; }
		/// <summary>
		/// The uid of the level the picture was taken in.
		/// </summary>
		[ProtoMember(3)]
		public string Level { get; set; }
		[ProtoMember(4)]
		public string MainAnimal { get; set; }
		[ProtoMember(5)]
		public List<string> Animals { get; set; }
		/// <summary>
		/// Score parts by key, read without a null check, so it starts empty.
		/// </summary>
		[ProtoMember(6)]
		public IDictionary<string, float> Score { get; set; } = new Dictionary<string, float>();
		[ProtoMember(7)]
		public float AverageScore { get; set; }
		[ProtoMember(8)]
		public int TotalScore { get; set; }
		[ProtoMember(9)]
		public int Slot { get; set; }
		[ProtoMember(10)]
		public bool Persist { get; set; }
		[ProtoMember(11)]
		public bool Uploaded { get; set; }
	}

	[ProtoContract]
	public class PBIAPRecord
	{
		[ProtoMember(1)]
		public string Uid { get; set; }
		[ProtoMember(2)]
		public double PriceUSD { get; set; }
		/// <summary>
		/// Unix time (seconds) of the purchase.
		/// </summary>
		[ProtoMember(3)]
		public double Timestamp { get; set; }
	}

	/// <summary>
	/// Gifts sent to one friend: how many, and the Unix time (seconds) of the last one.
	/// </summary>
	[ProtoContract]
	public class PBGiftInfo
	{
		[ProtoMember(1)]
		public int Amount { get; set; }
		[ProtoMember(2)]
		public long Time { get; set; }
	}

	/// <summary>
	/// Unix time (seconds) a promotion was first shown.
	/// </summary>
	[ProtoContract]
	public class PBPromotionInfo
	{
		[ProtoMember(1)]
		public double Start { get; set; }
	}

	[ProtoContract]
	public class PBFBFriendsData
	{
		[ProtoMember(1)]
		public string Id { get; set; }
		[ProtoMember(2)]
		public string Name { get; set; }
		[ProtoMember(3)]
		public string Thumbnail { get; set; }
	}

	[ProtoContract]
	public class PBLeaderboard
	{
		[ProtoMember(1)]
		public int LastPositionInGlobal { get; set; }
		[ProtoMember(2)]
		public int LastPositionInFriends { get; set; }
	}

	/// <summary>
	/// One pending local notification; Time counts down in seconds.
	/// </summary>
	[ProtoContract]
	public class PBLocalNotification
	{
		[ProtoMember(1)]
		public string NotificationId { get; set; }
		[ProtoMember(2)]
		public int NotificationType { get; set; }
		[ProtoMember(3)]
		public float Time { get; set; }
		[ProtoMember(4)]
		public string Message { get; set; }
		[ProtoMember(5)]
		public Dictionary<string, string> UserInfo { get; set; }
	}

	/// <summary>
	/// Progress of one quest or achievement objective; Type is a PlayerObjectiveType, State an
	/// ObjectiveState, CreatedAt a Unix time (seconds) and Duration seconds.
	/// </summary>
	[ProtoContract]
	public class PBObjectiveProgress
	{
		[ProtoMember(1)]
		public string Uid { get; set; }
		[ProtoMember(2)]
		public string ParentUid { get; set; }
		[ProtoMember(3)]
		public int Type { get; set; }
		[ProtoMember(4)]
		public int State { get; set; }
		[ProtoMember(5)]
		public float Accumulator { get; set; }
		[ProtoMember(6)]
		public int Duration { get; set; }
		[ProtoMember(7)]
		public double CreatedAt { get; set; }
	}

	/// <summary>
	/// The older achievement record, read once to migrate into PBObjectiveProgress.
	/// </summary>
	[ProtoContract]
	public class PBAchievementProgress
	{
		[ProtoMember(1)]
		public Dictionary<string, PBAchievementObjectiveProgress> Objectives { get; set; } = new Dictionary<string, PBAchievementObjectiveProgress>();
	}

	[ProtoContract]
	public class PBAchievementObjectiveProgress
	{
		[ProtoMember(1)]
		public string Uid { get; set; }
		[ProtoMember(2)]
		public int State { get; set; }
		[ProtoMember(3)]
		public float Accumulator { get; set; }
	}

	[ProtoContract]
	public class PBFerrisWheel
	{
		[ProtoMember(1)]
		public int RandomSeed { get; set; }
		[ProtoMember(2)]
		public int NumTimesDisplayed { get; set; }
		[ProtoMember(3)]
		public int NumTimesDisplayedWeekly { get; set; }
		[ProtoMember(4)]
		public int NumTimesPlayed { get; set; }
		[ProtoMember(5)]
		public int ReSpinTries { get; set; }
		[ProtoMember(6)]
		public int CurrentReSpinTry { get; set; }
		/// <summary>
		/// Unix time (seconds) of the last spin.
		/// </summary>
		[ProtoMember(7)]
		public long LastTimePlayed { get; set; }
		[ProtoMember(8)]
		public Dictionary<string, int> PlaysByMuseumLevel { get; set; }
	}
}
