/*
 * Keeps the player's XP and level, moves currency between the wallet and the vault, counts
 * borrowed workers, reports museum picture progress, and saves the game on a timer. SetConfig,
 * SetPlayer and the other setters must all run before Start, because Start reads the level configs
 * and the current level and builds the camera and vehicle managers. Start subscribes to game
 * events that award XP, and every one of them ends in AddXPToPlayer. That method stores the level
 * on the player as a float (integer level plus the fraction reached toward the next), with ExtraXP
 * holding any XP beyond the top level. Update counts down saveInterval and calls Save. Save writes
 * locally every time, and to the server on alternate saves when the device is online.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PBGame;
using PBConfig;

public class PlayerManager : MonoBehaviour, IConfigRequired, ILockManagerRequired, IPlayerManager, IPlayerRequired, IRPCServiceRequired
{
    /**
     * Events
     */
    public delegate void PlayerXPChanged();
    /// <summary>
    /// A static event, so listeners need no reference to this component. It is raised by every
    /// AddXPToPlayer call, even without a level change, and by a successful DecPlayerLevel.
    /// </summary>
    public static event PlayerXPChanged OnPlayerXPChanged;

    public GameObject museum;

    /// <summary>
    /// Seconds between automatic saves. Update and Save also use it as the value the countdown is
    /// reset to.
    /// </summary>
    public int saveInterval = 60;

    private IConfig config;
    private IPlayer player;

	/// <summary>
	/// Seconds left before the next automatic save. Save reads saveInterval minus this value as the
	/// time since the last reset.
	/// </summary>
	private float currentTime;
    /// <summary>
    /// The running XP total. It is not stored on the player: Start rebuilds it from the float level
    /// and ExtraXP.
    /// </summary>
    private long currentXP;

    // Player Level Configs
    private IDictionary playerLevelConfig;
    /// <summary>
    /// Configs for the integer level and the one after it. At the top level both fields hold the
    /// same config, which AddXPToPlayer and XPProgress detect by comparing their Level values.
    /// </summary>
    private PlayerLevelConfig currentLevelConfig;
    private PlayerLevelConfig nextLevelConfig;

    // Museum Upgrade Config
    private MuseumConfig museumConfig;

    // Managers
    private ILockManager lockManager;
    private CameraManager cameraManager;
    private BankManager bankManager;
    private VehicleManager vehicleManager;
    private IRPCService server;
    private IBuildingManager buildingManager;
    private ICollectionManager collectionManager;
    private IBuildingConfig exhibitConfig;

    private bool _disableSaving;
    public bool disableSaving
    {
        get
        {
            return _disableSaving;
        }

        set
        {
            _disableSaving = value;
        }
    }
    /// <summary>
    /// Set on any level-up and kept until MarkLevelUpAsDisplayed clears it.
    /// </summary>
    private bool levelUpDirty;

    public void SetLockManager( ILockManager lockManager )
    {
        this.lockManager = lockManager;
    }

    public void SetRPCService(IRPCService rpcService)
    {
        this.server = rpcService;
    }

    public void SetPlayer(IPlayer player)
    {
        this.player = player;
    }

    public IPlayer GetPlayer()
    {
        return player;
    }

    public void SetBankManager(BankManager bankManager)
    {
        this.bankManager = bankManager;
    }

    public void SetBuildingManager(IBuildingManager buildingManager)
    {
        this.buildingManager = buildingManager;
    }

    public void SetCollectionManager(ICollectionManager collectionManager)
    {
        this.collectionManager = collectionManager;
    }

    void Start()
    {
		// The first automatic save comes saveInterval seconds after Start.
		currentTime = saveInterval;

        // These subscriptions are undone in OnDestroy, and each handler awards XP through
        // AddXPToPlayer.
        NotificationCenter.OnCameraUpgraded += OnCameraUpgraded;
        NotificationCenter.OnConstructionFinished += OnConstructionFinished;
        AchievementManager.OnObjectiveCompleted += ObjectiveCompleted;
        NotificationCenter.OnArtifactFound += OnArtifactFound;
        
        IslandManager.OnIslandUnlocked += OnIslandUnlocked;

        // This must run before GetXPFromPlayerLevel, which reads both currentLevelConfig and
        // nextLevelConfig.
        InitPlayerLevelConfig();
        // XP is based on level
        currentXP = GetXPFromPlayerLevel();

        cameraManager = new CameraManager(player, config.Get<CameraConfig>(), config.Get<CameraIslandConfig>(), lockManager);
        
        // initialize the config for cameras and their respective 
        // upgrade levels.
        cameraManager.InitializeCache();
        
        // store the vehicle manager
        vehicleManager = new VehicleManager(player, config.Get<VehicleConfig>());
    }

    void Update()
    {
        currentTime -= Time.deltaTime;
        if (currentTime <= 0)
        {
            // Save can return early without resetting the countdown (saving disabled, tutorial
            // running), so the reset on the next line keeps Update from calling Save on every
            // frame.
            Save();
            currentTime = saveInterval;
        }
    }

    public void SetConfig(IConfig config)
    {
        this.config = config;

        playerLevelConfig = config.Get<PlayerLevelConfig>();
        // The museum config is the single entry under the key "Museum". MaxWorkers reads its
        // worker count.
        museumConfig = config.Get<MuseumConfig>()["Museum"] as MuseumConfig;
    }
    
    public void Save(bool ignoreTutorial = false)
    {
        if (disableSaving)
            return;

        // While the tutorial runs, nothing is saved unless the caller passes ignoreTutorial.
        if (!ignoreTutorial && Tutorial.IsRunning())
        {
            return;
        }

        // Skips saves less than 2 seconds after the last reset. With saveInterval 60 and
        // currentTime 59, the gap is 1 and nothing is saved. A save called from Update always has
        // currentTime <= 0, so the gap is at least saveInterval.
        if (saveInterval - currentTime < 2.0f)
            return;
        
        // increment the save number. We want the save number to increase
        // to maintain the instance of the player alive in the backend otherwise
        // the player won't atomically update
        bool saveToServer = player.PlayerDO.SaveNumber % 2 == 0;
        player.PlayerDO.SaveNumber++;

        // record the current time as the save time
        player.PlayerDO.SaveTime = GeneralManager.Instance.TimeManager.CurrentTimeStamp();

        // store the proto buff to a byte[]
        byte[] protoBytes = PBHelper.EncodePBToByteArray(player.PlayerDO);

        // convert that to base64
        string base64 = PBHelper.BytesToCompressedBase64(protoBytes);

        // store the data locally
        LocalGameSave.Store(player, protoBytes);

        // if we need to save to the server
        if (saveToServer)
        {
            // make sure that we're connected to the internet first
            server.IsConnectedToInternet(delegate(bool connected)
           {
               if (connected)
               {
                   server.AddRequest(RPCFactory.SaveGame(base64));
                   server.ExecuteRequests();
               }
           });
            Debug.Log("Saving To Server");
        }

        // reset the current time
		currentTime = saveInterval;

		Debug.Log("Saving Player ");
    }



    /////////////////////////////////////////
    // Resources
    //
    #region Resources
    /// <summary>
    /// Used for premium currency, currency only
    /// the player has. 
    /// </summary>
    public bool Spend(string currencyType, long amount)
    {
        // Only the wallet balance is read, not the vault. A balance equal to the amount is enough.
        // On failure nothing changes.
        if (player.Wallet.GetAmount(currencyType) < amount)
            return false;

        player.Wallet.IncSpentAmount(currencyType, amount);
        return true;
    }

    /// <summary>
    /// All or nothing: every currency of the price is checked before any is taken, each from the
    /// wallet or the vault as in Collect.
    /// </summary>
    public bool Spend(Price price)
    {
        foreach (KeyValuePair<string, long> cost in price.Currencies)
        {
            if (!CanSpend(cost.Key, cost.Value))
                return false;
        }

        foreach (KeyValuePair<string, long> cost in price.Currencies)
        {
            if (player.Wallet.IsWalletCurrency(cost.Key))
                player.Wallet.IncSpentAmount(cost.Key, cost.Value);
            else
                player.Vault.IncSpentAmount(cost.Key, cost.Value);
        }
        return true;
    }

    /// <summary>
    /// No cap is applied. The requested amount comes back unchanged, and only a null or empty
    /// currency type gives 0, with an error log.
    /// </summary>
    public long CanCollect(string currencyType, long amount)
    {
        if (string.IsNullOrEmpty(currencyType))
        {
            Debug.LogError("Trying to collect unknown currency type");
            return 0;
        }

        return amount;
    }

    public void Collect(string currencyType, long amount)
    {
        // Same routing as CurrencyAmount: wallet currencies go to the wallet, everything else to
        // the vault.
        if (player.Wallet.IsWalletCurrency(currencyType))
            player.Wallet.IncEarnedAmount(currencyType, amount);
        else
            player.Vault.IncEarnedAmount(currencyType, amount);
    }

    public bool CanSpend(string currencyType, long amount)
    {
        return CurrencyAmount(currencyType) >= amount;
    }

    public long CurrencyAmount(string currencyType)
    {
        // Any currency the wallet does not claim is read from the vault.
        if (player.Wallet.IsWalletCurrency(currencyType))
            return player.Wallet.GetAmount(currencyType);

        return player.Vault.GetAmount(currencyType);
    }

    /// <summary>
    /// True while a worker is free: Workers counts those taken, MaxWorkers those the museum has.
    /// </summary>
    public bool CanConstructOrUpgrade()
    {
        return player.Workers < MaxWorkers();
    }

    public int MaxWorkers()
    {
        return museumConfig.Workers;
    }

    /// <summary>
    /// There is no limit check here. CanConstructOrUpgrade is the check against MaxWorkers.
    /// </summary>
    public void TakeWorker()
    {
        player.Workers++;
    }

    public void ReturnWorker()
    {
        // The count never drops below zero. An extra return only logs an error.
        if (player.Workers > 0)
            player.Workers--;
        else
            Debug.LogError("Trying to return more workers than had been borrowed");
    }

    public bool BuyResource(string currencyType, long amount)
    {
        // The premium price uses the current level's exchange rate. If premium is short, Spend
        // returns false and nothing is credited.
        long cost = GetResourceCostInPremium(currencyType, amount);
        if (Spend("premium", cost))
        {
            if (player.Wallet.IsWalletCurrency(currencyType))
                player.Wallet.IncEarnedAmount(currencyType, amount);
            else
                player.Vault.IncEarnedAmount(currencyType, amount);

            return true;
        }

        return false;
    }

    /// <summary>
    /// How much it would cost in terms of premium amount to by resource in 
    /// the amount specified. If String.Empty or null is used, then premium is returned
    /// </summary>
    public long GetResourceCostInPremium(string currencyType, long amount)
    {
        // Zero or negative amounts cost nothing.
        if (amount <= 0)
            return 0;

        float exchangeRate = GetExchangeRateForResource(currencyType);
        // Rounds to the nearest premium, with a minimum of 1. At rate 100, an amount of 30 gives
        // 0.3, which rounds to 0 and becomes 1. An amount of 250 gives 2.5, and Mathf.Round
        // returns the even neighbour, 2.
        return Convert.ToInt64(Mathf.Max(1, Mathf.Round(amount / exchangeRate)));
    }
    
    /// <summary>
    /// The current level's exchange rate. If not matching currency type is found 
    /// then 1 is returned.
    /// 
    /// When exchanging <currency, amount> it means how much of the specified currency
    /// can one premium buy.
    /// </summary>
    private float GetExchangeRateForResource(string currencyType)
    {
        // A rate of 1 means one unit of the currency per premium.
        float exchangeRate = 1;
        if (this.currentLevelConfig.ExchangeRates.ContainsKey(currencyType))
            exchangeRate = this.currentLevelConfig.ExchangeRates[currencyType];

        return exchangeRate;
    }
    #endregion

    /////////////////////////////////////////
    // XP
    //
    #region XP

    private void InitPlayerLevelConfig()
    {
        int currentLevel = player.CurrentLevel;
        int nextLevel = currentLevel + 1;

        // Level configs are keyed by the level number as a string. Past the last key,
        // nextLevelConfig stays equal to currentLevelConfig, which marks the top level.
        currentLevelConfig = (PlayerLevelConfig)playerLevelConfig[currentLevel.ToString()];
        nextLevelConfig = currentLevelConfig;
        if (playerLevelConfig.Contains(nextLevel.ToString()))
        {
            nextLevelConfig = (PlayerLevelConfig)playerLevelConfig[nextLevel.ToString()];
        }
    }
        
    public long GetXPFromPlayerLevel()
    {
        int currentLevel = player.CurrentLevel;
        // Level 3.4 with CurrentLevel 3 gives 0.4. With RequiredXP 100 for level 3 and 250 for
        // level 4, the result is 100 + round(150 × 0.4) = 160, plus ExtraXP.
        float progress = player.Level - currentLevel;

        long xpForLevel = currentLevelConfig.RequiredXP;
        long xpForNextLevel = nextLevelConfig.RequiredXP;

        return xpForLevel + (long)Mathf.Round((xpForNextLevel - xpForLevel) * progress) + player.ExtraXP;
    }
    
    public void AddXPToPlayer(long xp)
    {
        currentXP += xp;

        int currentLevel = player.CurrentLevel;
        int nextLevel = currentLevel + 1;

        long xpForLevel = currentLevelConfig.RequiredXP;
        long xpForNextLevel = nextLevelConfig.RequiredXP;

        bool leveledup = false;
        // Check if bonus for max level has been reached
        bool maxLevelBonusReached = (currentLevelConfig.Level == nextLevelConfig.Level);
        // Search for the Bonus according to the XP
        while (currentXP >= xpForNextLevel && !maxLevelBonusReached)
        {
            leveledup = true;

            nextLevel++;
            currentLevel++;

            currentLevelConfig = nextLevelConfig;
            xpForLevel = xpForNextLevel;
            if (playerLevelConfig.Contains(nextLevel.ToString()))
            {
                nextLevelConfig = (PlayerLevelConfig)playerLevelConfig[nextLevel.ToString()];
                xpForNextLevel = nextLevelConfig.RequiredXP;
            }
            else
            {
                // nextLevelConfig is left on the config just promoted, so the current and next
                // configs are now equal, as InitPlayerLevelConfig leaves them at the top level.
                maxLevelBonusReached = true;
            }
        }

        float extraProgress = 0;
        if (maxLevelBonusReached)
        {
            // At the top level the level stays a whole number and XP above the last threshold goes
            // to ExtraXP. In the example above, 300 − 250 = 50.
            player.ExtraXP = currentXP - xpForLevel;
        }
        else
        {
            // Below the top level the fraction goes into the float level. With 160 XP between
            // thresholds of 100 and 250, the fraction is 60 / 150 = 0.4, so Level becomes 3.4.
            extraProgress = (float)(currentXP - xpForLevel) / (xpForNextLevel - xpForLevel);
            player.ExtraXP = 0;
        }

        float level = (currentLevel + extraProgress);
        player.Level = level;

        TriggerOnPlayerXPChanged();

        if (leveledup)
        {
            levelUpDirty = true;
            // Raised once per call with the config of the level reached, even when several levels
            // were crossed.
            NotificationCenter.TriggerOnPlayerLevelUp(currentLevelConfig);
        }
    }
    
    // used for cheat cmds
    public void IncPlayerLevel()
    {
        // Adds exactly the XP still missing to reach the next threshold, so AddXPToPlayer crosses
        // one level.
        long amount = nextLevelConfig.RequiredXP - currentXP;
        AddXPToPlayer(amount);
    }

    public void DecPlayerLevel()
    {
        int currentLevel = player.CurrentLevel;
        int prevLevel = currentLevel - 1;

        if (playerLevelConfig.Contains(prevLevel.ToString()))
        {
            // Progress within the level is dropped. Level becomes the whole previous level and XP
            // its threshold. ExtraXP is not touched and no level-up flag is set.
            player.Level = prevLevel;

            // This is valid because levels are consecutive: the old current config becomes the
            // next one.
            nextLevelConfig = currentLevelConfig;
            currentLevelConfig = (PlayerLevelConfig)playerLevelConfig[player.Level.ToString()];
            currentXP = currentLevelConfig.RequiredXP;

            TriggerOnPlayerXPChanged();
        }
    }

    public float XPProgress()
    {
        long xpForLevel = currentLevelConfig.RequiredXP;
        long xpForNextLevel = nextLevelConfig.RequiredXP;

        // Returns the fraction of the way from the current threshold to the next, or 1 at the top
        // level.
        bool maxLevelBonusReached = (currentLevelConfig.Level == nextLevelConfig.Level);
        if (!maxLevelBonusReached)
            return (float)(currentXP - xpForLevel) / (xpForNextLevel - xpForLevel);

        return 1.0f;
    }

    public float MuseumLevelProgress()
    {
        // Get the current Museum Level
        int museumLevel = buildingManager.GetBuildingLevel(Exhibit.EXHIBIT_ID);

        // Get the lock config to extract the reqTotalPics of the current and next Museum Level
        LockItemConfig currentLockConfig = lockManager.LockedReason(Exhibit.EXHIBIT_ID, LockTargetType.Building, museumLevel);
        LockItemConfig nextLockConfig = lockManager.LockedReason(Exhibit.EXHIBIT_ID, LockTargetType.Building, museumLevel + 1);

        // Get current Collection pictures
        if (nextLockConfig != null)
        {
            int currentCollectionPics = collectionManager.TotalPictures();
            int currentPicsReq = 0;
            // The first Museum Level does not have the Value_1 filled
            if (null != currentLockConfig)
            {
                currentPicsReq = int.Parse(currentLockConfig.Value_1);
            }
            int nextPicsReq = int.Parse(nextLockConfig.Value_1);

            // Needing 20 pictures now and 50 next, with 35 collected, gives 15 / 30 = 0.5. At the
            // top museum level there is no next lock config and the result is 0.
            return (float)(currentCollectionPics - currentPicsReq) / (nextPicsReq - currentPicsReq);
        }

        return 0;
    }

    public long CurrentPics
    {
        get
        {
            return collectionManager.TotalPictures();
        }
    }

    public long CurrentLevelPics
    {
        get
        {
            // Get the current Museum Level
            int museumLevel = buildingManager.GetBuildingLevel(Exhibit.EXHIBIT_ID);

            // Get the lock config to extract the reqTotalPics of the current and next Museum Level
            LockItemConfig currentLockConfig = lockManager.LockedReason(Exhibit.EXHIBIT_ID, LockTargetType.Building, museumLevel);
            int currentPicsReq = 0;
            // The first Museum Level does not have the Value_1 filled
            if (null != currentLockConfig)
            {
                // Stays 0 when the museum level has no lock config, as for the first level.
                currentPicsReq = int.Parse(currentLockConfig.Value_1);
            }
            return currentPicsReq;
        }
    }

    public long NextLevelPics
    {
        get
        {
            // Get the current Museum Level
            int museumLevel = buildingManager.GetBuildingLevel(Exhibit.EXHIBIT_ID);

            // Get the lock config to extract the reqTotalPics of the current and next Museum Level
            LockItemConfig nextLockConfig = lockManager.LockedReason(Exhibit.EXHIBIT_ID, LockTargetType.Building, museumLevel + 1);
            int nextPicsReq = 0;
            // Stays 0 when there is no next museum level.
            if (null != nextLockConfig)
            {
                nextPicsReq = int.Parse(nextLockConfig.Value_1);
            }
            return nextPicsReq;
        }
    }

    public int CurrentMuseumLevel()
    {
        return buildingManager.GetBuildingLevel(Exhibit.EXHIBIT_ID);
    }

    public int MaxMuseumLevel()
    {
        // The exhibit config is fetched on first use and cached. The number of price entries is
        // taken as the number of museum levels.
        if (null == exhibitConfig)
        {
            exhibitConfig = buildingManager.GetBuildingConfig(Exhibit.EXHIBIT_ID);
        }

        return exhibitConfig.Prices.Count;
    }

    public float LevelProgress()
    {
        int currentLevel = player.CurrentLevel;
        // Returns the fractional part of the float level. It is 0 at the top level, where the
        // level is kept whole.
        return player.Level - currentLevel;
    }

    private void TriggerOnPlayerXPChanged()
    {
        // calling OnPlayerXPChanged
        if (OnPlayerXPChanged != null)
        {
            OnPlayerXPChanged();
        }
    }
    #endregion

    public ICameraManager CameraManager
    {
        get { return this.cameraManager; }
    }

    public IVehicleManager VehicleManager
    {
        get { return this.vehicleManager; }
    }

    // Notification Center events
    private void OnCameraUpgraded(CameraConfig cameraConfig, string updatedAttribute, int cameraLevel)
    {
        int xpGained = 0;
        // The XP arrays are indexed from zero, so camera level 1 reads index 0. An unknown
        // attribute gives 0 XP but still raises OnPlayerXPChanged through AddXPToPlayer.
        switch (updatedAttribute)
        {
            case @"Zoom":
                xpGained = cameraConfig.ZoomPlayerXP[cameraLevel - 1];
                break;
            case @"Stability":
                xpGained = cameraConfig.StabilityPlayerXP[cameraLevel - 1];
                break;
            case @"Capacity":
                xpGained = cameraConfig.CapacityPlayerXP[cameraLevel - 1];
                break;
        }

        this.AddXPToPlayer(xpGained);
    }

    private void OnConstructionFinished(IBuildingState buildingState)
    {
        this.AddXPToPlayer(buildingState.GetPlayerXP());
    }

    private void ObjectiveCompleted(AchievementObjectiveConfig objective)
    {
        this.AddXPToPlayer(objective.PlayerXP);
    }

    private void OnArtifactFound(int museumValue, int playerXP)
    {
        this.AddXPToPlayer(playerXP);
    }

    private void OnIslandUnlocked(IslandConfig islandConfig)
    {
        this.AddXPToPlayer(islandConfig.PlayerXP);
    }
    // end of notification center events

    public long CurrentXP
    {
        get { return this.currentXP; }
    }

    public long CurrentLevelXP
    {
        get { return this.currentLevelConfig.RequiredXP; }
    }

    public long NextLevelXP
    {
        get { return this.nextLevelConfig.RequiredXP; }
    }

    void OnDestroy()
    {
        // Mirrors the subscriptions in Start. The static events would otherwise keep calling this
        // component after it is destroyed.
        NotificationCenter.OnCameraUpgraded -= OnCameraUpgraded;
        NotificationCenter.OnConstructionFinished -= OnConstructionFinished;
        AchievementManager.OnObjectiveCompleted -= ObjectiveCompleted;
        NotificationCenter.OnArtifactFound -= OnArtifactFound;
        IslandManager.OnIslandUnlocked -= OnIslandUnlocked;
    }

    public float GetRegularCurrencyCapacityPercentage()
    {
        return 0;
    }

    public bool IsLevelUpModalPending()
    {
        // True after a level-up until MarkLevelUpAsDisplayed is called.
        return levelUpDirty;
    }

    public void MarkLevelUpAsDisplayed()
    {
        levelUpDirty = false;
    }

    public PlayerLevelConfig GetCurrentLevelConfig()
    {
        return currentLevelConfig;
    }

    public int GetCurrentBankCapacity()
    {
        // Not used anymore
        return int.MaxValue;
    }
}
