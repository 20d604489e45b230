/*
 * Chooses one tour's encounter group, reading the configuration on first use. With a selected tour
 * it tries a random key inside that tour's bucket; otherwise, or when that key is missing, it
 * draws a random key from 1 upward. It records the chosen key in currentTour and lets
 * ChooseEncountersFromGroups pick from that group.
 */
using System;
using System.Collections.Generic;
using PBGame;
using PBConfig;
using UnityEngine;

public class TourBucketSpawner : AnimalSpawner
{
	private int selectedTour;

	public TourBucketSpawner(string levelId, IConfig config, IPlayer player, IMuseum museum, LuaManager luaManager, IRandomNumberService randomService, int selectedTour) :
	base(levelId, config, player, museum, luaManager, randomService)
	{
		this.selectedTour = selectedTour;
    }

	public override List<string> GetEncounters()
	{
		if (!initialized)
		{
			ReadConfig();
		}

		List<string> encounters = new List<string>();
		if (tourEncounters == null)
		{
			return encounters;
		}

		int numEncounterBuckets = tourEncounters.Count;

		TourEncountersConfig encounterGroup = null;

		if (selectedTour >= 1)
		{
			// For example, if TourBucketSize() were 5 and selectedTour 7: minBucket = ceil(1.4) =
			// 2, and the key is 10 minus the random offset, so it is at or below the bucket's top.
			int minBucket = Mathf.CeilToInt(selectedTour / (float)TourBucketSize());
			int offsetIndex = randomService.Range(0, TourBucketSize());
			int bucketKey = minBucket * TourBucketSize() - offsetIndex;

			var bucketKeyString = bucketKey.ToString();

			if (tourEncounters.ContainsKey(bucketKeyString))
			{
				encounterGroup = tourEncounters[bucketKeyString];
				currentTour = bucketKey;
			}
			else
			{
				currentTour = randomService.Range(1, numEncounterBuckets);
				encounterGroup = tourEncounters[currentTour.ToString()];
			}
		}
		else
		{
			currentTour = randomService.Range(1, numEncounterBuckets);
			encounterGroup = tourEncounters[currentTour.ToString()];
		}

		return ChooseEncountersFromGroups(encounterGroup);
	}
}
