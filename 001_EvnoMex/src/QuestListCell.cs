/*
 * Shows one quest objective as a list cell, with its category thumbnail, complete and new badges,
 * and an optional countdown. Taps are reported through OnQuestCellSelected. Init stores the
 * manager and objective and subscribes to its events. The cell destroys its own GameObject when
 * the objective expires, when its quest completes, or when the countdown reaches zero.
 */
using System.Collections;
using System.Collections.Generic;

using MinoVo;

using PBConfig;
using PBGame;

using UnityEngine;
using UnityEngine.UI;
using System;


public class QuestListCell : MonoBehaviour
{
    public delegate void QuestCellSelected(QuestObjectiveConfig objective);


    public GameObject completeBadge;
    public GameObject newBadge;
    public AsyncImage thumbnailImage;

    public Text remainingTimeText;
    public GameObject remainingTimeGroup;

    private QuestManager questManager;
    private QuestObjectiveConfig objectiveConfig;

    public event QuestCellSelected OnQuestCellSelected;

    // Use this for initialization
    private void Start()
    {

    }

    private void OnEnable()
    {
        // The countdown can start only if Init ran before this enable. A cell initialized while
        // already active shows no timer until it is re-enabled.
        if (questManager != null && questManager.IsTimeLimitedVisible(objectiveConfig.QuestId, objectiveConfig.Uid) && questManager.IsTimeLimitedQuest(objectiveConfig.QuestId))
        {
   
            var status = questManager.GetObjectiveStatus(objectiveConfig.QuestId, objectiveConfig.Uid);
            var isCompleted = (status == ObjectiveState.DONE);

            if (!isCompleted)
            {
                StartCoroutine(UpdateQuestRemainingTime());
            }
        }
    }

    private void OnDisable()
    {
        // Stopping the countdown here means it restarts from OnEnable on the next activation.
        this.StopAllCoroutines();
    }

    private void OnDestroy()
    {
        // Prevent messages to objects that will get destroyed everytime the quest window shows up.
        if (questManager == null)
        {
            return;
        }

        questManager.OnObjectiveCompleted -= OnObjectiveCompleted;
        questManager.OnQuestCompleted -= OnQuestCompleted;
        questManager.OnObjectiveExpired -= OnObjectiveExpired;        
    }
    //set quest
    public void Init(QuestManager questManager, QuestObjectiveConfig objectiveConfig)
    {
        this.questManager = questManager;
        this.objectiveConfig = objectiveConfig;

        questManager.OnObjectiveCompleted += OnObjectiveCompleted;
        questManager.OnQuestCompleted += OnQuestCompleted;
        questManager.OnObjectiveExpired += OnObjectiveExpired;

        remainingTimeText.text = string.Empty;
        UpdateInfo();
    }

    public void OnSelectClicked()
    {
        if (OnQuestCellSelected != null)
        {
            OnQuestCellSelected(objectiveConfig);
        }
    }

    private void UpdateInfo()
    {
        thumbnailImage.Clear();

        string path = questManager.GetCategoryThumbnail(objectiveConfig);

        thumbnailImage.Load(path, false, null);

        ObjectiveState status = questManager.GetObjectiveStatus(objectiveConfig.QuestId, objectiveConfig.Uid);

        var recentlyStarted = questManager.HasObjectiveRecentlyStarted(objectiveConfig.QuestId, objectiveConfig.Uid);
        this.completeBadge.SetActive(status == ObjectiveState.DONE);
        // The new badge is hidden once the objective is done, so the two badges never show
        // together.
        this.newBadge.SetActive(recentlyStarted && status != ObjectiveState.DONE);
    }

    private void OnObjectiveExpired(QuestObjectiveConfig objective)
    {
        if (!objectiveConfig.Uid.Equals(objective.Uid))
        {
            return;
        }
        
        Destroy(this.gameObject);
    }

    private void OnObjectiveCompleted(QuestObjectiveConfig objective, QuestObjectiveConfig nextObjective)
    {
        // Only the Uid is compared. On a match the complete badge is switched on directly, without
        // re-running UpdateInfo.
        if (!objectiveConfig.Uid.Equals(objective.Uid))
        {
            return;
        }

        this.completeBadge.SetActive(true);
    }

    private void OnQuestCompleted(QuestConfig questConfig)
    {
        // The cell is removed when its whole quest completes.
        if (!objectiveConfig.QuestId.Equals(questConfig.Uid))
        {
            return;
        }
        
        Destroy(this.gameObject);
    }

    private IEnumerator UpdateQuestRemainingTime()
    {
        bool close = false;
        // The timer group is made visible before the first poll. The text then updates once per
        // second until the remaining time is zero or less, and the cell is then destroyed.
        this.remainingTimeGroup.SetActive(true);
        while (!close)
        {
            int seconds = questManager.GetRemainingActiveTime(this.objectiveConfig.QuestId, this.objectiveConfig.Uid);
            if (seconds > 0)
            {
                this.remainingTimeText.text = Util.SecondsToStringFormat(seconds, TimeStringFormatType.ALL, 3);
            }
            else
            {
                close = true;
            }

            yield return new WaitForSeconds(1.0f);
        }

        if (close)
        {            
            Destroy(this.gameObject);
        }
    }
}
