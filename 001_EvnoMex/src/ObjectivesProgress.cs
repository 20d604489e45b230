/*
 * Wraps a caller-supplied dictionary of objective progress records, keyed by parent uid joined to
 * objective uid, and keeps a second index that groups the same record objects by numeric type. The
 * constructor builds that index from whatever the dictionary already holds. After that,
 * StartObjective and RemoveObjective update both structures together, so changes made directly on
 * the dictionary returned by GetAllObjectives bypass the index. The status setters change the
 * shared record itself, so both structures see the new state. Migration replays stored achievement
 * objectives through StartObjective.
 */
using System.Collections.Generic;
using PBGame;
using System;

/// <summary>
/// Propuesta de DataObject simplificado de Player.PBObjectiveProgress
/// </summary>
public class ObjectivesProgress: IObjectivesProgress
{
	/// <summary>
	/// Type index: each list holds the same object references as progressDO, grouped by the
	/// record's Type value.
	/// </summary>
	private Dictionary<int,List<PBGame.PBObjectiveProgress>> progressByType;
		
	/// <summary>
	/// This is the caller's dictionary, not a copy, so records added here appear in the dictionary
	/// that was passed in.
	/// </summary>
	IDictionary<string, PBGame.PBObjectiveProgress> progressDO;
	
	public ObjectivesProgress(IDictionary<string, PBGame.PBObjectiveProgress> progress)
	{
		progressDO = progress;
	
		progressByType = new Dictionary<int, List<PBObjectiveProgress>>();
		
		// Must run after progressByType is created, because it fills that index.
		ProcessCache();
	}

	public IDictionary<string, PBGame.PBObjectiveProgress> GetAllObjectives()
    {
        return progressDO;
    }

	public IList<PBGame.PBObjectiveProgress> GetObjectivesByType(int type)
	{
        // Returns null, not an empty list, when no objective of that type was loaded or started,
        // so callers must check for null.
        List<PBGame.PBObjectiveProgress> result = null;

        if (progressByType.ContainsKey(type))
        {
            result = progressByType[type];
        }

        return result;
	}


	/// <summary>
	/// Initialize or fix DP12-3470, this might not be the best way to go
	/// When PBAchievementProgress is finally deleted, a more idiomatic way of migrating data must be developed 
	/// </summary>
    public bool MigrateFromAchievementProgress(IDictionary<string, PBGame.PBAchievementProgress> achievementProgress)
    {
        // Null means we should migrate for empty data
        if (achievementProgress != null)
        {
            foreach (KeyValuePair<string, PBGame.PBAchievementProgress> entry in achievementProgress)
            {
                // The achievement's key becomes the parent uid, so each migrated objective is
                // later found by that key plus its own uid.
                string parentUid = entry.Key;

                foreach (PBGame.PBAchievementObjectiveProgress achievementObjective in entry.Value.Objectives.Values)
                {
                    // The state is cast numerically into ObjectiveState and the accumulator
                    // carries over. Duration and creation time keep their default of 0.
                    StartObjective(parentUid, achievementObjective.Uid, PlayerObjectiveType.ACHIEVEMENT, (ObjectiveState)achievementObjective.State, achievementObjective.Accumulator);
                }
            }
        }

        // Returns false for null input, with nothing added, and true otherwise, even when the
        // dictionary is empty.
        return (achievementProgress != null);
    }
    
		
	public PBGame.PBObjectiveProgress StartObjective(string parentUid, string uid, PlayerObjectiveType type, ObjectiveState state = ObjectiveState.IN_PROGRESS, float initialAccum = 0, int durationTime = 0, double createdAt = 0)
	{
        PBObjectiveProgress progress = new PBGame.PBObjectiveProgress();
        
		progress.Uid = uid;
		progress.ParentUid = parentUid;
		progress.Type = (int)type;
		progress.State = (int)state;
		progress.Accumulator = initialAccum;
		progress.Duration = durationTime;
		progress.CreatedAt = createdAt;

		// The key is parentUid followed by uid with no separator: parent "a1" and uid "o2" give
		// "a1o2".
		string key = GetKey(progress);
		// Under the IDictionary contract, Add throws when the key already exists. In that case the
		// same pair cannot be started twice, and the index update below is skipped.
		progressDO.Add(key, progress);

        // Add to cache
        if (!progressByType.ContainsKey(progress.Type))
        {
            progressByType[progress.Type] = new List<PBObjectiveProgress>();
        }

        // Appended only after the dictionary add succeeds, which keeps both structures in step.
        progressByType[progress.Type].Add(progress);
		
		return progress;
	}
	
	
	public void SetObjectiveStatus(string parentUid, string uid, int state)
	{
        PBGame.PBObjectiveProgress progress = GetObjectiveProgress(parentUid, uid);
        if (progress != null)
        {
            // Pairs with no record are ignored silently.
            SetObjectiveStatus(progress, state);
        }
    }
	
	public void SetObjectiveStatus(PBGame.PBObjectiveProgress progress, int state)
	{
		// The record is shared with the type index, so no index update is needed. Type is left
		// unchanged, so the record stays in the same list.
		progress.State = state;
	}
	
	public int GetObjectiveStatus(string parentUid, string uid)
	{
        PBGame.PBObjectiveProgress progress = GetObjectiveProgress(parentUid, uid);
        if (progress != null)
        {
            return progress.State;
        }

		// -1 signals that no record exists for the pair.
		return -1;
	}
	
	public PBGame.PBObjectiveProgress GetObjectiveProgress(string parentUid, string uid)
	{
		string key = GetKey(parentUid,uid);

		if (progressDO.ContainsKey(key)){

			return progressDO[key];
		}

		return null;
	}
	
	public void RemoveObjective(string parentUid, string uid)
	{
		string key = GetKey(parentUid,uid);
        // Looked up before removal, because the record's Type is needed to find its list in the
        // index.
        PBGame.PBObjectiveProgress progress = GetObjectiveProgress(parentUid,uid);
		
		progressDO.Remove(key);
        // Removes the record from the list chosen by its own Type.
        progressByType[progress.Type].Remove(progress);
	}

    /// <summary>
    /// Devuelve la cantidad de objetivos activos de un tipo particular
    /// </summary>
	public int CountByType(PlayerObjectiveType type)
	{
        int result = 0;
        
         if (progressByType.ContainsKey((int)type))
        {
            // Counts every record of the type in the index, whatever its state.
            result = progressByType[(int)type].Count;
        }
        
        return result;
	}

	// Utility functions
	private string GetKey(string parentUid, string Uid)
	{
		return parentUid + Uid;
	}
	
	private string GetKey(PBObjectiveProgress progress)
	{
		return GetKey(progress.ParentUid,progress.Uid);
	}
	
    private void ProcessCache()
    {
        // Groups the records by their stored Type, in the dictionary's enumeration order.
        foreach (PBObjectiveProgress progress in progressDO.Values)
        {
            if (!progressByType.ContainsKey(progress.Type))
            {
                progressByType[progress.Type] = new List<PBObjectiveProgress>();
            }

            progressByType[progress.Type].Add(progress);
        }
    }
}
