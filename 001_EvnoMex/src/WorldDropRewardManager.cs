/*
 * Picks a currency reward for a world drop from tiered, weighted configuration. The constructor
 * loads the tiers, or builds a built-in default set when none are supplied, and keeps a copy
 * sorted by ascending PlayerLevel. GetDropReward uses that order to find the highest tier the
 * player has reached for the drop type. It then makes a weighted random pick among that tier's
 * rewards and rolls an amount between the reward's Min and Max.
 */
using System;
using System.Collections.Generic;
using PBConfig;
using UnityEngine;

public class WorldDropRewardManager
{
	public struct Reward
	{
		public string type;
		public int amount;
	}

	private Dictionary<string, WorldDropRewardConfig> config;
	/// <summary>
	/// Tiers ordered by ascending PlayerLevel; GetDropReward relies on this order when it searches
	/// from the end.
	/// </summary>
	private List<WorldDropRewardConfig> sortedConfig;

	public WorldDropRewardManager(IConfig gameConfig)
	{
		// A missing config, or one that is not this dictionary type, leaves null here and falls
		// back to the defaults.
		config = gameConfig.Get<WorldDropRewardConfig>() as Dictionary<string, WorldDropRewardConfig>;

		if (config == null)
		{
			config = MakeDefaultConfig();
		}

		sortedConfig = new List<WorldDropRewardConfig>();

		//first we sort
		foreach (WorldDropRewardConfig item in config.Values)
		{
			sortedConfig.Add(item);
		}

		// Tiers with equal PlayerLevel have no guaranteed relative order after this sort.
		sortedConfig.Sort(
			delegate(WorldDropRewardConfig c1, WorldDropRewardConfig c2)
			{
				return c1.PlayerLevel.CompareTo(c2.PlayerLevel);
			}
		);
	}

	public Reward GetDropReward(WorldDrop.DropType dropType)
	{
		// Returned unchanged when no tier matches the drop type and the player's level.
		Reward reward = DefaultReward();

		int playerLevel = Singleton<GeneralManager>.Instance.Player.CurrentLevel;
		// Searching from the end of the ascending list yields the highest qualifying tier, e.g.
		// tiers at levels 0 and 10 with player level 7 select the level 0 tier.
		WorldDropRewardConfig closestType = sortedConfig.FindLast(
			delegate(WorldDropRewardConfig c)
			{
				return c.DropType == (int)dropType && playerLevel >= c.PlayerLevel;
			}
		);

		if (closestType != null)
		{
			WorldDropRewardDataConfig selectedReward = SelectRewardType(closestType);
			reward.type = selectedReward.CurrencyType;
			// Unity's integer Range excludes its upper bound, so Min 10 and Max 20 yields 10
			// through 19.
			reward.amount = UnityEngine.Random.Range(selectedReward.Min, selectedReward.Max);
		}

		return reward;
	}

	/// <summary>
	/// Returns null when the tier has no reward list.
	/// </summary>
	private WorldDropRewardDataConfig SelectRewardType(WorldDropRewardConfig item)
	{
		WorldDropRewardDataConfig finalReward = null;

		if (item.Rewards != null)
		{
			float totalWeight = GetTotalWeight(item);

			//throw random and see which prize we got
			float roll = UnityEngine.Random.Range(0f, totalWeight);
			totalWeight = 0f; //we'll now use it as reward probability in the loop

			//go through rewards weights until we find our prize
			foreach (WorldDropRewardDataConfig reward in item.Rewards)
			{
				// Assigned before the test so that a roll landing exactly on the total still
				// leaves the last reward selected.
				finalReward = reward;
				totalWeight += reward.Weight;
				// With weights 1, 1 and 1 and a roll of 1.5, the running sum 1 fails and 2 passes,
				// so the second reward wins.
				if (totalWeight > roll)
				{
					break;
				}
			}
		}

		return finalReward;
	}

	private float GetTotalWeight(WorldDropRewardConfig item)
	{
		float totalWeight = 0f;

		foreach (WorldDropRewardDataConfig info in item.Rewards)
		{
			totalWeight += info.Weight;
		}

		return totalWeight;
	}


	private static Dictionary<string, WorldDropRewardConfig> MakeDefaultConfig()
	{
		Dictionary<string, WorldDropRewardConfig> config = new Dictionary<string, WorldDropRewardConfig>();

		WorldDropRewardConfig gift = new WorldDropRewardConfig();
		gift.DropType = (int)WorldDrop.DropType.Gift;
		gift.PlayerLevel = 0;
		gift.Rewards = new List<WorldDropRewardDataConfig>();
		gift.Rewards.Add(MakeRewardData("regular", 10, 20, 1f));
		gift.Rewards.Add(MakeRewardData("premium", 2, 6, 1f));
		gift.Rewards.Add(MakeRewardData("tickets", 1, 1, 1f));
		config.Add("gift0", gift);

		WorldDropRewardConfig trash = new WorldDropRewardConfig();
		trash.DropType = (int)WorldDrop.DropType.Trash;
		trash.PlayerLevel = 0;
		trash.Rewards = new List<WorldDropRewardDataConfig>();
		trash.Rewards.Add(MakeRewardData("regular", 1, 5, 1f));
		config.Add("trash0", trash);

		return config;
	}

	private static WorldDropRewardDataConfig MakeRewardData(string type, int min, int max, float weight)
	{
		return new WorldDropRewardDataConfig()
		{
			Min = min,
			Max = max,
			CurrencyType = type,
			Weight = weight
		};
	}

	private static Reward DefaultReward()
	{
		Reward reward = new Reward();
		reward.type = "regular";
		reward.amount = 1;

		return reward;
	}
}
