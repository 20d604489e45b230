/*
 * Declares the player profile contract: tutorial progress, level and extra XP, museum, wallet,
 * achievements, social identities and friend data, shown dialogs, cameras, vehicles, album,
 * inventory, objectives, quests, IAP records and gift counters. It also carries feature data for
 * daily snap, ferris wheel and leaderboard. The methods record purchases, shares and gifts, clean
 * shown dialogs given an offline time, and count ferris wheel plays per exhibit. SetTimeManager
 * hands the player an ITimeManager.
 */
using System.Collections.Generic;
using PBGame;
using PBConfigState = PBConfigSerializer;

public interface IPlayer
{
	Tutorial.Flags TutorialFlags { get; set; }
	int TutorialStep { get; set; }

	float Level { get; set; }

	IMuseum Museum { get; }

	int CurrentLevel { get; }

	IWalletManager Wallet { get; }
	IList<string> CompletedAchievements { get; set; }
	IDictionary<string, PBAchievementProgress> InProgressAchievements { get; set; }

	int Workers { get; set; }
	long ExtraXP { get; set; }
	IList<string> FBFriends { get; set; }
	IDictionary<string, PBFBFriendsData> FBFriendsData { get; set; }
	IList<string> Favorites { get; set; }
	string FacebookId { get; set; }
	string FBName { get; set; }
	string FBThumbnail { get; set; }
	string GameCenterId { get; set; }
	string GCName { get; set; }
	string Name { get; set; }
	IDictionary<string, int> DialogsShown { get; set; }
	int DialogsShownToday { get; set; }
	IDictionary<string, PBCamera> Cameras { get; }
	IDictionary<string, PBVehicle> Vehicles { get; }
	PBPlayer PlayerDO { get; }
	int PicturesShared { get; }
	float NextTicketRemainingTime { get; set; }
	IList<PBPicture> Album { get; set; }
	IDictionary<string, int> Inventory { get; set; }
	IResourceManager Vault { get; }
	IDictionary<int, PBLocalNotification> LocalNotifications { get; }
	IDictionary<string, int> DialogsShownSession { get; set; }
	int NextTicketIndex { get; set; }
	IObjectivesProgress ObjectivesProgress { get; }
	IList<string> CompletedQuests { get; set; }
	double TotalIAPPrice { get; }
	IList<string> ExpiredQuests { get; set; }
	double MaxIAPUSD { get; set; }
	string MaxIAPBought { get; set; }

	int NumGiftsAccepted { get; set; }
	int NumGiftsSent { get; set; }
	int NumGiftsThankyouSent { get; set; }
	long TimeSinceLastGiftSent { get; set; }
	long NumFriendRequestAccepted { get; set; }
	long NumFriendRequestRejected { get; set; }

	int NumFriends { get; set; }
	IDictionary<string, string> Flags { get; set; }
	IDictionary<string, PBPromotionInfo> Promotions { get; set; }
	PBDailySnap DailySnap { get; set; }
	PBFerrisWheel FerrisWheel { get; set; }
	PBLeaderboard Leaderboard { get; set; }

	void SetTimeManager (ITimeManager timeManager);
	void CleanShownDialogs (float offlineTime);
	/// <summary>
	/// Takes an IAP uid with a USD price as a double, the same type as TotalIAPPrice, MaxIAPUSD and
	/// the GetLastIAPPrice and GetLastTimeIAP getters.
	/// </summary>
	void AddIAPRecord (string uid, double priceUSD);
	string GetLastIAPBought ();
	double GetLastIAPPrice ();
	double GetLastTimeIAP ();
	void IncSharingCounter ();
	IList<PBObjectiveProgress> OrphanObjectivesInProgress { get; set; }
	void ResetSocialGiftsReward ();
	int GetSocialAmountLastDay (string currency);
	void AddSocialGiftReward (string currency, int amount);
	/// <summary>
	/// Gift timing exists per friend uid through GetTimeSinceLastGift and overall through
	/// TimeSinceLastGiftSent and SecondsSinceLastGiftSent, all as long.
	/// </summary>
	void AddGiftSent (string friendUid);
	long GetTimeSinceLastGift (string friendUid);
	long SecondsSinceLastGiftSent ();

	/// <summary>
	/// The increment takes no exhibit uid, unlike the reset and FerrisWheelPlaysByMuseum, which are
	/// keyed by one.
	/// </summary>
	void IncFerrisWheelPlayTimesByMuseumLevel ();
	void ResetFerrisWheelPlayTimesByMuseumLevel (string exhibitUid);

	int FerrisWheelPlaysByMuseum (string exhibitUid);
}
