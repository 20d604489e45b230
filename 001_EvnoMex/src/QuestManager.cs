/*
 * Tracks quest progress on top of a shared objective manager. Init reads quest, category and limit
 * settings from config, builds per-quest objective lookups and a priority-sorted list of open
 * quests, and subscribes to objective completion and expiry. CheckQuests then starts eligible
 * quests one frame at a time within the global and per-category limits, and each quest moves on by
 * starting the first unstarted objective whose parent is done. Claiming a DONE objective pays the
 * quest reward, marks the objective COMPLETED and may finish the whole quest, while ProcessQuests
 * reconciles saved objective state with the current config through an orphan list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MinoVo;
using PBConfig;
using PBGame;
using UnityEngine;

/// <summary>
/// Implements IObjectiveConfigProvider through GetConfig; every config-derived field below stays
/// empty or null until Init runs.
/// </summary>
public class QuestManager : IObjectiveConfigProvider
{
    public delegate void ObjectiveCompleted(QuestObjectiveConfig objective, QuestObjectiveConfig nextObjective);

    public delegate void ObjectiveExpired(QuestObjectiveConfig objective);

    public delegate void QuestClaimedReward(QuestConfig quest, QuestObjectiveConfig objective);

    public delegate void QuestCompleted(QuestConfig quest);

    public delegate void QuestStarted(QuestConfig quest, QuestObjectiveConfig objective);

    /// <summary>
    /// Global cap on QUEST-type objectives counted as active; Init replaces it only with a positive
    /// config value.
    /// </summary>
    public int MaxQuestsActive = 5;

    /// <summary>
    /// Cap checked against numQuestsByCategory; Init also replaces it only with a positive config
    /// value.
    /// </summary>
    public int MaxQuestsActiveByCategory = 1;

    /// <summary>
    /// Quests that are neither completed nor expired and have at least one objective, sorted by
    /// priority; a quest leaves this list when it is started, completed or expired.
    /// </summary>
    private List<QuestConfig> eligibleQuests;

    /// <summary>
    /// Raw config dictionary keyed by quest id; its values are cast to QuestConfig on read.
    /// </summary>
    private IDictionary questsConfig;

    private IDictionary questCategoriesConfig;

    /// <summary>
    /// Holds every configured quest, including completed and expired ones.
    /// </summary>
    private Dictionary<string, QuestConfig> questsById;

    /// <summary>
    /// Maps quest uid to objective uid to config; quests that were completed, expired or had no
    /// objectives at Init keep an empty inner map.
    /// </summary>
    private Dictionary<string, Dictionary<string, QuestObjectiveConfig>> objectivesConfigById;

    private IConfig config;

    private IWalletManager wallet;

    private IList<string> completedQuests;

    private IList<string> expiredQuests;

    private LuaManager luaManager;

    private ITimeManager timeManager;

    /// <summary>
    /// Maps quest uid to the uid of its objective waiting for a claim; each quest has one entry, so
    /// a later DONE objective replaces the earlier one.
    /// </summary>
    private Dictionary<string, string> objectivesToClaim;

    /// <summary>
    /// Quest uid of the latest quest objective reported completed, which is not necessarily a fully
    /// completed quest; only ResetLastQuest clears it.
    /// </summary>
    private string lastQuestCompleted;

    private PlayerObjectivesManager playerObjectivesManager;

    private MuseumConfig museumConfig;

    /// <summary>
    /// Remaining-time threshold for showing a timer; the default of zero means no threshold.
    /// </summary>
    private int visibleQuestTime;

    /// <summary>
    /// Maps quest uid to the uid of the objective most recently started in it.
    /// </summary>
    private Dictionary<string, string> recentlyStartedQuests;

    /// <summary>
    /// Active quest count per category: StartQuest and CheckReadyToClaim add to it, while
    /// completion and expiry subtract from it with a floor of zero.
    /// </summary>
    private Dictionary<string, int> numQuestsByCategory;

    /// <summary>
    /// Progress records whose quest had no config, parked so their accumulators can be reused when
    /// the objective starts again.
    /// </summary>
    private IList<PBObjectiveProgress> orphanObjectivesInProgress;

    /// <summary>
    /// Stores the caller's list objects themselves, so quests added to completedQuests or
    /// expiredQuests and orphans added or removed here show in the caller's lists; the ref
    /// parameters are never reassigned.
    /// </summary>
    public QuestManager(
        IConfig config,
        PlayerObjectivesManager playerObjectivesManager,
        IWalletManager wallet,
        ref IList<string> completedQuests,
        LuaManager luaManager,
        ref IList<string> expiredQuests,
        ITimeManager timeManager,
        IList<PBObjectiveProgress> orphanObjectivesInProgress)
    {
        this.playerObjectivesManager = playerObjectivesManager;
        this.config = config;
        this.wallet = wallet;
        this.completedQuests = completedQuests;
        this.expiredQuests = expiredQuests;
        this.luaManager = luaManager;
        this.timeManager = timeManager;
        this.orphanObjectivesInProgress = orphanObjectivesInProgress;
        eligibleQuests = new List<QuestConfig>();
        questsById = new Dictionary<string, QuestConfig>();
        objectivesConfigById = new Dictionary<string, Dictionary<string, QuestObjectiveConfig>>();
        objectivesToClaim = new Dictionary<string, string>();
        numQuestsByCategory = new Dictionary<string, int>();
        recentlyStartedQuests = new Dictionary<string, string>();
        lastQuestCompleted = null;
    }

    public event QuestCompleted OnQuestCompleted;

    public event ObjectiveCompleted OnObjectiveCompleted;

    public event ObjectiveExpired OnObjectiveExpired;

    public event QuestStarted OnQuestStarted;

    public event QuestClaimedReward OnQuestClaimedReward;

    /// <summary>
    /// Must run before the other members, since the config dictionaries stay null until here.
    /// Filtering comes before sorting because sorting works on the list that filtering fills;
    /// subscribing comes last, so callbacks find the lookups already built.
    /// </summary>
    public void Init()
    {
        // Indexes the museum config under a fixed key; each limit below keeps its current value
        // when the config holds zero or less.
        museumConfig = config.Get<MuseumConfig>()["Museum"] as MuseumConfig;
        questsConfig = config.Get<QuestConfig>();
        questCategoriesConfig = config.Get<QuestCategoryConfig>();

        if (museumConfig.MaxQuestsActive > 0)
        {
            MaxQuestsActive = museumConfig.MaxQuestsActive;
        }

        if (museumConfig.MaxQuestsActiveByCategory > 0)
        {
            MaxQuestsActiveByCategory = museumConfig.MaxQuestsActiveByCategory;
        }

        if (museumConfig.QuestTimerVisibleAt > 0)
        {
            visibleQuestTime = museumConfig.QuestTimerVisibleAt;
        }

        FilterQuestsConfig();
        SortQuests();

        playerObjectivesManager.OnObjectiveCompleted += OnPlayerObjectiveCompleted;
        playerObjectivesManager.OnObjectiveExpired += OnPlayerObjectiveExpired;
    }

    /// <summary>
    /// The order matters: loaded objectives are first counted into categories and claims, then
    /// running timed objectives without a duration get one, and last, objectives whose quest left
    /// config become orphans while free slots are refilled from orphans.
    /// </summary>
    public void ProcessQuests()
    {
        CheckReadyToClaim();
        CheckActiveObjectivesLimitedTimeConfigChange();
        ValidateInProgressQuests();
    }

    /// <summary>
    /// Uses the same per-quest map as GetObjectiveConfig, so it returns null for unknown ids and
    /// for objectives of quests completed or expired at Init.
    /// </summary>
    public IPlayerObjectiveConfig GetConfig(string questId, string objectiveId)
    {
        IPlayerObjectiveConfig config = null;

        if (objectivesConfigById.ContainsKey(questId))
        {
            if (objectivesConfigById[questId].ContainsKey(objectiveId))
            {
                config = objectivesConfigById[questId][objectiveId];
            }
        }

        return config;
    }

    /// <summary>
    /// Only states IN_PROGRESS and DONE are listed, ordered by quest priority and then objective.
    /// </summary>
    public List<QuestObjectiveConfig> GetObjectivesInProgress()
    {
        var objectives = new List<QuestObjectiveConfig>();
        var collection = playerObjectivesManager.GetAllObjectivesInProgress(PlayerObjectiveType.QUEST);

        if (collection != null)
        {
            foreach (var progress in collection)
            {
                if (progress.State != (int)ObjectiveState.IN_PROGRESS
                    && progress.State != (int)ObjectiveState.DONE)
                {
                    continue;
                }

                // Objectives whose quest is unknown, or was completed or expired at Init, have no
                // map entry and are skipped.
                var objectiveConfig = GetObjectiveConfig(progress.ParentUid, progress.Uid);

                if (objectiveConfig != null)
                {
                    objectives.Add(objectiveConfig);
                }
            }
        }

        // The comparer receives this manager so it can order objectives by their quest's priority.
        var questPriorityComparer = new QuestObjectivePriorityComparer(this, new QuestPriorityComparer());
        objectives.Sort(questPriorityComparer);
        return objectives;
    }

    /// <summary>
    /// Returns the live list rather than a copy, so callers see later removals, and any change they
    /// make alters which quests CheckQuests starts.
    /// </summary>
    public List<QuestConfig> GetEligibles()
    {
        return eligibleQuests;
    }

    /// <summary>
    /// A view over all configured quests, completed and expired ones included.
    /// </summary>
    public ICollection<QuestConfig> GetAll()
    {
        return questsById.Values;
    }

    /// <summary>
    /// Yields an empty string when either the quest or its category is missing from config.
    /// </summary>
    public string GetCategoryThumbnail(QuestObjectiveConfig objectiveConfig)
    {
        var thumbnail = string.Empty;
        var questConfig = GetQuestConfig(objectiveConfig.QuestId);

        if (questConfig != null)
        {
            var questCategoryConfig = GetQuestCategoryConfig(questConfig.Category);

            if (questCategoryConfig != null)
            {
                thumbnail = questCategoryConfig.Thumbnail;
            }
        }

        return thumbnail;
    }

    /// <summary>
    /// Only an objective in state DONE can be claimed; any other state is logged and ignored.
    /// </summary>
    public void ClaimReward(string questId, string objId)
    {
        var objectiveStatus = GetObjectiveStatus(questId, objId);

        if (objectiveStatus == ObjectiveState.DONE)
        {
            var questConfig = GetQuestConfig(questId);
            var objectiveConfig = GetObjectiveConfig(questId, objId);

            if (objectiveConfig == null)
            {
                Debug.LogError("Trying to claim reward from un-existing objective "
                               + ("Quest:" + questId) + " obj:" + objId);
                return;
            }

            // Each reward entry maps a key to an amount stored as text; long.Parse throws on text
            // it can't read, after the earlier keys have already been passed to the wallet.
            if (questConfig.Reward != null)
            {
                var enumerator = questConfig.Reward.Keys.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    var key = enumerator.Current;
                    wallet.IncEarnedAmount(key, long.Parse(questConfig.Reward[key]));
                }
            }

            // Marked COMPLETED before the completion check below, which counts only COMPLETED
            // objectives.
            playerObjectivesManager.SetObjectiveStatus(objectiveConfig, ObjectiveState.COMPLETED);
            StartNextObjective(questConfig);

            // Clears the claim entry for the whole quest, since each quest holds only one.
            if (objectivesToClaim.ContainsKey(questId))
            {
                objectivesToClaim.Remove(questId);
            }

            if (OnQuestClaimedReward != null)
            {
                OnQuestClaimedReward(questConfig, objectiveConfig);
            }

            // True only when every objective of the quest is COMPLETED.
            if (CheckQuestCompletion(questConfig))
            {
                CompleteQuest(questConfig);
            }
        }
        else
        {
            Debug.LogError("Trying to claim a reward : " + objId + " with state: " + objectiveStatus);
        }
    }

    /// <summary>
    /// Coroutine that yields once per candidate it examines. Slots are MaxQuestsActive minus the
    /// QUEST objectives already counted, capped by the number of eligible quests: with 5 allowed, 3
    /// active and 4 eligible, it starts at most 2. A negative slot count starts nothing.
    /// </summary>
    public IEnumerator CheckQuests()
    {
        var questsToActivate = Mathf.Min(
            MaxQuestsActive - playerObjectivesManager.CountObjectivesByType(PlayerObjectiveType.QUEST),
            MaxQuestsActive);

        questsToActivate = Mathf.Min(questsToActivate, eligibleQuests.Count);

        var i = 0;
        var activated = 0;

        while (activated < questsToActivate && i < eligibleQuests.Count)
        {
            var quest = eligibleQuests[i];

            // i is not advanced after a start, because StartQuest removes the quest from
            // eligibleQuests and the next candidate shifts into index i.
            if (CanStartQuest(quest))
            {
                StartQuest(quest);
                activated++;
            }
            else
            {
                ++i;
            }

            yield return null;
        }
    }

    /// <summary>
    /// Unknown quests report as not locked; a known quest is locked when a required quest is
    /// neither completed nor expired, or when its enable condition is false.
    /// </summary>
    public bool IsQuestLocked(string questId)
    {
        var questConfig = GetQuestConfig(questId);
        return questConfig != null && (!IsQuestEligible(questConfig) || !IsQuestAvailable(questConfig));
    }

    /// <summary>
    /// True once any objective has a status other than the enum's zero value, so DONE and COMPLETED
    /// objectives count as well.
    /// </summary>
    public bool IsQuestInProgress(string questId)
    {
        var questConfig = GetQuestConfig(questId);
        var objectives = questConfig.Objectives;
        var enumerator = objectives.GetEnumerator();

        while (enumerator.MoveNext())
        {
            var objectiveConfig = enumerator.Current;
            var objectiveStatus = GetObjectiveStatus(questConfig.Uid, objectiveConfig.Uid);

            if (objectiveStatus != 0)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsQuestInProgress(QuestConfig Quest)
    {
        return IsQuestInProgress(Quest.Uid);
    }

    public bool IsQuestCompleted(string questId)
    {
        return completedQuests.Contains(questId);
    }

    public bool IsQuestCompleted(QuestConfig Quest)
    {
        return IsQuestCompleted(Quest.Uid);
    }

    public bool IsQuestExpired(string questId)
    {
        return expiredQuests.Contains(questId);
    }

    public bool IsQuestExpired(QuestConfig Quest)
    {
        return IsQuestExpired(Quest.Uid);
    }

    /// <summary>
    /// Visible only when the quest flags its duration as visible; with a threshold set, also only
    /// once the remaining time is at or below it. With a threshold of 300, 600 remaining hides the
    /// timer and 200 shows it, and an objective without progress has 0 remaining and shows it.
    /// </summary>
    public bool IsTimeLimitedVisible(string questId, string objectiveId)
    {
        var questConfig = GetQuestConfig(questId);

        if (questConfig == null)
        {
            return false;
        }

        var timeLimitedVisible = IsTimeLimitedVisible(questConfig);

        if (timeLimitedVisible && visibleQuestTime > 0)
        {
            timeLimitedVisible = GetRemainingActiveTime(questId, objectiveId) <= visibleQuestTime;
        }

        return timeLimitedVisible;
    }

    public bool IsTimeLimitedVisible(QuestConfig quest)
    {
        return quest.DurationVisible;
    }

    /// <summary>
    /// A quest is time-limited when its DurationTime is positive; unknown ids give false.
    /// </summary>
    public bool IsTimeLimitedQuest(string questId)
    {
        var questConfig = GetQuestConfig(questId);

        if (questConfig == null)
        {
            return false;
        }

        return IsTimeLimitedQuest(questConfig);
    }

    public bool IsTimeLimitedQuest(QuestConfig quest)
    {
        return quest.DurationTime > 0;
    }

    public ObjectiveState GetObjectiveStatus(string questId, string Uid)
    {
        return playerObjectivesManager.GetObjectiveStatus(questId, Uid);
    }

    public PBObjectiveProgress GetObjectiveProgress(string questId, string objectiveId)
    {
        return playerObjectivesManager.GetObjectiveProgress(questId, objectiveId);
    }

    public float GetObjectiveCompletionProgress(string questId, string objectiveId)
    {
        var objectiveConfig = GetObjectiveConfig(questId, objectiveId);
        return GetObjectiveCompletionProgress(objectiveConfig);
    }

    /// <summary>
    /// Quest duration minus the objective's active time, so 3600 minus 3000 gives 600. The result
    /// goes negative once the time has passed, and it is 0 when the progress or the quest is
    /// unknown.
    /// </summary>
    public int GetRemainingActiveTime(string questId, string objectiveId)
    {
        var objectiveProgress = GetObjectiveProgress(questId, objectiveId);
        var remainingTime = 0;

        if (objectiveProgress != null)
        {
            var questConfig = GetQuestConfig(questId);

            if (questConfig != null)
            {
                remainingTime = questConfig.DurationTime
                      - playerObjectivesManager.GetObjectiveActiveTime(objectiveProgress);
            }
        }

        return remainingTime;
    }

    /// <summary>
    /// Uses the saved accumulator when no ProgressCondition is set and the Lua expression's value
    /// otherwise, then divides by ProgressObjective and clamps to 0..1: 30 of 40 gives 0.75, and 50
    /// of 40 gives 1.
    /// </summary>
    public float GetObjectiveCompletionProgress(QuestObjectiveConfig objConfig)
    {
        var objectiveProgress = objConfig.ProgressObjective;
        float progress;

        if (string.IsNullOrEmpty(objConfig.ProgressCondition))
        {
            var questObjective = GetObjectiveProgress(objConfig.QuestId, objConfig.Uid);
            progress = questObjective.Accumulator;
        }
        else
        {
            progress = (float)luaManager.Evaluate<double>(objConfig.ProgressCondition);
        }

        return Mathf.Clamp01(progress / objectiveProgress);
    }

    public float GetObjectiveCompletionGoal(string questId, string objectiveId)
    {
        var objectiveConfig = GetObjectiveConfig(questId, objectiveId);
        return objectiveConfig.ProgressObjective;
    }

    public bool HasQuestsToClaim()
    {
        return objectivesToClaim.Count > 0;
    }

    /// <summary>
    /// Which quest comes first follows the dictionary's enumeration order, not priority or claim
    /// time.
    /// </summary>
    public string GetFirstQuestToClaim()
    {
        string result = null;

        if (objectivesToClaim.Count > 0)
        {
            result = objectivesToClaim.Keys.First();
        }

        return result;
    }

    public bool HasRecentlyCompletedAQuest()
    {
        return lastQuestCompleted != null;
    }

    public void ResetLastQuest()
    {
        lastQuestCompleted = null;
    }

    public string GetLastQuestCompleted()
    {
        return lastQuestCompleted;
    }

    /// <summary>
    /// Counts COMPLETED objectives and reads the raw config rather than the filtered maps; a null
    /// or unknown id gives 0.
    /// </summary>
    public int GetNumberOfStarsForQuest(string questId)
    {
        var stars = 0;

        if (questId != null && questsConfig.Contains(questId))
        {
            var questConfig = (QuestConfig)questsConfig[questId];
            var objectives = questConfig.Objectives;
            var enumerator = objectives.GetEnumerator();

            while (enumerator.MoveNext())
            {
                var objectiveConfig = enumerator.Current;
                var objectiveStatus = GetObjectiveStatus(objectiveConfig.QuestId, objectiveConfig.Uid);

                if (objectiveStatus == ObjectiveState.COMPLETED)
                {
                    stars++;
                }
            }
        }

        return stars;
    }

    /// <summary>
    /// Returns null for an empty or unknown category.
    /// </summary>
    public QuestCategoryConfig GetQuestCategoryConfig(string category)
    {
        QuestCategoryConfig result = null;

        if (!string.IsNullOrEmpty(category) && questCategoriesConfig.Contains(category))
        {
            result = (QuestCategoryConfig)questCategoriesConfig[category];
        }

        return result;
    }

    /// <summary>
    /// Returns null for an empty or unknown id; quests completed or expired are still found here.
    /// </summary>
    public QuestConfig GetQuestConfig(string questId)
    {
        QuestConfig result = null;

        if (!string.IsNullOrEmpty(questId) && questsConfig.Contains(questId))
        {
            result = (QuestConfig)questsConfig[questId];
        }

        return result;
    }

    public bool HasRecentStartedQuests()
    {
        return recentlyStartedQuests.Count > 0;
    }

    /// <summary>
    /// Matches only the last objective started for the quest, because each start overwrites the
    /// entry.
    /// </summary>
    public bool HasObjectiveRecentlyStarted(string questUid, string objectiveId)
    {
        var result = false;

        if (recentlyStartedQuests.ContainsKey(questUid))
        {
            result = recentlyStartedQuests[questUid].Equals(objectiveId);
        }

        return result;
    }

    /// <summary>
    /// Replaces the dictionary instead of clearing it.
    /// </summary>
    public void ResetRecentStartedQuests()
    {
        recentlyStartedQuests = new Dictionary<string, string>();
    }

    /// <summary>
    /// A category with no entry yet has a free slot; with MaxQuestsActiveByCategory at 1 and one
    /// active quest in the category, the quest waits. Its requirements and its Lua enable condition
    /// must also pass.
    /// </summary>
    private bool CanStartQuest(QuestConfig quest)
    {
        var hasCategorySlot = true;

        if (numQuestsByCategory.ContainsKey(quest.Category))
        {
            hasCategorySlot = numQuestsByCategory[quest.Category] < MaxQuestsActiveByCategory;
        }

        return hasCategorySlot && IsQuestEligible(quest) && IsQuestAvailable(quest);
    }

    /// <summary>
    /// Compares the number of COMPLETED objectives with the quest's full objective list; DONE
    /// objectives still waiting for a claim don't count.
    /// </summary>
    private bool CheckQuestCompletion(QuestConfig quest)
    {
        var objectives = quest.Objectives;
        var completed = 0;
        var enumerator = objectives.GetEnumerator();

        while (enumerator.MoveNext())
        {
            var objectiveConfig = enumerator.Current;
            var objectiveStatus = GetObjectiveStatus(quest.Uid, objectiveConfig.Uid);

            if (objectiveStatus == ObjectiveState.COMPLETED)
            {
                completed++;
            }
        }

        return completed == objectives.Count;
    }

    /// <summary>
    /// Every quest goes into questsById and gets an objective map, but only open quests with
    /// objectives fill that map and join eligibleQuests, so objective lookups by map fail for
    /// quests completed or expired at Init.
    /// </summary>
    private void FilterQuestsConfig()
    {
        var enumerator = questsConfig.Values.GetEnumerator();

        while (enumerator.MoveNext())
        {
            var questConfig = (QuestConfig)enumerator.Current;
            questsById[questConfig.Uid] = questConfig;
            objectivesConfigById[questConfig.Uid] = new Dictionary<string, QuestObjectiveConfig>();

            if (completedQuests.Contains(questConfig.Uid) || expiredQuests.Contains(questConfig.Uid))
            {
                continue;
            }

            if (questConfig.Objectives == null || questConfig.Objectives.Count == 0)
            {
                Debug.LogError("Missing Quest Objectives: " + questConfig.Uid);
            }
            else
            {
                eligibleQuests.Add(questConfig);

                foreach (var objectiveConfig in questConfig.Objectives)
                {
                    // When objective uids repeat, the first objective is kept.
                    if (!objectivesConfigById[questConfig.Uid].ContainsKey(objectiveConfig.Uid))
                    {
                        objectivesConfigById[questConfig.Uid][objectiveConfig.Uid] = objectiveConfig;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Counts every in-progress quest objective toward its category, so loaded quests take up
    /// category slots before CheckQuests runs. Objectives in state DONE are recorded as waiting for a
    /// claim.
    /// </summary>
    private void CheckReadyToClaim()
    {
        var collection = playerObjectivesManager.GetAllObjectivesInProgress(PlayerObjectiveType.QUEST);

        if (collection != null)
        {
            var enumerator = collection.GetEnumerator();

            while (enumerator.MoveNext())
            {
                var progress = enumerator.Current;
                var questConfig = GetQuestConfig(progress.ParentUid);

                if (questConfig == null)
                {
                    continue;
                }

                // Each quest keeps one claim entry, so with two DONE objectives in a quest, the
                // later one in enumeration wins.
                if (progress.State == (int)ObjectiveState.DONE)
                {
                    objectivesToClaim[progress.ParentUid] = progress.Uid;
                }

                // Counted for every state the collection returns, not only for DONE.
                IncQuestOnCategory(questConfig.Category);
            }
        }
    }

    private void SortQuests()
    {
        eligibleQuests.Sort(new QuestPriorityComparer());
    }

    /// <summary>
    /// A required quest counts as met when it is completed or expired; a null requirement list
    /// means no prerequisites.
    /// </summary>
    private bool IsQuestEligible(QuestConfig quest)
    {
        var requirements = quest.Requirements;

        if (requirements != null)
        {
            var enumerator = requirements.GetEnumerator();

            while (enumerator.MoveNext())
            {
                var requiredQuest = enumerator.Current;
                var completed = completedQuests.Contains(requiredQuest);
                var expired = expiredQuests.Contains(requiredQuest);

                if (!completed && !expired)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// No condition means available; otherwise the result comes from the Lua manager's cached
    /// evaluation.
    /// </summary>
    private bool IsQuestAvailable(QuestConfig quest)
    {
        var available = true;

        if (!string.IsNullOrEmpty(quest.EnableCondition))
        {
            available = luaManager.CachedEvaluateExpression(quest.EnableCondition);
        }

        return available;
    }


    /// <summary>
    /// The category slot is taken even when no objective can start. The next objective is read
    /// before starting, so the event names the objective being started; the quest then leaves
    /// eligibleQuests, which CheckQuests relies on for its indexing.
    /// </summary>
    private void StartQuest(QuestConfig quest)
    {
        IncQuestOnCategory(quest.Category);
        var nextObjectiveToStart = GetNextObjectiveToStart(quest);
        // This overload passes the quest's DurationTime, so timed quests start with their timer.
        StartNextObjective(quest);
        eligibleQuests.Remove(quest);

        if (OnQuestStarted != null)
        {
            OnQuestStarted(quest, nextObjectiveToStart);
        }
    }

    /// <summary>
    /// Frees the category slot, records the quest in the shared completed list, removes each
    /// objective from the objective manager and drops the quest from eligibleQuests before
    /// notifying listeners. The analytics event carries the quest uid plus one Reward_ entry per
    /// reward key, parsed the same way as in ClaimReward.
    /// </summary>
    private void CompleteQuest(QuestConfig quest)
    {
        DecQuestOnCategory(quest.Category);
        completedQuests.Add(quest.Uid);
        var objectives = quest.Objectives;
        var enumerator = objectives.GetEnumerator();

        while (enumerator.MoveNext())
        {
            var objectiveConfig = enumerator.Current;
            playerObjectivesManager.RemoveObjective(quest.Uid, objectiveConfig.Uid);
        }

        eligibleQuests.Remove(quest);

        if (OnQuestCompleted != null)
        {
            OnQuestCompleted(quest);
        }

        IDictionary<string, object> eventData = new Dictionary<string, object>
            { { "Quest_Uid", quest.Uid } };

        if (quest.Reward != null)
        {
            var rewardKeyEnumerator = quest.Reward.Keys.GetEnumerator();

            while (rewardKeyEnumerator.MoveNext())
            {
                var key = rewardKeyEnumerator.Current;
                eventData["Reward_" + key] = long.Parse(quest.Reward[key]);
            }
        }

        Analytics.LogEvent("Quest_Completed", eventData);
    }

    /// <summary>
    /// Map lookup that returns null for unknown ids and for objectives of quests filtered out at
    /// Init.
    /// </summary>
    private QuestObjectiveConfig GetObjectiveConfig(string questUid, string objId)
    {
        QuestObjectiveConfig result = null;

        if (objectivesConfigById.ContainsKey(questUid) && objectivesConfigById[questUid].ContainsKey(objId))
        {
            result = objectivesConfigById[questUid][objId];
        }

        return result;
    }

    /// <summary>
    /// Handles QUEST objectives only. The objective is queued for a claim and its quest stored as
    /// lastQuestCompleted. When another objective can start, this one is marked COMPLETED and the
    /// next one is started; otherwise its status stays as the objective manager left it, and
    /// listeners receive a null next objective.
    /// </summary>
    private void OnPlayerObjectiveCompleted(PBObjectiveProgress progress)
    {
        if (progress.Type != (int)PlayerObjectiveType.QUEST)
        {
            return;
        }

        var objectiveConfig = GetObjectiveConfig(progress.ParentUid, progress.Uid);
        objectivesToClaim[objectiveConfig.QuestId] = objectiveConfig.Uid;
        lastQuestCompleted = objectiveConfig.QuestId;
        var questConfig = GetQuestConfig(objectiveConfig.QuestId);
        QuestObjectiveConfig questObjectiveConfig = null;

        if (HasObjectiveToStart(questConfig))
        {
            questObjectiveConfig = GetNextObjectiveToStart(questConfig);
            playerObjectivesManager.SetObjectiveStatus(objectiveConfig, ObjectiveState.COMPLETED);
            // This overload uses the default duration of 0 rather than the quest's DurationTime.
            StartNextObjective(questObjectiveConfig);
        }

        if (OnObjectiveCompleted != null)
        {
            OnObjectiveCompleted(objectiveConfig, questObjectiveConfig);
        }
    }

    /// <summary>
    /// Moves the quest on to its next startable objective when there is one. Otherwise the whole
    /// quest expires: its slot is freed, it joins the shared expired list, all its objectives are
    /// removed, its recent-start entry is dropped and it leaves eligibleQuests.
    /// </summary>
    private void OnPlayerObjectiveExpired(PBObjectiveProgress progress)
    {
        if (progress.Type != (int)PlayerObjectiveType.QUEST)
        {
            return;
        }

        var objectiveConfig = GetObjectiveConfig(progress.ParentUid, progress.Uid);
        // The analytics event is logged before any state changes.
        IDictionary<string, object> eventData = new Dictionary<string, object>
        {
            { "Quest_Uid", objectiveConfig.QuestId },
            { "Objective_Uid", objectiveConfig.Uid }
        };

        Analytics.LogEvent("Quest_Objective_Expired", eventData);
        var questConfig = GetQuestConfig(objectiveConfig.QuestId);
        QuestObjectiveConfig questObjectiveConfig = null;

        if (HasObjectiveToStart(questConfig))
        {
            questObjectiveConfig = GetNextObjectiveToStart(questConfig);
            StartNextObjective(questObjectiveConfig);
        }
        else
        {
            DecQuestOnCategory(questConfig.Category);
            expiredQuests.Add(questConfig.Uid);
            var objectives = questConfig.Objectives;
            var enumerator = objectives.GetEnumerator();

            while (enumerator.MoveNext())
            {
                var questObjective = enumerator.Current;
                playerObjectivesManager.RemoveObjective(questConfig.Uid, questObjective.Uid);
            }

            if (recentlyStartedQuests.ContainsKey(questConfig.Uid))
            {
                recentlyStartedQuests.Remove(questConfig.Uid);
            }

            eligibleQuests.Remove(questConfig);
        }

        if (OnObjectiveExpired != null)
        {
            OnObjectiveExpired(objectiveConfig);
        }
    }

    private bool HasObjectiveToStart(QuestConfig quest)
    {
        return GetNextObjectiveToStart(quest) != null;
    }

    /// <summary>
    /// Walks the objectives in config order and returns the first one whose status is still the
    /// enum's zero value and which either has no Parent or has a parent in DONE or COMPLETED; it
    /// returns null when none qualifies. With A, and B whose parent is A, an unstarted A is picked
    /// first, and B qualifies only once A is done.
    /// </summary>
    private QuestObjectiveConfig GetNextObjectiveToStart(QuestConfig quest)
    {
        var objectives = quest.Objectives;
        QuestObjectiveConfig questObjectiveConfig = null;
        var enumerator = objectives.GetEnumerator();

        while (enumerator.MoveNext())
        {
            var objectiveConfig = enumerator.Current;
            var objectiveStatus = GetObjectiveStatus(objectiveConfig.QuestId, objectiveConfig.Uid);

            if (objectiveStatus != 0)
            {
                continue;
            }

            // The parent's status is read even when Parent is empty; the empty check below decides
            // whether it matters.
            var parentObjectiveStatus = GetObjectiveStatus(objectiveConfig.QuestId, objectiveConfig.Parent);

            if (!string.IsNullOrEmpty(objectiveConfig.Parent) && parentObjectiveStatus != ObjectiveState.DONE
                && parentObjectiveStatus != ObjectiveState.COMPLETED)
            {
                continue;
            }

            questObjectiveConfig = objectiveConfig;
            break;
        }

        return questObjectiveConfig;
    }

    private void StartNextObjective(QuestConfig quest)
    {
        var nextObjectiveToStart = GetNextObjectiveToStart(quest);
        StartNextObjective(nextObjectiveToStart, quest.DurationTime);
    }

    /// <summary>
    /// A null objective means nothing is started. A parked orphan record for the same quest and
    /// objective supplies its accumulator, so earlier progress carries over, and the record is then
    /// removed so it isn't reused or restarted later.
    /// </summary>
    private void StartNextObjective(QuestObjectiveConfig objToStart, int durationTime = 0)
    {
        if (objToStart != null)
        {
            var orphanObjProgress = GetOrphanObjProgress(objToStart);
            var accumulator = 0f;

            if (orphanObjProgress != null)
            {
                accumulator = orphanObjProgress.Accumulator;
            }

            playerObjectivesManager.StartObjective(
                objToStart, PlayerObjectiveType.QUEST, objToStart.QuestId, accumulator, durationTime);

            // Overwrites any earlier recent start for the same quest.
            recentlyStartedQuests[objToStart.QuestId] = objToStart.Uid;
            if (orphanObjProgress != null)
            {
                orphanObjectivesInProgress.Remove(orphanObjProgress);
            }
        }
    }

    /// <summary>
    /// Returns the first orphan matching both the quest uid and the objective uid, or null.
    /// </summary>
    private PBObjectiveProgress GetOrphanObjProgress(QuestObjectiveConfig obj)
    {
        PBObjectiveProgress result = null;
        var enumerator = orphanObjectivesInProgress.GetEnumerator();

        while (enumerator.MoveNext())
        {
            var orphan = enumerator.Current;

            if (orphan.ParentUid.Equals(obj.QuestId) && orphan.Uid.Equals(obj.Uid))
            {
                result = orphan;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Creates the entry at zero before incrementing, so the first quest in a category yields 1.
    /// </summary>
    private void IncQuestOnCategory(string category)
    {
        if (!numQuestsByCategory.ContainsKey(category))
        {
            numQuestsByCategory[category] = 0;
        }

        numQuestsByCategory[category]++;
    }

    /// <summary>
    /// Floors at zero, so an extra decrement leaves 0 instead of -1; the category must already have
    /// an entry.
    /// </summary>
    private void DecQuestOnCategory(string category)
    {
        numQuestsByCategory[category] = Mathf.Max(0, numQuestsByCategory[category] - 1);
    }

    /// <summary>
    /// Gives a timer to objectives that run without one while their quest is now time-limited: an
    /// IN_PROGRESS objective with Duration 0 under a quest with DurationTime 3600 gets Duration
    /// 3600, counted from now rather than from its original start. The progress records are changed
    /// in place.
    /// </summary>
    private void CheckActiveObjectivesLimitedTimeConfigChange()
    {
        var collection = playerObjectivesManager.GetAllObjectivesInProgress(PlayerObjectiveType.QUEST);

        if (collection != null)
        {
            var now = timeManager.CurrentTimeStamp();
            var enumerator = collection.GetEnumerator();

            while (enumerator.MoveNext())
            {
                var progress = enumerator.Current;
                var questConfig = GetQuestConfig(progress.ParentUid);

                if (progress.State == (int)ObjectiveState.IN_PROGRESS && questConfig != null
                    && questConfig.DurationTime > 0 && progress.Duration == 0)
                {
                    progress.CreatedAt = now;
                    progress.Duration = questConfig.DurationTime;
                }
            }
        }
    }

    /// <summary>
    /// Linear search over the quest's own objective list; unlike the map lookup, it also finds
    /// objectives of quests completed or expired at Init.
    /// </summary>
    private QuestObjectiveConfig GetObjectiveConfig(QuestConfig quest, string objUid)
    {
        var objectives = quest.Objectives;
        QuestObjectiveConfig questObjectiveConfig = null;
        var enumerator = objectives.GetEnumerator();

        while (enumerator.MoveNext())
        {
            var objectiveConfig = enumerator.Current;

            if (objectiveConfig.Uid == objUid)
            {
                questObjectiveConfig = objectiveConfig;
                break;
            }
        }

        return questObjectiveConfig;
    }

    /// <summary>
    /// Works in two passes. First, every QUEST objective whose quest is no longer in config is
    /// parked as an orphan and removed from the objective manager. Second, orphans are restarted
    /// into free slots when their quest and objective are in config and the objective's status is
    /// INACTIVE.
    /// </summary>
    private void ValidateInProgressQuests()
    {
        var collection = playerObjectivesManager.GetAllObjectivesInProgress(PlayerObjectiveType.QUEST);
        IList<PBObjectiveProgress> toRemove = new List<PBObjectiveProgress>();

        if (collection != null)
        {
            var enumerator = collection.GetEnumerator();

            while (enumerator.MoveNext())
            {
                var progress = enumerator.Current;
                var questConfig = GetQuestConfig(progress.ParentUid);

                if (questConfig != null)
                {
                    continue;
                }

                orphanObjectivesInProgress.Add(progress);
                toRemove.Add(progress);
            }
        }

        var orphanedEnumerator = toRemove.GetEnumerator();

        while (orphanedEnumerator.MoveNext())
        {
            var orphan = orphanedEnumerator.Current;
            playerObjectivesManager.RemoveObjective(orphan.ParentUid, orphan.Uid);
        }

        // The list is reused to collect the orphans handled in the second pass.
        toRemove.Clear();
        // Slots are counted after the removals above: with 5 allowed, 4 QUEST objectives left and
        // 3 orphans, one orphan can restart.
        var freeSlots = Mathf.Min(
            MaxQuestsActive - playerObjectivesManager.CountObjectivesByType(PlayerObjectiveType.QUEST),
            MaxQuestsActive);

        freeSlots = Mathf.Min(freeSlots, orphanObjectivesInProgress.Count);
        var i = 0;
        var restarted = 0;
        PBObjectiveProgress item = null;

        while (restarted < freeSlots && i < orphanObjectivesInProgress.Count)
        {
            // A restarted orphan keeps its saved accumulator and takes the quest's current
            // duration.
            item = orphanObjectivesInProgress[i];
            var questConfig = GetQuestConfig(item.ParentUid);

            if (questConfig != null)
            {
                var objectiveConfig = GetObjectiveConfig(questConfig, item.Uid);
                var objectiveStatus = playerObjectivesManager.GetObjectiveStatus(item.ParentUid, item.Uid);

                // A restarted objective already past its time is expired at once and does not use
                // a slot; in either case the orphan counts as handled.
                if (objectiveConfig != null && objectiveStatus == ObjectiveState.INACTIVE)
                {
                    playerObjectivesManager.StartObjective(
                        objectiveConfig,
                        PlayerObjectiveType.QUEST,
                        objectiveConfig.QuestId,
                        item.Accumulator,
                        questConfig.DurationTime);

                    if (!playerObjectivesManager.CheckObjectiveExpiration(objectiveConfig, item))
                    {
                        restarted++;
                    }
                    else
                    {
                        playerObjectivesManager.ExpireObjective(item);
                    }

                    toRemove.Add(item);
                }
                else if (objectiveConfig != null)
                {
                    // An objective that exists but isn't INACTIVE leaves the orphan list without a
                    // restart; orphans whose quest or objective is still missing stay for later
                    // passes.
                    toRemove.Add(item);
                }
            }

            i++;
        }

        // Handled orphans are removed only after the scan, so index i keeps pointing at entries
        // not yet visited.
        var handledEnumerator = toRemove.GetEnumerator();

        while (handledEnumerator.MoveNext())
        {
            var objProgressToRemove = handledEnumerator.Current;
            orphanObjectivesInProgress.Remove(objProgressToRemove);
        }
    }
}
