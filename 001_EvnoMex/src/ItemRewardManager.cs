/*
 * Builds weighted item-reward pools from configuration and rolls a random set of rewards for a
 * level. The constructor captures the reward and category config tables and the random source.
 * GenerateRewardPools must run first: it groups every reward config by level and then category,
 * sums each group's weight under a "level-category" key, and fixes which categories count as
 * regular and which as special. GetRewards then makes several independent rolls: it picks a
 * category by cumulative probability, and GetRandomItemRewardFromCategory picks one item from that
 * level's pool for the category by cumulative weight.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ItemRewardManager
{
    private IDictionary rewardItemConfig;
    private IDictionary rewardItemCategoryConfig;
    private IRandomNumberService randomService;

    /// <summary>
    /// Level uid, then category uid, then the reward configs in config enumeration order; the order
    /// decides which weight band each item occupies.
    /// </summary>
    private IDictionary<string, IDictionary<string, IList<PBConfig.ItemRewardConfig>>> rewardPool = new Dictionary<string, IDictionary<string, IList<PBConfig.ItemRewardConfig>>>();
    /// <summary>
    /// Sum of item weights per pool, keyed by GetItemPoolKey, so that a weighted pick needs no
    /// re-summing.
    /// </summary>
    private IDictionary<string, int> rewardPoolTotalWeight = new Dictionary<string, int>();

    /// <summary>
    /// Filled in this order by GenerateRewardPools; the order sets the probability bands used by
    /// the three regular rolls.
    /// </summary>
    private IList<PBConfig.ItemRewardCategoryConfig> regularCategories = new List<PBConfig.ItemRewardCategoryConfig>();
    private IList<PBConfig.ItemRewardCategoryConfig> specialCategories = new List<PBConfig.ItemRewardCategoryConfig>();

    public ItemRewardManager(IConfig config, IRandomNumberService randomService)
    {
        rewardItemConfig = config.Get<PBConfig.ItemRewardConfig>();
        rewardItemCategoryConfig = config.Get<PBConfig.ItemRewardCategoryConfig>();
        this.randomService = randomService;
    }

    public string GetItemPoolKey(string levelUid, string categoryUid)
    {
        // For example, level "L1" and category "Common" give "L1-Common"; this key must match the
        // one GenerateRewardPools used when summing weights.
        return string.Format("{0}-{1}", levelUid, categoryUid);
    }

    public string GetItemPoolKey(PBConfig.ItemRewardConfig itemReward)
    {
        return GetItemPoolKey(itemReward.LevelUid, itemReward.CategoryUid);
    }

    public void GenerateRewardPools()
    {
        // Nothing else fills rewardPool; calling this a second time would add every item to its
        // pool again and double every total weight.
        foreach(PBConfig.ItemRewardConfig itemReward in rewardItemConfig.Values)
        {
            try
            {
                // An indexer lookup for a level not seen yet throws, and the catch block then
                // creates that level's category map with this item as its first entry.
                if(rewardPool[itemReward.LevelUid].ContainsKey(itemReward.CategoryUid))
                    rewardPool[itemReward.LevelUid][itemReward.CategoryUid].Add(itemReward);
                else
                {
                    IList<PBConfig.ItemRewardConfig> itemRewardList = new List<PBConfig.ItemRewardConfig>();
                    itemRewardList.Add(itemReward);
                    rewardPool[itemReward.LevelUid][itemReward.CategoryUid] = itemRewardList;
                }
                    
            }
            catch(Exception)
            {
                IList<PBConfig.ItemRewardConfig> itemRewardList = new List<PBConfig.ItemRewardConfig>();
                IDictionary<string, IList<PBConfig.ItemRewardConfig>> itemCategoryDictionary = new Dictionary<string, IList<PBConfig.ItemRewardConfig>>();
                itemRewardList.Add(itemReward);
                itemCategoryDictionary[itemReward.CategoryUid] = itemRewardList;
                rewardPool[itemReward.LevelUid] = itemCategoryDictionary;
            }

            string itemPoolKey = GetItemPoolKey(itemReward);
            // The first item of a pool starts its total at zero, so the += below never reads a
            // missing key.
            if(!rewardPoolTotalWeight.ContainsKey(itemPoolKey))
            {
                rewardPoolTotalWeight[itemPoolKey] = 0;
            }

            rewardPoolTotalWeight[itemPoolKey] += itemReward.Weight;

        }

        // These casts look up fixed category names, so those entries must exist in the category
        // config.
        regularCategories.Add((PBConfig.ItemRewardCategoryConfig)rewardItemCategoryConfig["GiftShopItem"]);
        regularCategories.Add((PBConfig.ItemRewardCategoryConfig)rewardItemCategoryConfig["Uncommon"]);
        regularCategories.Add((PBConfig.ItemRewardCategoryConfig)rewardItemCategoryConfig["Common"]);

        specialCategories.Add((PBConfig.ItemRewardCategoryConfig)rewardItemCategoryConfig["Premium"]);
        specialCategories.Add((PBConfig.ItemRewardCategoryConfig)rewardItemCategoryConfig["Resource"]);
    }

    public IList<PBConfig.ItemRewardConfig> GetRewards(string levelUid)
    {
        IList<PBConfig.ItemRewardConfig> rewards = new List<PBConfig.ItemRewardConfig>();
        
        int randomNumber = 0;
        int accumulatedProbability = 0;
        PBConfig.ItemRewardCategoryConfig category = null;

        #region Get regular category rewards
        // Makes three independent regular rolls, and each adds at most one item.
        for (int x = 0; x < 3; x++)
        {
            randomNumber = randomService.Range(1, 101);

            accumulatedProbability = 0;
            category = null;
            foreach (PBConfig.ItemRewardCategoryConfig itemCategory in regularCategories)
            {
                // Each category owns the range from just above the running total up to the running
                // total plus its probability. With probabilities 10, 30 and 60, a roll of 50 skips
                // 1–10 and 11–40 and then lands in 41–100, which is Common.
                if (accumulatedProbability < randomNumber && randomNumber <= itemCategory.Probability + accumulatedProbability)
                {
                    category = itemCategory;
                    break;
                }

                accumulatedProbability += itemCategory.Probability;
            }

            // A missing pool or a failed pick returns null, so that roll adds nothing.
            PBConfig.ItemRewardConfig itemReward = GetRandomItemRewardFromCategory(levelUid, category.Uid);
            if (itemReward != null)
                rewards.Add(itemReward);
        }
        #endregion

        #region Get Artifact
        int artifactChanceRandomNumber = randomService.Range(1, 101);

        // The artifact chance comes from the "Artifact" category's own probability and does not
        // depend on the regular rolls.
        if (artifactChanceRandomNumber <= ((PBConfig.ItemRewardCategoryConfig)rewardItemCategoryConfig["Artifact"]).Probability)
        {
            PBConfig.ItemRewardConfig itemReward = GetRandomItemRewardFromCategory(levelUid, "Artifact");
            if (itemReward != null)
                rewards.Add(itemReward);
        }
        #endregion

        #region Extra item
        randomNumber = randomService.Range(1, 101);

        accumulatedProbability = 0;
        category = null;
        foreach (PBConfig.ItemRewardCategoryConfig itemCategory in specialCategories)
        {
            if (accumulatedProbability < randomNumber && randomNumber <= itemCategory.Probability + accumulatedProbability)
            {
                category = itemCategory;
                break;
            }

            accumulatedProbability += itemCategory.Probability;
        }

        // If the roll falls above the sum of the special probabilities, no category matches, and
        // no extra item is given.
        if(category != null)
        {
            PBConfig.ItemRewardConfig itemReward = GetRandomItemRewardFromCategory(levelUid, category.Uid);
            if (itemReward != null)
                rewards.Add(itemReward);
        }        
        #endregion

        return rewards;
    }

    private PBConfig.ItemRewardConfig GetRandomItemRewardFromCategory(string levelUid, string categoryUid)
    {
        // Any lookup failure, such as a level or category with no pool, is caught and turned into
        // a null result.
        try
        {
            IList<PBConfig.ItemRewardConfig> itemRewardConfigList = rewardPool[levelUid][categoryUid];
            string poolKey = GetItemPoolKey(levelUid, categoryUid);
            int totalWeight = rewardPoolTotalWeight[poolKey];
            // The roll is bounded by the pool's total weight, so heavier items cover wider bands.
            int randomNumber = randomService.Range(1, totalWeight + 1);

            int accumulatedWeights = 0;
            PBConfig.ItemRewardConfig itemReward = null;
            foreach (PBConfig.ItemRewardConfig item in itemRewardConfigList)
            {
                // With weights 3 and 5 (total 8), a roll of 4 passes over the first band (1–3),
                // adds 3 to the running total, and lands in 4–8, which selects the second item.
                if (accumulatedWeights < randomNumber && randomNumber <= item.Weight + accumulatedWeights)
                {
                    itemReward = item;
                    break;
                }

                accumulatedWeights += item.Weight;
            }

            return itemReward;
        } catch
        {
            return null;
        }
    }
}
