/*
 * Wraps a protobuf-generated player record so game code reads and writes saved player state
 * through properties that pass straight through to it. SetProtoBufObject must run first: it stores
 * the record, fills each null collection it checks, moves some wallet tickets, rebuilds the top
 * purchase when missing, and builds the museum, wallet, resource and objective helpers over the
 * record's own data. SetTimeManager must also run before any method that reads the current time,
 * such as the purchase, gift and ferris wheel timing methods. Purchase history, gift counters and
 * per-exhibit ferris wheel play counts are all kept in the record, so they are saved with it.
 */
using System.Collections.Generic;
using PBGame;
using UnityEngine;
using System;
using PBConfig;


public class Player : IPlayer
{
    /// <summary>
    /// Used by CleanShownDialogs and every timestamp-based method; it stays null until
    /// SetTimeManager is called.
    /// </summary>
    private ITimeManager timeManager;
    /// <summary>
    /// Backing record for nearly every property; it is null until SetProtoBufObject runs, so
    /// reading those properties earlier throws NullReferenceException.
    /// </summary>
    private PBGame.PBPlayer playerDO;
    private IMuseum museum;
    private IWalletManager wallet;
    private IResourceManager vault;

    public Player()
    {
    }

    /// <summary>
    /// Must be the first call after construction. Null collections are replaced with empty ones so
    /// later code can add to them without null checks, and the helpers are created over the
    /// record's own objects, so their changes land in the record.
    /// </summary>
    public void SetProtoBufObject(PBGame.PBPlayer player)
    {
        playerDO = player;
        museum = new Museum();
        // The museum helper wraps the record's Museum sub-object;
        // IncFerrisWheelPlayTimesByMuseumLevel later reads its exhibit keys.
        museum.SetProtoBufObject(player.Museum);

        if (playerDO.CompletedAchievements == null) playerDO.CompletedAchievements = new List<string>();
        if (playerDO.Favorites == null) playerDO.Favorites = new List<string>();
        if (playerDO.FBFriends == null) playerDO.FBFriends = new List<string>();
        if (playerDO.FBFriendsData == null) playerDO.FBFriendsData = new Dictionary<string, PBGame.PBFBFriendsData>();

        // A wallet that has no "tickets_gen" entry gets a one-time move of tickets from the earned
        // "tickets" amount into "tickets_gen"; once "tickets_gen" exists the move is skipped on
        // later loads, and a null wallet skips it too.
        bool ticketFixNeeded = player.Wallet != null && !player.Wallet.ContainsKey("tickets_gen");
        wallet = new WalletManager(player.Wallet);
        if (ticketFixNeeded)
        {
            long ticketsHeld = wallet.GetAmount("tickets");
            // Caps the move at three: holding 5 moves 3 and lowers earned tickets by 3, while
            // holding 2 moves both.
            long ticketsMoved = ticketsHeld > 3 ? 3 : ticketsHeld;
            // Reads the stored currency entry directly so the new earned value is computed from
            // its Earned field.
            PBGame.PBWalletCurrency ticketCurrency = player.Wallet["tickets"];
            wallet.SetEarnedAmount("tickets", ticketCurrency.Earned - ticketsMoved);
            wallet.IncEarnedAmount("tickets_gen", ticketsMoved);
        }

        if (player.Resources == null) player.Resources = new Dictionary<string, PBGame.PBResource>();
        // The map is created before the manager so ResourceManager wraps the record's own
        // dictionary.
        vault = new ResourceManager(player.Resources);

		if (player.DialogsShown == null) player.DialogsShown = new Dictionary<string, int>();
		if (player.Cameras == null) player.Cameras = new Dictionary<string, PBGame.PBCamera>();
        if (player.Album == null) player.Album = new List<PBGame.PBPicture>();
		if (player.Inventory == null) player.Inventory = new Dictionary<string, int>();
		if (player.LocalNotifications == null) player.LocalNotifications = new Dictionary<int, PBGame.PBLocalNotification>();
		if (playerDO.CompletedQuests == null) playerDO.CompletedQuests = new List<string>();
        if (playerDO.ObjectivesInProgress == null) playerDO.ObjectivesInProgress = new Dictionary<string, PBGame.PBObjectiveProgress>();

        // An empty history is created only when none exists; an existing history with no stored
        // top purchase gets MaxIAPBought and MaxIAPUSD rebuilt from its records.
        if (playerDO.IAPHistory == null)
        {
            playerDO.IAPHistory = new List<PBGame.PBIAPRecord>();
        }
        else if (playerDO.MaxIAPBought == null)
        {
            playerDO.MaxIAPBought = string.Empty;
            // Strict greater-than keeps the earliest of equal prices, and the scan starts from the
            // stored MaxIAPUSD: with prices 2, 5, 5 and a stored 0, MaxIAPBought becomes the Uid
            // of the first 5 record. If no record beats the stored value, MaxIAPBought stays
            // empty.
            foreach (PBGame.PBIAPRecord record in playerDO.IAPHistory)
            {
                if(record.PriceUSD > playerDO.MaxIAPUSD)
                {
                    playerDO.MaxIAPBought = record.Uid;
                    playerDO.MaxIAPUSD = record.PriceUSD;
                }
            }
        }

        if (playerDO.ExpiredQuests == null) playerDO.ExpiredQuests = new List<string>();

        // Session counts live only in memory, not in the record, so each load starts them empty.
        DialogsShownSession = new Dictionary<string, int>();

        // Built after ObjectivesInProgress is filled in above, so the helper wraps a non-null
        // dictionary.
        ObjectivesProgress = new ObjectivesProgress(playerDO.ObjectivesInProgress);

        if (playerDO.OrphanObjectivesInProgress == null) playerDO.OrphanObjectivesInProgress = new List<PBGame.PBObjectiveProgress>();
        if (playerDO.GiftsPerUser == null) playerDO.GiftsPerUser = new Dictionary<string, PBGame.PBGiftInfo>();
        if (playerDO.SocialRewardsDailyTrack == null) playerDO.SocialRewardsDailyTrack = new Dictionary<string, int>();
        if (playerDO.Promotions == null) playerDO.Promotions = new Dictionary<string, PBGame.PBPromotionInfo>();
        if (playerDO.DailySnap == null)
        {
            playerDO.DailySnap = new PBGame.PBDailySnap();
            playerDO.DailySnap.TimesCompleted = 0;
        }
        if (playerDO.FerrisWheel == null) playerDO.FerrisWheel = new PBGame.PBFerrisWheel();
        // Checked on its own because a loaded ferris wheel record may still lack its play-count
        // map.
        if (playerDO.FerrisWheel.PlaysByMuseumLevel == null) playerDO.FerrisWheel.PlaysByMuseumLevel = new Dictionary<string, int>();
        if (playerDO.Leaderboard == null) playerDO.Leaderboard = new PBLeaderboard();
        
    }

    public IMuseum Museum { get { return museum; } }

    public float Level
    {
        get
        {
            return playerDO.Level;
        }
        set
        {
            playerDO.Level = value;
        }
    }

    /// <summary>
    /// Rounds toward negative infinity before the cast: a Level of 3.7 gives 3.
    /// </summary>
    public int CurrentLevel { get { return (int)Mathf.Floor(Level); } }

	public int TutorialStep
	{
		get
		{
			return playerDO.TutorialStep;
		}
		set
		{
			playerDO.TutorialStep = value;
		}
	}

	/// <summary>
	/// Stored as a plain int in the record and cast to and from the enum, so combined flag bits
	/// round-trip unchanged.
	/// </summary>
	public Tutorial.Flags TutorialFlags
	{
		get
		{
			return (Tutorial.Flags) playerDO.TutorialFlags;
		}
		set
		{
			playerDO.TutorialFlags = (int) value;
		}
	}

	public IList<string> CompletedAchievements
	{
		get
		{
            return playerDO.CompletedAchievements;
		}
		set
		{
            playerDO.CompletedAchievements = value;
		}
	}

    public int Workers
    {
        get
        {
            return playerDO.Workers;
        }
        set
        {
            playerDO.Workers = value;
        }
    }

	public long ExtraXP
	{
		get
		{
            return playerDO.ExtraXP;
		}
		set
		{
            playerDO.ExtraXP= value;
		}
	}

	public IList<string> FBFriends
	{
		get
		{
			return playerDO.FBFriends;
		}
		set
		{
			playerDO.FBFriends = value;
		}
	}

    public IDictionary<string, PBGame.PBFBFriendsData> FBFriendsData
	{
		get
		{
			return playerDO.FBFriendsData;
		}
		set
		{
            playerDO.FBFriendsData = value;
		}
	}

    public IList<string> Favorites
    {
        get
        {
            return playerDO.Favorites;
        }
        set
        {
            playerDO.Favorites = value;
        }
    }

	public string FacebookId
	{
		get
		{
			return playerDO.FacebookId;
		}
		set
		{
			playerDO.FacebookId = value;
		}
	}

	public string FBName
	{
		get
		{
			return playerDO.FBName;
		}
		set
		{
			playerDO.FBName = value;
		}
	}

	public string FBThumbnail
	{
		get
		{
			return playerDO.FBThumbnail;
		}
		set
		{
			playerDO.FBThumbnail = value;
		}
	}

	public string GameCenterId
	{
		get
		{
			return playerDO.GameCenterId;
		}
		set
		{
			playerDO.GameCenterId = value;
		}
	}

	public string GCName
	{
		get
		{
			return playerDO.GCName;
		}
		set
		{
			playerDO.GCName = value;
		}
	}

	public string Name
	{
		get
		{
			return playerDO.Name;
		}
		set
		{
			playerDO.Name = value;
		}
	}

    public IDictionary<string, int> DialogsShown
    {
        get
        {
            return playerDO.DialogsShown;
        }
        set
        {
            playerDO.DialogsShown = value;
        }
    }

    /// <summary>
    /// Not backed by the record; it is replaced with an empty dictionary on every
    /// SetProtoBufObject.
    /// </summary>
    public IDictionary<string, int> DialogsShownSession { get; set; }

    public int DialogsShownToday
    {
        get
        {
            return playerDO.DialogsShownToday;
        }
        set
        {
            playerDO.DialogsShownToday = value;
        }
    }



    public IWalletManager Wallet { get { return wallet; } }

    public IDictionary<string, PBGame.PBAchievementProgress> InProgressAchievements
    {
        get
        {
            return playerDO.InProgressAchievements;
        }
        set
        {
            playerDO.InProgressAchievements = value;
        }
    }

    public IDictionary<string, PBGame.PBCamera> Cameras
    {
        get
        {
            return playerDO.Cameras;
        }
        set
        {
            playerDO.Cameras = value;
        }
    }

    public IDictionary<string, PBGame.PBVehicle> Vehicles
    {
        get
        {
            return playerDO.Vehicles;
        }
        set
        {
            playerDO.Vehicles = value;
        }
    }

	public void SetTimeManager(ITimeManager timeManager)
	{
		this.timeManager = timeManager;
	}

    /// <summary>
    /// Resets the daily dialog counter when the offline gap is at least one whole day. Because
    /// lastTimePlayed is derived from now, the check reduces to offlineTime of at least 86400
    /// seconds: 90000 resets, 80000 does not, with no link to calendar days.
    /// </summary>
    public void CleanShownDialogs(float offlineTime)
    {
        DateTime now = timeManager.GetCurrentDateTime();
        DateTime lastTimePlayed = now.Subtract(TimeSpan.FromSeconds((double)offlineTime));
        
        if (now.Subtract(lastTimePlayed).Days >= 1)
        {
            DialogsShownToday = 0;
        }
    }

    /// <summary>
    /// Returns the record itself, so changes made through it skip these wrappers.
    /// </summary>
    public PBGame.PBPlayer PlayerDO { get { return playerDO; } }

    public float NextTicketRemainingTime
    {
        get
        {
            return playerDO.NextTicketRemainingTime;
        }
        set
        {
            playerDO.NextTicketRemainingTime = value;
        }
    }

    public int NextTicketIndex
    {
        get
        {
            return playerDO.NextTicketIndex;
        }
        set
        {
            playerDO.NextTicketIndex = value;
        }
    }

    public IList<PBGame.PBPicture> Album 
    { 
        get 
        { 
            return PlayerDO.Album; 
        } 

        set
        {
            playerDO.Album = value;
        }
    }

    public IDictionary<string, int> Inventory
    {
        get
        {
            return PlayerDO.Inventory;
        }

        set
        {
            playerDO.Inventory = value;
        }
    }

    public IResourceManager Vault { get { return vault; } }

    // Notifications
    public IDictionary<int, PBGame.PBLocalNotification> LocalNotifications
    {
        // No setter exists, but callers can still change the returned dictionary in place.
        get
        {
            return playerDO.LocalNotifications;
        }
    }

    // Quests
    public IObjectivesProgress ObjectivesProgress { get; private set; }

    public IList<string> CompletedQuests
    {
        get
        {
            return playerDO.CompletedQuests;
        }

        set
        {
            playerDO.CompletedQuests = value;
        }
    }

    public IList<string> ExpiredQuests
    {
        get
        {
            return playerDO.ExpiredQuests;
        }

        set
        {
            playerDO.ExpiredQuests = value;
        }
    }

    public double MaxIAPUSD
    {
        get
        {
            return playerDO.MaxIAPUSD;
        }
        set
        {
            playerDO.MaxIAPUSD = value;
        }
    }

    public string MaxIAPBought
    {
        get
        {
            return playerDO.MaxIAPBought;
        }
        set
        {
            playerDO.MaxIAPBought = value;
        }
    }

    /// <summary>
    /// Appends a timestamped record, adds the price to the running total, and replaces the top
    /// purchase only on a strictly higher price, the same rule the rebuild in SetProtoBufObject
    /// uses.
    /// </summary>
    public void AddIAPRecord(string uid, double priceUSD)
    {
        PBGame.PBIAPRecord record = new PBGame.PBIAPRecord();
        record.Uid = uid;
        record.PriceUSD = priceUSD;
        record.Timestamp = timeManager.CurrentTimeStamp();

        playerDO.IAPHistory.Add(record);
        playerDO.TotalIAPUSD = playerDO.TotalIAPUSD + priceUSD;

        if (priceUSD > MaxIAPUSD)
        {
            MaxIAPUSD = priceUSD;
            MaxIAPBought = uid;
        }
    }

    /// <summary>
    /// Returns an empty string when the history has no records.
    /// </summary>
    public string GetLastIAPBought()
    {
        string uid = string.Empty;

        if (playerDO.IAPHistory.Count > 0)
        {
            PBGame.PBIAPRecord record = playerDO.IAPHistory[playerDO.IAPHistory.Count - 1];
            uid = record.Uid;
        }

        return uid;
    }

    /// <summary>
    /// Returns 0 with no history, so a zero result cannot tell an empty history from a zero-price
    /// last record.
    /// </summary>
    public double GetLastIAPPrice()
    {
        double priceUSD = 0d;

        if (playerDO.IAPHistory.Count > 0)
        {
            PBGame.PBIAPRecord record = playerDO.IAPHistory[playerDO.IAPHistory.Count - 1];
            priceUSD = record.PriceUSD;
        }

        return priceUSD;
    }

    /// <summary>
    /// Gives the time elapsed since the last purchase, in the time manager's timestamp units; 0
    /// when there is no history.
    /// </summary>
    public double GetLastTimeIAP()
    {
        double lastTimeIAP = 0d;

        if (playerDO.IAPHistory.Count > 0)
        {
            PBGame.PBIAPRecord record = playerDO.IAPHistory[playerDO.IAPHistory.Count - 1];
            lastTimeIAP = timeManager.CurrentTimeStamp() - record.Timestamp;
        }

        return lastTimeIAP;
    }

    public double TotalIAPPrice
    {
        get
        {
            return playerDO.TotalIAPUSD;
        }
    }

    public void IncSharingCounter()
    {
        playerDO.PicturesShared++;
    }

    public int PicturesShared
    {
        get
        {
            return playerDO.PicturesShared;
        }
    }

    public IList<PBGame.PBObjectiveProgress> OrphanObjectivesInProgress
    {
        get
        {
            return playerDO.OrphanObjectivesInProgress;
        }

        set
        {
            playerDO.OrphanObjectivesInProgress = value;
        }
    }
    /// <summary>
    /// Swaps in a new dictionary rather than clearing it, so any reference taken earlier keeps the
    /// old counts.
    /// </summary>
    public void ResetSocialGiftsReward()
    {
        playerDO.SocialRewardsDailyTrack = new Dictionary<string, int>();
    }

    /// <summary>
    /// TryGetValue leaves amount at 0 for a currency never recorded.
    /// </summary>
    public int GetSocialAmountLastDay(string currency)
    {
        int amount = 0;
        playerDO.SocialRewardsDailyTrack.TryGetValue(currency, out amount);

        return amount;
    }

    /// <summary>
    /// Seeds a missing currency with 0 so the += works; amounts keep adding up until
    /// ResetSocialGiftsReward.
    /// </summary>
    public void AddSocialGiftReward(string currency, int amount)
    {
        if (!playerDO.SocialRewardsDailyTrack.ContainsKey(currency))
        {
            playerDO.SocialRewardsDailyTrack[currency] = 0;
        }

        playerDO.SocialRewardsDailyTrack[currency] += amount;
    }

    /// <summary>
    /// Counts gifts per friend and stamps both the friend's entry and TimeSinceLastGiftSent with
    /// the current timestamp; that field holds an absolute time, which SecondsSinceLastGiftSent
    /// subtracts from now.
    /// </summary>
    public void AddGiftSent(string friendUid)
    {
        if (!playerDO.GiftsPerUser.ContainsKey(friendUid))
        {
            playerDO.GiftsPerUser[friendUid] = new PBGame.PBGiftInfo();
        }

        playerDO.GiftsPerUser[friendUid].Amount ++;
        playerDO.GiftsPerUser[friendUid].Time = (long)timeManager.CurrentTimeStamp();

        playerDO.TimeSinceLastGiftSent = (long) timeManager.CurrentTimeStamp();
    }

    /// <summary>
    /// A friend who was never sent a gift yields long.MaxValue, so any minimum-interval comparison
    /// treats them as long past due.
    /// </summary>
    public long GetTimeSinceLastGift(string friendUid)
    {
        long time = long.MaxValue;

        if (playerDO.GiftsPerUser.ContainsKey(friendUid))
        {
            time = (long)timeManager.CurrentTimeStamp() - playerDO.GiftsPerUser[friendUid].Time;
        }
        
        return time;
    }

    /// <summary>
    /// Measures from TimeSinceLastGiftSent, the time of the last gift to anyone as set by
    /// AddGiftSent.
    /// </summary>
    public long SecondsSinceLastGiftSent()
    {
        return (long) timeManager.CurrentTimeStamp() - playerDO.TimeSinceLastGiftSent;
    }

    public int NumGiftsAccepted
    {
        get { return playerDO.NumGiftsAccepted; }
        set { playerDO.NumGiftsAccepted = value; }
    }

    public int NumGiftsSent
    {
        get { return playerDO.NumGiftsSent; }
        set { playerDO.NumGiftsSent = value; }
    }

    public int NumGiftsThankyouSent
    {
        get { return playerDO.NumGiftsThankyouSent; }
        set { playerDO.NumGiftsThankyouSent = value; }
    }

    public long TimeSinceLastGiftSent
    {
        get { return playerDO.TimeSinceLastGiftSent; }
        set { playerDO.TimeSinceLastGiftSent = value; }
    }

    public long NumFriendRequestAccepted
    {
        get { return playerDO.NumFriendRequestAccepted; }
        set { playerDO.NumFriendRequestAccepted = value; }
    }

    public long NumFriendRequestRejected
    {
        get { return playerDO.NumFriendRequestRejected; }
        set { playerDO.NumFriendRequestRejected = value; }
    }

    public int NumFriends
    {
        get { return playerDO.NumFriends; }
        set { playerDO.NumFriends = value; }
    }

    /// <summary>
    /// Unlike the other collections, Flags is created lazily here on first read rather than in
    /// SetProtoBufObject.
    /// </summary>
    public IDictionary<string, string> Flags
    {
        get
        {
            if(playerDO.Flags == null)
            {
                playerDO.Flags = new Dictionary<string, string>();
            }

            return playerDO.Flags;
        }

        set
        {
            playerDO.Flags = value;
        }
    }

    public IDictionary<string, PBGame.PBPromotionInfo> Promotions
	{
		get 
		{
            return playerDO.Promotions;
		}

		set
		{
            playerDO.Promotions = value;
		}
	}

    public PBGame.PBDailySnap DailySnap
    {
        get
        {
            return playerDO.DailySnap;
        }

        set
        {
            playerDO.DailySnap = value;
        }
    }

    public PBGame.PBFerrisWheel FerrisWheel
    {
        get
        {
            return playerDO.FerrisWheel;
        }

        set
        {
            playerDO.FerrisWheel = value;
        }
    }

    /// <summary>
    /// Returns 0 for an exhibit with no recorded plays.
    /// </summary>
    public int FerrisWheelPlaysByMuseum(string exhibitUid)
    {
        int count = 0;

        playerDO.FerrisWheel.PlaysByMuseumLevel.TryGetValue(exhibitUid, out count);

        return count;
    }
    
    /// <summary>
    /// Adds one play to every exhibit key the museum holds. TryGetValue sets playTimes to 0 for a
    /// missing key, replacing the -1, so a new exhibit ends at 1 and one at 4 ends at 5.
    /// </summary>
    public void IncFerrisWheelPlayTimesByMuseumLevel()
    {
        ICollection<string> museums = museum.ExhibitsData.Keys;

        foreach(string m in museums)
        {
            int playTimes = -1;
            playerDO.FerrisWheel.PlaysByMuseumLevel.TryGetValue(m, out playTimes);
            playTimes++;
            playerDO.FerrisWheel.PlaysByMuseumLevel[m] = playTimes;
        }
        
    }

    /// <summary>
    /// Only zeroes existing entries; an unknown exhibit is not added.
    /// </summary>
    public void ResetFerrisWheelPlayTimesByMuseumLevel(string exhibitUid)
    {
        if(playerDO.FerrisWheel.PlaysByMuseumLevel.ContainsKey(exhibitUid))
        {
            playerDO.FerrisWheel.PlaysByMuseumLevel[exhibitUid] = 0;
        }
    }

    /// <summary>
    /// Measured from FerrisWheel.LastTimePlayed, which this class reads but never sets.
    /// </summary>
    public long SecondsSinceLastFerrisWheel()
    {
        return (long)timeManager.CurrentTimeStamp() - playerDO.FerrisWheel.LastTimePlayed;
    }

    public PBGame.PBLeaderboard Leaderboard
    {
        get
        {
            return playerDO.Leaderboard;
        }

        set
        {
            playerDO.Leaderboard = value;
        }
    }
}
