using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using PBGame;
using PBConfig;
using UnityEngine;
using Inbox = MinoVo.Social.Inbox;
using User = MinoVo.Social.User;
using Error = MinoVo.Social.Error;

/// <summary>
/// Handles the receiving and sending of gifts
/// </summary>
public class SocialGiftManager : ISocialGiftManager, ISocialGiftManagerPredicates
{
    /**
     * Public Events
     */
    public event GiftsLoaded OnGiftsLoaded;

    /**
     * Private
     */
    private IPlayer                     player;
    
    private IDictionary                 giftRewardConfigs;
    private SocialConfig                socialConfig;
    private SocialGiftRewardConfig      defaultConfig;

    private List<MinoVo.Social.Inbox.Gift>  giftsReceived;

    private ITimeManager                timeManager;
    private IMuseum                     museum;

    PlayerObjectivesManager             playerObjectivesManager;
    IBuildingState                      exhibitState;
    int                                 unopenedGifts;
    
    /// <summary>
    /// Day of year of the last daily reset, kept in PlayerPrefs. The default 0 never matches
    /// DayOfYear (1 to 366), so the first run always resets.
    /// </summary>
    static int ShownDay
    {
        get { return PlayerPrefs.GetInt("SocialGift/Day", 0); }
        set { PlayerPrefs.SetInt("SocialGift/Day", value); }
    }

    public List<MinoVo.Social.Inbox.Gift> Gifts
    {
        get { return giftsReceived; }
    }

    /**
     * Constructors
     */
    public SocialGiftManager(IConfig config, IPlayer player,
        ITimeManager timeManager, PlayerObjectivesManager playerObjectivesManager )
    {
        this.timeManager = timeManager;
        this.player = player;
        this.museum = player.Museum;
        this.giftRewardConfigs = config.Get<SocialGiftRewardConfig>();
        this.socialConfig = config.Get<SocialConfig>()["Social"] as SocialConfig;
        this.playerObjectivesManager = playerObjectivesManager;

        // The "default" entry must exist. It is skipped in level-based selection and used as the
        // fallback once a daily limit is exceeded.
        defaultConfig = giftRewardConfigs["default"] as SocialGiftRewardConfig;

        giftsReceived = null;

        // Starts from gift drops already saved in the museum; each inbox load adds more.
        if (museum.WorldDrops != null && museum.WorldDrops.Drops != null)
        {
            foreach (PBWorldDrop drop in museum.WorldDrops.Drops)
            {
                if (drop.Type == (int)PBWorldDrop.DropType.Gift)
                    unopenedGifts++;
            }
        }
    }

    public void Init()
    {
        // GetGiftReward reads this state, so Init must run before any gift is accepted.
        exhibitState = GeneralManager.Instance.BuildingManager.GetBuildingState("DinoExhibit");

        // first try to get the Gifts
        Inbox.GetInboxItems(
            Inbox.InboxItem.Type.Gift,
            this.OnGiftsLoadedFromSocial,
            this.OnGiftsFailed
        );

        // Runs right after the inbox request is issued and does not depend on its result.
        ResetGiftRewardIfDayChanged();
    }

    public int GiftsUnopened()
    {
        return unopenedGifts;
    }

    public bool HasGifts()
    {
        return unopenedGifts > 0;
    }

    public bool HasNewGifts()
    {
        return this.giftsReceived != null
            && giftsReceived.Count > 0;
    }

    public bool CanSendGiftTo(string friendUid)
    {
        long time = player.GetTimeSinceLastGift(friendUid);

        // Strictly greater than the cooldown, in the same units as GetTimeSinceLastGift.
        return time > socialConfig.CooldownTimeGifts;
    }

    public float GetGiftCooldownPercent(string friendUid)
    {
        long time = player.GetTimeSinceLastGift(friendUid);
        // Not clamped: with cooldown 3600, 1800 gives 0.5 and 7200 gives 2.
        float percent = ((time * 1f) / socialConfig.CooldownTimeGifts);

        return percent;
    }

    public int GetCooldownRemainingTime(string friendUid)
    {
        long time = player.GetTimeSinceLastGift(friendUid);
        // Goes negative once the cooldown has passed. Convert.ToInt32 throws OverflowException
        // outside the int range.
        return Convert.ToInt32(socialConfig.CooldownTimeGifts - time);
    }

    public List<string> GetThankYouAllFriends()
    {
        List<string> gifts = new List<string>();
        
        // One entry per gift drop, so a friend who sent several gifts appears several times. Each
        // drop must have a "from" entry.
        if (museum.WorldDrops == null || museum.WorldDrops.Drops == null)
            return gifts;

        foreach( PBWorldDrop drop in museum.WorldDrops.Drops )
        {
            if (drop.Type != (int)PBWorldDrop.DropType.Gift)
                continue;

            gifts.Add(drop.Data["from"]);
        }

        return gifts;
    }

    /**
     * Public Methods
     */

    // simple way to pass the friend through
    public void SendGift( User friend )
    {
        SendGift(friend.playFabId);
    }

    // sends a thank you gift from a list of given friends
    public void SendThankYouGift(string friendUid)
    {
        // Counted apart from NumGiftsSent and tracked as a different objective. It still goes into
        // the sent history, so the cooldown applies.
        player.NumGiftsThankyouSent++;

        // get the gift to send to our friends.
        Inbox.Gift gift = CreateGift();

        // send the gift
        Inbox.SendGift(friendUid, gift, null, null);

        // add to the history (if required)
        player.AddGiftSent(friendUid);

        // track progress
        playerObjectivesManager.TrackProgress(ObjectiveMessages.SOCIAL_THANKS_SENT, 1);
    }

    /**
     * Copies the local gift to the destination server, thus effectively sending it
     * to the target.
     */
    public void SendGift( string friendUid )
    {
        // get the gift to send to our friends.
        Inbox.Gift gift = CreateGift();
        
        // send the gift
        Inbox.SendGift( friendUid, gift, null, null );

        // add to the history (if required)
        player.AddGiftSent( friendUid );
        player.NumGiftsSent++;

        // track progress
        playerObjectivesManager.TrackProgress(ObjectiveMessages.SOCIAL_GIFT_SENT, 1);
    }
    
    public Dictionary<string, int> AcceptGift( string friendUid )
    {
        // The reward counts toward the day's limit here; the caller credits the wallet. The counter
        // never goes below 0.
        Dictionary<string, int> rewards = AcceptReward(friendUid);
        player.NumGiftsAccepted++;
        unopenedGifts--;
        unopenedGifts = Mathf.Max(0, unopenedGifts);

        return rewards;
    }

    /// <summary>
    /// Each drop's reward is credited by AcceptReward, and amounts are summed per currency for the
    /// caller. Drops and unopenedGifts are not changed here.
    /// </summary>
    public Dictionary<string, int> AcceptAllRewards()
    {
        Dictionary<string, int> rewards = new Dictionary<string, int>();

        if (museum.WorldDrops == null || museum.WorldDrops.Drops == null)
            return rewards;

        foreach (PBWorldDrop drop in museum.WorldDrops.Drops)
        {
            if (drop.Type != (int)PBWorldDrop.DropType.Gift)
                continue;

            Dictionary<string, int> giftReward = AcceptReward(drop.Data["from"]);
            player.NumGiftsAccepted++;

            foreach (string key in giftReward.Keys)
            {
                if(!rewards.ContainsKey(key))
                {
                    rewards[key] = 0;
                }
                rewards[key] += giftReward[key];
            }
        }

        return rewards;
    }
    
    /// <summary>
    /// Credits each entry, but leaves NumGiftsAccepted and unopenedGifts alone.
    /// </summary>
    public Dictionary<string, int> AcceptReward( string friendUid )
    {
        Dictionary<string, int> rewards = GetGiftReward();

        foreach (KeyValuePair<string, int> reward in rewards)
            player.AddSocialGiftReward( reward.Key, reward.Value );

        return rewards;
    }

    public Dictionary<string, int> GetGiftReward()
    {
        Dictionary<string, int> rewards = new Dictionary<string, int>();

        // Figure out the reward we should give based on our level and available configs
        SocialGiftRewardConfig config = null;

        foreach (SocialGiftRewardConfig rewardConfig in giftRewardConfigs.Values)
        {
            if (rewardConfig.Uid.Equals("default", StringComparison.Ordinal))
                continue;

            // Picks the non-default config with the highest ExhibitLevel not above the exhibit's
            // upgrade level. With configs at 1, 3 and 5 and exhibit level 4, it picks 3. If none
            // qualify, config is null and the reward is empty.
            if (rewardConfig.ExhibitLevel <= exhibitState.UpgradeLevel 
                && (config == null || (config != null && config.ExhibitLevel < rewardConfig.ExhibitLevel)))
            {
                // set the tmp config to be the tmp config
                config = rewardConfig;
            }
        }

        // set the final reward config
        rewards = GetRandomRewardFromConfig(config);

        // check whether we have exceeded our limit at this point.
        if (rewards.Count > 0)
        {
            // only processing one reward at a time, so if exceeded limit, we are only going with keys
            KeyValuePair<string, int> rewardKVP = rewards.First();
            // Only the first entry is checked, since at most one is produced. The default roll
            // that replaces it is not checked against the limit.
            if (HasExceededSocialGiftReward(rewardKVP.Key))
            {
                rewards = GetRandomRewardFromConfig(defaultConfig);
            }
        }

        return rewards;
    }

    /// <summary>
    /// Gets the random reward from config.
    /// </summary>
    /// <returns>The random reward from config.</returns>
    /// <param name="configToUse">Config to use.</param>
    private Dictionary<string, int> GetRandomRewardFromConfig(SocialGiftRewardConfig configToUse)
    {
        Dictionary<string, int> rewards = new Dictionary<string, int>();
        if (configToUse != null)
        {
            int totalWeight = configToUse.SocialKeysWeight
                + configToUse.EmptyWeight;

            // Inclusive 1..total, since the int overload excludes max. Keys weight 30 and empty
            // weight 70 give keys for rolls 1 to 30.
            int weight = UnityEngine.Random.Range(1, totalWeight+1);

            string currency = null;
            
            bool foundWeight = false;
            int keysToReward = 0;
            
            foundWeight = weight <= configToUse.SocialKeysWeight;
            if (foundWeight)
            {
                currency = @"social_keys";
                // The number of social keys is a range of values
                keysToReward = UnityEngine.Random.Range((int)configToUse.SocialKeys[0], (int)configToUse.SocialKeys[1]);
            }
            else
            {
                weight -= configToUse.SocialKeysWeight;
            }
            
            if (!foundWeight)
            {
                foundWeight = weight <= configToUse.EmptyWeight;
                if(foundWeight)
                {
                    currency = String.Empty;            // If the reward is empty, there's 0 keys 
                    keysToReward = 0;
                    foundWeight = true;
                }
                else
                {
                    weight -= configToUse.EmptyWeight;
                }

            }
            
            // An empty result or a zero key count leaves the dictionary empty.
            if (foundWeight && keysToReward > 0)
            {
                rewards[currency] = keysToReward;
            }
        }   // END if ( configToUse != null )
        
        
        return rewards;
    }

    /**
     * Utility Methods
     */
    void ResetGiftRewardIfDayChanged()
    {
        DateTime date = timeManager.GetCurrentDateTime();
        // Only the day of year is compared, so a return on the same day number a year later counts
        // as the same day.
        int day = date.DayOfYear;

        int lastDay = ShownDay;

        if (lastDay != day)
        {
            ShownDay = day;
            player.ResetSocialGiftsReward();

            // Writes PlayerPrefs to disk so the stored day survives a crash.
            PlayerPrefs.Save();
        }
    }

    private bool HasExceededSocialGiftReward(string currency)
    {
        // Return if the currency reward has exceeded the max amount of any currency type for one day
        int nCurrency = player.GetSocialAmountLastDay(currency);

        bool hasExceeded = false;

        switch (currency)
        {
            case @"premium":
                // Strictly greater, so exactly reaching the limit still counts as allowed.
                // Currencies not listed never exceed.
                hasExceeded = nCurrency > socialConfig.LimitPremiumPerDay;
                break;
            case @"regular":
                hasExceeded = nCurrency > socialConfig.LimitCoinsPerDay;
                break;
            case @"tickets":
                hasExceeded = nCurrency > socialConfig.LimitTicketsPerDay;
                break;
            case @"social_keys":
                hasExceeded = nCurrency > socialConfig.LimitSocialKeysPerDay;
                break;
        }

        return hasExceeded;
    }

    /**
     * A helper method to fill the gift object with our information before
     * sending it to the user of interest.
     */
    Inbox.Gift CreateGift()
    {
        Inbox.Gift gift =
        Inbox.Gift.Create(
            new Dictionary<string, object>() {
                { @"from_name", MinoVo.Social.localUser.displayName },
                { @"from_thumbnail", MinoVo.Social.localUser.thumbnail },
                { @"date", (long)timeManager.CurrentTimeStamp() }
            }
        );

        return gift;
    }

    void OnGiftsLoadedFromSocial(List<Inbox.InboxItem> gifts)
    {
        // Replaces the list with this load's items. Every item must be a Gift, or Cast throws
        // InvalidCastException.
        this.giftsReceived = gifts.Cast<Inbox.Gift>().ToList();

        if (OnGiftsLoaded != null)
            OnGiftsLoaded(giftsReceived);

        // Track progress
        if (giftsReceived.Count > 0)
            playerObjectivesManager.TrackProgress(ObjectiveMessages.SOCIAL_GIFT_RECEIVED, giftsReceived.Count);

        // Adds to the count on every successful load.
        unopenedGifts += giftsReceived.Count;
    }

    void OnGiftsFailed(Error error)
    {
        // Only logged. giftsReceived stays null, so HasNewGifts returns false.
        Debug.LogError(
            string.Format("Failed to load gifts: {0} {1}",
                error.code,
                error.description
            )
        );
    }
}
