/*
 * Picks the encounter prefabs to spawn for a level's next tour. GetEncounters reads the level
 * config on first use and targets the tour after the highest one the museum records. If that
 * tour's Lua condition passes, it records the progress and empties the level's shuffle bag.
 * Otherwise it replays an earlier tour from GetRandomTour, which uses either the bucket holding
 * the highest tour or a bucket drawn from a shuffle bag kept on the museum.
 * ChooseEncountersFromGroups then picks at most one prefab per group by weight.
 */
using System.Collections.Generic;
using UnityEngine;
using MinoVo;
using PBConfig;

public class AnimalSpawner
{
	IConfig			 					config;
	IMuseum			 					museum;
	string			 					levelId;
	bool			 					_initialized;	
	Dictionary<string, TourEncountersConfig>	_tourEncounters;
	LuaManager		 					luaManager;
	IRandomNumberService					_randomService;
	LevelConfig		 					levelConfig;
	MuseumConfig	 					museumConfig;

	/// <summary>
	/// Tour chosen by the latest GetEncounters call; stays 0 until GetEncounters has picked one.
	/// </summary>
	protected int					currentTour;

	public AnimalSpawner(string levelId, IConfig config, IPlayer player, IMuseum museum, LuaManager luaManager, IRandomNumberService randomService)
	{
		this.config			= config;
		this.museum			= museum;
		this.levelId		= levelId;
		this.luaManager		= luaManager;
		this._randomService	= randomService;
		this._initialized	= false;
		museumConfig		= config.Get<MuseumConfig>()["Museum"] as MuseumConfig;
	}

	protected bool initialized
	{
		get { return _initialized; }
	}

	protected Dictionary<string, TourEncountersConfig> tourEncounters
	{
		get { return _tourEncounters; }
	}

	protected IRandomNumberService randomService
	{
		get { return _randomService; }
	}

	protected void ReadConfig()
	{
		var levelsConfig = config.Get <LevelConfig>();
		levelConfig		= (LevelConfig)levelsConfig[levelId];
		_tourEncounters	= levelConfig.TourEncounters;
		_initialized	= true;
	}

	public virtual List<string> GetEncounters()
	{
		if (!initialized) {
			ReadConfig();
		}
		if (tourEncounters == null)
			return new List<string>();

		var max	= museum.MaxTourOnLevel(levelConfig.ExhibitUid, levelConfig.Uid);
		// The next unplayed tour. For example, a recorded max of 5 gives tour 6, looked up under
		// the key "6".
		currentTour = max + 1;
		string currentTourKey = currentTour.ToString();
		TourEncountersConfig currentTourEncounters = null;

		if (tourEncounters.ContainsKey(currentTourKey)) {
			currentTourEncounters = tourEncounters[currentTourKey];
			if (!string.IsNullOrEmpty(currentTourEncounters.Condition) && !luaManager.CachedEvaluateExpression(currentTourEncounters.Condition))
			{
				// The max tour is not raised here, so the same tour's condition is checked again
				// on the next call.
				currentTour = GetRandomTour(levelConfig.Uid, max);
				currentTourEncounters = tourEncounters[currentTour.ToString()];
			}
			else
			{
				museum.IncreaseMaxTour(levelConfig.ExhibitUid, levelConfig.Uid);
				// Emptying the bag makes the next replay rebuild it from the new, higher max tour.
				ClearShuffleBag(levelConfig.Uid);
			}
		} else {
			// The next tour has no config entry, so an earlier tour is drawn at random. The parsed
			// key equals max + 1.
			currentTour = randomService.Range (1, int.Parse (currentTourKey));
			currentTourEncounters = tourEncounters [currentTour.ToString ()];
		}

		return ChooseEncountersFromGroups(currentTourEncounters);
	}

	protected List<string> ChooseEncountersFromGroups(TourEncountersConfig currentTourEncounters) {
		List<string> encounters	= new List<string>();
		if (currentTourEncounters != null) {
			// iterate through all groups
			foreach (EncountersGroupConfig group in currentTourEncounters.Groups) {

				List<EncounterConfig>	whiteListEncounters	= new List<EncounterConfig>();
				if (group.Encounters != null) {

					int weight = 0;
					// calculate encounters weight
					foreach (EncounterConfig encounter in group.Encounters) {
						// check conditions
						if (string.IsNullOrEmpty (encounter.Condition) || 
							(!string.IsNullOrEmpty (encounter.Condition) && luaManager.CachedEvaluateExpression (encounter.Condition))) {
							whiteListEncounters.Add (encounter);
						} else {
							// Weights of encounters whose condition fails are taken off the top of
							// the 1–100 roll, so the remaining encounters share the smaller range.
							weight += encounter.Weight;	
						}
					}

					int rand		= randomService.Range (1, 101 - weight);
					// find encounter to spawn
					foreach (EncounterConfig encounter in whiteListEncounters) {
						// Walks the cumulative weights. With weights 30 and 50, a roll of 45
						// passes the first, drops to 15 and picks the second. If the allowed
						// weights sum to less than the roll range, a group can yield nothing.
						if (rand <= encounter.Weight) {
							encounters.Add (encounter.Prefab);
							break;
						} else {
							rand -= encounter.Weight;
						}
					}
				}
			}
		}

		return encounters;
	}

	int GetRandomTour(string levelUid, int maxTour)
	{
		int bucketIndex;
		if (UseCurrentBucket ())
		{
			// Bucket holding the highest tour. With max 30 and size 8, this is ceil(3.75) = 4.
			bucketIndex = Mathf.CeilToInt((float)maxTour / TourBucketSize());
		}
		else
		{
			bucketIndex = GetBucketFromShuffleBag(levelUid, maxTour);
		}


		// The current bucket is cut off at the highest tour reached.
		int bucketTop = Mathf.Min(bucketIndex * TourBucketSize(), maxTour);
		// For the current bucket in that case, the top is min(32, 30) = 30, and the offset is
		// drawn from Range(0, 30 - 24).
		int randomTour = randomService.Range(0, bucketTop - ((bucketIndex - 1) * TourBucketSize()));

		// Bucket b holds tours (b-1)*size+1 to b*size. Size 8, bucket 3, max 30 and randomTour 2
		// give tour 22. With no tour reached yet, tour 1 is used.
		return Mathf.Max(1, bucketTop - randomTour);

	}

	protected int TourBucketSize()
	{
		return museumConfig.TourBucketSize;
	}

	bool UseCurrentBucket()
	{
		int dieRoll = randomService.Range(1, 101);
		// CurrentTourBucketProb acts as a percent chance of staying in the current bucket.
		return dieRoll <= museumConfig.CurrentTourBucketProb;
	}

	void ClearShuffleBag(string levelUid)
	{
		museum.LevelTourShuffleBag								= Util.GET(museum.LevelTourShuffleBag);
		museum.LevelTourShuffleBag[levelUid]					= Util.GET(museum.LevelTourShuffleBag, levelUid);
		museum.LevelTourShuffleBag[levelUid].TourShuffleBag		= new List<int>();
	}

	int GetBucketFromShuffleBag(string levelUid, int maxTour)
	{
		int returnValue = 0;
		museum.LevelTourShuffleBag = Util.GET(museum.LevelTourShuffleBag);
		museum.LevelTourShuffleBag[levelUid] = Util.GET(museum.LevelTourShuffleBag, levelUid);
		if (museum.LevelTourShuffleBag[levelUid].TourShuffleBag == null || museum.LevelTourShuffleBag [levelUid].TourShuffleBag.Count == 0)
		{
			CreateShuffleBag(levelUid, maxTour);
		}
		// Takes the front entry and removes it, so each entry is used once before the bag is
		// rebuilt.
		returnValue = museum.LevelTourShuffleBag[levelUid].TourShuffleBag[0];
		museum.LevelTourShuffleBag[levelUid].TourShuffleBag.RemoveAt(0);

		return returnValue;
	}

	void CreateShuffleBag(string levelUid, int maxTour)
	{
		if (museum.LevelTourShuffleBag[levelUid].TourShuffleBag == null)
		{
			museum.LevelTourShuffleBag[levelUid].TourShuffleBag = new List<int>();
		}
		// Counts only the buckets below the current one. Max 30 with size 8 gives 4 - 1 = 3.
		int numBuckets = Mathf.CeilToInt((float)maxTour / TourBucketSize()) - 1;
		if (numBuckets >= 2)
		{
			for (int bucket = 1; bucket <= numBuckets; bucket++)
			{
				//Rounding here didn't seem to put one in each bucket if the min probability was greater than 1
				//So I'm just rounding and then it's possible there will be no entries for a certain bucket
				//For a 48 tour game where min probability is greater than 1
				int bucketFreq = Mathf.RoundToInt(bucket * (4 / (float)(numBuckets - 1)) + 1 - (4 / (float)(numBuckets - 1)));
				for (int bucketNum = 0; bucketNum < bucketFreq; bucketNum++)
				{
					museum.LevelTourShuffleBag[levelUid].TourShuffleBag.Add(bucket);
				}
			}
			museum.LevelTourShuffleBag[levelUid].TourShuffleBag.Shuffle();
		}
		else
		{
			// With fewer than two earlier buckets, only bucket 1 can be drawn.
			museum.LevelTourShuffleBag[levelUid].TourShuffleBag.Add(1);
		}
	}

	void PrintShuffleBag(IList<int> bag)
	{
		string bagString = string.Empty;
		for (int i = 0; i < bag.Count; i++)
		{
			bagString += bag[i].ToString() + ",";
		}
		Debug.Log("Shuffle Bug Created: " + bagString);
	}

	public int GetCurrentTour()	{
		return currentTour;
	}
}
