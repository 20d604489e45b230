/*
 * Builds a wheel of weighted prizes from level-based configs and picks a winner from it with a
 * seeded generator. Init loads the category and prize configs and groups the prize configs by
 * player level. Reset or InitRandomGenerator must run before any draw, since every draw goes
 * through randomGen. GetPrizes first splits ten slots among the prize categories (GetCategories),
 * then fills each slot from the config chosen by GetPrizeConfigToUse, and GetReward picks one
 * prize by Weight. StartTour and ResetStartedTour add and remove a picture-scored handler that
 * records whether a scored picture took a slot.
 */
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using System;
using System.Linq;
using UnityEngine;
using FerrisWheel;

public class FerrisWheelManager 
{
	IDictionary categoriesConfig;
	IDictionary prizesConfig;
	IPlayer player;
	ILockManager lockManager;
	/// <summary>
	/// Seeded in InitRandomGenerator; every draw goes through it, so the same seed and the same
	/// order of calls give the same prizes.
	/// </summary>
	System.Random randomGen;
	LuaManager luaManager;
	
	bool startedTour;
	/// <summary>
	/// Set by OnPictureScored during a tour and cleared again by StartTour.
	/// </summary>
	bool goldenTicketPicSloted;

	/// <summary>
	/// Filled in Init: maps each player level to the prize configs declared for exactly that level,
	/// in the order of the config dictionary's values.
	/// </summary>
	Dictionary<int, List<DailySnapPrizeConfig>> prizeConfigByPlayerLevel;
	/// <summary>
	/// Orders prize configs by PlayerLevel, ascending.
	/// </summary>
	private class PrizeConfigComparer : IComparer<DailySnapPrizeConfig>
	{
		public int Compare(DailySnapPrizeConfig prize1, DailySnapPrizeConfig prize2)
		{
			return prize1.PlayerLevel.CompareTo(prize2.PlayerLevel);
		}
	}
	
	/// <summary>
	/// Returns an empty string for any type other than the four known categories.
	/// </summary>
	public static string GetIconForCategory(string prizeType)
	{
		string iconName = string.Empty;
		switch(prizeType)
		{
		case "premium":
			iconName = "Generic_Gem_Icon";
			break;
		case "regular":
			iconName = "Generic_Coin_Icon";
			break;
		case "tickets":
			iconName = "Generic_CameraRoll_Icon";
			break;
		case "minilevel":
			iconName = "Goldenticket";
			break;
		}
		return iconName;
	}
	
	public void Init(IConfig config, IPlayer player, ILockManager lockManager, LuaManager luaManager)
	{
		categoriesConfig = config.Get<DailySnapCategoryConfig>();
		prizesConfig = config.Get<DailySnapPrizeConfig>();
		
		this.player = player;
		this.lockManager = lockManager;
		this.luaManager = luaManager;
		
		startedTour = false;
		
		// Rebuilt on each Init so that GetPrizeConfigToUse can look levels up directly.
		prizeConfigByPlayerLevel = new Dictionary<int, List<DailySnapPrizeConfig>>();
		foreach(DailySnapPrizeConfig prize in prizesConfig.Values)
		{
			if(!prizeConfigByPlayerLevel.ContainsKey(prize.PlayerLevel))
			{
				prizeConfigByPlayerLevel[prize.PlayerLevel] = new List<DailySnapPrizeConfig>();
			}
			prizeConfigByPlayerLevel[prize.PlayerLevel].Add(prize);
		}

		// Only the finalizer removes this handler.
		NotificationCenter.OnWeekOfYearChanged += OnWeekOfYearChanged;
	}
	
	public void Reset()
	{
		// Each reset draws a fresh seed, which is saved on the player.
		InitRandomGenerator();
		player.FerrisWheel.CurrentReSpinTry = 0;
	}
	
	/// <summary>
	/// A seed below 1 means a new one is drawn and stored in player.FerrisWheel.RandomSeed, so
	/// passing that stored value back later rebuilds the same sequence.
	/// </summary>
	public void InitRandomGenerator(int seed = 0)
	{
		if(seed < 1)
		{
			seed = UnityEngine.Random.Range(0, Int32.MaxValue);
			player.FerrisWheel.RandomSeed = seed;
		}
		randomGen = new System.Random(seed);
	}
	
	/// <summary>
	/// Draws r from 1 to the total weight and walks the list, subtracting each weight until r fits.
	/// With weights 5, 3 and 2 the total is 10; r = 7 skips the first prize (7 &gt; 5, so r becomes
	/// 2) and takes the second (2 ≤ 3). An empty list yields null.
	/// </summary>
	public Prize GetReward(List<Prize> prizes)
	{
		int weightTotal = 0;
		foreach(Prize p in prizes)
		{
			weightTotal += p.Weight;
		}
		
		int r = randomGen.Next(1, weightTotal + 1);
		
		Prize reward = null;
		foreach(Prize p in prizes)
		{
			if(r <= p.Weight)
			{
				reward = p;
				break;
			}
			r -= p.Weight;
		}
		
		return reward;
	}
	
	public List<Prize> GetPrizes()
	{
		Dictionary<string,int> playerCategories = GetCategories();
		return GetPrizesForCategories(playerCategories);
	}
	
	/// <summary>
	/// Walks down from the player's current level to level 1 and takes the first level that has
	/// configs, so a level without its own entry inherits the nearest lower one.
	/// </summary>
	public DailySnapPrizeConfig GetPrizeConfigToUse()
	{
		List<DailySnapPrizeConfig> configs = null;
		// TryGetValue sets configs back to null on a miss, which keeps the loop going.
		for(int i = player.CurrentLevel; (i > 0) && (configs == null); i--)
		{
			prizeConfigByPlayerLevel.TryGetValue(i, out configs);
		}
		
		DailySnapPrizeConfig configToUse = null;
		if((configs != null) && (configs.Count > 0))
		{
			//loop through all and use the first one whose predicate qualifies
			foreach(var config in configs)
			{
				if(!string.IsNullOrEmpty(config.Predicate))
				{
					if(luaManager.CachedEvaluateExpression(config.Predicate))
					{
						configToUse = config;
						break;
					}
				}
			}
		}
		
		// When no predicate matches, or none are set, the level's first config is the default.
		if((configs != null) && (configs.Count > 0) && (configToUse == null))
		{
			configToUse = configs[0];
		}
		
		return configToUse;
	}
	
	/// <summary>
	/// Recomputes each prize's Weight from the current config. Value-based categories take the
	/// weight of the band that contains Value, and minilevels take the second number of their
	/// MiniLevels entry. A minilevel missing from the config keeps its old weight.
	/// </summary>
	public void UpdatePrizesProb(List<Prize> prizes)
	{
		DailySnapPrizeConfig configToUse = GetPrizeConfigToUse();

		foreach(var prize in prizes)
		{
			PrizeProb prob = null;
			switch(prize.Type)
			{
			case "premium":
				prob = GetPrizeProbWithinRange(configToUse.Premium, prize.Value);
				prize.Weight = prob.Weight;
				break;
			case "regular":
				prob = GetPrizeProbWithinRange(configToUse.Regular, prize.Value);
				prize.Weight = prob.Weight;
				break;
			case "tickets":
				prob = GetPrizeProbWithinRange(configToUse.Tickets, prize.Value);
				prize.Weight = prob.Weight;
				break;
			case "minilevel":
				if(configToUse.MiniLevels.ContainsKey(prize.Minilevel))
				{
					prize.Weight = configToUse.MiniLevels[prize.Minilevel][1];
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Picks the category config with the highest PlayerLevel not above the player's level, then
	/// draws categories until ten slots are taken.
	/// </summary>
	Dictionary<string,int> GetCategories()
	{
		Dictionary<string, int> playerCategories = new Dictionary<string, int>();
		
		DailySnapCategoryConfig configToUse = null;
		foreach(DailySnapCategoryConfig category in categoriesConfig.Values)
		{
			if(category.PlayerLevel <= player.CurrentLevel)
			{
				if((configToUse == null)||((configToUse != null) && (configToUse.PlayerLevel < category.PlayerLevel)))
				{
					configToUse = category;
				}
			}
		}
		
		// loops counts the slots still open; each draw is capped at loops, so the counts always
		// sum to ten.
		int loops = 10;
		int count = 0;
		while(loops > 0 )
		{
			//get a random category
			var categoryToAddKV = GetRandomCategoryFromConfig(configToUse, loops);
			var categoryToAdd = categoryToAddKV.First();
			
			//check if we can add it
			int numberForCategory = 0;
			playerCategories.TryGetValue(categoryToAdd.Key, out numberForCategory);
			int maxForCategory = GetMaxForCategory(configToUse, categoryToAdd.Key);
			// When a draw would exceed the category's quantity, only the room left is taken. If
			// the category is already full, no slot is used and the loop draws again.
			if((numberForCategory + categoryToAdd.Value) > maxForCategory)
			{
				//add the diff
				loops -= (maxForCategory - numberForCategory);
				numberForCategory = maxForCategory;
			}
			else
			{
				numberForCategory += categoryToAdd.Value;
				loops -= categoryToAdd.Value;
			}
			playerCategories[categoryToAdd.Key] = numberForCategory;
			
			// On the 22nd draw, any slots still open go to "regular", so a config whose drawable
			// categories are all full cannot loop forever.
			if(count>20) //infinite loop?
			{
				if(!playerCategories.ContainsKey("regular"))
				{
					playerCategories["regular"] = 0;
				}
				playerCategories["regular"] += loops;
				
				//regen time, stop the loop!
				loops = 0;
			}
			count++;
		}
		
		return playerCategories;
	}
	
	int GetMaxForCategory(DailySnapCategoryConfig configToUse, string prizeType)
	{
		int maxQty = 0;
		switch(prizeType)
		{
		case "premium":
			maxQty = configToUse.PremiumQuantity;
			break;
		case "regular":
			maxQty = configToUse.RegularQuantity;
			break;
		case "tickets":
			maxQty = configToUse.TicketsQuantity;
			break;
		case "minilevel":
			maxQty = configToUse.MiniLevelQuantity;
			break;
		}
		return maxQty;
	}
	
	/// <summary>
	/// Produces one Prize for each slot counted in categories.
	/// </summary>
	List<Prize> GetPrizesForCategories(Dictionary<string,int> categories)
	{
		DailySnapPrizeConfig configToUse = GetPrizeConfigToUse();
		
		List<Prize> prizes = new List<Prize>();
		foreach(var kv in categories)
		{
			for(int i = 0; i < kv.Value; i++)
			{
				bool prizeValid = false;
				int counter=0;
				while(!prizeValid)
				{
					// Each attempt draws a fresh prize. A minilevel is rejected if it has no id or
					// if its id is already on the wheel. From the 14th attempt on, the slot gets a
					// regular prize instead, typed "regular" whatever the slot's category.
					var prize = GetRandomPrize(configToUse, kv.Key);
					//this is to prevent duplicates
					//throws a real reward, regular gold coins
					if(counter > 12)
					{
						prize = GetRandomPrize(configToUse, "regular");
						prizeValid = true;
					}
					else if(kv.Key.Equals("minilevel"))
					{
						if(!string.IsNullOrEmpty(prize.Minilevel))
						{
							prizeValid = !(prizes.Exists(p => 
							                             p.Type.Equals("minilevel") 
							                             && !string.IsNullOrEmpty(p.Minilevel) 
							                             && p.Minilevel.Equals(prize.Minilevel)));
						}
					}
					else
					{
						prizeValid = true;
					}

					if(prizeValid && prize != null)
					{
						prizes.Add(prize);
					}
					counter++;
				}
			}
		}
		
		return prizes;
	}
	
	Prize GetRandomPrize(DailySnapPrizeConfig configToUse, string prizeType)
	{
		Prize prize = new Prize();
		prize.Type = prizeType;
		PrizeProb prob = null;
		switch(prizeType)
		{
		case "premium":
			prob = GetPrizeProb(configToUse.Premium);
			// Random.Next excludes its upper bound, so the +1 makes Range[1] reachable.
			prize.Value = randomGen.Next(prob.Range[0], prob.Range[1]+1); //exclusive
			prize.Weight = prob.Weight;
			break;
		case "regular":
			prob = GetPrizeProb(configToUse.Regular);
			int r = randomGen.Next(prob.Range[0], prob.Range[1]+1); //exclusive
			//super nice round off...
			int m = Mathf.FloorToInt(Mathf.Log10(r * 1.0f));
			if(m > 1)
			{
				int pm = Mathf.CeilToInt(m / 2.0f);
				float pow = Mathf.Pow(10,pm * 1.0f);
				r = Mathf.FloorToInt(pow * Mathf.Floor(r / pow));
				
			}
			prize.Value = r;
			prize.Weight = prob.Weight;
			break;
		case "tickets":
			prob = GetPrizeProb(configToUse.Tickets);
			prize.Value = randomGen.Next(prob.Range[0], prob.Range[1]+1); //exclusive
			prize.Weight = prob.Weight;
			break;
		case "minilevel":
			int totalWeight = 0;
			// Each MiniLevels entry holds two numbers: [0] is the chance of being picked here, and
			// [1] is the wheel weight given to the prize.
			List<string> keys = configToUse.MiniLevels.Keys.ToList();
			List<string> validKeys = FilterMiniLevels(keys);
			foreach(string key in validKeys)
			{
				var prob2 = configToUse.MiniLevels[key];
				totalWeight += prob2[0];
			}
			int r2 = randomGen.Next(1, totalWeight + 1);
			string miniId = null;
			foreach(string key in validKeys)
			{
				var prob2 = configToUse.MiniLevels[key];
				if(r2 <= prob2[0])
				{
					miniId = key;
					break;
				}
				r2 -= prob2[0];
			}
			
			if(miniId!=null)
			{
				prize.Minilevel = miniId;
				prize.Weight = configToUse.MiniLevels[miniId][1];
			}
			
			break;
		}
		
		return prize;
	}
	
	/// <summary>
	/// Returns the first band whose inclusive Range contains the value, otherwise the first band,
	/// or null for an empty list.
	/// </summary>
	PrizeProb GetPrizeProbWithinRange(List<PrizeProb> prizes, int range)
	{
		PrizeProb prob = null;
		foreach(PrizeProb p in prizes)
		{
			if((range >= p.Range[0]) && (range <= p.Range[1]))
			{
				prob = p;
				break;
			}
		}
		
		if((prob == null) && (prizes != null) && (prizes.Count > 0))
		{
			prob = prizes[0];
		}
		
		return prob;
	}
	
	/// <summary>
	/// A single band is returned without a draw, so the generator does not advance; otherwise a
	/// band is picked by SelWeight in the same way as GetReward.
	/// </summary>
	PrizeProb GetPrizeProb(List<PrizeProb> prizes)
	{
		if(prizes.Count == 1)
		{
			return prizes[0];
		}
		
		int selWeightTotal = 0;
		foreach(PrizeProb p in prizes)
		{
			selWeightTotal += p.SelWeight;
		}
		PrizeProb prob = null;
		int r = randomGen.Next(1, selWeightTotal+1);
		
		foreach(PrizeProb p in prizes)
		{
			if(r <= p.SelWeight)
			{
				prob = p;
				break;
			}
			r -= p.SelWeight;
		}
		return prob;
	}
	
	/// <summary>
	/// Keeps the minilevels the lock manager reports as locked; if none are locked, all of them are
	/// offered.
	/// </summary>
	List<string> FilterMiniLevels(List<string> levels)
	{
		List<string> filteredMiniLevels = new List<string>();
		foreach(string level in levels)
		{
			bool isMiniLevelLocked = lockManager.IsMiniLevelLocked(level);
			
			if(isMiniLevelLocked)
			{
				filteredMiniLevels.Add(level);
			}
		}
		
		if(filteredMiniLevels.Count == 0)
		{
			filteredMiniLevels = levels;

		}
		
		return filteredMiniLevels;
	}
	
	/// <summary>
	/// Picks a category by cumulative weights in the order premium, tickets, regular, minilevel,
	/// then a count from 1 to that category's quantity, capped at max. With weights 10, 20, 60 and
	/// 10 and r = 25, premium fails (r becomes 15) and tickets is chosen. A null config gives an
	/// empty dictionary.
	/// </summary>
	Dictionary<string, int> GetRandomCategoryFromConfig(DailySnapCategoryConfig configToUse, int max)
	{
		Dictionary<string, int> output = new Dictionary<string, int>();
		
		if(configToUse != null)
		{
			int totalWeight = configToUse.PremiumWeight + 
				configToUse.TicketsWeight + 
				configToUse.RegularWeight + 
				configToUse.MiniLevelWeight;
			int r = randomGen.Next(1, totalWeight+1);
			
			string prizeType = null;
			bool check = false;
			int numberOfPrizes = 0;
			
			check = r <= configToUse.PremiumWeight;
			if(check)
			{
				prizeType = "premium";
				numberOfPrizes = randomGen.Next(1, configToUse.PremiumQuantity+1);
			}
			else
			{
				r -= configToUse.PremiumWeight;
			}
			
			if(!check)
			{
				check = r <= configToUse.TicketsWeight;
				if(check)
				{
					prizeType = "tickets";
					numberOfPrizes = randomGen.Next(1, configToUse.TicketsQuantity+1);
					check = true;
				}
				else
				{
					r -= configToUse.TicketsWeight;
				}
			}
			
			if(!check)
			{
				check = r <= configToUse.RegularWeight;
				if(check)
				{
					prizeType = "regular";
					numberOfPrizes = randomGen.Next(1, configToUse.RegularQuantity+1);
					check = true;
				}
				else
				{
					r -= configToUse.RegularWeight;
				}
			}
			
			if(!check)
			{
				check = r <= configToUse.MiniLevelWeight;
				if(check)
				{
					prizeType = "minilevel";
					numberOfPrizes = randomGen.Next(1, configToUse.MiniLevelQuantity+1);
					check = true;
				}
				else
				{
					r -= configToUse.MiniLevelWeight;
				}
			}

			if(check)
			{
				output[prizeType] = Mathf.Min(numberOfPrizes, max);

			}
		}
		
		return output;
	}

	/// <summary>
	/// Clears the slot flag and subscribes OnPictureScored; ResetStartedTour removes the handler
	/// again.
	/// </summary>
	public void StartTour()
	{
		startedTour = true;
		goldenTicketPicSloted = false;
		NotificationCenter.OnPictureScored += OnPictureScored;
	}

	public bool StartedTour()
	{
		return startedTour;
	}

	public void ResetStartedTour()
	{
		NotificationCenter.OnPictureScored -= OnPictureScored;
		startedTour = false;
	}

	public bool GoldenTicketPicSloted
	{
		get
		{
			return goldenTicketPicSloted;
		}
	}

	public void ResetWeeklyStats()
	{
		player.FerrisWheel.NumTimesDisplayedWeekly = 0;
	}

	void OnPictureScored(PictureScoreData pictureScoreData, PictureScoredInfo info)
	{
		// Any slot other than NO_SLOT counts as placed.
		if (info.slot != CollectionManager.NO_SLOT)
		{
			goldenTicketPicSloted = true;
		}
	}

	void OnWeekOfYearChanged()
	{
		ResetWeeklyStats();
	}

	/// <summary>
	/// Removes both handlers; this runs only when the garbage collector finalizes the object.
	/// </summary>
	~FerrisWheelManager()
	{
		NotificationCenter.OnPictureScored -= OnPictureScored;
		NotificationCenter.OnWeekOfYearChanged -= OnWeekOfYearChanged;
	}
}
