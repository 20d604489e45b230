/*
 * Creates visitor NPCs for a parking lot. Start copies every VisitorConfig from the config, which
 * must be set with SetConfig before Start, into a list sorted by Order. SpawnVisitor places a
 * random prefab at the lot's entrance, picks a visitor type limited by MaxVisitorType, and
 * attaches a behaviour tree that uses its own copy of a blackboard. It then sets the agent's
 * dialog id, director, random mood and tolerance, and the DialogEngine found on this object. It
 * returns null when the lot has no attraction component.
 */
using System.Collections.Generic;
using NodeCanvas.BehaviourTrees;
using PBConfig;
using UnityEngine;


public class VisitorsManager : MonoBehaviour, IConfigRequired, IDialogModalManagerRequired
{
    public List<GameObject> npcPrefabs;
    public List<TreeAndBlackboard> behaviourTrees;

    IDialogModalManager dialogModalManager;
    IConfig config;
    List<VisitorConfig> visitorsConfig;
    DialogEngine dialogEngine;


    /// <summary>
    /// Raised by NPCDirector for each parking lot; it acts as the exclusive upper bound of the
    /// visitor type pick.
    /// </summary>
    public int MaxVisitorType { get; set; }


    void Awake()
    {
        // The DialogEngine on the same object is handed to every spawned agent.
        this.dialogEngine = GetComponent<DialogEngine>();
    }

    void OnDestroy()
    {
        this.npcPrefabs.Clear();
        this.npcPrefabs = null;
    }

    void Start()
    {
        this.visitorsConfig = new List<VisitorConfig>();
        // Only the values are kept; their order comes from the sort that follows.
        IDictionary<string, VisitorConfig> configs = (IDictionary<string, VisitorConfig>)this.config.Get<VisitorConfig>();
        foreach (VisitorConfig config in configs.Values)
        {
            this.visitorsConfig.Add(config);
        }
        this.visitorsConfig.Sort(
            delegate(VisitorConfig left, VisitorConfig right)
            {
                // Ascending Order, so a small MaxVisitorType reaches only the types with the
                // lowest Order.
                return left.Order.CompareTo(right.Order);
            }
        );
    }

    public void SetConfig(IConfig config)
    {
        this.config = config;
    }

    public void SetDialogModalManager(IDialogModalManager manager)
    {
        this.dialogModalManager = manager;
    }

    public GameObject SpawnVisitor(INPCDirector director, IParkingLotState parking, List<GameObject> wanderpoints = null, List<TreeAndBlackboard> customBehaviourTrees = null)
    {
        IBuildingAttraction attraction = parking.gameObject.GetComponent(typeof(IBuildingAttraction)) as IBuildingAttraction;
        if (attraction == null)
        {
            return null;
        }

        // With 5 configs: MaxVisitorType 3 gives index 0 to 2; 0 gives Random.Range(0, 0), which
        // is 0; 8 gives 0 to 7, clamped so that 4 to 7 all pick the last type.
        int visitorTypeIdx  = Mathf.Clamp(Random.Range(0, this.MaxVisitorType), 0, this.visitorsConfig.Count - 1);
        VisitorConfig visitorTypeConfig = this.visitorsConfig[visitorTypeIdx];
        GameObject npcPrefab = this.npcPrefabs[Random.Range(0, this.npcPrefabs.Count)];
        Vector3 npcInitPosition = attraction.GetEntrancePositionInNavMesh();

        GameObject npc = GameObject.Instantiate(npcPrefab, npcInitPosition, npcPrefab.transform.rotation) as GameObject;

        IDialogModalManagerRequired dialogModalRequired = npc.GetComponent(typeof(IDialogModalManagerRequired)) as IDialogModalManagerRequired;
        if (dialogModalRequired != null)
        {
            // Passes the modal manager on to any NPC component that needs one.
            dialogModalRequired.SetDialogModalManager(this.dialogModalManager);
        }

        INPCAgent agent = npc.GetComponent(typeof(INPCAgent)) as INPCAgent;

        TreeAndBlackboard treeAndBlackboard;
        int randomNum = 0;
        // Trees passed in by the director take precedence over this manager's own list.
        if (customBehaviourTrees != null && customBehaviourTrees.Count > 0)
        {
            randomNum = Random.Range(0, customBehaviourTrees.Count);
            treeAndBlackboard = customBehaviourTrees[randomNum];
        }
        else 
        {
            randomNum = Random.Range(0, this.behaviourTrees.Count);
            treeAndBlackboard = this.behaviourTrees[randomNum];
        }

        // The blackboard prefab is cloned for each NPC, so wanderPoints and other data are kept
        // per visitor.
        NodeCanvas.Blackboard bb = GameObject.Instantiate(treeAndBlackboard.blackboard, Vector3.zero, Quaternion.identity) as NodeCanvas.Blackboard;
        BehaviourTreeOwner bt = npc.AddComponent<BehaviourTreeOwner>();
        bt.blackboard = bb;
        if (wanderpoints != null)
        {
            bb.SetDataValue("wanderPoints", wanderpoints);
        }

        VisitorVariant visitorVariant = npc.GetComponent<VisitorVariant>();
        // The visitor config is set before the tree starts.
        visitorVariant.SetVisitorConfig(visitorTypeConfig);

        bt.StartBehaviour(treeAndBlackboard.behaviourTree);

        // Parenting the blackboard to the NPC means it is destroyed together with the NPC.
        bb.gameObject.transform.parent = npc.transform;

		// Mood is picked between 50 and 100 and tolerance between 5 and 10.
		float moodLevel = Random.Range(50f, 100f);
		float toleranceLevel = Random.Range(5f, 10f);
        // One of the type's dialog ids is picked at random.
        string dialogId = visitorTypeConfig.DialogId[Random.Range(0, visitorTypeConfig.DialogId.Count)];
		agent.SetDialogId(dialogId);
		agent.SetNPCDirector(director);
		agent.SetToleranceLevel(toleranceLevel);
		agent.SetMoodLevel(moodLevel);
        agent.SetDialogEngine(this.dialogEngine);

        // Spawned NPCs are kept under this manager in the hierarchy.
        npc.transform.parent = this.transform;
        return npc;
    }
}
