/*
 * Runs a timed daily challenge: it picks a set of silhouette entries (exhibit, animal, slot) from
 * the player's unlocked album slots, gives each one a letter of a keyword, sets an end time and
 * rolls a prize. Sils move between three persisted lists: SilsAvailable is the candidate pool,
 * CurrentSils is the active round and SilsUsed holds played entries until the pool runs dry and
 * they are recycled. Init must run first, and its setup waits for
 * NotificationCenter.OnAllLocksEvaluated; after that it subscribes to slot unlocks and picture
 * scoring, and Update can start and end rounds. Scored pictures that match an active sil are
 * attached to it, and the round counts as complete once every current sil is Unveiled, a flag this
 * class only ever clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MinoVo;
using PBGame;
using PBConfig;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class DailySnapManager : IDailySnapManager, IDailySnapManagerPredicates
{
	/// <summary>
	/// Taken from the "DailySnap" entry; it gives DurationTime, DailyStartTime, the round predicate
	/// and the keyword lists.
	/// </summary>
	private PBConfig.DailySnapConfig dailySnapConfig;
	/// <summary>
	/// The weights entry chosen for the player's level at each setup; the sil search predicates
	/// read it, so it must be assigned before sils are prepared.
	/// </summary>
	private PBConfig.DailySnapWeightsConfig dailySnapWeightsConfig;
	/// <summary>
	/// Every weights entry; GetConfig casts this to Dictionary&lt;string,
	/// DailySnapWeightsConfig&gt;.
	/// </summary>
	private IDictionary dailySnapWeightsConfigs;
	private IConfig config;
	private IPlayer player;
	private ICollectionManager collectionManager;
	private ITimeManager timeManager;
	private ILockManager lockManager;
	private IBuildingManager buildingManager;
	private TicketManager ticketManager;
	private LuaManager luaManager;
	private FerrisWheelManager ferrisWheelManager;
	/// <summary>
	/// Persisted round state: the three sil lists, EndTime, Ended, Keyword and Prize all live here.
	/// </summary>
	private PBGame.PBDailySnap dailySnap;
	private ILocalNotificationManager localNotificationManager;

	/// <summary>
	/// Set only inside the deferred setup in Init, so Update does nothing until OnAllLocksEvaluated
	/// has fired.
	/// </summary>
	private bool _isInitialized;
	/// <summary>
	/// Remembers that a round was running, so that Update calls EndDailySnap once after it expires.
	/// </summary>
	private bool _wasAvailable;
	/// <summary>
	/// True once the sil lists have been filled, either from saved state or by InitBuckets.
	/// </summary>
	private bool _bucketsInitialized;
	private float averageScore;

	// Quick hack so that we don't update time so often (if not there's jittering when we get data from server)
	private float accumulator;

	public DailySnapManager(IConfig config, ILocalNotificationManager localNotificationManager, ICollectionManager collectionManager, ITimeManager timeManager, ILockManager lockManager,
	                        IBuildingManager buildingManager, TicketManager ticketManager, LuaManager luaManager, FerrisWheelManager ferrisWheelManager, IPlayer player)
	{
		this.localNotificationManager = localNotificationManager;
		this.collectionManager = collectionManager;
		this.timeManager = timeManager;
		this.lockManager = lockManager;
		this.buildingManager = buildingManager;
		this.ticketManager = ticketManager;
		this.luaManager = luaManager;
		this.ferrisWheelManager = ferrisWheelManager;
		this.player = player;
		this.dailySnap = player.DailySnap;
		this.config = config;

		this.accumulator = 0;

		// The lists below are replaced with empty ones when null, so the rest of the class can
		// iterate and add without null checks.
		dailySnapConfig = config.Get<PBConfig.DailySnapConfig>()["DailySnap"] as PBConfig.DailySnapConfig;
		dailySnapWeightsConfigs = config.Get<PBConfig.DailySnapWeightsConfig>();

		if (dailySnap.CurrentSils == null)
			dailySnap.CurrentSils = new List<PBDailySnapSil>();

		if (dailySnap.SilsAvailable == null)
			dailySnap.SilsAvailable = new List<PBDailySnapSil>();

		if (dailySnap.SilsUsed == null)
			dailySnap.SilsUsed = new List<PBDailySnapSil>();

		// Schedule local notifications
		ScheduleDailySnapNotifications();
	}

	/// <summary>
	/// Seconds until EndTime, never negative; for example, with EndTime 1000 and a server time of
	/// 400 it is 600.
	/// </summary>
	public float timeLeft { get { return Mathf.Max((float)(dailySnap.EndTime - timeManager.CurrentTimeStamp()), 0f); } }

	/// <summary>
	/// A round counts as running only while it has not ended and the time left is strictly between
	/// 0 and DurationTime, so an EndTime more than one duration away means the round has not
	/// started yet.
	/// </summary>
	public bool isAvailable { get { return dailySnap.Ended == false && timeLeft > 0 && timeLeft < dailySnapConfig.DurationTime; } }

	public int numSilsUnveiled {
		get {
			int count = 0;

			foreach (PBDailySnapSil sil in dailySnap.CurrentSils)
				if (sil.Unveiled) ++count;

			return count;
		}
	}

	public int numSilsWithPicture {
		get {
			int count = 0;
			foreach (PBDailySnapSil sil in dailySnap.CurrentSils)
				if (sil.Picture != null) ++count;
				
			return count;
		}
	}

	public int numSils { get { return dailySnap.CurrentSils.Count; } }
	public int TimesCompleted { get { return dailySnap.TimesCompleted; } }

	/// <summary>
	/// With no current sils the loop never runs, so an empty round reports complete.
	/// </summary>
	public bool isComplete {
		get {
			// A DailySnap is complete if all sils have been unveiled
			foreach (PBDailySnapSil sil in dailySnap.CurrentSils)
				if (!sil.Unveiled) return false;

			return true;
		}
	}

	public PBConfig.DailySnapConfig GetConfig()
	{
		return dailySnapConfig;
	}

	public void Init()
	{
		if (_isInitialized) return;

		// Declared before it is assigned so that the lambda can unsubscribe itself after its
		// single run.
		NotificationCenter.AllLocksEvaluated setup = null;

		setup = () => {
			_isInitialized = true;

			NotificationCenter.OnAllLocksEvaluated -= setup;

			// Any saved entry in one of the three lists means the lists were restored from
			// persisted state and InitBuckets need not run.
			_bucketsInitialized = !(dailySnap.SilsAvailable.Count == 0 && dailySnap.CurrentSils.Count == 0 && dailySnap.SilsUsed.Count == 0);

			collectionManager.OnAlbumSlotUnlocked += OnAlbumSlotUnlocked;
			NotificationCenter.OnPictureScored += OnPictureScored;

			double ts = timeManager.CurrentTimeStamp();

			// EndTime - DurationTime is the start of the last round; if more than a day has passed
			// since then, a new round is built. For example, a round that started at 20:00 is
			// rebuilt when setup runs at 21:00 the next day.
			_wasAvailable = isAvailable;
			if (!isAvailable)
			{
				DateTime now = Util.UnixTimeStampToDateTime(ts);
				DateTime nextExecution = Util.UnixTimeStampToDateTime(dailySnap.EndTime - dailySnapConfig.DurationTime);

				if ((now - nextExecution).TotalDays > 1)
				{
					SetupDailySnap();
				}
			}

			// Runs after a possible setup, so duplicates in restored lists are removed before
			// play.
			DoSanityCheck();
		};

		NotificationCenter.OnAllLocksEvaluated += setup;
	}

	public void Update(PassTime passTime) {
		if (!_isInitialized) return;

		double ts = timeManager.CurrentTimeStamp();

		// Expiry checks run only while no round is active, at most once per 10 units of
		// passTime.Time.
		if (!isAvailable)
		{
			accumulator += passTime.Time;

			if (accumulator > 10)
			{
				if (_wasAvailable) EndDailySnap();

				DateTime now = Util.UnixTimeStampToDateTime(ts);
				DateTime nextExecution = Util.UnixTimeStampToDateTime(dailySnap.EndTime - dailySnapConfig.DurationTime);

				if ((now - nextExecution).TotalDays > 1)
				{
					SetupDailySnap();
				}

				accumulator = 0;
			}
		}

		// Stays true after the timer runs out until EndDailySnap sets Ended, which lets the check
		// above end the round exactly once.
		_wasAvailable = isAvailable || (_wasAvailable && !dailySnap.Ended);
	}

	/// <summary>
	/// Changes the shared config's DailyStartTime to the current local hour and minute, without
	/// zero padding (for example "9:5"), which the parser in SetupDailySnap accepts. It then
	/// rebuilds the lists and forces a round that ends one duration from now.
	/// </summary>
	public void ResetDailySnap() {
		DateTime now = Util.UnixTimeStampToDateTime(Util.UnixLocalTimestamp());

		string startTime = string.Format("{0}:{1}", now.Hour, now.Minute);
		dailySnapConfig.DailyStartTime = startTime;

		InitBuckets();
		SetupDailySnap(true);
	}

	/// <summary>
	/// The setup here is not forced, so if the predicate fails the round stays ended.
	/// </summary>
	public void FinishAndStartNew() {
		EndDailySnap();
		SetupDailySnap();
	}

	/// <summary>
	/// A null prize is skipped. The average is computed before EndDailySnap, because ending the
	/// round clears each sil's picture.
	/// </summary>
	public void CollectRewardAndComplete() {
		if(dailySnap.Prize != null)
		{
			player.Wallet.IncEarnedAmount(dailySnap.Prize.Type, dailySnap.Prize.Amount);
		}
		dailySnap.TimesCompleted++;
		CalculateAverageScore();
		EndDailySnap();
	}

	public float AverageScore
	{
		get { return averageScore; } 
	}

	private void CalculateAverageScore()
	{
		// Each picture score is rounded to one decimal before summing, and the sum is divided by
		// the count of all current sils, pictured or not. For example, 4.26 and 3.0 plus one empty
		// sil give (4.3 + 3.0) / 3, which rounds to 2.4.
		double accumulatedAverageScore = 0;
		foreach (PBDailySnapSil sil in dailySnap.CurrentSils)
		{
			if(sil.Picture != null)
				accumulatedAverageScore += Math.Round(sil.Picture.AverageScore, 1);
		}

		averageScore = (float)Math.Round((float)accumulatedAverageScore / dailySnap.CurrentSils.Count, 1);
	}

	// force: Force building of a new Daily Snap. Can be used when clearing firstSetUp
	private bool SetupDailySnap(bool force = false)
	{
		// Unless forced, the round is built only when the configured Lua predicate passes; a false
		// return leaves all state unchanged.
		bool passes = force ? true : luaManager.CachedEvaluateExpression(dailySnapConfig.Predicate);

		if (!passes) return false;

		dailySnapWeightsConfig = GetConfig(player.CurrentLevel);
		dailySnap.WeightsConfigUid = dailySnapWeightsConfig.Uid;
		// Ended is cleared before the sils are picked; if PrepareDailySnapSils then fails, EndTime
		// keeps its previous value.
		dailySnap.Ended = false;

		if (!_bucketsInitialized) InitBuckets();

		if(!PrepareDailySnapSils()) return false;

		// The difference between server time and local time moves a start time read on the local
		// clock onto the server timeline; for example, local 10:00 and server 10:05 give +5
		// minutes.
		DateTime now = Util.UnixTimeStampToDateTime(Util.UnixLocalTimestamp());
		DateTime serverTime = Util.UnixTimeStampToDateTime(timeManager.CurrentTimeStamp());
		TimeSpan localServerTimeDiff = serverTime - now;

		// DailyStartTime is read as H, H:M or H:M:S, and missing parts default to 0; a part that
		// is not a number makes Convert.ToInt32 throw.
		string [] startTime = dailySnapConfig.DailyStartTime.Split(':');

		int hour = 0; int minute = 0; int second = 0;
		if(startTime.Length > 0) hour = System.Convert.ToInt32(startTime[0]);
		if(startTime.Length > 1) minute = System.Convert.ToInt32(startTime[1]);
		if(startTime.Length > 2) second = System.Convert.ToInt32(startTime[2]);

		DateTime dateTime = CalculateEndTime(now.Year, now.Month, now.Day, hour, minute, second, now.Kind, localServerTimeDiff);

		// If current time (tt) is not inside bounds dateTime -> dateTime + DurationTime, we need to decrement start date by one day until
		// that happens
		double ttT = timeManager.CurrentTimeStamp();
		DateTime tt = Util.UnixTimeStampToDateTime(ttT);

		// This check runs once, so at most one day is subtracted. Example: with start 20:00, a
		// duration of 86400 s and server time 08:00, today's end is tomorrow 20:00, 36 h ahead;
		// after the shift the end is today 20:00, 12 h ahead, and the round is running.
		if ((dateTime - tt).TotalSeconds > dailySnapConfig.DurationTime)
		{
			now = now.AddDays(-1);
			dateTime = CalculateEndTime(now.Year, now.Month, now.Day, hour, minute, second, now.Kind, localServerTimeDiff);
		}
		
		// Stored as a Unix timestamp; timeLeft and isAvailable compare it with the time manager's
		// current timestamp.
		dailySnap.EndTime = Util.UnixDateTimeToTimeStamp(dateTime);

		hasNewSilsCompleted = false;

		// The prize is rolled from the weights config chosen above and may be null.
		dailySnap.Prize = CalculateReward();

		NotificationCenter.TriggerOnDailySnapStarted();

		if(ferrisWheelManager != null) ferrisWheelManager.Reset();

        averageScore = 0;

		return true;
	}

	private DateTime CalculateEndTime(int Year, int Month, int Day, int hour, int minutes, int seconds, DateTimeKind Kind, TimeSpan localServerTimeDiff)
	{
		// The new DateTime constructor throws ArgumentOutOfRangeException for an invalid hour,
		// minute or second in DailyStartTime.
		DateTime dateTime = new DateTime(Year, Month, Day, hour, minutes, seconds, Kind);
		dateTime = dateTime.AddSeconds(dailySnapConfig.DurationTime);
		dateTime += localServerTimeDiff;

		return dateTime;
	}

	private void InitBuckets()
	{
		// Clears all three lists, including the active round, then rebuilds the pool from scratch.
		dailySnap.CurrentSils.Clear();
		dailySnap.SilsAvailable.Clear();
		dailySnap.SilsUsed.Clear();

		// Walks every exhibit entry; exhibits the player has not built are skipped.
		IDictionary exhibitDict = config.Get<PBConfig.ExhibitConfig>();
		foreach (PBConfig.ExhibitConfig exhibitConfig in exhibitDict.Values)
		{
			string exhibitUid = exhibitConfig.Uid;

			// Make sure exhibit is unlocked
			if (!buildingManager.HasBuilding(exhibitUid)) continue;

			// Make sure all slots are filled
			Collection collection = collectionManager.GetCollection(exhibitUid);

			IDictionary<string, PBConfig.CollectionConfig> col = collectionManager.GetCollectionConfig(exhibitUid);
			// This loop variable named config hides the field of the same name, so inside the loop
			// config is the collection entry.
			foreach (PBConfig.CollectionConfig config in col.Values)
			{
				bool hasHiddenSlots = false;
				if (config.HiddenSlots != null && config.HiddenSlots.Count > 0) hasHiddenSlots = true;

				// Get locked slots
				IList<IList<SlotConfig>> slotsConfigs = collectionManager.GetSlots(config);

				int count = slotsConfigs.Count;
				
				for (int i = 0; i < count; ++i)
				{
					// The lock manager takes 1-based slot numbers, while sils store the 0-based
					// index i.
					bool isLocked = lockManager.IsAlbumSlotLocked(config.Uid, i + 1);

					// If locked, we can always include it
					bool add = true;

					// Only unlocked slots are added here; slots unlocked later reach the pool
					// through OnAlbumSlotUnlocked.
					if (!isLocked)
					{
						// Unlocked
						// 	If slot has a hiddenSlot config, we need to make sure there's an animal there

						if (hasHiddenSlots)
						{
							// Slots past the end of HiddenSlots reuse its last flag; for example,
							// with two flags slot index 4 uses flag 1. A hidden slot is added only
							// when the collection already has an animal in it.
							bool filled = !collection.IsSlotEmpty(config.AnimalUid, i);

							// works same way than My Album (VeilsRow.cs)
							int option = Mathf.Clamp(i, 0, config.HiddenSlots.Count - 1);

							add = !config.HiddenSlots[option] || filled;
						}
						
						if (add)
						{
							PBDailySnapSil sil = new PBDailySnapSil();
							sil.ExhibitUid = exhibitUid;
							sil.AnimalUid = config.AnimalUid;
							sil.SlotIndex = i;
							sil.Picture = null;
							// The letter is assigned when the sil is drawn into a round.
							sil.KeywordLetter = '\0';

							dailySnap.SilsAvailable.Add(sil);
						}
					}
				}
			}
		}

		dailySnap.PlayerLevel = player.CurrentLevel;
		// Shuffling the pool makes the first-match Find in RetrieveSil choose at random.
		dailySnap.SilsAvailable.Shuffle();

		_bucketsInitialized = true;
	}

	/// <summary>
	/// Prepares the daily snap for play.
	/// </summary>
	/// <returns>
	/// Returns true if daily snap can start right now.
	/// </returns>
	private bool PrepareDailySnapSils()
	{
		string keyword;

		// Create local list
		List<PBDailySnapSil> localSilList = new List<PBDailySnapSil>();

		int numSils = CalculateNumSils(dailySnapWeightsConfig);

		// The previous round's sils are reset and moved to SilsUsed before new ones are drawn, so
		// they are not picked again until the pool is recycled.
		if (dailySnap.CurrentSils.Count > 0)
		{
			// Put sils in silsUsed bucket
			foreach(PBDailySnapSil sil in dailySnap.CurrentSils)
			{
				ResetSillhouette(sil);
			}

			dailySnap.SilsUsed.AddRange(dailySnap.CurrentSils);
			dailySnap.CurrentSils.Clear();
		}

		// The chosen keyword must have at least numSils letters, because keyword[i] is read per
		// sil. Any count outside 3 to 6 aborts after the old round has already been cleared.
		switch(numSils)
		{
		case 3:
			keyword = dailySnapConfig.Keywords3[UnityEngine.Random.Range(0, dailySnapConfig.Keywords3.Count)];
			break;
		case 4:
			keyword = dailySnapConfig.Keywords4[UnityEngine.Random.Range(0, dailySnapConfig.Keywords4.Count)];
			break;
		case 5:
			keyword = dailySnapConfig.Keywords5[UnityEngine.Random.Range(0, dailySnapConfig.Keywords5.Count)];
			break;
		case 6:
			keyword = dailySnapConfig.Keywords6[UnityEngine.Random.Range(0, dailySnapConfig.Keywords6.Count)];
			break;
		default:
			// Unexpected weight... this should never happen
			return false;
		}

		// Extract SilToAdd random sillhouettes
		for(int i = 0; i < numSils; ++i)
		{
			// Each sil rolls its own type, so a single round can mix scored and unscored slots.
			SilType silType = CalculateSilType(dailySnapWeightsConfig);
			PBDailySnapSil sil = RetrieveSil(silType);

			if(sil != null)
			{
				sil.KeywordLetter = keyword[i];
				localSilList.Add(sil);
			}
			else
			{
				// Unexpected error, put every sil back into available silsBucket
				foreach(PBDailySnapSil s in localSilList) ResetSillhouette(s);

				// On failure the sils drawn so far go back to the pool, and CurrentSils stays
				// empty.
				dailySnap.SilsAvailable.AddRange(localSilList.GetRange(0, localSilList.Count));

				return false;
			}
		}

		dailySnap.CurrentSils.AddRange(localSilList.GetRange(0, localSilList.Count));
		dailySnap.Keyword = keyword;

		return true;
	}

	/// <summary>
	/// Weight index 0 means 3 sils, index 1 means 4, and so on. Example: weights [1, 2, 1] give a
	/// total of 4 and a roll of 1 to 4; a roll of 3 becomes 2 after index 0 and 0 after index 1, so
	/// the result is 4 sils.
	/// </summary>
	int CalculateNumSils(DailySnapWeightsConfig config)
	{
		// Total up win prob
		int totalWeight = 0;
		for(int i = 0; i < config.NumSilsWeights.Count ; ++i)
		{
			totalWeight += config.NumSilsWeights[i];
		}

		// Pick a random value that falls in the total range
		int prob = UnityEngine.Random.Range(0, totalWeight) + 1;

		// Determine which one the value fell in and return the index
		int current = 3;
		for (int i = 0; i < config.NumSilsWeights.Count; ++i)
		{
			prob -= config.NumSilsWeights[i];

			if(prob <= 0) break;

			++current;
		}

		return current;
	}

	/// <summary>
	/// Values 0 to 4 line up with SilsTypeWeights indexes. Any is never rolled and is used only by
	/// the last fallback in RetrieveSil.
	/// </summary>
	enum SilType
	{
		Any = -1,
		NotScored,
		Scored,
		OnePerfectScore,
		TwoPerfectScores,
		ThreePerfectScores,
		NumSilTypes
	}
	SilType CalculateSilType(DailySnapWeightsConfig config)
	{
		// Total up win prob
		int totalWeight = 0;
		for(int i = 0; i < config.SilsTypeWeights.Count ; ++i)
		{
			totalWeight += config.SilsTypeWeights[i];
		}

		// Pick a random value that falls in the total range
		int prob = UnityEngine.Random.Range(0, totalWeight) + 1;

		// Determine which one the value fell in and return the index
		for (int i = 0; i < config.SilsTypeWeights.Count; ++i)
		{
			prob -= config.SilsTypeWeights[i];
			
			// The weight index is cast straight to SilType; an index with no case in
			// SilMatchesType matches no slot.
			if(prob <= 0) return (SilType)i;
		}

		// It should never reach this, as (totalWeight + 1) will always be greater than prob
		return SilType.NotScored;
	}
				 

	private Predicate<PBDailySnapSil> FindSillhouettePredicate<T>(SilType type, bool testConfigPredicate = true)
	{
		// A sil passes when it matches the type (or the config's Lua predicate, which replaces the
		// type test), its slot has an encounter listed in the tour config for its level, and the
		// museum holds at least one picture of the animal.
		return delegate(PBDailySnapSil dailySnapSil) {
			bool pass = false;

			try
			{
				Collection collection = collectionManager.GetCollection(dailySnapSil.ExhibitUid);
				PBCollectionSlot slot = collection.GetSlot(dailySnapSil.AnimalUid, dailySnapSil.SlotIndex);
				PBConfig.CollectionConfig animalConfig = collectionManager.GetCollectionConfig(dailySnapSil.ExhibitUid)[dailySnapSil.AnimalUid];

				bool matchesConditions = false;

				// Convert value type into bitmask to be tested against the PBCollectionSlot
				if (string.IsNullOrEmpty(dailySnapWeightsConfig.SilsPredicate) || testConfigPredicate == false)
				{
					matchesConditions = SilMatchesType(type, slot);
				}
				else
				{
					matchesConditions = SilMatchesPredicate(dailySnapSil, animalConfig);
				}

				// Check animal has encounters on that slot
				string slotLevelUid = animalConfig.SlotLevelUids[dailySnapSil.SlotIndex];

				var slots = collectionManager.GetSlots(animalConfig);
				IList<SlotConfig> slotsConfigs = slots[dailySnapSil.SlotIndex];

				// The encounter is chosen at random from the first slot entry that has encounters,
				// so the same sil can pass on one call and fail on the next.
				SlotConfig firstEncounteredSlot = slotsConfigs.First(x => x.encounter != null);
				string currentEncounter = firstEncounteredSlot.encounter[UnityEngine.Random.Range(0, firstEncounteredSlot.encounter.Count)];

				IDictionary encounterToursConfigs = config.Get<PBConfig.EncounterToursConfig>();

				bool encounterExists = encounterToursConfigs.Contains(slotLevelUid) && ((PBConfig.EncounterToursConfig)encounterToursConfigs[slotLevelUid]).TourList.ContainsKey(currentEncounter);

				if(!encounterExists)
				{
					Debug.LogError(string.Format("Missing EncounterToursConfig for {0}", currentEncounter));
				}

				// Don't use exhibit animals without tours
				pass = 	matchesConditions && encounterExists && player.Museum.NumberOfPicturesOfAnimal(dailySnapSil.AnimalUid) > 0;
			}
			catch (Exception e)
			{
				// Any lookup failure, such as a missing key, First finding no match or an index
				// out of range, is logged and the sil is rejected instead of stopping the search.
				Debug.LogException(e);
				pass = false;
			}

			return pass;
		};
	}

    private bool SilMatchesType(SilType type, PBCollectionSlot slot)
    {
        bool silMatchType = false;

        switch (type)
        {
            // Unscored means no picture; Scored needs a picture with a positive average and
            // Mastery 0; the perfect-score types match Mastery 1, 2 and 3.
            case SilType.NotScored:
                silMatchType = slot.Picture == null;
                break;
            case SilType.Scored:
                silMatchType = slot.Mastery == 0 && slot.Picture != null && slot.Picture.AverageScore > 0;
                break;
            case SilType.OnePerfectScore:
                silMatchType = slot.Mastery == 1;
                break;
            case SilType.TwoPerfectScores:
                silMatchType = slot.Mastery == 2;
                break;
            case SilType.ThreePerfectScores:
                silMatchType = slot.Mastery == 3;
                break;
            case SilType.Any:
                silMatchType = true;
                break;
        }

        return silMatchType;
    }

	private bool SilMatchesPredicate(PBDailySnapSil dailySnapSil, PBConfig.CollectionConfig collectionConfig)
	{
		// The icons of the slot at this index become the zoom and goofball flags passed to the Lua
		// expression.
		List<string> icons = collectionConfig.SlotIcons[dailySnapSil.SlotIndex].Icons;
		DailySnapSilConditionLuaParams luaParams = new DailySnapSilConditionLuaParams
		{
			exhibitUid = dailySnapSil.ExhibitUid,
			animalUid = dailySnapSil.AnimalUid,
			zoom = icons != null && icons.Contains("zoom"),
			goofball = icons != null && icons.Contains("ball"),
			slot = dailySnapSil.SlotIndex
		};

		return luaManager.CachedEvaluateExpression(dailySnapWeightsConfig.SilsPredicate, luaParams);
	}

	private PBDailySnapSil RetrieveSil(SilType type)
	{
		// Three passes: the pool with the rolled type; then the pool after all used sils are
		// shuffled back in; then any pooled sil that passes the encounter and picture checks,
		// ignoring both type and config predicate.
		PBDailySnapSil sil = dailySnap.SilsAvailable.Find(FindSillhouettePredicate<PBDailySnapSil>(type));

		if (sil == null)
		{
			// Fallback to silsUsed if available
			dailySnap.SilsUsed.Shuffle();
			dailySnap.SilsAvailable.AddRange(dailySnap.SilsUsed);
			dailySnap.SilsUsed.Clear();

			sil = dailySnap.SilsAvailable.Find(FindSillhouettePredicate<PBDailySnapSil>(type));

			// Fallback to shuffle if there's still sils available
			if (sil == null && dailySnap.SilsAvailable.Count > 0)
			{
				// try to find any sil with a matching predicate, disregarding the configuration's predicate (e.g. Only pictures not belonging to daily snap will be available for all collections)
				sil = dailySnap.SilsAvailable.Find(FindSillhouettePredicate<PBDailySnapSil>(SilType.Any, false));
			}
		}

		if (sil != null)
		{
			// The chosen sil leaves the pool; a null result makes PrepareDailySnapSils abort.
			dailySnap.SilsAvailable.Remove(sil);
		}
		else
		{
			Debug.LogError("No sil met search criteria??. Something is probably wrong");
		}

		return sil;
	}

	// Remember to call luaManager.Update() before or else this might indicate wrong config
	private PBConfig.DailySnapWeightsConfig GetConfig(int playerLevel)
	{
		List<PBConfig.DailySnapWeightsConfig> configs = new List<PBConfig.DailySnapWeightsConfig>((dailySnapWeightsConfigs as Dictionary<string, PBConfig.DailySnapWeightsConfig>).Values);
		configs.Sort( (PBConfig.DailySnapWeightsConfig ca, PBConfig.DailySnapWeightsConfig cb) => {
			return ca.MinPlayerLevel.CompareTo(cb.MinPlayerLevel);
		});

		// Entries are walked in ascending MinPlayerLevel until one exceeds the player's level, and
		// the last one whose Condition is empty or passes wins. Example: with minimums 1, 5 and
		// 10, level 7 and a failing condition on 5, the level-1 entry is returned. An empty
		// dictionary makes configs[0] throw.
		PBConfig.DailySnapWeightsConfig returnValue = configs[0]; // By default choose the lower if PlayerLevel is less than min.

		foreach (PBConfig.DailySnapWeightsConfig config in configs)
		{
			if (playerLevel < config.MinPlayerLevel) break;

			// Lua condition check
			if (string.IsNullOrEmpty(config.Condition) || luaManager.CachedEvaluateExpression(config.Condition))
				returnValue = config;
		}

		return returnValue;
	}

	private void EndDailySnap()
	{
		dailySnap.Ended = true;
		_wasAvailable = false;

		// The sils stay in CurrentSils with their pictures cleared; the next PrepareDailySnapSils
		// moves them to SilsUsed.
		foreach(PBDailySnapSil sil in dailySnap.CurrentSils)
		{
			ResetSillhouette(sil);
		}

		NotificationCenter.TriggerOnDailySnapEnded();
	}

	private void OnPictureScored(PictureScoreData pictureScoreData, PictureScoredInfo info)
    {
		// Only when we are available.. of course!
		if (!isAvailable || isComplete) return;

		if (pictureScoreData.picture == null)
		{
			Debug.LogError("Invalid picture");
			return;
		}

		PBPicture pic = pictureScoreData.picture;

		// Look for the sil we are taking a pic of!
		foreach (PBDailySnapSil sil in dailySnap.CurrentSils)
		{
			// already found.. continue
			if (sil.Picture != null) continue;

			// Only the first current sil without a picture that matches the same animal, exhibit
			// and slot is filled, so one picture fills at most one sil.
			if (sil.AnimalUid == pic.MainAnimal && sil.ExhibitUid == pic.ExhibitUid && sil.SlotIndex == info.slot)
			{
				sil.Picture = pic;
				hasNewSilsCompleted = true;

				// Save this pic so that it's displayed with ferris wheel or visit screen
				if (pic.Slot == CollectionManager.NO_SLOT)
				{
					// Pictures not kept in an album slot are flagged to persist so they can still
					// be shown; ResetSillhouette deletes exactly such pictures when the sil is
					// reset.
					pic.Persist = true;

					if (Singleton<GeneralManager>.Instance.PicSync != null)
					{
						Singleton<GeneralManager>.Instance.PicSync.UploadPicture(pic);
					}
				}
				break;
			}
		}

		if (isComplete) NotificationCenter.TriggerOnDailySnapCompleted();
	}

	public void ScheduleDailySnapNotifications()
	{
		if (localNotificationManager == null)
			return;

		// D3, D6 and D9 are 3, 6 and 9 days in seconds. Pending combinations not covered below,
		// such as D3 still pending, schedule nothing.
		int D3 = Util.SECONDS_IN_A_DAY * 3;
		int D6 = Util.SECONDS_IN_A_DAY * 6;
		int D9 = Util.SECONDS_IN_A_DAY * 9;

		PBGame.PBLocalNotification d3Notification = localNotificationManager.GetScheduledNotification("DAILY_SNAP_D3", NotificationType.DAILY_SNAP_D3);
		PBGame.PBLocalNotification d6Notification = localNotificationManager.GetScheduledNotification("DAILY_SNAP_D6", NotificationType.DAILY_SNAP_D6);
		PBGame.PBLocalNotification d9Notification = localNotificationManager.GetScheduledNotification("DAILY_SNAP_D9", NotificationType.DAILY_SNAP_D9);

		Dictionary<string, string> customData = new Dictionary<string, string>
		{
			{"action", "DAILY_SNAP"}
		};

		// D3, D6 and D9 form a chain. When only later ones are still pending, the missing earlier
		// ones are rescheduled relative to d9Notification.Time. When none are pending, all three
		// are scheduled from now.
		if (d3Notification == null && d6Notification != null && d9Notification != null)
		{
			localNotificationManager.ScheduleNotification("DAILY_SNAP_D3", NotificationType.DAILY_SNAP_D3, D3 + (int)d9Notification.Time, null, customData);
		}
		else if (d3Notification == null && d6Notification == null && d9Notification != null)
		{
			localNotificationManager.ScheduleNotification("DAILY_SNAP_D3", NotificationType.DAILY_SNAP_D3, D3 + (int)d9Notification.Time, null, customData);
			localNotificationManager.ScheduleNotification("DAILY_SNAP_D6", NotificationType.DAILY_SNAP_D6, D6 + (int)d9Notification.Time, null, customData);
		}
		else if (d3Notification == null && d6Notification == null && d9Notification == null)
		{
			localNotificationManager.ScheduleNotification("DAILY_SNAP_D3", NotificationType.DAILY_SNAP_D3, D3, null, customData);
			localNotificationManager.ScheduleNotification("DAILY_SNAP_D6", NotificationType.DAILY_SNAP_D6, D6, null, customData);
			localNotificationManager.ScheduleNotification("DAILY_SNAP_D9", NotificationType.DAILY_SNAP_D9, D9, null, customData);
		}

		if (isAvailable)
		{
			long totalTicketsAmount = player.Wallet.GetAmount("tickets") + player.Wallet.GetAmount("tickets_gen");

			// The reminder fires 6 hours before the end, or, when the player has no tickets, once
			// tickets are full again. It is scheduled only if that moment falls strictly between
			// now and the end; for example, 30000 s left gives 30000 - 21600 = 8400.
			var dailySnapEndTime = (int)timeLeft;

			//create the notification 6h before the end of DailySnap timer
			var triggerTime = dailySnapEndTime - Util.SECONDS_IN_AN_HOUR * 6;

			if (totalTicketsAmount == 0)
			 	triggerTime = ticketManager.GetRemainingTimeToFillAllTickets();

			if (triggerTime < dailySnapEndTime && triggerTime > 0)
				localNotificationManager.ScheduleNotification("DAILY_SNAP_REMINDER", NotificationType.DAILY_SNAP_REMINDER, triggerTime, null, customData);
		}
	}

	/// <summary>
	/// Calculates the reward.
	/// </summary>
	/// <returns>
	/// The reward.
	/// </returns>
	private PBGame.PBDailySnapPrize CalculateReward()
	{
		Dictionary<string, PBConfig.PrizeProb> wins = new Dictionary<string, PBConfig.PrizeProb>()
		{
			{"premium", dailySnapWeightsConfig.PrizeGems},
			{"regular", dailySnapWeightsConfig.PrizeCoins},
			{"tickets", dailySnapWeightsConfig.PrizeRolls}
		};

		// Total up win prob
		int totalWeight = 0;
		// Weighted pick over the three prize kinds. If every weight is 0 the roll is 1, no
		// subtraction reaches 0 and null is returned.
		foreach(KeyValuePair<string, PBConfig.PrizeProb> pair in wins)
			totalWeight += pair.Value.SelWeight;

		// Pick a random value that falls in the total range
		int prob = UnityEngine.Random.Range(0, totalWeight) + 1;

		// Determine which one the value fell in and return the index
		foreach (KeyValuePair<string, PBConfig.PrizeProb> pair in wins)
		{
			prob -= pair.Value.SelWeight;

			if (prob <= 0)
			{
				// UnityEngine.Random.Range with int bounds excludes Range[1], so the amount is at
				// least Range[0] and below Range[1].
				return new PBGame.PBDailySnapPrize { Type = pair.Key, Amount = UnityEngine.Random.Range(pair.Value.Range[0], pair.Value.Range[1]) };
			}
		}

		return null;
	}

	//
	// EVENTS
	//

	private void OnAlbumSlotUnlocked(string exhibitUid, string animalUid, int slotIdx)
	{
		// Only add if there's no pending to add
		if (_bucketsInitialized)
		{
			// When the lists are not filled yet, the new slot is skipped because InitBuckets will
			// include it. No duplicate check is made here; DoSanityCheck removes duplicates at the
			// next Init.
			PBDailySnapSil sil = new PBDailySnapSil();
			ResetSillhouette(sil);
			sil.ExhibitUid = exhibitUid;
			sil.AnimalUid = animalUid;
			sil.SlotIndex = slotIdx;

			dailySnap.SilsAvailable.Add(sil);
		}
	}

	private void ResetSillhouette(PBDailySnapSil sil)
	{
		// Only pictures saved solely for this challenge (persisted and outside any album slot) are
		// deleted; album pictures stay in place.
		if (sil.Picture != null && sil.Picture.Persist && sil.Picture.Slot == CollectionManager.NO_SLOT)
		{
			Singleton<GeneralManager>.Instance.DeletePicture(sil.Picture);
		}

		sil.KeywordLetter = '\0';
		sil.Picture = null;
		sil.Unveiled = false;
	}

	private void DoSanityCheck()
	{
		DailySnapSilComparer dailySnapComparer = new DailySnapSilComparer();

		// Duplicates are judged by exhibit, animal and slot. Current sils take priority over used
		// ones, and used ones over available ones, so each entry ends up in at most one list.
		player.DailySnap.CurrentSils = player.DailySnap.CurrentSils.Distinct(dailySnapComparer).ToList();
		player.DailySnap.SilsAvailable = player.DailySnap.SilsAvailable.Distinct(dailySnapComparer).ToList();
		player.DailySnap.SilsUsed = player.DailySnap.SilsUsed.Distinct(dailySnapComparer).ToList();

		player.DailySnap.SilsUsed.RemoveAll(x => player.DailySnap.CurrentSils.Any(y => dailySnapComparer.Equals(y, x)));
		player.DailySnap.SilsAvailable.RemoveAll(x => player.DailySnap.CurrentSils.Any(y => dailySnapComparer.Equals(y, x)));
		player.DailySnap.SilsAvailable.RemoveAll(x => player.DailySnap.SilsUsed.Any(y => dailySnapComparer.Equals(y, x)));
	}

	private class DailySnapSilComparer : IEqualityComparer<PBDailySnapSil>
	{
		#region IEqualityComparer<PBDailySnapSil> implementation
		
		public bool Equals(PBDailySnapSil x, PBDailySnapSil y)
		{
			return x.ExhibitUid == y.ExhibitUid && x.AnimalUid == y.AnimalUid && x.SlotIndex == y.SlotIndex;
		}
		
		public int GetHashCode(PBDailySnapSil obj)
		{
			// The hash of the concatenated key agrees with Equals, because equal exhibit, animal
			// and slot values always produce the same string.
			return (obj.ExhibitUid + obj.AnimalUid + obj.SlotIndex.ToString()).GetHashCode();
		}
		
		#endregion
	}
	
	#region IDailySnapManager implementation
	/// <summary>
	/// Indicates at least one current sil received a picture since the daily snap was set up.
	/// </summary>
	/// <value><c>true</c> if has new sils completed; otherwise, <c>false</c>.</value>
	public bool hasNewSilsCompleted { get; set; }
	#endregion
}
