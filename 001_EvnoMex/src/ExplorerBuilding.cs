using System;
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using System.Linq;
using PBGame;
using MinoVo;
using UnityEngine;

/// <summary>
/// Runtime representation of an ExplorerBuilding in the Museum.
/// This class indicates the behavior of an ExplorerBuilding given the events that occur,
/// such as onFinish, onDrop, etc.
/// </summary>
public class ExplorerBuilding: Building, IExplorerPredicates {
	
	// Number of facebook friends to visit the museum
	private int numberOfFBVisits;

	// Number of favorites to visit the museum
	private int numberOfFavoriteVisits;

	// Whether or not the building is waiting for gifts
	private bool waitingForGifts;

	//Configuration for this building
	private IExplorerBuildingConfig explorerConfig;

	// RPC service
	private IRPCService rpcService;

	// Current time manager
	private ITimeManager timeManager;

	// The PB object
	private PBExplorerBuilding explorerDO;

	public ExplorerBuilding(IConfig config, IMuseum museum, IPlayer player, 
		string uid, string uniqueId, IBuildingState buildingState, IPlayerManager playerManager, ILockManager lockManager, IRPCService rpcServiceIn, ITimeManager timeManagerIn, IBuildingManager buildingManager, ILocalNotificationManager localNotificationManager, ILocalizationManager localizationManager) :
	
	base(config, museum, player, uid, uniqueId, buildingState, playerManager, lockManager, buildingManager, localNotificationManager, localizationManager, BuildingType.EXPLORER) {
		waitingForGifts = false;
		rpcService = rpcServiceIn;
		timeManager = timeManagerIn;
	}

	// Returns the associated configuration for this building
	public IExplorerBuildingConfig ExplorerBuildingConfig{
		get{
			return explorerConfig;
		}
	}

	public override void SetBuildingDO(PBBuilding building) {
		// The building must be a PBExplorerBuilding; the cast throws otherwise.
		this.uid = building.Uid;
		this.explorerDO = (PBExplorerBuilding) building;
		this.buildingDO = building;
	}

	// Initializes the associated explorer configuration
	public override void Init(){
		// Must run after the base config is loaded, since explorerConfig is used by Update and
		// StartJourney.
		this.explorerConfig = (IExplorerBuildingConfig) this.BuildingConfig;
	}

	// Game loop
	public override void Update(PassTime passTime){
		// States under 10 belong to the base building lifecycle; the explorer's own states start
		// at 10.
		if (buildingDO.State < 10){
			base.Update(passTime);
			return;
		}
		ExplorerBuildingStatus status = (ExplorerBuildingStatus) buildingDO.State;
		switch (status){
			// If the explorer is traveling, we decrement the timem when it reaches 0, we generate the gifts and mark this as "cooldown"
			case ExplorerBuildingStatus.TRAVELING:
				// RemainingTime is clamped to 0 once it runs out, so overshoot from a long pass is
				// discarded.
				buildingDO.RemainingTime -= passTime.Time;
				if (buildingDO.RemainingTime <= 0){
					this.GenerateGifts();
					buildingDO.RemainingTime = 0;
					buildingDO.State = (int)ExplorerBuildingStatus.COOLDOWN;
				}
				break;

			// If the explorer is in cooldown, we decrement and set it as "waiting" when it finishes.
			case ExplorerBuildingStatus.COOLDOWN:
				buildingDO.RemainingTime -= passTime.Time;
				if (buildingDO.RemainingTime <= 0){
					buildingDO.State = (int)ExplorerBuildingStatus.WAITING;
					buildingDO.RemainingTime = 0;
				}
				break;

			case ExplorerBuildingStatus.GENERATING_GIFTS:
				if (!waitingForGifts){
					this.GenerateGifts();	
				}
				break;

			default: break;
		}

	}

	// Update the prefab of this building
	public override void UpdatePrefab(){
		
		// Same threshold as Update: explorer states always show the finished prefab for the
		// current upgrade level.
		if (buildingDO.State < 10){
			base.UpdatePrefab();
			return;
		}
		buildingState.UpdatePrefab(this.BuildingConfig.FinishedPrefabs[buildingDO.UpgradeLevel]);

	}

	// Returns the explorer configurations
	protected override IDictionary GetConfig(){
		return config.Get<ExplorerBuildingConfig>();
	}

	/// <summary>
	/// Runs once per journey: waitingForGifts is set after the request is sent, so later
	/// GENERATING_GIFTS ticks do not send it again. Example: 10 visits, 30% FB and 20% favourites
	/// give 5 spawned visits and 5 missing gifts.
	/// </summary>
	private void GenerateGifts(){
		if (waitingForGifts){
			return;
		}
		int numberOfVisits = this.explorerDO.NumberOfVisits;
		int fbPercentage = this.explorerConfig.PercentageOfFB;
		int favoritePercentage = this.explorerConfig.PercentageOfFav;
		// Fraction of visits that come from known people; favoriteAdjustedPercentage is the
		// favourites' share within that part (20/50 = 0.4 in the example).
		float percentageAdjusted = (fbPercentage + favoritePercentage)/100f;
		float favoriteAdjustedPercentage = (favoritePercentage/100f)/percentageAdjusted;
		int numberOfSpawnedVisits = Mathf.CeilToInt(numberOfVisits*percentageAdjusted);
		int totalFB = this.player.FBFriends.Count;
		int totalFavorites = this.player.Favorites.Count;
		int totalAmountOfVisitors = totalFB + totalFavorites;
		int misingGifts = numberOfVisits - numberOfSpawnedVisits;
		// When there are fewer friends plus favourites than spawned visits, the surplus is moved
		// to the missing gifts so the total sent still equals numberOfVisits.
		if (numberOfSpawnedVisits > totalAmountOfVisitors){
			
			misingGifts += (numberOfSpawnedVisits - totalAmountOfVisitors);
			numberOfSpawnedVisits = totalAmountOfVisitors;
		}
		// Favourites are rounded up first, then FB takes the rest. Example: 5 spawned at 0.4 gives
		// 2 favourites and 3 FB, each capped by how many the player has.
		this.numberOfFBVisits = Mathf.Min(totalFB, numberOfSpawnedVisits - Mathf.Min(totalFavorites, Mathf.CeilToInt(numberOfSpawnedVisits*favoriteAdjustedPercentage)));
		this.numberOfFavoriteVisits = Mathf.Min(totalFavorites, numberOfSpawnedVisits - this.numberOfFBVisits);
		this.rpcService.AddRequest(RPCFactory.GetRandomVisits(misingGifts, this.numberOfFBVisits, this.numberOfFavoriteVisits, OnRandomVisits));
		this.rpcService.ExecuteRequests();
		this.waitingForGifts = true;
	}

	/// <summary>
	/// The history list holds pairs at the front: timestamp, then the visit count. Timestamp is
	/// inserted last so it ends up ahead of its count.
	/// </summary>
	private void OnRandomVisits(RPCResponse response){
		List<object> responseList = response.Result as List<object>;
		foreach (var result in responseList){
			IDictionary<string,object> data = result as IDictionary<string,object>;
			AddGifts(data);
		}	
		// State moves to COOLDOWN with a fresh cooldown time here, after the gifts arrive.
		buildingDO.State = (int)ExplorerBuildingStatus.COOLDOWN;
		buildingDO.RemainingTime = explorerConfig.CooldownTime;
		this.waitingForGifts = false;
		if (this.explorerDO.VisitsAccumated == null){
			this.explorerDO.VisitsAccumated = new List<long>();
		}
		this.explorerDO.VisitsAccumated.Insert(0, explorerDO.NumberOfVisits);
		this.explorerDO.VisitsAccumated.Insert(0, (long)timeManager.CurrentTimeStamp());
		this.explorerDO.NumberOfVisits = 0;
		localNotificationManager.CancelNotification(this.uniqueId, NotificationType.EXPLORER_BACK);
		this.playerManager.Save(false);
	}

	private void AddGifts(IDictionary<string, object> data){
		PBGift newGift = new PBGift();
		newGift.Uid = System.Guid.NewGuid().ToString().Substring(0,8);
		newGift.UserId = data["uid"]==null ? string.Empty : data["uid"].ToString();
		newGift.FbId = data["fbid"]==null ? string.Empty : data["fbid"].ToString();
		newGift.Name =  data["name"]==null ? string.Empty : data["name"].ToString();
		newGift.Thumbnail =  data["thumbnail"]==null ? string.Empty : data["thumbnail"].ToString();
		newGift.Type = (int)GiftType.VISITOR;
		newGift.State = (int)GiftState.NONE;
		museum.AddGift(newGift);
		NotificationCenter.TriggerOnGiftAdded(newGift);
	}

	/// <summary>
	/// Draws without replacement from a copy, so the source list is unchanged and no entry repeats;
	/// returns fewer than amount if the source runs out, and an empty list for null or empty input.
	/// </summary>
	private List<string> PickRandomFromList(IList<string> source, int amount){
		List<string> picks = new List<string>();
		if (source == null || source.Count == 0){
			return picks;
		}
		System.Random rand = new System.Random();
		List<string> copy = new List<string>(source);
		while (copy.Count > 0 && picks.Count < amount){
			int r = rand.Next(copy.Count);
			picks.Add(copy[r]);
			copy.RemoveAt(r);
		}
		return picks;
	}

	/**
	* Starts the journey of the explorer with the given number of visits.
	*/
	public void StartJourney(int visits){
		Debug.Log("explorerConfig: "+explorerConfig);
		Debug.Log("buildingDO: "+buildingDO);
		// The upgrade level indexes NumberOfVisits, so it must stay inside that array.
		int maxVisits = explorerConfig.NumberOfVisits[buildingDO.UpgradeLevel];
		// A journey can only start from WAITING; any other state ignores the call.
		if (buildingDO.State == (int)ExplorerBuildingStatus.WAITING){
			int realVisits = Mathf.Min(visits, maxVisits);
			// JourneyTime is multiplied by 60 before use as RemainingTime, and the EXPLORER_BACK
			// notification uses that same value.
			buildingDO.RemainingTime = explorerConfig.JourneyTime*60;
			buildingDO.State = (int)ExplorerBuildingStatus.TRAVELING;
			this.explorerDO.NumberOfVisits = realVisits;
      		localNotificationManager.ScheduleNotification(uniqueId, NotificationType.EXPLORER_BACK, (int)buildingDO.RemainingTime, new Dictionary<string, object>());
		}	
		
		
	}

	public void ClaimGift(string Uid){

	}

	// Returns whether or not the explorer has gifts waiting to be claimed
	public bool HasGifts(){
		return false;
	}

	// Returns whether or not the explorer is traveling
	public bool IsTraveling(){
		return buildingDO.State == (int)ExplorerBuildingStatus.TRAVELING;
	}

	/**
	* IExplorerPredicates functions below
	*/

	public uint NumFriendsInFavorites{
		get{
			return (uint)(this.player.Favorites != null ? this.player.Favorites.Count : 0);
		} 
	}

	public long LastFriendsInvitedTime{
		get{
			return explorerDO.LastInvitationTime;
		}
	}

	public uint GetNumFriendsVisitLastDay(){
		// Fewer than two entries means no complete timestamp/count pair.
		if (this.explorerDO.VisitsAccumated == null || this.explorerDO.VisitsAccumated.Count < 2){
			return 0;
		}
		long currentTime = (long)this.timeManager.CurrentTimeStamp();
		long yesterdayTime = currentTime - Util.SECONDS_IN_A_DAY;
		// Reads the timestamp of the last pair in the list; pruning runs only when that one is at
		// least a day old.
		long mostRecentTime = this.explorerDO.VisitsAccumated[this.explorerDO.VisitsAccumated.Count - 2];
		if (mostRecentTime <= yesterdayTime){
			for (int i = this.explorerDO.VisitsAccumated.Count - 2; i >= 0; i -= 2){
				long val = this.explorerDO.VisitsAccumated[i];
				if (val < yesterdayTime){
					this.explorerDO.VisitsAccumated.RemoveAt(i);
					this.explorerDO.VisitsAccumated.RemoveAt(this.explorerDO.VisitsAccumated.Count - 1);
				}else{
					break;
				}
			}
		}
		uint numFriends = 0;
		// Sums the count slot of each pair, assuming the list length is even.
		for (int i = 0; i < this.explorerDO.VisitsAccumated.Count; i += 2){
			numFriends += (uint) this.explorerDO.VisitsAccumated[i+1];
		}
		return numFriends;
	}

	public void InvitedFriends(){
		this.explorerDO.LastInvitationTime = (long)this.timeManager.CurrentTimeStamp();
	}

	public PBExplorerBuilding ExplorerDO{
		get{
			return explorerDO;
		}
	}

	public override bool ShouldDisplayFootprint(){
		return false;
	}
}
