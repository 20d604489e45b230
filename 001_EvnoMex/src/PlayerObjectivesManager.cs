/*
 * Keeps player objectives in an IObjectivesProgress store, adds progress to them when messages
 * arrive, and checks each in-progress objective for expiry or completion. Configs come from
 * providers registered per objective type. Init and StartObjective fill a message-to-config cache,
 * and TrackProgress reads it to find which objectives a message can advance. Completion is decided
 * by a Lua condition over the accumulator, duration and active time. Listeners are told through
 * events about progress, completion, expiry and each check. Providers must be registered before
 * Init or any check, because config lookup indexes the provider dictionary directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using PBGame;
using UnityEngine;

public class PlayerObjectivesManager
{
	
	public delegate void ObjectiveCheck(PBObjectiveProgress progress);
	
	public delegate void ObjectiveProgressIncreased(PBObjectiveProgress objectiveProgress, float progress);
	
	public delegate void ObjectiveCompleted(PBObjectiveProgress progress);
	
	public delegate void ObjectiveExpired(PBObjectiveProgress progress);
	/// <summary>
	/// The progress store that every query and every state change in this class goes through.
	/// </summary>
	private IObjectivesProgress objectivesInProgress;
	
	private LuaManager luaManager;
	private ITimeManager timeManager;
	
	private Dictionary<PlayerObjectiveType, IObjectiveConfigProvider> configByType;
	// cache of objectives by message to be used when a message is send
	private Dictionary<string, List<IPlayerObjectiveConfig>> objectivesByMessage;
	/// <summary>
	/// Set by StartObjective and RemoveObjective, which change the store. It stops
	/// CheckObjectivesCoroutine partway through, and the coroutine clears it once it has stopped.
	/// </summary>
	private bool dirtyObjectives;




	public event ObjectiveProgressIncreased OnObjectiveProgressIncreased;

	public event ObjectiveCompleted OnObjectiveCompleted;

	public event ObjectiveCheck OnObjectiveCheck;

	public event ObjectiveExpired OnObjectiveExpired;
	public PlayerObjectivesManager (ref IObjectivesProgress objectivesInProgress, LuaManager luaManager, ITimeManager timeManager)
	{
		this.objectivesInProgress = objectivesInProgress;
		this.luaManager = luaManager;
		this.timeManager = timeManager;
		
		this.configByType = new Dictionary<PlayerObjectiveType, IObjectiveConfigProvider>();
		this.objectivesByMessage = new Dictionary<string, List<IPlayerObjectiveConfig>>();
		this.dirtyObjectives = false;
	}

	/// <summary>
	/// Rebuilds the message cache from objectives already held in the store. Objectives with no
	/// config are only logged, so TrackProgress will never reach them.
	/// </summary>
	public void Init()
	{
		IDictionary<string, PBObjectiveProgress> allOBjectives = objectivesInProgress.GetAllObjectives(); 
		foreach(PBObjectiveProgress objProgress in allOBjectives.Values)
		{
			IPlayerObjectiveConfig objConfig = GetObjectiveConfig(objProgress);
			if(objConfig != null)
			{
				AddObjectiveMessageCache(objConfig);
			}else
			{
				Debug.LogWarning("Missing config for objective: " + objProgress.Uid + " parent: " + objProgress.ParentUid);
			}
		}
	}
	/// <summary>
	/// The first provider registered for a type is kept; a later one for the same type is logged
	/// and ignored.
	/// </summary>
	public void RegisterConfigProvider(IObjectiveConfigProvider config, PlayerObjectiveType type)
	{
		if (!this.configByType.ContainsKey(type))
		{
			configByType[type] = config;
		}
		else
		{
			Debug.LogError("Already added a Objective Config Provider for " + type);
		}
	}

	public IList<PBObjectiveProgress> GetAllObjectivesInProgress(PlayerObjectiveType type)
	{
		return objectivesInProgress.GetObjectivesByType((int)type);
	}

	/// <summary>
	/// Run as a Unity coroutine, this checks one objective per frame, since yield return null waits
	/// a frame. It stops when the enumerator is exhausted, or earlier if an objective was started
	/// or removed meanwhile. In that case it stops before moving on over a store that has changed.
	/// </summary>
	public IEnumerator CheckObjectivesCoroutine()
	{
		IDictionary<string, PBObjectiveProgress> objectives = objectivesInProgress.GetAllObjectives();
		var objectiveCollection = objectives.GetEnumerator();
		while (!dirtyObjectives)
		{
			if (objectiveCollection.MoveNext())
			{
				var objProgres = objectiveCollection.Current.Value;
				_CheckObjective(objProgres);
			}
			else
			{
				break;
			}
			yield return null;
		}
		if (dirtyObjectives)
		{
			this.dirtyObjectives = false;
		}
	}

	/// <summary>
	/// Copies the keys first so the loop is not walking the dictionary's own key collection while
	/// checks and event handlers act on the store.
	/// </summary>
	public void CheckObjectives()
	{
		IDictionary<string, PBObjectiveProgress> objectives = objectivesInProgress.GetAllObjectives(); 
		List<string> keys = new List<string>(objectives.Keys);
		foreach(string key in keys)
		{
			PBObjectiveProgress objProgres = objectives[key];
			_CheckObjective(objProgres);
		}
	}

	/// <summary>
	/// A message with no cached configs does nothing. Because progress defaults to 0, a call
	/// without an amount still runs the filter and raises the progress event with 0.
	/// </summary>
	public void TrackProgress(string message, float progress = 0, Dictionary<string, object> extraParams = null)
	{
		if(objectivesByMessage.ContainsKey(message))
		{
			List<IPlayerObjectiveConfig> objList = objectivesByMessage[message];

			foreach(IPlayerObjectiveConfig obj in objList)
			{
				bool inProgress = IsObjectiveInProgress(obj.ParentUid, obj.Uid);
				if(inProgress)
				{
					IncreaseObjectiveProgress(obj, progress, extraParams);
				}
			}
		}
	}

	public int CountObjectivesByType(PlayerObjectiveType type)
	{
		return objectivesInProgress.CountByType(type);
	}

	public PBObjectiveProgress GetObjectiveProgress(string parentUid, string uid)
	{
		return objectivesInProgress.GetObjectiveProgress(parentUid, uid);
	}

	/// <summary>
	/// Marks the store dirty so a running check coroutine stops. With the default durationTime of
	/// 0, GetObjectiveActiveTime returns -1, so the objective never expires.
	/// </summary>
	public void StartObjective(IPlayerObjectiveConfig objectiveConfig, PlayerObjectiveType type, string parentUid,float initialAccum = 0.0f, int durationTime = 0)
	{
		this.dirtyObjectives = true;
		double startTimestamp = this.timeManager.CurrentTimeStamp();
		this.objectivesInProgress.StartObjective(parentUid, objectiveConfig.Uid, type, ObjectiveState.IN_PROGRESS, initialAccum, durationTime, startTimestamp);
		AddObjectiveMessageCache(objectiveConfig);
	}

	public void SetObjectiveStatus(IPlayerObjectiveConfig objectiveConfig, ObjectiveState state)
	{
		this.objectivesInProgress.SetObjectiveStatus(objectiveConfig.ParentUid, objectiveConfig.Uid, (int)state);
	}

	/// <summary>
	/// Any stored status of 0 or below is reported as INACTIVE.
	/// </summary>
	public ObjectiveState GetObjectiveStatus(string parentUid, string Uid)
	{
		int status = this.objectivesInProgress.GetObjectiveStatus(parentUid, Uid);
		if (status > 0)
		{
			return (ObjectiveState)status;
		}
		return ObjectiveState.INACTIVE;
	}

	public void RemoveObjective(string parentUid, string uid)
	{
		this.dirtyObjectives = true;
		this.objectivesInProgress.RemoveObjective(parentUid, uid);
	}
	public void ExpireObjective(PBObjectiveProgress objProgress)
	{
		this.objectivesInProgress.SetObjectiveStatus(objProgress, (int)ObjectiveState.EXPIRED);
		if (this.OnObjectiveExpired != null)
		{
			this.OnObjectiveExpired.Invoke(objProgress);
		}
	}

	public void CompleteObjective(PBObjectiveProgress objProgress)
	{
		this.objectivesInProgress.SetObjectiveStatus(objProgress, (int)ObjectiveState.COMPLETE);
		if (this.OnObjectiveCompleted != null)
		{
			this.OnObjectiveCompleted.Invoke(objProgress);
		}
	}

	/// <summary>
	/// Returns the difference between the current timestamp and CreatedAt, rounded to an int by
	/// Convert.ToInt32. It returns -1 unless both the start time and the duration are positive. For
	/// example, CreatedAt 1000 and now 1012.6 give 13.
	/// </summary>
	public int GetObjectiveActiveTime(PBObjectiveProgress objProgress)
	{
		double currentTimestamp = timeManager.CurrentTimeStamp();
		double objectiveStartTime = objProgress.CreatedAt;
		int objDuration = objProgress.Duration;
		int activeTime = -1;
		if(objectiveStartTime > 0 && objDuration > 0)
		{
			float currentInSeconds = (float)(currentTimestamp - objectiveStartTime);
			return Convert.ToInt32(currentInSeconds);
		}
		return activeTime;
	}

	/// <summary>
	/// Expiry is tested before completion, so an objective that expires in this check is not also
	/// completed. OnObjectiveCheck fires for every in-progress objective with a config, whether or
	/// not its state changed.
	/// </summary>
	private void _CheckObjective(PBObjectiveProgress objProgres)
	{
		IPlayerObjectiveConfig objConfig = GetObjectiveConfig(objProgres);
		if(objConfig != null)
		{
			if (objProgres.State == (int)ObjectiveState.IN_PROGRESS)
			{
				if (CheckObjectiveExpiration(objConfig, objProgres))
				{
					ExpireObjective(objProgres);
				}
				else if(CheckObjectiveCompletion(objConfig, objProgres))
				{
					CompleteObjective(objProgres);
				}
				if (OnObjectiveCheck != null)
				{
					OnObjectiveCheck(objProgres);
				}
			}
		}else
		{
			Debug.LogWarning("Missing config for objective: " + objProgres.Uid);
		}
	}

	/// <summary>
	/// Skips configs with no message. It matches on ParentUid plus Uid so the same objective cached
	/// by both Init and StartObjective gets progress only once per message. Entries are never
	/// removed here.
	/// </summary>
	private void AddObjectiveMessageCache(IPlayerObjectiveConfig objConfig)
	{
		if (string.IsNullOrEmpty(objConfig.Message))
		{
			return;
		}

		if (!objectivesByMessage.ContainsKey(objConfig.Message))
		{
			objectivesByMessage[objConfig.Message] = new List<IPlayerObjectiveConfig>();
		}
		List<IPlayerObjectiveConfig> cachedConfigs = objectivesByMessage[objConfig.Message];
		if (!cachedConfigs.Exists(c => c.ParentUid == objConfig.ParentUid && c.Uid == objConfig.Uid))
		{
			cachedConfigs.Add(objConfig);
		}

	}


	private bool IsObjectiveInProgress(string parentUid, string Uid)
	{
		ObjectiveState state = GetObjectiveStatus(parentUid, Uid);	
		return state == ObjectiveState.IN_PROGRESS;
	}

	/// <summary>
	/// Re-reads the stored state before adding. When MessageFilter is set, it is evaluated in Lua
	/// with extraParams and must be true. The event receives the increment, not the new total.
	/// </summary>
	private void IncreaseObjectiveProgress(IPlayerObjectiveConfig obj, float progress, Dictionary<string, object> extraParams)
	{
		PBObjectiveProgress objProgres = objectivesInProgress.GetObjectiveProgress(obj.ParentUid, obj.Uid);
		if(objProgres != null)
		{
			if (objProgres.State == (int)ObjectiveState.IN_PROGRESS)
			{
				bool filterResult = true;
				if (!string.IsNullOrEmpty(obj.MessageFilter))
				{
					filterResult = luaManager.EvaluateExpression(obj.MessageFilter, extraParams);
				}

				if (filterResult == true)
				{
						objProgres.Accumulator += progress;

					if (this.OnObjectiveProgressIncreased != null)
					{
						this.OnObjectiveProgressIncreased(objProgres, progress);
					}
				}
			}
		}
	}

	/// <summary>
	/// A null record is logged and yields null. A type with no registered provider makes the
	/// dictionary indexer throw KeyNotFoundException.
	/// </summary>
	private IPlayerObjectiveConfig GetObjectiveConfig(PBObjectiveProgress objProgress)
	{
		IPlayerObjectiveConfig objConfig = null;
		if(objProgress == null)
		{
			Debug.LogError("Asking objective config of null object");
		}else
		{
			IObjectiveConfigProvider confProvider = configByType[(PlayerObjectiveType)objProgress.Type];
			objConfig = confProvider.GetConfig(objProgress.ParentUid, objProgress.Uid);
		}
		return objConfig;
	}

	/// <summary>
	/// Requires a positive active time, so objectives with no duration or start time never expire.
	/// Example: with duration 60, active time 59 keeps it running and 60 expires it.
	/// </summary>
	public bool CheckObjectiveExpiration(IPlayerObjectiveConfig obj, PBObjectiveProgress objProgress)
	{
		bool expired = false;
		int activeTime = GetObjectiveActiveTime(objProgress);
		int objDuration = objProgress.Duration;
		if(activeTime > 0)
		{
			if(activeTime >= objDuration){
				expired = true;
			}
		}
		return expired;
	}

	/// <summary>
	/// An objective with no CompleteCondition logs an error and returns false, so it can never
	/// complete through a check.
	/// </summary>
	private bool CheckObjectiveCompletion(IPlayerObjectiveConfig obj, PBObjectiveProgress objProgress)
	{
		bool result = false;
		if(obj.CompleteCondition != null && obj.CompleteCondition.Length > 0)
		{
			ObjectiveCompleteConditionLuaParams completeParams = new ObjectiveCompleteConditionLuaParams()
			{
				accumulator = objProgress.Accumulator,
				duration = objProgress.Duration,
				activeTime = GetObjectiveActiveTime(objProgress)
			};
			result = luaManager.CachedEvaluateExpression(obj.CompleteCondition, completeParams);
		}
		else
		{
			Debug.LogError("Objective :" + obj.Uid + " doesn't have a completion condition");
		}
		return result;
	}
}
