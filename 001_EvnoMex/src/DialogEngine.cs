/*
 * Hands generated general dialogs to registered buildings in turns and keeps a cooldown for each
 * NPC. Buildings are added through AddBuilding, and the player must be set with SetPlayer before
 * Start, which builds the dialog manager and generator and starts two coroutines. CheckCooldowns
 * lowers every NPC cooldown about once a second. UpdateDialogs walks a shuffled queue of eligible
 * buildings, one every half second, and gives a dialog to each NPC whose cooldown is below zero,
 * for as long as the player has seen fewer than 60 dialogs today. Visitor dialogs are kept apart
 * and are limited by a counter that callers raise and lower around showing them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DialogEngine : MonoBehaviour, IPlayerRequired
{
    IPlayer player;
    DialogGenerator dialogGenerator;
    DialogManager dialogManager;

    IList<IDialogRequired> buildings = new List<IDialogRequired>();
    Queue<IDialogRequired> buildingsQueue = new Queue<IDialogRequired>();

    const string VISITOR_ID                     = "VISITORS";
    /// <summary>
    /// Seconds an NPC must wait after receiving a dialog.
    /// </summary>
    const float NPC_DIALOG_COOLDOWN             = 30f;
    const uint MAX_DIALOGS_PER_DAY              = 60;
    const int DIALOGS_PER_PERIOD                = 1;
    const int MAX_VISITORS_DIALOG               = 1;
    /// <summary>
    /// Visitor dialogs showing right now; with a maximum of 1, GetVisitorDialog returns a step only
    /// while none is showing.
    /// </summary>
    int visitorsDialogCounter;

    /// <summary>
    /// Cooldown per NPC id; a value below zero means the NPC may speak, and every key starts at -1.
    /// </summary>
    Dictionary<string, float> npcBuildingDialogCooldown;
    /// <summary>
    /// Holds the negation of the generalDialog flag passed to StartDialogCooldown.
    /// </summary>
    Dictionary<string, bool> npcLastBuildingDialog;
    /// <summary>
    /// A copy of the cooldown keys, so CheckCooldowns can write cooldown values without enumerating
    /// the dictionary it changes.
    /// </summary>
    List<string> npcKeys;

    public void SetPlayer(IPlayer player)
    {
        this.player = player;
    }

    public void AddBuilding(IDialogRequired building)
    {
        this.buildings.Add(building);
    }

    void Start()
    {
        GeneralManager gm = Singleton<GeneralManager>.Instance;
        // The player is passed in here and is also read by UpdateDialogs, so SetPlayer has to run
        // before Start.
        this.dialogManager = new DialogManager(ConfigProvider.GetConfig(), gm.LuaManager, this.player);
        this.dialogGenerator = new DialogGenerator(this.dialogManager);
        gm.DialogManager = this.dialogManager;

        this.npcBuildingDialogCooldown = new Dictionary<string, float>();
        this.npcLastBuildingDialog = new Dictionary<string, bool>();
        this.npcKeys = new List<string>();

        // CheckCooldowns iterates an empty key list until the first BuildBuildingQueue fills it.
        StartCoroutine(this.CheckCooldowns());
        StartCoroutine(this.UpdateDialogs());
    }

    IEnumerator CheckCooldowns()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);

			foreach (string npcId in this.npcKeys)
            {
                if (this.npcBuildingDialogCooldown[npcId] > 0)
                {
                    // From 30, the 29th tick leaves 0.71 and the 30th leaves -0.3, so the NPC
                    // becomes eligible again after about 30 seconds.
                    this.npcBuildingDialogCooldown[npcId] -= 1.01f;
                }
            }
        }
    }

    IEnumerator UpdateDialogs()
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        // The daily limit is checked only between passes over the queue; once it is reached the
        // coroutine ends and is not restarted here.
        while (this.player.DialogsShownToday < MAX_DIALOGS_PER_DAY)
        {
            if (this.buildingsQueue.Count == 0)
            {
                // The queue is rebuilt only when it is empty, so each pass finishes before
                // buildings are reshuffled.
                this.BuildBuildingQueue();
            }

            while (this.buildingsQueue.Count > 0)
            {
                IDialogRequired building = this.buildingsQueue.Dequeue();
                Dialog dialog = null;

                string npcId = building.GetNPCId();
                if (this.CanGenerateDialog(npcId))
                {
                    // The generator may return null; in that case no cooldown starts, so the NPC
                    // is tried again on the next pass.
                    dialog = this.dialogGenerator.GenerateDialogByCategory(npcId, DialogCategory.GENERAL, null);
                }

                if (dialog != null)
                {
                    building.SetDialog(dialog);
                    this.StartDialogCooldown(npcId, true);
                }

                // The half-second wait happens for every dequeued building, including the ones
                // that were skipped.
                yield return new WaitForSeconds(0.5f);
            }

            yield return new WaitForSeconds(2f);
        }
    }

    bool CanGenerateDialog(string npcId)
    {
        // The id must already be a key; keys are created during the first BuildBuildingQueue run.
        return this.npcBuildingDialogCooldown[npcId] < 0;
    }

    bool ShouldForceGeneralDialog(string npcId)
    {
        return this.npcLastBuildingDialog[npcId];
    }

    void StartDialogCooldown(string npcId, bool generalDialog)
    {
        this.npcBuildingDialogCooldown[npcId] = NPC_DIALOG_COOLDOWN;
        this.npcLastBuildingDialog[npcId] = !generalDialog;
    }

    void BuildBuildingQueue()
    {
        // Shuffles the shared list in place, so the order of the queue changes from pass to pass.
        MinoVo.Util.ShuffleList<IDialogRequired>(this.buildings);

        // The first call is recognized by an empty cooldown dictionary.
        bool onInit = this.npcBuildingDialogCooldown.Count == 0;
        foreach (IDialogRequired building in this.buildings)
        {
            string buildingUid = building.GetUid();
            string npcId = building.GetNPCId();

            // The building with uid "ExplorerBuilding" is queued even when it is not finished; any
            // other building is queued only once it is finished.
            if (buildingUid.Equals("ExplorerBuilding") || building.IsFinished())
            {
                this.buildingsQueue.Enqueue(building);
            }
            if (onInit)
            {
                // Every building's NPC gets an entry on the first call, finished or not; -1 lets
                // it speak straight away.
                this.npcBuildingDialogCooldown[npcId] = -1;
                this.npcLastBuildingDialog[npcId] = false;
            }
        }
        if (onInit)
        {
            this.npcKeys = new List<string>(this.npcBuildingDialogCooldown.Keys);
        }
    }

    public DialogStep GetVisitorDialog(string NPCId, DialogCategory category)
    {
        DialogStep dialogStep = null;
        if (this.visitorsDialogCounter < MAX_VISITORS_DIALOG)
        {
            // Returns null once the visitor limit is reached.
            dialogStep = this.dialogManager.GetDialog(NPCId, category, null);
        }
        return dialogStep;
    }

    public void VisitorDialogShown()
    {
        // Callers pair this with VisitorDialogEndShowing so the limit is freed again.
        this.visitorsDialogCounter++;
    }

    public void VisitorDialogEndShowing()
    {
        this.visitorsDialogCounter--;
    }
}
