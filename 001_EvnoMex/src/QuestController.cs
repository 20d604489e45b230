/*
 * Runs a window for a single quest objective, showing its title, description, progress,
 * thumbnails, reward cells and an optional countdown. Init supplies the QuestManager and
 * TakeMeThere, and must run before SetQuestConfig, which fills the view. Manager events are
 * subscribed in OnEnable: completion of the shown objective refreshes the view or advances it to
 * the next objective, and expiry closes the window. Collecting claims the reward through the
 * manager, raises OnRewardCollected, plays flying reward effects and closes after a second. The
 * take-me-there button navigates and raises OnTakeMeThereAction.
 */
using System.Collections;
using System.Collections.Generic;

using MinoVo;

using PBConfig;
using PBGame;

using UnityEngine;
using UnityEngine.UI;
using System;


public class QuestController : WindowController
{
    public delegate void RewardCollected();

    public delegate void TakeMeThereAction();


    public GameObject RewardCell;

    public GameObject normalView;
    public GameObject completedView;
    public GameObject collectButton;
    public LocalizedText titleText;
    public LocalizedText descriptionText;
    public Text progressText;
    public LocalizedText takeMeThereButtonText;
    public LocalizedText collectButtonText;
    public Slider progressBar;
    public Text remainingTimeText;
    public AsyncImage questIconImage;
    public AsyncImage objectiveThumbnailImage;
    public GameObject rewardsPanel;
    private QuestManager questManager;

    private QuestObjectiveConfig objectiveConfig;
    private QuestConfig questConfig;
    private TakeMeThere takeMeThere;
    public Button skipButton;
    public Text debugInfoText;

    public event RewardCollected OnRewardCollected;

    public event TakeMeThereAction OnTakeMeThereAction;

    private void Awake()
    {
        // The skip button starts hidden. Nothing in this class shows it again.
        if (skipButton != null)
        {
            skipButton.gameObject.SetActive(false);
        }
    }

    private void OnEnable()
    {
        // Subscription happens only if Init has already set the manager. If Init runs after the
        // window is enabled, no events arrive until the next enable.
        if (questManager != null)
        {
            questManager.OnObjectiveCompleted += ObjectiveCompleted;
            questManager.OnObjectiveExpired += OnObjectiveExpired;
        }
    }

    /// <summary>
    /// Unsubscribing here pairs with OnEnable, so repeated enables do not stack handlers. In C#,
    /// removing a handler that was never added does nothing.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();
        if (questManager != null)
        {
            questManager.OnObjectiveCompleted -= ObjectiveCompleted;
            questManager.OnObjectiveExpired -= OnObjectiveExpired;
        }
    }

    private void OnDestroy()
    {
        // Prevent messages to objects that will get destroyed everytime the quest window shows up.
        if (questManager != null)
        {
            questManager.OnObjectiveCompleted -= ObjectiveCompleted;
            questManager.OnObjectiveExpired -= OnObjectiveExpired;
        }

        RewardCell = null;
    }

    //set quest
    public void SetQuestConfig(QuestConfig questConfig, QuestObjectiveConfig objectiveConfig)
    {
        this.questConfig = questConfig;

        this.objectiveConfig = objectiveConfig;

        UpdateInfo();
    }

    public void Init(QuestManager questManager, TakeMeThere takeMeThere)
    {
        this.questManager = questManager;

        this.takeMeThere = takeMeThere;
    }

    /// <summary>
    /// Stopping all coroutines also ends the countdown, the flying-reward sequence and the delayed
    /// close.
    /// </summary>
    public override void OnClose()
    {
        //free image
        questIconImage.Clear();
        objectiveThumbnailImage.Clear();
        StopAllCoroutines();
    }

    public override void OnShow()
    {
        // Stopping earlier coroutines first keeps at most one countdown running when the window is
        // shown again.
        StopAllCoroutines();
        ObjectiveState status = questManager.GetObjectiveStatus(questConfig.Uid, objectiveConfig.Uid);
        bool isCompleted = status == ObjectiveState.DONE;
        // The countdown starts only for an unfinished objective whose quest is time-limited and
        // whose timer the manager reports as visible.
        if (!isCompleted && questManager.IsTimeLimitedVisible(objectiveConfig.QuestId, objectiveConfig.Uid) && questManager.IsTimeLimitedQuest(objectiveConfig.QuestId))
        {
            StartCoroutine(UpdateQuestRemainingTime());
        }
    }

    public void OnTakeMeThereClicked()
    {
        // If either TakeMe field is missing, the button just closes the window and no event is
        // raised.
        if (string.IsNullOrEmpty(objectiveConfig.TakeMeUid)
            || string.IsNullOrEmpty(objectiveConfig.TakeMeAction))
        {
            Close();
            return;
        }

        takeMeThere.GoTo(objectiveConfig.TakeMeUid, objectiveConfig.TakeMeAction);

        // The event fires after navigation has started and before the window closes.
        if (OnTakeMeThereAction != null)
        {
            this.OnTakeMeThereAction();
        }

        Close();
    }

    public void OnCollectRewardClicked()
    {
        // The reward is claimed before the event and the effects, so listeners already see the
        // claimed state.
        questManager.ClaimReward(questConfig.Uid, objectiveConfig.Uid);

        if (OnRewardCollected != null)
        {
            this.OnRewardCollected();
        }

        if (questConfig.Reward != null)
        {
            // Two coroutines run together: the flying effects, and a close one second later.
            StartCoroutine(ShowFlyingRewards());
            StartCoroutine(WaitFlyingAnimToClose());
        }
        else
        {
            Close();
        }
    }

    /// <summary>
    /// Rebuilds the whole view from the current configs. Both images are cleared before loading, so
    /// a previous objective's picture does not linger while the new one loads.
    /// </summary>
    private void UpdateInfo()
    {
        CleanRewards();
        SetRewards();

        //clear images
        questIconImage.Clear();
        objectiveThumbnailImage.Clear();
        titleText.SetTextId(this.objectiveConfig.Title);

        if (debugInfoText != null)
        {
            debugInfoText.text = string.Empty;
        }

        //reset remaining time.
        remainingTimeText.text = string.Empty;

        questIconImage.Load(questConfig.Thumbnail, false, null);

        float completion = questManager.GetObjectiveCompletionProgress(objectiveConfig);
        progressBar.value = completion;

        // Example: ProgressObjective 10 with completion 0.37 gives FloorToInt(3.7) = 3, shown as
        // "3 / 10".
        int completedCount = Mathf.FloorToInt(completion * (objectiveConfig.ProgressObjective));
        progressText.text = completedCount.ToString() + " / " + objectiveConfig.ProgressObjective.ToString("F0");

        ObjectiveState objectiveStatus = questManager.GetObjectiveStatus(questConfig.Uid, objectiveConfig.Uid);

        bool isCompleted = (objectiveStatus == ObjectiveState.DONE);

        normalView.SetActive(!isCompleted);

        completedView.SetActive(isCompleted);

        descriptionText.SetTextId(
            isCompleted ? objectiveConfig.CompleteDesc : objectiveConfig.Desc);

        takeMeThereButtonText.SetTextId("QUEST_TAKEMETHEREBUTTON");

        collectButtonText.SetTextId("QUEST_COLLECTBUTTON");

        if (isCompleted)
        {
            objectiveThumbnailImage.Load(
                string.IsNullOrEmpty(objectiveConfig.CompleteThumbnail)
                    ? objectiveConfig.Thumbnail
                    : objectiveConfig.CompleteThumbnail, false, null);
        }
        else
        {
            // The take-me-there button is relabelled OK only when both TakeMe fields are empty.
            if(string.IsNullOrEmpty(objectiveConfig.TakeMeUid) && string.IsNullOrEmpty(objectiveConfig.TakeMeAction))
            {
                takeMeThereButtonText.SetTextId("QUEST_OKBUTTON");
            }

            objectiveThumbnailImage.Load(objectiveConfig.Thumbnail, false, null);
        }

        // A quest with no reward shows OK on the collect button, and OnCollectRewardClicked then
        // closes the window at once.
        if(questConfig.Reward == null)
        {
            collectButtonText.SetTextId("QUEST_OKBUTTON");
        }
    }

    private void SetRewards()
    {
        if (questConfig.Reward == null)
        {
            return;
        }

        // One RewardCell clone is made per reward key, and each receives the reward's string
        // value. Passing false to SetParent lets the panel's layout place the clone instead of
        // keeping its world position.
        foreach (string key in questConfig.Reward.Keys)
        {
            var go = GameObject.Instantiate(RewardCell, Vector3.zero, Quaternion.identity) as GameObject;
            var rewardItem = go.GetComponent<RewardItem>();

            rewardItem.SetCurrency(key, questConfig.Reward[key]);

            go.transform.SetParent(rewardsPanel.transform, false);

            go.SetActive(true);
        }
    }

    /// <summary>
    /// Effects start at the centre of the collect button's rect, in local space. With more than one
    /// reward the first starts 40 left and each next one 40 further right, so three rewards land at
    /// x = -40, 0 and 40, spaced 0.35 s apart. Reward values must parse as long.
    /// </summary>
    private IEnumerator ShowFlyingRewards()
    {
        bool needsRelayout = questConfig.Reward.Count > 1;
        float paddX = 40f;

        var rectTransform = this.collectButton.transform as RectTransform;
        var startPos = rectTransform.rect.center;
        if (needsRelayout)
        {
            startPos.x -= paddX;
        }

        foreach (string key in questConfig.Reward.Keys)
        {
            var pos = new Vector3(startPos.x, startPos.y, 0f);
            pos = rectTransform.TransformPoint(pos);
            HUDCollectEffectManager.Create(pos, key, long.Parse(questConfig.Reward[key]), true, true);
            MuseumHUDTickersController.DelayTicker(key, long.Parse(questConfig.Reward[key]), 1.5f);

            startPos.x += paddX;
            yield return new WaitForSeconds(0.35f);
        }
    }

    private void CleanRewards()
    {
        // Unity's Destroy takes effect at the end of the frame, so old cells are still children
        // while SetRewards adds the new ones.
        foreach (Transform tr in rewardsPanel.transform)
        {
            GameObject.Destroy(tr.gameObject);
        }
    }

    /// <summary>
    /// This reacts only to the completion of the shown objective. If a follow-up
    /// objective exists, the window switches to it.
    /// </summary>
    private void ObjectiveCompleted(QuestObjectiveConfig objective, QuestObjectiveConfig nextObjective)
    {
        // Both the objective Uid and its QuestId must match, so an objective from another quest
        // with the same Uid is ignored.
        if (!objectiveConfig.Uid.Equals(objective.Uid) || !objectiveConfig.QuestId.Equals(objective.QuestId))
        {
            return;
        }

        if (nextObjective != null)
        {
            this.SetQuestConfig(this.questConfig, nextObjective);
        }
        else
        {
            UpdateInfo();
        }
    }

    private void OnObjectiveExpired(QuestObjectiveConfig objective)
    {
        // Only the Uid is compared here, unlike ObjectiveCompleted.
        if (!objectiveConfig.Uid.Equals(objective.Uid))
        {
            return;
        }

        Close();
    }

    private IEnumerator WaitFlyingAnimToClose()
    {
        yield return new WaitForSeconds(1.0f);
        Close();
    }

    /// <summary>
    /// Polls the manager once per second. Once the remaining time is zero or less, the loop ends
    /// and the window closes.
    /// </summary>
    private IEnumerator UpdateQuestRemainingTime()
    {
        bool close = false;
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
            Close();
        }
    }
}
