/*
 * Decides which configured achievements start, tracks their chained objectives, pays objective
 * rewards into the wallet and mirrors progress to Google Play Games achievements. Init must run
 * first: it loads the raw config, builds the lookup tables and the priority-sorted eligible list
 * that every later query and ProcessAchievements depend on. Objective events raised by
 * PlayerObjectivesManager drive the flow: a finished objective is queued for claiming, ClaimReward
 * credits it and starts the next objective, and a fully claimed achievement is added to the
 * completed list shared with the caller. The same events fill a Google queue that
 * CheckGoogleAchievementsCoroutine drains, reporting one achievement at a time.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using PBConfig;
using PBGame;
using UnityEngine;
using System.Collections;

/// <summary>
/// Top level decision maker for each of the achievements and objectives
/// The objective/acheivement triplet are accompanied by a managed structure
/// Manages all persistent configuration related matters
/// One-to-many: (Achievement -> Objectives)
/// </summary>
public class AchievementManager : IObjectiveConfigProvider
{
	/// <summary>
	/// Not-yet-completed achievements that have objectives, kept in priority order; an entry leaves
	/// the list once CheckAchievements starts it.
	/// </summary>
	private List<AchievementConfig> eligibleAchievements;					// EligibleAchievements
	/// <summary>
	/// Keyed by achievement id, as the indexer lookups below show; it stays null until Init runs.
	/// </summary>
	private IDictionary achievementsConfig;									// All achievements from the configuration file	*READONLY
	private Dictionary<string, AchievementConfig> achievementsById;			// All achievements loaded and sorted by ID			*READONLY
	/// <summary>
	/// Outer key is the achievement Uid and inner key is the objective Uid. Achievements already
	/// completed at Init get an empty inner table, so objective lookups for them return null.
	/// </summary>
	private Dictionary<string, Dictionary<string, AchievementObjectiveConfig>> objectivesConfigById;	//Divided arrays for each achievement
	
	private IConfig config;													// Reference to the Congfig (IoC) *READONLY
	private IWalletManager wallet;											// Reference to the wallet *READONLY
	/// <summary>
	/// Same list object the caller passed in, so each Add in CompleteAchievement is visible outside
	/// this class.
	/// </summary>
	private IList<string> completedAchievements;							// List of completed achievements
	private LuaManager luaManager;											// Lua scripting engine
	/// <summary>
	/// Upper bound on how many ACHIEVEMENT-type player objectives CheckAchievements lets be active
	/// together.
	/// </summary>
	private int max_achievements_active = 100;
	/// <summary>
	/// Achievement Uid to the objective Uid awaiting a claim; one entry per achievement, and a
	/// later write overwrites an earlier one.
	/// </summary>
	private Dictionary<string, string> objectivesToClaim;
	/// <summary>
	/// Set when any objective of an achievement completes, not only when the whole achievement
	/// does; cleared only by ResetLastAchievement.
	/// </summary>
	private string lastAchievementCompleted;
	
	private PlayerObjectivesManager playerObjectivesManager;

	/// <summary>
	/// A set, so an objective queued by several events between coroutine runs is reported once.
	/// </summary>
	private HashSet<AchievementObjectiveConfig> _googleAchievementsToProcess = new HashSet<AchievementObjectiveConfig>();
	private bool _checkGoogleAchievements;
	
	public delegate void AchievementCompleted(AchievementConfig achievement);	// delegate achievements to listen to broadcasting
	/// <summary>
	/// Static, so subscribers hear completions from every manager instance.
	/// </summary>
	public static event AchievementCompleted OnAchievementCompleted;
	
	public delegate void AchievementClaimedReward(AchievementConfig achievement, AchievementObjectiveConfig objective);
	public event AchievementClaimedReward OnAchievementClaimedReward;
	
	public delegate void ObjectiveCompleted(AchievementObjectiveConfig achievement);	// delegate achievements to listen to broadcasting
	public static event ObjectiveCompleted OnObjectiveCompleted;
	
	public delegate void AchievementStarted(AchievementConfig achievement);
	public static event AchievementStarted OnAchievementStarted;
	
	public int MaxAchievementsActive { get {return max_achievements_active;} set { max_achievements_active = value;} }
	~AchievementManager()
	{
		playerObjectivesManager.OnObjectiveProgressIncreased -= OnPlayerObjectiveProgressIncreased;
		playerObjectivesManager.OnObjectiveCheck -= OnPlayerObjectiveCheck;
	}

	/// <summary>
	/// The two progress handlers are attached here, while the completion handler and the Google
	/// login handler are attached only in Init.
	/// </summary>
	public AchievementManager(IConfig config, PlayerObjectivesManager playerObjectivesManager, ref IWalletManager wallet, ref IList<string> completedAchievements, LuaManager luaManager)
	{
		this.playerObjectivesManager = playerObjectivesManager;
		this.config = config;
		this.wallet = wallet;
		this.completedAchievements = completedAchievements;
		this.luaManager = luaManager;
		this.eligibleAchievements = new List<AchievementConfig>();
		this.achievementsById = new Dictionary<string, AchievementConfig>();
		this.objectivesConfigById = new Dictionary<string, Dictionary<string, AchievementObjectiveConfig>>();
		this.objectivesToClaim = new Dictionary<string, string>();
		this.lastAchievementCompleted = null;

		playerObjectivesManager.OnObjectiveProgressIncreased += OnPlayerObjectiveProgressIncreased;
		playerObjectivesManager.OnObjectiveCheck += OnPlayerObjectiveCheck;
	}
	
	/// <summary>
	/// Filtering appends to the eligible list without clearing it and the handlers are added again,
	/// so a second call duplicates eligible entries and handler invocations.
	/// </summary>
	public void Init()
	{
		// Load Achievments from the local config file
		achievementsConfig = config.Get<AchievementConfig>();
		FilterAchievementsConfig();
		// Sorting must follow filtering because it orders the list that filtering has just built.
		SortAchievements();
		
		playerObjectivesManager.OnObjectiveCompleted += OnPlayerObjectiveCompleted;
		NotificationCenter.OnGooglePlayLogin += OnGooglePlayLogin;
	}
	
	public void ProcessAchievements()
	{
		// Claimable objectives are gathered before new achievements start, so objectives that
		// became DONE earlier show up in objectivesToClaim by the time this returns.
		CheckReadyToClaim();
		CheckAchievements();
	}
	
	public IPlayerObjectiveConfig GetConfig(string achievementId, string objectiveId)
	{
		IPlayerObjectiveConfig config = null;
		// Returns null when either id is unknown, which includes the objectives of achievements
		// completed before Init.
		if(objectivesConfigById.ContainsKey(achievementId) && objectivesConfigById[achievementId].ContainsKey(objectiveId))
		{
			config = objectivesConfigById[achievementId][objectiveId];
		}
		return config;
	}
	
	public List<AchievementConfig> GetEligibles()
	{
		return eligibleAchievements;
	}
	
	public ICollection<AchievementConfig> GetAll()
	{
		return achievementsById.Values;
	}
	
	public void ClaimReward(string achievementId, string objId)
	{
		ObjectiveState status = GetObjectiveStatus(achievementId, objId);
		
		// Only DONE objectives (finished but unpaid) can be claimed; COMPLETED or still running
		// ones are only logged.
		if (status == ObjectiveState.DONE)
		{
			AchievementObjectiveConfig objective = GetObjectiveConfig(achievementId, objId);

			if(objective == null)
			{
				Debug.LogError("Trying to claim reward from un-existing objective achievement:" + achievementId +" obj:" + objId);
				return;
			}
			
			// claim the manager
			IDictionary<string, string> rewardsDictionary = objective.Reward;
			// Reward maps a wallet key to an amount string, and empty amounts are skipped.
			// Example: {"coins":"50","gems":""} credits 50 coins only. A non-numeric amount makes
			// Int64.Parse throw after earlier keys were credited, leaving the objective DONE.
			foreach(string key in rewardsDictionary.Keys)
			{
				if (! System.String.IsNullOrEmpty(rewardsDictionary[key]) )
				{
					wallet.IncEarnedAmount(key, System.Int64.Parse(rewardsDictionary[key]));
				}
			}
			
			// Save the temporal changes into the player progress
			playerObjectivesManager.SetObjectiveStatus(objective, ObjectiveState.COMPLETED);
			
			AchievementConfig achievement = (AchievementConfig)achievementsConfig[achievementId];

			// Start next objective
			StartNextObjective(achievement);

			// Removes the whole achievement's claim entry; if another of its objectives is still
			// DONE, CheckReadyToClaim adds it back on the next ProcessAchievements.
			if(objectivesToClaim.ContainsKey(achievementId))
			{
				objectivesToClaim.Remove(achievementId);
			}
			
			if(OnAchievementClaimedReward != null)
			{
				OnAchievementClaimedReward(achievement, objective);
			}

			// Check if achievement has been completed, if so, broadcast
			if (CheckAchievementCompletion(achievement))
			{
				CompleteAchievement(achievement);
			}
			
			//Try to start a new Achievement
			CheckAchievements();
		}
		else
		{
			Debug.LogError("Trying to claim a reward : " + objId +" with state: "+status);
		}
	}
	
	public void CheckAchievements()
	{
		// Count active achievements
		int num_active_achievements = Mathf.Min(max_achievements_active - playerObjectivesManager.CountObjectivesByType(PlayerObjectiveType.ACHIEVEMENT), max_achievements_active);
		
		// If there are not enough active ones, we need to activate the top achievements
		num_active_achievements = Mathf.Min(num_active_achievements, eligibleAchievements.Count);

		List<string> toRemove = new List<string>(eligibleAchievements.Count);
		// Only the first slot-count entries of the sorted list are examined, and a blocked entry
		// still uses up a slot. Example: 2 slots with [A blocked, B, C] starts only B, and C waits
		// for a later call.
		for (int i = 0 ; i < num_active_achievements && i < eligibleAchievements.Count; i++)
		{
			AchievementConfig achievement = eligibleAchievements[i];
			if(IsAchievementEligible(achievement) && IsAchievementAvailable(achievement))
			{
				StartAchievement(achievement);
				toRemove.Add(achievement.Uid);
			}
		}
		// Removal happens after the loop so indices stay stable while iterating.
		if(toRemove.Count > 0)
		{
			eligibleAchievements.RemoveAll((AchievementConfig item) => {
				return toRemove.Contains(item.Uid);
			});
		}
	}
	
	public bool IsAchievementLocked(string achievementId)
	{
		AchievementConfig achievement = GetAchievementConfig(achievementId);
		// An unknown id counts as not locked. Otherwise the achievement is locked when a required
		// achievement is missing or its Lua enable condition is false.
		return achievement == null? false : (!IsAchievementEligible(achievement) || !IsAchievementAvailable(achievement));
	}
	
	public bool IsAchievementInProgress(string achievementId)
	{
		// An unknown id gives a null config, and the Objectives access then throws.
		AchievementConfig achievement = GetAchievementConfig(achievementId);
		// Loop objectives
		var objectives = achievement.Objectives;
		foreach(AchievementObjectiveConfig objective in objectives)
		{
			ObjectiveState os = GetObjectiveStatus(achievement.Uid, objective.Uid);
			// Any state other than LOCKED counts, so DONE and COMPLETED objectives also mark the
			// achievement as in progress.
			if(os != ObjectiveState.LOCKED)
			{
				return true;
			}
		}
		return false;
	}

	public bool IsAchievementInProgress(AchievementConfig achievement)
	{
		return IsAchievementInProgress(achievement.Uid);
	}

	public bool IsAchievementCompleted(string achievementId)
	{
		// Reads only the shared completed list, not objective states.
		return completedAchievements.Contains(achievementId);
	}

	public bool IsAchievementCompleted(AchievementConfig achievement)
	{
		return IsAchievementCompleted(achievement.Uid);
	}
	
	public ObjectiveState GetObjectiveStatus(string AchievementId, string Uid)
	{
		return playerObjectivesManager.GetObjectiveStatus(AchievementId, Uid);
	}
	
	public PBObjectiveProgress GetObjectiveProgress(string achievementId, string objectiveId)
	{
		return playerObjectivesManager.GetObjectiveProgress(achievementId, objectiveId);
	}

	public float GetObjectiveCompletionProgress(string achievementId, string objectiveId)
	{
		AchievementObjectiveConfig cfg = GetObjectiveConfig(achievementId, objectiveId);
		float goal = cfg.ProgressObjective;
		float accumulator;
		// A Lua ProgressCondition, when present, replaces the stored accumulator as the progress
		// value.
		if(string.IsNullOrEmpty(cfg.ProgressCondition))
		{
			PBObjectiveProgress progress = GetObjectiveProgress(achievementId, objectiveId);
			accumulator = progress.Accumulator;
		}
		else
		{
			accumulator = (float)luaManager.Evaluate<double>(cfg.ProgressCondition);
		}
		// Example: a goal of 10 with an accumulator of 4 gives 0.4, and 15 is clamped to 1.
		return Mathf.Clamp01(accumulator/goal);
	}

	public float GetObjectiveCompletionGoal(string achievementId, string objectiveId)
	{
		AchievementObjectiveConfig cfg = GetObjectiveConfig(achievementId, objectiveId);
		return cfg.ProgressObjective;
	}

	public bool HasAchievementsToClaim()
	{
		return objectivesToClaim.Count>0;
	}

	public string GetFirstAchievementToClaim()
	{
		string str = null;
		if(objectivesToClaim.Count>0)
		{
			// Which key comes first follows the dictionary's enumeration order, not achievement
			// priority.
			str = objectivesToClaim.Keys.First();
		}
		return str;
	}
	
	public bool HasRecentlyCompletedAnAchievement()
	{
		// True after any objective completion until ResetLastAchievement is called.
		return lastAchievementCompleted != null;
	}

	public void ResetLastAchievement()
	{
		lastAchievementCompleted = null;
	}

	public string GetLastAchievementCompleted()
	{
		return lastAchievementCompleted;
	}

	public int GetNumberOfStarsForAchievement(string achievementId)
	{
		int count = 0;
		if(achievementId != null && achievementsConfig.Contains(achievementId))
		{
			var cfg = (AchievementConfig)achievementsConfig[achievementId];
			// A completed achievement scores every objective, because its progress records were
			// removed in CompleteAchievement.
			if(completedAchievements.Contains(achievementId))
			{
				return cfg.Objectives.Count;
			}
			// We loop thru all of them instead to get the count so far even if the achievement is not completed
			foreach(AchievementObjectiveConfig objective in cfg.Objectives)
			{
				ObjectiveState os = GetObjectiveStatus(objective.AchievementId, objective.Uid);
				// Only claimed (COMPLETED) objectives count. Example: 3 objectives, one COMPLETED
				// and one DONE, gives 1 star. A null or unknown id gives 0.
				if(os == ObjectiveState.COMPLETED)
				{
					count++;
				}
			}
		}
		return count;
	}

	public AchievementConfig GetAchievementConfig(string achievementId)
	{
		AchievementConfig config = null;
		if(!string.IsNullOrEmpty(achievementId) && achievementsConfig.Contains(achievementId))
		{
			config = (AchievementConfig)achievementsConfig[achievementId];
		}
		return config;
	}

	private bool CheckAchievementCompletion(AchievementConfig achievement)
	{
		var objectives = achievement.Objectives;
		int count = 0;
		foreach(AchievementObjectiveConfig objective in objectives)
		{
			ObjectiveState os = GetObjectiveStatus(achievement.Uid, objective.Uid);
			if(os == ObjectiveState.COMPLETED)
			{
				count++;
			}
		}
		// True only when every objective is COMPLETED; an empty objectives list also returns true,
		// since 0 equals 0.
		return count == objectives.Count;
	}

	// Achievements have priority. One by one, filter those that are new, succesful,requirements met and in-progress
	private void FilterAchievementsConfig()
	{
		// NOT COMPLETED
		foreach(AchievementConfig achievement in achievementsConfig.Values)
		{
			// Every configured achievement is indexed, but only incomplete ones with objectives
			// get objective entries or join the eligible list.
			achievementsById[achievement.Uid] = achievement;
			objectivesConfigById[achievement.Uid] = new Dictionary<string, AchievementObjectiveConfig>();

			if(! completedAchievements.Contains(achievement.Uid) )
			{
				if(achievement.Objectives == null || achievement.Objectives.Count == 0)
				{
					// Such an achievement stays indexed by id but can never be started.
					Debug.LogError("Missing Achievement Objectives: " + achievement.Uid);
					continue;
				}
				eligibleAchievements.Add(achievement);
				foreach(AchievementObjectiveConfig objective in achievement.Objectives)
				{
					// On a duplicate objective Uid the first one in config order is kept.
					if(!objectivesConfigById[achievement.Uid].ContainsKey(objective.Uid))
					{
						objectivesConfigById[achievement.Uid][objective.Uid] = objective;
					}
				}
			}
		}
	}
	
	// objective progress with status DONE is an objective that has been complete but the reward has not been claimed yet
	private void CheckReadyToClaim()
	{
		IList<PBObjectiveProgress> progresses = playerObjectivesManager.GetAllObjectivesInProgress(PlayerObjectiveType.ACHIEVEMENT);
		if(progresses != null)
		{
			foreach(PBObjectiveProgress progress in progresses)
			{
				// The last DONE objective of an achievement in the returned list wins the single
				// slot for that achievement; ClaimReward removes entries, not this method.
				if(progress.State == (int)ObjectiveState.DONE)
				{
					objectivesToClaim[progress.ParentUid] = progress.Uid;
				}
			}
		}
	}

	private void SortAchievements()
	{
		eligibleAchievements.Sort(new PriorityComparer());
	}
	
	private bool IsAchievementEligible(AchievementConfig achievement)
	{
		// Every listed achievement must already be completed; a null or empty list means eligible.
		List<string> requirements = achievement.Requirements;
		if(requirements != null)
		{
			foreach(string achievementRequired in requirements)
			{
				if( ! completedAchievements.Contains(achievementRequired))
				{
					return false;
				}
			}
		}
		return true;
	}
	
	private bool IsAchievementAvailable(AchievementConfig achievement)
	{
		bool condition = true;
		if (achievement.EnableCondition != null && achievement.EnableCondition.Length > 0)
		{
			// Lua expression; a null or empty condition means the achievement is always available.
			condition = luaManager.CachedEvaluateExpression(achievement.EnableCondition);
		}
		return condition;
	}
	
	private void StartAchievement(AchievementConfig achievement)
	{
		// At most one objective starts per call; the event fires even if none was startable.
		StartNextObjective(achievement);
		
		if(OnAchievementStarted != null)
		{
			OnAchievementStarted(achievement);
		}
	}
	
	private void CompleteAchievement(AchievementConfig achievement)
	{
		// Update Completed achievements
		completedAchievements.Add(achievement.Uid);

		// Remove all objectives
		var objectives = achievement.Objectives;
		foreach(AchievementObjectiveConfig objective in objectives)
		{
			playerObjectivesManager.RemoveObjective(achievement.Uid, objective.Uid);
		}
		// Usually nothing to remove, because CheckAchievements drops an achievement from this list
		// when it starts it.
		eligibleAchievements.Remove(achievement);
		
		//Broadcast message
		if(OnAchievementCompleted != null)
		{
			OnAchievementCompleted(achievement);
		}
	}

	private AchievementObjectiveConfig GetObjectiveConfig(string achievementUid, string objId)
	{
		AchievementObjectiveConfig config = null;
		if (objectivesConfigById.ContainsKey(achievementUid) && objectivesConfigById[achievementUid].ContainsKey(objId))
		{
			config = objectivesConfigById[achievementUid][objId];
		}
		return config;
	}
	#region OBJECTIVES
	private void OnPlayerObjectiveCompleted(PBObjectiveProgress progress) 
	{
		if (progress.Type != (int)PlayerObjectiveType.ACHIEVEMENT)
			return;
		
		AchievementObjectiveConfig objective = GetObjectiveConfig(progress.ParentUid, progress.Uid);
		
		// Queued for claiming rather than paid; ClaimReward does the payout and the COMPLETED
		// transition.
		objectivesToClaim[objective.AchievementId] = objective.Uid;
		
		// Save temporally the achievement id to grant an extra reward in case all stars are earnt
		lastAchievementCompleted = objective.AchievementId;

		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated() && !string.IsNullOrEmpty(objective.GoogleAchievementId))
		{
			_googleAchievementsToProcess.Add(objective);
		}
		
		if(OnObjectiveCompleted != null)
		{
			OnObjectiveCompleted(objective);
		}

		IDictionary<string, object> analyticsParams = new Dictionary<string, object>();
		analyticsParams["Achievement_Uid"] = objective.AchievementId;
		analyticsParams["Objective_Uid"] = objective.Uid;
		MinoVo.Analytics.LogEvent("Objective_Completed", analyticsParams);
		
		AchievementConfig achievement = GetAchievementConfig(objective.AchievementId);
		// This objective is only DONE at this point, so children that name it as Parent cannot
		// start yet; only parentless objectives or those whose parents are already COMPLETED can.
		StartNextObjective(achievement);
	}
	private void StartNextObjective(AchievementConfig achievement)
	{
		// Find next objective aka not STARTED
		var objectives = achievement.Objectives;
		AchievementObjectiveConfig nextObjective = null;
		// Picks the first LOCKED objective in config order whose Parent is empty or COMPLETED, so
		// objectives form chains released one link at a time.
		foreach(AchievementObjectiveConfig objective in objectives)
		{
			ObjectiveState os = GetObjectiveStatus(objective.AchievementId, objective.Uid);
			if(os == ObjectiveState.LOCKED)
			{
				// The parent objective is complete
				if(string.IsNullOrEmpty(objective.Parent) || GetObjectiveStatus(objective.AchievementId, objective.Parent) == ObjectiveState.COMPLETED)
				{
					nextObjective = objective;
					break;
				}
			}
		}
		
		if(nextObjective != null)
		{
			// The new objective inherits the parent's accumulator, so chained objectives carry
			// progress. Example: a parent at 50 gives a child with goal 100 an immediate 0.5
			// completion. With no parent record found it starts at 0.
			float accumulator = 0;
			PBObjectiveProgress parentProgress = playerObjectivesManager.GetObjectiveProgress(nextObjective.AchievementId, nextObjective.Parent);
			if(parentProgress != null) { accumulator = parentProgress.Accumulator; }
			playerObjectivesManager.StartObjective(nextObjective, PlayerObjectiveType.ACHIEVEMENT, nextObjective.AchievementId, accumulator, 0);
		}
	}
	
	private void OnPlayerObjectiveProgressIncreased(PBObjectiveProgress objectiveProgress, float progress)
	{
		// Non-achievement objectives share this event and are ignored.
		if (objectiveProgress.Type != (int)PlayerObjectiveType.ACHIEVEMENT)
			return;

		var objective = GetObjectiveConfig(objectiveProgress.ParentUid, objectiveProgress.Uid);

		// Only queues the objective; the Google report itself happens in the coroutine.
		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated() && !string.IsNullOrEmpty(objective.GoogleAchievementId))
		{
			_googleAchievementsToProcess.Add(objective);
		}
	}

	private void OnPlayerObjectiveCheck(PBObjectiveProgress objectiveProgress)
	{
		if (objectiveProgress.Type != (int)PlayerObjectiveType.ACHIEVEMENT)
			return;
		
		var objective = GetObjectiveConfig(objectiveProgress.ParentUid, objectiveProgress.Uid);

		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated() && !string.IsNullOrEmpty(objective.GoogleAchievementId))
		{
			GooglePlayGames.BasicApi.Achievement googleAchievement = GooglePlayGames.PlayGamesPlatform.Instance.GetAchievement(objective.GoogleAchievementId);
			// Only incremental Google achievements that exist and are still locked are queued on a
			// check.
			if(googleAchievement == null || !googleAchievement.IsIncremental || googleAchievement.IsUnlocked) return;
			_googleAchievementsToProcess.Add(objective);
		}
	}

	public void OnGooglePlayLogin()
	{
		if (MinoVo.Social.localUser != null && !string.IsNullOrEmpty(MinoVo.Social.localUser.googleId) && GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
		{
			// Queues every objective that has a Google id, completed achievements included, so one
			// coroutine pass reconciles the whole Google state after login.
			foreach(AchievementConfig achievement in achievementsConfig.Values)
			{
				var objectives = achievement.Objectives;
				foreach(AchievementObjectiveConfig objective in objectives)
				{
					if(string.IsNullOrEmpty(objective.GoogleAchievementId))
						continue;

					_googleAchievementsToProcess.Add(objective);
				}
			}
		}

		_checkGoogleAchievements = true;
	}

	public IEnumerator CheckGoogleAchievementsCoroutine()
	{
		// Snapshot then clear, so objectives re-queued by failed reports wait for a later run
		// instead of being retried in this loop; draining them needs the coroutine to be started
		// again.
		List<AchievementObjectiveConfig> googleAchievements = new List<AchievementObjectiveConfig>(_googleAchievementsToProcess);
		_googleAchievementsToProcess.Clear();

		foreach(AchievementObjectiveConfig objective in googleAchievements)
		{
			ObjectiveState objectiveStatus = GetObjectiveStatus(objective.AchievementId, objective.Uid);
			PBObjectiveProgress objectiveProgress = playerObjectivesManager.GetObjectiveProgress(objective.AchievementId, objective.Uid);
			
			bool done = false;
			try
			{
				// A COMPLETED objective unlocks its Google achievement, one with a progress record
				// gets a progress update, and one with neither is skipped.
				if(objectiveStatus == ObjectiveState.COMPLETED)
				{
					CompleteGoogleAchievementWithId(objective.GoogleAchievementId, (bool success) => {
						if(!success) _googleAchievementsToProcess.Add(objective);
						done = true;
					});
				}
				else if(objectiveProgress != null)
				{
					UpdateGoogleAchievementIfNeeded(objective, objectiveProgress, (bool success) => {
						if(!success) _googleAchievementsToProcess.Add(objective);
						done = true;
					});
				}
				else
				{
					done = true;
				}
			}
			catch(Exception e)
			{
				Debug.LogException(e);
				done = true;
			}

			while(!done) yield return null;
		}
	}

	private void UpdateGoogleAchievementIfNeeded(AchievementObjectiveConfig objective, PBObjectiveProgress objectiveProgress, Action<bool> onUpdated = null)
	{
		// Kept in percent (0 to 100), the unit ReportProgress takes here.
		float progress = 0f;

		// Check if the achievement is incremental. Don't check 'CompleteCondition' if so
		GooglePlayGames.BasicApi.Achievement googleAchievement = GooglePlayGames.PlayGamesPlatform.Instance.GetAchievement(objective.GoogleAchievementId);
		if(googleAchievement == null)
		{
			throw new Exception("Invalid achievement id: " + objective.GoogleAchievementId);
		}

		bool isIncremental = googleAchievement.IsIncremental;
		if (isIncremental)
		{
			// The progress condition takes precedence over the objective's accumulator
			float accumulator = 0f;
			float objectiveProgressGoal = 0f;
			if(!string.IsNullOrEmpty(objective.ProgressCondition))
			{
				// Evaluate accumulator by running a lua script
				objectiveProgressGoal = (float)luaManager.Evaluate<double>(objective.ProgressCondition);
			}
			else
			{
				// Use objective's accumulator
				objectiveProgressGoal = objectiveProgress.Accumulator;
			}

			// A ratio of the goal. Example: a value of 30 with ProgressObjective 60 gives 0.5; a
			// goal of 0 gives 0, so nothing is reported.
			accumulator = objective.ProgressObjective > 0 ? objectiveProgressGoal / objective.ProgressObjective : 0f;

			// Only auto-update achievement if progress is greater than 0
			if(accumulator > 0f)
			{
				// Only change achievement's progress if googleAchievement's progress is lower, otherwise log a warning
				float googleAchievementProgress = (float)googleAchievement.CurrentSteps / googleAchievement.TotalSteps;
				// Example: Google at 2 of 10 steps is 0.2, so 0.5 reports 50 percent. An equal
				// ratio reports nothing, and the callback below still gets true.
				if(accumulator > googleAchievementProgress)
					progress = accumulator * 100;
				else if(accumulator < googleAchievementProgress)
					Debug.LogWarning(string.Format("Achievement's new progress should not be lower than current progress\nAchievement Id: {0}\nName: {1}\nCurrent Progress: {2}\nNew Progress: {3}", googleAchievement.Id, googleAchievement.Name, string.Format("{0}/{1}", googleAchievement.CurrentSteps, googleAchievement.TotalSteps), string.Format("{0}/{1}", objectiveProgressGoal, googleAchievement.TotalSteps)));
			}
		}
		else
		{
			ObjectiveCompleteConditionLuaParams conditionParams = new ObjectiveCompleteConditionLuaParams()
			{
				accumulator = objectiveProgress.Accumulator,
				duration = objectiveProgress.Duration,
				activeTime = playerObjectivesManager.GetObjectiveActiveTime(objectiveProgress),
			};

			// Non-incremental achievements are all-or-nothing: the Lua complete condition, fed
			// accumulator, duration and active time, gives either 100 or 0 percent.
			progress = luaManager.CachedEvaluateExpression(objective.CompleteCondition, conditionParams) ? 100 : 0;
		}

		if(progress > 0)
		{
			// The reveal request goes out before the progress report, and its result is not waited
			// for.
			RevealGoogleAchievementWithId(objective.GoogleAchievementId);

			// Captured before reporting so the log shows the step count as it was before the
			// report.
			int preReportSteps = googleAchievement.CurrentSteps;

			// Report progress
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(objective.GoogleAchievementId, progress, (bool success) => {
				string logMessage = string.Empty;
				if(isIncremental)
				{
					// On failure the log shows the steps the percentage maps to. Example: 50
					// percent of 10 steps logs 5.
					logMessage = string.Format("Achievement Id: {0}\nName: {1}\nFrom Progress: {2}\nTo Progress: {3}", googleAchievement.Id, googleAchievement.Name, string.Format("{0}/{1}", preReportSteps, googleAchievement.TotalSteps), string.Format("{0}/{1}", success ? googleAchievement.CurrentSteps : (int)((progress / 100f) * googleAchievement.TotalSteps), googleAchievement.TotalSteps));
				}
				else
				{
					logMessage = string.Format("Achievement Id: {0}\nName: {1}\nProgress: {2}", googleAchievement.Id, googleAchievement.Name, progress);
				}
				
				if(success)
				{
					Debug.Log("Achievement new progress reported successfully\n" + logMessage);
				}
				else
				{
					Debug.LogWarning("Failed to report progress for achievement\n" + logMessage);
				}
				
				if(onUpdated != null) onUpdated(success);
			});
		}
		else
		{
			// Nothing to report counts as success, so the coroutine does not re-queue the
			// objective.
			if(onUpdated != null) onUpdated(true);
		}
	}

	private void RevealGoogleAchievementWithId(string googleAchievementId)
	{
		GooglePlayGames.BasicApi.Achievement googleAchievement = GooglePlayGames.PlayGamesPlatform.Instance.GetAchievement(googleAchievementId);
		if(googleAchievement == null)
		{
			throw new Exception("Invalid achievement id: " + googleAchievementId);
		}

		// Only hidden achievements get the zero report; a failed reveal is logged but not passed
		// to any caller.
		if(!googleAchievement.IsRevealed)
		{
			// Reporting zero progress is what reveals the achievement
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(googleAchievementId, 0, (bool success) => {
				if(!success)
				{
					Debug.LogWarning(string.Format("Failed to reveal achievement\nAchievement Id: {0}\nName: {1}", googleAchievementId, googleAchievement.Name));
				}
				else
				{
					Debug.Log(string.Format("Achievement revealed\nAchievement Id: {0}\nName: {1}", googleAchievementId, googleAchievement.Name));
				}
			});
		}
	}

	private void CompleteGoogleAchievementWithId(string googleAchievementId, Action<bool> onComplete)
	{
		GooglePlayGames.BasicApi.Achievement googleAchievement = GooglePlayGames.PlayGamesPlatform.Instance.GetAchievement(googleAchievementId);
		if(googleAchievement == null)
		{
			throw new Exception("Invalid achievement id: " + googleAchievementId);
		}

		// An already unlocked achievement reports success at once without a request; otherwise 100
		// percent unlocks it.
		if(!googleAchievement.IsUnlocked)
		{
			GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(googleAchievementId, 100, (bool success) => {
				if(success)
				{
					Debug.Log(string.Format("Achievement completed\nAchievement Id: {0}\nName: {1}", googleAchievementId, googleAchievement.Name));
				}
				else
				{
					Debug.LogWarning(string.Format("Failed to report achievement completion\nAchievement Id: {0}\nName: {1}", googleAchievementId, googleAchievement.Name));
				}
				
				if(onComplete != null) onComplete(success);
			});
		}
		else
		{
			if(onComplete != null) onComplete(true);
		}
	}
	#endregion		
}
//EoF
