/*
 * Spawns the non-player characters on the world map and gives each one its own behaviour tree.
 * Awake registers the component with GeneralManager and creates its collections. Buildings are
 * collected through AddBuilding, and Init then groups them by NPC id, records which island
 * directors sit on unlocked islands, and spawns the characters there. Each spawned character
 * claims a free wander point on a random unlocked island, and its PersonaAI is indexed by NPC id.
 * SetDialogModalManager and AddBuilding must be called before Init, so that spawned characters
 * receive the dialog manager and the buildings are grouped.
 */
using System.Collections.Generic;
using UnityEngine;
using NodeCanvas;
using NodeCanvas.BehaviourTrees;
using PBConfig;

/// <summary>
/// The manager in charge of the NPCs.
/// </summary>
public partial class NPCManager : MonoBehaviour, IDialogModalManagerRequired
{
    private const int CHECK_INTERVAL = 5;

	//WARNING! HARDCODED OF NPCs

	public GameObject CaptainPrefab;
	public GameObject RosePrefab;
	public GameObject LouPrefab;
	public GameObject IrisPrefab;
	public GameObject HoboPrefab;

	public static string CAPTAIN_ID = "Captain";
	public static string ROSE_ID = "Rose";
	public static string LOU_ID = "Lou";
	public static string IRIS_ID = "Iris";
	public static string HOBO_ID = "Hobo";

	/// <summary>
	/// This tree is started on every spawned character. npcBlackboard is a template that
	/// SpawnCharacter clones for each character.
	/// </summary>
	public BehaviourTree npcBehaviourTree;
	public Blackboard npcBlackboard;
	public List<Transform> spawnPoints;
	/// <summary>
	/// Candidate hosts: only directors whose exhibit belongs to an unlocked island are copied into
	/// unlockedIslands.
	/// </summary>
	public List<NPCDirector> islandDirectors;

	public Lab Lab {get; set; }
	public Bank Bank { get; set; }

	private Dictionary<BuildingType, List<IDialogRequired>> buildingsByType;
	private Dictionary<string, List<IDialogRequired>> npcIdBuildings;
	private Dictionary<string, PersonaAI> npcGameObjects;
	private List<IBuildingState> buildingsCache;

	private IDialogModalManager dialogModalManager;

	/// <summary>
	/// Wander points already given to a character. The list is kept across spawns, so each spawn
	/// looks for a point that no earlier spawn has taken.
	/// </summary>
	private List<GameObject> usedWanderPoints;

    private IIslandManager islandManager;

    private IPlayer player;

	private List<NPCDirector> unlockedIslands;

    private WorldmapControls cameraControllerComponent;

	/// <summary>
	/// Sets the dialog modal manager.
	/// </summary>
	/// <param name="manager">Manager.</param>
	public void SetDialogModalManager(IDialogModalManager manager)
	{
		dialogModalManager = manager;
	}
	
	void Awake()
	{
        cameraControllerComponent = FindObjectOfType(typeof(WorldmapControls)) as WorldmapControls;

		// OnDestroy clears this registration again if GeneralManager is still alive.
		Singleton<GeneralManager>.Instance.NPCManager = this;
        islandManager = Singleton<GeneralManager>.Instance.IslandManager;
        player = Singleton<GeneralManager>.Instance.Player;
		usedWanderPoints = new List<GameObject>();
		npcGameObjects = new Dictionary<string, PersonaAI>();
		npcIdBuildings = new Dictionary<string, List<IDialogRequired>>();
		buildingsCache = new List<IBuildingState> ();
		unlockedIslands = new List<NPCDirector>();
	}
	
	void OnDestroy()
	{
		if(Singleton<GeneralManager>.IsAlive())
			Singleton<GeneralManager>.Instance.NPCManager = null;

        CaptainPrefab = null;
        RosePrefab = null;
        LouPrefab = null;
        IrisPrefab = null;
        HoboPrefab = null;
        cameraControllerComponent = null;
	}

	void Start()
	{
		StartCoroutine(CheckUpgrades());
	}

	/// <summary>
	/// Initialize NPCManager.
	/// </summary>
	public void Init()
	{
		// Order matters, because SpawnPersonas draws from unlockedIslands, which
		// SetupPossibleSpawnPoints fills. Each step appends to its collections without clearing
		// them, so a second call to Init adds duplicate islands and building entries and spawns
		// another set of characters.
		SetupBuildings();

		SetupPossibleSpawnPoints();

		SpawnPersonas();
	}

	/// <summary>
	/// Adds the building.
	/// </summary>
	/// <param name="buildingState">Building state.</param>
	public void AddBuilding(IBuildingState buildingState)
	{
		// A building added after Init stays in buildingsCache but is not grouped until
		// SetupBuildings runs again.
		buildingsCache.Add(buildingState);
	}

    /// <summary>
    /// Spawns the NPCs.
    /// </summary>
	public void SpawnPersonas()
	{
        // With no unlocked island, no character is spawned. This also keeps GetNPCSpawnPosition
        // from indexing an empty list.
        if (unlockedIslands.Count > 0)
        {
            List<GameObject> wanderPoints = null;
            Vector3 spawnPos = GetNPCSpawnPosition(out wanderPoints);
            SpawnCharacter(CaptainPrefab, spawnPos, CAPTAIN_ID, wanderPoints);

            // Captain and Hobo are spawned whenever any island is unlocked, and Iris only when the
            // Lab is not empty, so Lab must be assigned before Init.
            if(!Lab.IsEmpty())
            {
                spawnPos = GetNPCSpawnPosition(out wanderPoints);
                SpawnCharacter(IrisPrefab, spawnPos, IRIS_ID, wanderPoints);
            }

            spawnPos = GetNPCSpawnPosition(out wanderPoints);
            SpawnCharacter(HoboPrefab, spawnPos, HOBO_ID, wanderPoints);
        }
	}


    /// <summary>
    /// Setups the possible spawn points.
    /// </summary>
    private void SetupPossibleSpawnPoints()
	{
        //first we cache the NPC island directors that have unlocked islands
        foreach (NPCDirector directorIsland in islandDirectors)
        {
            IslandConfig c = islandManager.getIslandWithThisExhibit(directorIsland.exhibitUid);
            // A director whose exhibit has no island config is skipped.
            if(c != null)
            {
                if (player.Museum.IsIslandUnlocked(c.Uid))
                {
                    unlockedIslands.Add(directorIsland);
                }
            }
        }
    }

    /// <summary>
    /// Gets an NPC spawn position.
    /// </summary>
    /// <returns>The NPC spawn position.</returns>
    /// <param name="wanderpoints">Wanderpoints.</param>
    private Vector3 GetNPCSpawnPosition(out List<GameObject> wanderpoints)
    {
        //then choose one random host island
        NPCDirector islandDirector = unlockedIslands[ Random.Range( 0, unlockedIslands.Count ) ];

        //now we need to fill the wander points
        int maxTries = 20;
        // Random.Range with ints excludes its upper bound, so the chosen index runs from 0 to
        // Count - 1. Up to 20 random picks look for a point that is not yet in usedWanderPoints.
        // If all 20 land on taken points, the result is Vector3.zero and wanderpoints stays null.
        Vector3 spawnPos = Vector3.zero;
        wanderpoints = null;
        while(maxTries > 0)
        {
            GameObject wanderpoint = islandDirector.wanderingPoints[ Random.Range(0, islandDirector.wanderingPoints.Count) ];

            if(!usedWanderPoints.Contains(wanderpoint))
            {
                // Claiming the point here stops later calls from starting another character at the
                // same place.
                usedWanderPoints.Add(wanderpoint);
                spawnPos = wanderpoint.transform.position;
                // The chosen island's whole list is handed out, so the character wanders over all
                // of that island's points.
                wanderpoints = islandDirector.wanderingPoints;
                break;
            }

            maxTries--;
        }
        
        return spawnPos;
    }

    private void SpawnCharacter(GameObject prefab, Vector3 position, string npcId, List<GameObject> wanderpoints = null)
	{
		//Casting even if in the prefab the persona is a captain, to be safe
		GameObject persona = SpawnPersona(prefab, position);
        persona.transform.SetParent(transform);
		// The PersonaAI may sit on a child object, so it is searched for in the children and not
		// only on the root.
		PersonaAI personaAI = persona.GetComponentInChildren(typeof(PersonaAI)) as PersonaAI;

		personaAI.NPCId = npcId;
		personaAI.SetDialogModalManager(dialogModalManager);
        personaAI.SetWorldmapControls(cameraControllerComponent);
		// A later spawn with the same id replaces this entry.
		npcGameObjects[npcId] = personaAI;

		NavMeshAgent mover = persona.GetComponent<NavMeshAgent>();

		BehaviourTreeOwner personaBehaviour = persona.AddComponent<BehaviourTreeOwner>();
		// Cloning the template gives each character its own blackboard, so the wanderPoints and
		// moveSpeed set for one character do not change another's.
		Blackboard b = Instantiate (npcBlackboard, Vector3.zero, Quaternion.identity) as Blackboard;
        // When no free point was found, wanderPoints is left unset and the clone keeps whatever
        // value the template holds.
        if (wanderpoints != null)
            b.SetDataValue("wanderPoints", wanderpoints);
		// moveSpeed is copied from the NavMeshAgent speed, and that agent is looked up on the
		// prefab's root object only.
		b.SetDataValue("moveSpeed", mover.speed);
		personaBehaviour.blackboard = b;

		personaBehaviour.StartBehaviour(npcBehaviourTree);
		// The blackboard clone is parented to the character, so it sits with that character in the
		// hierarchy.
		b.gameObject.transform.parent = persona.transform;
	}
	
	private void SetupBuildings()
	{
		foreach(IBuildingState buildingState in buildingsCache)
		{
			// The explicit cast throws InvalidCastException for any building state that does not
			// implement IDialogRequired.
			IDialogRequired buildingId = (IDialogRequired)buildingState;
            List<IDialogRequired> buildings = null;
			string npcId = buildingId.GetNPCId();
			// The first building for an NPC id creates that id's list and later ones are appended,
			// so one NPC can own several buildings.
			if(!npcIdBuildings.TryGetValue(npcId, out buildings))
			{
				buildings = new List<IDialogRequired>();
				npcIdBuildings[npcId] = buildings;
			}

			buildings.Add(buildingId);
		}
	}

    /// <summary>
    /// Spawns a persona.
    /// </summary>
    /// <param name="prefab">Prefab of the NPC.</param>
    /// <param name="position">Position.</param>
    /// <returns>A persona.</returns>
    private GameObject SpawnPersona(GameObject prefab, Vector3 position)
	{
        return Instantiate (prefab, position, Quaternion.identity) as GameObject;
	}

    public int GetMaxVisitorCapacity()
    {
        int maxCapacity = 0;
        // Sums the value reported by each unlocked island, so islands reporting 3 and 5 give 8.
        // Before Init, or with no unlocked island, the result is 0.
        foreach (NPCDirector directorIsland in unlockedIslands)
        {
            maxCapacity += directorIsland.GetMaxVisitorsNumberToShow();
        }
        return maxCapacity;
    }
}
