/*
 * Drives the world drops for a museum. A coroutine Start loads the "drops" config and gets or
 * creates the persisted drop data on the player's museum. It then initialises each island and
 * spawns drops for the time passed since the last Gift and Trash drops. After that, Update drops a
 * weighted random type from a visitor every DropsDelay seconds. Once the social user is loaded,
 * received gifts become SocialGift drops, one per sender. Spawned drops go into dropDOs.Drops, and
 * flushDropsDo rebuilds the per-type lookup after each round of spawning.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using static MinoVo.Social;
using static MinoVo.Social.Inbox;
using PBGame;
using UnityEngine;
using PBConfig;

public class WorldDropsManager : MonoBehaviour, ITimeManagerRequired
{
    public class DropTypeLimits
    {
        public int trash;
        public int gift;

        public DropTypeLimits() { }

        /// <summary>
        /// SocialGift has no limit, and any type not listed here gets a limit of 0.
        /// </summary>
        public int GetLimit( WorldDrop.DropType type )
        {
            switch ( type )
            {
                case WorldDrop.DropType.Gift:
                    return gift;
                case WorldDrop.DropType.Trash:
                    return trash;
                case WorldDrop.DropType.SocialGift:
                    return int.MaxValue;
                default:
                    return 0;
            }
        }
    }
    public IslandDropsManager[] islands;

    [HideInInspector]
    public PBWorldDrops dropDOs;
    WorldDropsConfig config;
    float timeUntilNextDrop;
    ITimeManager timeManager;
    bool isInitialized;
    ISocialGiftManager socialGiftManager;

	/// <summary>
	/// Cache of dropDOs.Drops grouped by type, valid only as of the last flushDropsDo call.
	/// </summary>
	Dictionary<WorldDrop.DropType, List<PBWorldDrop>> dropsByType;

    IEnumerator Start()
    {
        var gm = Singleton<GeneralManager>.Instance;

        socialGiftManager = gm.SocialGiftManager;

		var configDict = gm.Config.Get<WorldDropsConfig>() as Dictionary<string, WorldDropsConfig>;
        configDict.TryGetValue("drops", out config);

        if (config == null)
        {
            Debug.LogError("Missing world drops config!");
            // Disabling the component also stops Update, and isInitialized stays false.
            this.enabled = false;
            yield break;
        }

		dropsByType = new Dictionary<WorldDrop.DropType, List<PBWorldDrop>>();
        timeUntilNextDrop = config.DropsDelay;

        GetDropsDOFromMuseum(gm.Player.Museum);

        // Waits one frame before the islands are initialised.
        yield return null;

        foreach (var island in islands)
        {
            island.Init(this, gm.Player.Museum);
        }

        SpawnOfflineDrops(WorldDrop.DropType.Gift);
        SpawnOfflineDrops(WorldDrop.DropType.Trash);

        // Set only after the offline drops exist, so Update never spawns visitor drops before
        // setup is done.
        isInitialized = true;

        flushDropsDo();

        if (MinoVo.Social.localUser == null)
        {
            NotificationCenter.OnSocialUserLoaded += OnSocialUserLoaded;
        }
        else
        {
            OnSocialUserLoaded();
        }
    }

    void OnDestroy()
    {
        NotificationCenter.OnSocialUserLoaded -= OnSocialUserLoaded;
        socialGiftManager.OnGiftsLoaded -= OnGiftsLoaded;
    }

    public void SetTimeManager( ITimeManager timeManager )
    {
        this.timeManager = timeManager;
    }

    void SpawnOfflineDrops(WorldDrop.DropType type)
    {
        float secondsSinceLastDrop = GetSecondsSinceLastDrop(type);

        var typeConfig = GetDropTypeConfig(type);

        //num of drops
        int count = Mathf.FloorToInt(secondsSinceLastDrop * typeConfig.OfflineSpawnRate);
        count = Mathf.Min(count, typeConfig.OfflineMaxDrops);

        for (int i = 0; i < count; i++)
        {
            // A failure means every island was already tried, so further attempts would fail too.
            if(!SpawnOfflineDrop(type))
                break;
        }
    }

    bool SpawnOfflineDrop(WorldDrop.DropType type, Dictionary<string, string> data = null)
    {
        return TryAllIslands(island => island.SpawnOfflineDrop(type, data));
    }

	public void DebugGiftDrop(WorldDrop.DropType type, Dictionary<string, string> data = null)
	{
		SpawnOfflineDrop(type, data);
		flushDropsDo();
	}

	bool SpawnVisitorDrop(WorldDrop.DropType type)
    {
        return TryAllIslands(island => island.SpawnOnVisitor(type));
    }

    bool TryAllIslands(Predicate<IslandDropsManager> islandPredicate)
    {
        //one for trying, if fails, next
        var idx = UnityEngine.Random.Range(0, islands.Length);
        for (int i = 0, count = islands.Length; i < count; i++)
        {
            var island = islands[idx];

            if (islandPredicate(island))
            {
                return true;
            }
            idx++;
            if (idx >= islands.Length)
                idx = 0;
        }
        return false;
    }

    float GetSecondsSinceLastDrop(WorldDrop.DropType type)
    {
        var lastTimeStamp = Singleton<GeneralManager>.Instance.TimeManager.CurrentTimeStamp();
        double lastDropTimeStamp = dropDOs.LastDropTime[(int)type];

        return (float)(lastTimeStamp - lastDropTimeStamp);
    }

    public void SetLastDropTime(WorldDrop.DropType type)
    {
        var tm = Singleton<GeneralManager>.Instance.TimeManager;

        dropDOs.LastDropTime[(int)type] = tm.CurrentTimeStamp();
    }

    void GetDropsDOFromMuseum(IMuseum museum)
    {
        dropDOs = museum.WorldDrops;
        if (dropDOs == null)
        {
            dropDOs = new PBWorldDrops();
            museum.WorldDrops = dropDOs;
        }
        if (dropDOs.Drops == null)
        {
            dropDOs.Drops = new List<PBWorldDrop>();
        }
        if (dropDOs.LastDropTime == null)
        {
            // A new save stamps Gift and Trash with the current time, so its first offline pass
            // counts from now rather than from 0.
            dropDOs.LastDropTime = new List<double>() { 0, 0 };
            SetLastDropTime(WorldDrop.DropType.Gift);
            SetLastDropTime(WorldDrop.DropType.Trash);
        }
        // Older saves hold two timestamps; a third is appended so the next type index exists.
        if (dropDOs.LastDropTime.Count == 2)
        {
            dropDOs.LastDropTime.Add(0);
        }
    }

    void Update()
    {
        if (!isInitialized)
            return;

        // Every DropsDelay seconds a drop of a weighted type falls from a visitor.
        timeUntilNextDrop -= Time.deltaTime;
        if (timeUntilNextDrop <= 0)
        {
            // The timer resets to the full delay whether or not a spawn succeeds.
            timeUntilNextDrop = config.DropsDelay;
            SpawnVisitorDrop(SelectDropType());
            flushDropsDo();
        }
    }

    WorldDrop.DropType SelectDropType()
    {
        float weightSum = 0;
        foreach (var dropType in config.Types)
        {
            weightSum += dropType.SpawnWeight;
        }

        float weight = UnityEngine.Random.Range(0f, weightSum);
        weightSum = 0;
        WorldDrop.DropType selection = WorldDrop.DropType.Trash;
        for (int i = 0, count = config.Types.Count; i < count; i++)
        {
            // Relies on config.Types being listed in DropType order, since the list index becomes
            // the type.
            selection = (WorldDrop.DropType)i;

            var item = config.Types[i];

            weightSum += item.SpawnWeight;
            // With weights 3 and 1 and a roll of 3.5, the running sum 3 fails and 4 passes, so
            // index 1 is chosen. An empty Types list returns Trash.
            if (weightSum > weight)
            {
                break;
            }
        }

        return selection;
    }

    WorldDropTypeConfig GetDropTypeConfig(WorldDrop.DropType type)
    {
        return config.Types[(int)type];
    }

    public void SaveDrop(PBGame.PBWorldDrop dropDO)
    {
        // Does not update dropsByType; callers flush afterwards.
        dropDOs.Drops.Add(dropDO);
    }

    public void RemoveDrop(PBGame.PBWorldDrop dropDO)
    {
		dropDOs.Drops.Remove(dropDO);
		// The drop's type must already have a list in dropsByType, which needs a flush after the
		// drop was saved.
		dropsByType[(WorldDrop.DropType)dropDO.Type].Remove(dropDO);
    }

	public List<PBWorldDrop> GetDropsByType(WorldDrop.DropType type)
	{
		List<PBWorldDrop> drops = null;
		dropsByType.TryGetValue(type, out drops);
		// Null when no drop of that type existed at the last flush.
		return drops;
	}

    //SOCIAL GIFTS

    void OnSocialUserLoaded()
    {
        // Without new gifts the manager loads them and calls back later; otherwise the gifts it
        // already holds are used at once.
        if (!socialGiftManager.HasNewGifts())
        {
            socialGiftManager.OnGiftsLoaded +=  OnGiftsLoaded;
            socialGiftManager.Init();
        }
        else
        {
            OnGiftsLoaded(socialGiftManager.Gifts);
        }
    }

    /// <summary>
    /// Matches on the "from" entry, so one sender has at most one social gift in the world.
    /// </summary>
    private bool IsGiftAlreadyInWorld(string fromUser)
    {
        foreach (var drop in dropDOs.Drops)
        {
            if (drop.Type == (int)WorldDrop.DropType.SocialGift && drop.Data != null)
            {
                if (drop.Data["from"] == fromUser)
                {
                    return true;
                }
            }
        }

        return false;
    }

    void OnGiftsLoaded(List<Gift> gifts)
    {
        // Unsubscribes first so the handler runs once for each load request.
        socialGiftManager.OnGiftsLoaded -= OnGiftsLoaded;

        foreach (var gift in gifts)
        {
            if (!IsGiftAlreadyInWorld(gift.fromPlayerId))
            {
                Dictionary<string, string> giftInfo = new Dictionary<string, string>() {
							{"from", gift.fromPlayerId},
							{"from_name", gift.FromName},
							{"from_thumbnail", gift.FromThumbnail},
							{"date", gift.SendTimestamp.ToString()}
						};

                SpawnOfflineDrop(WorldDrop.DropType.SocialGift, giftInfo);
            }
        }
        // A single flush after all gifts avoids rebuilding the cache once per gift.
        flushDropsDo();
    }

	public void flushDropsDo()
	{
		// Rebuilt from scratch, so removals made directly on dropDOs.Drops are picked up as well.
		dropsByType.Clear();
		foreach (var drop in dropDOs.Drops)
		{
			if(!dropsByType.ContainsKey((WorldDrop.DropType)drop.Type))
				dropsByType[(WorldDrop.DropType)drop.Type] = new List<PBWorldDrop>();
			
			dropsByType[(WorldDrop.DropType)drop.Type].Add(drop);
		}
	}
}
