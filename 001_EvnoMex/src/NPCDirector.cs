/*
 * Tracks the parking lots and attraction buildings of one exhibit and spawns and routes its
 * visitor NPCs. OnBuildingAdded, subscribed through NotificationCenter, keeps only buildings whose
 * config exhibit uid matches exhibitUid. Parking lots are registered at once, or when their
 * construction finishes, and each one raises the visitor totals on the shared Blackboard and the
 * VisitorsManager's visitor type range. All other attractions are grouped by building type.
 * Visitors are created through VisitorsManager in waves with random delays and are tracked in the
 * blackboard's "visitors" list until they leave. Queries return the nearest ready building of a
 * type, or a random lot whose transport is docked.
 */
using System.Collections.Generic;
using UnityEngine;
using PBConfig;
using NodeCanvas;


public class NPCDirector : MonoBehaviour, INPCDirector {

    /// <summary>
    /// Compared against each added building's config ExhibitUid to decide whether it belongs to
    /// this director.
    /// </summary>
    public string exhibitUid;
    public List<TreeAndBlackboard> behaviourTrees;
    public List<GameObject> parkingSpots;
    public List<GameObject> wanderingPoints;

    Dictionary<BuildingType, List<IBuildingAttraction>> attractions;
    /// <summary>
    /// Sum of the NumVisitors values of all added lots at their upgrade levels; it also caps each
    /// transport spawn.
    /// </summary>
    int maxVisitors;
    /// <summary>
    /// Sum of the MaxVisitors values of all added lots, returned by GetMaxVisitorsNumberToShow.
    /// </summary>
    int maxVisitorsNumberToShow;
    Blackboard blackboard;
    List<IParkingLotState> parkingLots;
    VisitorsManager visitorsManager;
    Dictionary<string, GameObject> parkingSpotsByName;
    List<GameObject> visitors;

    /// <summary>
    /// Scratch list reused by GetExitParkingLot and cleared on each call, so no new list is built
    /// per query.
    /// </summary>
    List<IParkingLotState> exitParkingLotsTmp = new List<IParkingLotState>(6);


    void Awake()
    {
        this.parkingSpotsByName = new Dictionary<string, GameObject>();
        this.maxVisitors = 0;
        this.maxVisitorsNumberToShow = 0;

        this.visitorsManager = this.GetComponentInParent<VisitorsManager>();

        this.blackboard = this.gameObject.GetComponent<Blackboard>();
        // NPCs spawned here are added to this list, and NPCs that leave are removed from it.
        this.visitors = this.blackboard.GetDataValue<List<GameObject>>("visitors");
        this.attractions = new Dictionary<BuildingType, List<IBuildingAttraction>>();
        this.parkingLots = new List<IParkingLotState>();

        // Unsubscribed in OnDestroy so the static event does not keep calling a destroyed
        // director.
        NotificationCenter.OnBuildingAdded += this.OnBuildingAdded;
        foreach(GameObject parking in this.parkingSpots)
        {
            // Dictionary.Add throws on a repeated key, so parking spot objects need unique names.
            this.parkingSpotsByName.Add(parking.name, parking);
        }
    }

    void OnDestroy()
    {
        NotificationCenter.OnBuildingAdded -= this.OnBuildingAdded;
    }

    void Start()
    {
    }

    void OnBuildingAdded(IBuildingState buildingState, GameObject go)
    {
        IBuildingAttraction attraction = go.GetComponent(typeof(IBuildingAttraction)) as IBuildingAttraction;
        if (attraction == null)
        {
            return;
        }

        string exhibitUid = buildingState.BuildingConfig.ExhibitUid;
        if (!exhibitUid.Equals(this.exhibitUid))
        {
            return;
        }

        // Parking lots are not put into attractions, so the nearest-building queries never return
        // them.
        if (buildingState is IParkingLotState)
        {
            if (attraction.IsReadyForVisits())
            {
                IParkingLotState parkingLot = (IParkingLotState)buildingState;
                this.AddParking(parkingLot);
            }
            else 
            {
                // Unfinished lots are registered from OnParkingLotFinished, which casts the state
                // back to a parking lot.
                buildingState.OnConstructionFinished += this.OnParkingLotFinished;
            }
        }
        else 
        {
            List<IBuildingAttraction> list;
            // A list for a building type is created when the first building of that type arrives.
            if (attractions.ContainsKey(attraction.GetBuildingType()))
            {
                list = attractions[attraction.GetBuildingType()];
            }
            else 
            {
                list = new List<IBuildingAttraction>();
                attractions.Add(attraction.GetBuildingType(), list);
            }

            list.Add(attraction);
        }
    }

    void OnParkingLotFinished(IBuildingState buildingState)
    {
        IParkingLotState parkingLot = (IParkingLotState)buildingState;
        this.AddParking(parkingLot);
    }

    void AddParking(IParkingLotState parkingState)
    {
        parkingState.SetNPCDirector(this);
        this.parkingLots.Add(parkingState);

        ParkingLotConfig parkingLotConfig = parkingState.ParkingLotConfig;
        // The lot receives the named spot lookup built in Awake.
        parkingState.SetParkingSpots(this.parkingSpotsByName);

		// NumVisitors may be missing or empty and is then skipped; UpgradeLevel starts at 1, so
		// level 1 reads index 0.
		if (parkingLotConfig.NumVisitors != null && parkingLotConfig.NumVisitors.Count >0)
		{
			this.maxVisitors += parkingLotConfig.NumVisitors[parkingState.UpgradeLevel-1];
		}
        this.maxVisitorsNumberToShow += parkingState.ParkingLotConfig.MaxVisitors[parkingState.UpgradeLevel-1];

        this.visitorsManager.MaxVisitorType += parkingState.ParkingLotConfig.VisitorsType[parkingState.UpgradeLevel-1];

        // Recomputed from the running total each time; for example, maxVisitors 20 gives a minimum
        // of 15 and a maximum of 18.
        this.blackboard.SetDataValue("minSpawnVisitors", Mathf.RoundToInt(this.maxVisitors * 0.75f));
        this.blackboard.SetDataValue("maxSpawnVisitors", Mathf.RoundToInt(this.maxVisitors * 0.9f));
        this.blackboard.SetDataValue("maxVisitors", this.maxVisitors);

    }


    public bool CanSpawnTransport()
    {
        // No transport spawns during the tutorial; otherwise the result is true when any lot can
        // spawn one.
        if (Tutorial.IsRunning())
        {
            return false;
        }

        bool canSpawnTransport = false;
        foreach (IParkingLotState parking in this.parkingLots)
        {
            if (parking.CanSpawnTransport())
            {
                canSpawnTransport = true;
                break;
            }
        }
        return canSpawnTransport;
    }

    public int SpawnTransport(int numberOfVisitors)
    {
        // For example, a request for 50 with maxVisitors 20 gives 20; the first lot able to spawn
        // takes all of them, and the capped count is returned even when no lot could spawn.
        int visitorsToSpawn = Mathf.Min(numberOfVisitors, this.maxVisitors);
        foreach (IParkingLotState parking in this.parkingLots)
        {
            if (parking.CanSpawnTransport())
            {
                parking.SpawnTransport(visitorsToSpawn);
                break;
            }
        }

        return visitorsToSpawn;
    }

    public bool CanMakeSpecialAnimation()
    {
        return true;
    }

    public bool CanSpeakAtLocation(BuildingType loc)
    {
        return true;
    }

    public Vector3 GetClosestEntranceOfBuildingType(BuildingType buildingType, GameObject npc)
    {
        IBuildingAttraction closest = null;
        // Squared distances are compared, which gives the same order as real distances without a
        // square root.
        float minDist = float.PositiveInfinity;
        if (!this.attractions.ContainsKey(buildingType))
        {
            // Vector3.zero is also returned when no building of the type is ready.
            return Vector3.zero;
        }

        Vector3 entrancePosition = Vector3.zero;
        foreach (IBuildingAttraction building in this.attractions[buildingType])
        {
			if (building.IsReadyForVisits())
			{
				GameObject buildingGO = building.gameObject;
				Vector3 diff = (buildingGO.transform.position - npc.transform.position);
				float currentDist = diff.sqrMagnitude;


				if (currentDist < minDist)
				{
					minDist = currentDist;
					closest = building;
				}
			}
        }

        if (closest != null)
        {
			entrancePosition = closest.GetEntrancePositionInNavMesh();
        }
        return entrancePosition;
    }

	/// <summary>
	/// Runs the same nearest-ready search as above but returns the building itself, or null.
	/// </summary>
	public IBuildingAttraction GetClosestBuilding(BuildingType buildingType, GameObject npc)
	{
		IBuildingAttraction closest = null;
		float minDist = float.PositiveInfinity;
		if (!this.attractions.ContainsKey(buildingType))
		{
			return null;
		}

		foreach (IBuildingAttraction building in this.attractions[buildingType])
		{
			if (building.IsReadyForVisits())
			{
				GameObject buildingGO = building.gameObject;
				Vector3 diff = (buildingGO.transform.position - npc.transform.position);
				float currentDist = diff.sqrMagnitude;


				if (currentDist < minDist)
				{
					minDist = currentDist;
					closest = building;
				}
			}
		}
		return closest;
	}

    public bool CanILeave()
    {
        return true;
    }

    public void AddNPC(INPCAgent agent)
    {
    }


    public void SpawnWaveOfVisitors(IParkingLotState parking, int amount)
    {
		StartCoroutine(this.SpawnDelayed(parking, amount));
    }

	System.Collections.IEnumerator SpawnDelayed(IParkingLotState parking, int amount)
	{
		// Spawns one NPC and then waits 1.5 to 3 seconds before the next; an amount of zero or
		// less spawns none.
		for(int i=0; i<amount; ++i)
		{
			this.SpawnRandomNPC(parking);
			float delay = Random.Range(1.5f, 3f);
			yield return new WaitForSeconds(delay);
		}
	}

    public GameObject SpawnRandomNPC(IParkingLotState parking)
    {

        GameObject npc = this.visitorsManager.SpawnVisitor(this, parking, this.wanderingPoints, this.behaviourTrees);

		this.visitors.Add(npc);

        return npc;
    }

    public IParkingLotState GetExitParkingLot(GameObject npc)
    {
        IParkingLotState result = null;

        this.exitParkingLotsTmp.Clear();
        foreach (IParkingLotState parking in this.parkingLots)
        {
            if (parking.IsTransportOnDock())
            {
                this.exitParkingLotsTmp.Add(parking);
            }
        }

        if (this.exitParkingLotsTmp.Count > 0)
        {
            // Random pick among the lots with a docked transport; the result is null when none is
            // docked.
            int parkingIndex = Random.Range(0, this.exitParkingLotsTmp.Count);
            result = this.exitParkingLotsTmp[parkingIndex];
            this.exitParkingLotsTmp.Clear();
        }
        return result;
    }


	public void NotifyDirectorOfLeaving(GameObject npc, GameObject parkingLot)
	{
        this.visitors.Remove(npc);
		// Keeps the blackboard's current visitor count in step with the list.
		int currentVisitors = this.blackboard.GetDataValue<int>("currentVisitors");
		this.blackboard.SetDataValue("currentVisitors", currentVisitors - 1);

        IParkingLotState parkingState = parkingLot.GetComponent(typeof(IParkingLotState)) as IParkingLotState;
		// The parking lot object must carry an IParkingLotState component, which receives one
		// visitor for departure.
		parkingState.AddVisitorsForDeparture(1);
    }


    public int GetMaxVisitorsNumberToShow()
    {
        return this.maxVisitorsNumberToShow;
    }

    public GameObject GetRandomVisitor()
    {
		GameObject npc = null;
		if (this.visitors.Count > 0)
		{
			// Returns null when no visitors are tracked.
			npc = visitors[Random.Range(0, this.visitors.Count)];
		}
        return npc;
    }
}
