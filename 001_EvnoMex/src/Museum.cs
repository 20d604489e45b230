/*
 * Keeps the player's saved museum state in one PBMuseum object and exposes it through pass-through
 * properties and small bookkeeping methods. SetProtoBufObject must run first: it stores the
 * object, replaces null collections with empty ones so later methods can index them, and gives
 * every id in UnlockedIslands an island entry marked UNLOCKED_FACTS. Per-exhibit counters go
 * through GetExhibitData, which creates a record on first use, so even read-only queries can add
 * entries to ExhibitsData. Level camera unlocks and animal counts read the config provider, and
 * visitor capacity asks the NPC manager.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using PBGame;
using ProtoBuf;

using PBConfig;

using MinoVo;

/// <summary>
/// Manages all of the Museum Resources for the player's personal museum, i.e
/// The Collections of pictures and drops, the money and stats for the museum, as well as Explorer Building
/// All data is derived from the protobuffer, and this class simply does the book keeping of the protobuffer.
/// <see cref="IMuseum"/> for in depth commenting on the properties and functions.
/// By default all museum data is untouchable, it's up to the game manager to determine when and where data is appropriately gained or lost
/// </summary>
public class Museum : IAnimalVault, IMuseum, IMuseumPredicates
{
	/// <summary>
	/// Null until SetProtoBufObject runs, and most members dereference it, so that call must come
	/// before any other use.
	/// </summary>
	private PBMuseum museumDO;
    /// <summary>
    /// Counts plays recorded by IncreaseNumberOfPlays since this instance was created; it is not
    /// written into museumDO and SetProtoBufObject leaves it untouched.
    /// </summary>
    private int sessionToursCompleted = 0;
    public Dictionary<string, PBIsland> Islands { get{ return museumDO.Islands; } }

	// IMuseum
    public long Value
    {
        get { return museumDO.Value; }
        set { museumDO.Value = value;  }
    }

    public IList<PBBuilding> Buildings
    {
        get { return museumDO.Buildings; }
        set { museumDO.Buildings = value; }
    }

    public PBLobby Lobby
    {
        get { return museumDO.Lobby; }
        set { museumDO.Lobby = value; }
    }

    public PBExplorerBuilding ExplorerBuilding
    {
        get { return museumDO.ExplorerBuilding; }
        set { museumDO.ExplorerBuilding = value; }
    }

    public IDictionary<string, PBExhibitData> ExhibitsData {
        get { return museumDO.ExhibitsData; }
        set { museumDO.ExhibitsData = value; }
    }

    public PBBank Bank
    {
        get { return museumDO.Bank; }
        set { museumDO.Bank = value; }
    }

    public DateTime LastDecoPurchaseDate
    {
        get { return museumDO.LastDecoPurchaseDate; }
        set { museumDO.LastDecoPurchaseDate = value; }
    }


    #region Stats

        public int PicturesTaken
        {
            get { return museumDO.Stats.PicturesTaken; }
            set { museumDO.Stats.PicturesTaken = value; }
        }

        public int PicturesStored
        {
            get { return museumDO.Stats.PicturesStored; }
            set { museumDO.Stats.PicturesStored = value; }
        }

        public int PicturesSold
        {
            get { return museumDO.Stats.PicturesSold; }
            set { museumDO.Stats.PicturesSold = value; }
        }

        public int FriendsInvited
        {
            get { return museumDO.Stats.FriendsInvited; }
            set { museumDO.Stats.FriendsInvited = value; }
        }

        public int CoinsSpentDecorations
        {
            get { return museumDO.Stats.CoinsSpentDecorations; }
            set { museumDO.Stats.CoinsSpentDecorations = value; }
        }

        public int NumberOfTimesAlbumWasOpened
        {
            get { return museumDO.Stats.NumberOfTimesAlbumWasOpened; }
            set { museumDO.Stats.NumberOfTimesAlbumWasOpened = value; }
        }

        /// <summary>
        /// Recomputed on every read by scanning all islands; with three islands of which one has
        /// status UNLOCKED_FACTS it returns 1.
        /// </summary>
        public int IslandsUnlocked{
            get
            {
                int islands = 0;
                foreach (PBIsland island in museumDO.Islands.Values)
                {
                    if(island.Status == (int)IslandStatus.UNLOCKED_FACTS) islands++;
                }
                return islands;
            }
        }

        public int NumberOfRollPacksPurchased
        {
            get { return museumDO.Stats.NumberOfRollPacksPurchased; }
            set { museumDO.Stats.NumberOfRollPacksPurchased = value; }
        }
    #endregion

    /// <summary>
    /// Replacing nulls with empty collections lets methods such as AddGift or
    /// IncreasePicturesOfAnimal add without checks; WorldDrops, Lobby, Bank, ExplorerBuilding,
    /// TourShuffleBag and LevelTourShuffleBag are not defaulted here.
    /// </summary>
    public void SetProtoBufObject(PBMuseum museum)
	{
        museumDO = museum;

        if (museumDO.Buildings == null) museumDO.Buildings = new List<PBBuilding>();
        if (museumDO.ExhibitsData == null) museumDO.ExhibitsData = new Dictionary<string, PBExhibitData>();
        if (museumDO.Stats == null) museumDO.Stats = new PBMuseumStat();
        if (museumDO.Stats.NumberOfTimesAlbumWasOpenedByLevel == null) museumDO.Stats.NumberOfTimesAlbumWasOpenedByLevel = new Dictionary<string, int>();
        if (museumDO.MiniLevelsUnlocked == null) museumDO.MiniLevelsUnlocked = new Dictionary<string, bool>();
        if (museumDO.UnlockedIslands == null) museumDO.UnlockedIslands = new List<string>();
        if (museumDO.Gifts == null) museumDO.Gifts = new List<PBGift>();
        if (museumDO.Collections == null) museumDO.Collections = new Dictionary<string,PBCollection>();
        if (museumDO.NumPicturesPerAnimal == null) museumDO.NumPicturesPerAnimal = new Dictionary<string,int>();
        if (museumDO.Islands == null) museumDO.Islands = new Dictionary<string, PBIsland>();

        // Unlocked from a Defect - fill in the blanks
        foreach(string uid in museumDO.UnlockedIslands)
        {
            // Brings Islands in line with UnlockedIslands: a missing entry is created and the
            // status is forced to UNLOCKED_FACTS, so IsIslandUnlocked and IslandsUnlocked agree
            // with the list; a repeated uid just finds the entry already present.
            PBIsland island;
            if (!museumDO.Islands.TryGetValue(uid, out island))
            {
                 island = new PBIsland();
                 museumDO.Islands.Add(uid, island);
            }
            island.Status = (int)IslandStatus.UNLOCKED_FACTS;
        }
	}

    public int MaxVisitorsCapacity()
    {
        return GeneralManager.Instance.NPCManager.GetMaxVisitorCapacity();
    }

    /// <summary>
    /// Does nothing for a level already recorded or absent from LevelConfig, so each level's camera
    /// is granted at most once and unknown uids are ignored; the camera is added before the level
    /// is marked unlocked.
    /// </summary>
    public void AddMiniLevelUnlocked(string levelUid)
    {
        if (!museumDO.MiniLevelsUnlocked.ContainsKey(levelUid))
        {
            IDictionary levelMap = ConfigProvider.GetConfig().Get<LevelConfig>();
            if (levelMap != null && levelMap.Contains(levelUid))
            { 
                LevelConfig level = (LevelConfig)ConfigProvider.GetConfig().Get<LevelConfig>()[levelUid];

                GeneralManager.Instance.PlayerManager.CameraManager.AddCamera(level.CameraUid);

                museumDO.MiniLevelsUnlocked[levelUid] = true;
            }
        }
    }

    /// <summary>
    /// Counts entries rather than true values; AddMiniLevelUnlocked only writes true, but a loaded
    /// entry holding false would still be counted.
    /// </summary>
    public int MiniLevelsUnlocked { get {return museumDO.MiniLevelsUnlocked.Count; } }

    #region Gifts
        public IList<PBGift> Gifts
        {
            get { return museumDO.Gifts; }
        }
    #endregion

    public PBWorldDrops WorldDrops {
        get { return museumDO.WorldDrops; }
        set { museumDO.WorldDrops = value; }
    }

    /// <summary>
    /// Matches on Uid and returns the first match, or null when none.
    /// </summary>
    public PBBuilding GetBuildingByName(string name)
    {
        return Buildings.FirstOrDefault(b => b.Uid == name);
    }

    /// <summary>
    /// Gives the building an empty Data dictionary if it has none; no uniqueness check is made, so
    /// with two buildings sharing a Uid GetBuildingByName returns the earlier one.
    /// </summary>
    public void AddBuilding(PBBuilding building)
    {
        if (building.Data == null) building.Data = new Dictionary<string, string>();
        Buildings.Add(building);
    }

    #region Runtime Level methods
    /// <summary>
    /// Saved total across all exhibits, advanced here only by IncreaseNumberOfPlays.
    /// </summary>
    public int ToursCompleted()
    {
        return museumDO.TotalNumberOfPlays;
    }

    public int SessionToursCompleted()
    {
        return sessionToursCompleted;
    }

    /// <summary>
    /// Plays on the exhibit across all its levels; for an unseen exhibit the lookup creates a fresh
    /// record and this returns 0.
    /// </summary>
    public int NumberOfPlaysOnRegion(string exhibitUid)
    {
        PBExhibitData exhibit = GetExhibitData(exhibitUid);

        return exhibit.NumberOfPlays;
    }
    /// <summary>
    /// Returns 0 for a null exhibit uid or a level with no recorded maximum; an unknown non-null
    /// exhibit still gets a record created.
    /// </summary>
    public int MaxTourOnLevel(string exhibitUid, string levelUid)
    {
        PBExhibitData exhibit = GetExhibitData(exhibitUid);
        if (exhibit != null)
        {
            if (exhibit.MaxTourOnLevel.ContainsKey(levelUid))
                return exhibit.MaxTourOnLevel[levelUid];
        }
        return 0;
    }

    /// <summary>
    /// A first call for a level seeds 0 and increments it, storing 1; each later call adds one more
    /// with no comparison against any other value.
    /// </summary>
    public void IncreaseMaxTour(string exhibitUid, string levelUid)
    {
        PBExhibitData exhibit = GetExhibitData(exhibitUid);
        if (!exhibit.MaxTourOnLevel.ContainsKey(levelUid))                                // So we need to initalize, just stick 0 in there
        {
            exhibit.MaxTourOnLevel[levelUid] = 0;
        }
        exhibit.MaxTourOnLevel[levelUid]++;
    }
    
    /// <summary>
    /// Alias that forwards to NumberOfPlaysOnLevel.
    /// </summary>
    public int NPL(String exhibitUid, String levelUid)
    {
        return NumberOfPlaysOnLevel(exhibitUid, levelUid);
    }

    public int NumberOfPlaysOnLevel(string exhibitUid, string levelUid)
    {
        PBExhibitData exhibit = GetExhibitData(exhibitUid);
        if (exhibit.NumberOfPlaysPerLevel.ContainsKey(levelUid)) return exhibit.NumberOfPlaysPerLevel[levelUid];
        return 0;
    }

    /// <summary>
    /// Alias that forwards to CurrentPlayOnLevel.
    /// </summary>
    public int CPL(string exhibitUid, string levelUid)
    {
        return CurrentPlayOnLevel(exhibitUid, levelUid);
    }

    /// <summary>
    /// Gives the 1-based number of the play about to start: with 2 recorded plays on the level it
    /// returns 3. An unseen level returns 1, as does a null or empty uid, which returns before any
    /// exhibit record is created.
    /// </summary>
    public int CurrentPlayOnLevel(string exhibitUid, string levelUid)
    {
        if (string.IsNullOrEmpty(exhibitUid) || string.IsNullOrEmpty(levelUid))
        {
            return 1;
        }

        PBExhibitData exhibit = GetExhibitData(exhibitUid);
        if (exhibit.NumberOfPlaysPerLevel.ContainsKey(levelUid)) return exhibit.NumberOfPlaysPerLevel[levelUid] + 1;
        return 1;
    }

    /// <summary>
    /// Advances four counters together: the saved museum total, the session count, the exhibit
    /// total and the per-level count, so ToursCompleted stays equal to the sum of exhibit
    /// NumberOfPlays for plays recorded here.
    /// </summary>
    public void IncreaseNumberOfPlays(string exhibitUid, string levelUid)
    {
        PBExhibitData exhibit = GetExhibitData(exhibitUid);
        if (!exhibit.NumberOfPlaysPerLevel.ContainsKey(levelUid))                                // So we need to initalize, just stick 0 in there
        {
            exhibit.NumberOfPlaysPerLevel[levelUid] = 0;
        }
        museumDO.TotalNumberOfPlays++;
        sessionToursCompleted++;
        exhibit.NumberOfPlays++;
        exhibit.NumberOfPlaysPerLevel[levelUid]++;
    }

    /// <summary>
    /// Fixed at 4 and independent of MaxVisitorsCapacity, which asks the NPC manager.
    /// </summary>
    public uint MaxVisitors {
        get { return 4u; }
    }

    //Gift Shop Items
    public void AddGiftShopItem(string exhibitUid,string itemUid)
    {
        // The Contains check keeps each item uid once per exhibit; AddArtifact uses the same
        // pattern, so NumberOfArtifacts counts distinct artifact uids.
        PBExhibitData exhibit = GetExhibitData(exhibitUid);
        if (!exhibit.GiftShopItems.Contains(itemUid))
        {
            exhibit.GiftShopItems.Add(itemUid);
        }
    }

    //Artifact
    public void AddArtifact(string exhibitUid,string artifactUid)
    {
        PBExhibitData exhibit = GetExhibitData(exhibitUid);
        if (!exhibit.Artifacts.Contains(artifactUid))
        {
            exhibit.Artifacts.Add(artifactUid);
        }
    }
    public int NumberOfArtifacts(string exhibitUid)
    {
        PBExhibitData exhibit = GetExhibitData(exhibitUid);
        return exhibit.Artifacts.Count;
    }
    #endregion

    //Utility Methods

    private PBExhibitData GetExhibitData(string exhibitUid)
    {
        // Returns null only for a null uid. Otherwise a missing record is created at level 1 with
        // zero plays and picture slots, then the stored record is read back and its four
        // collections are reassigned through Util.GET, so new and loaded records pass the same
        // step.
        PBExhibitData exhibit = null;
        if (exhibitUid != null)
        {
            if (!ExhibitsData.ContainsKey(exhibitUid))                             // We need to initialize a new one
            {
                exhibit = new PBExhibitData();
                exhibit.CurrentLevel = 1;
                exhibit.NumberOfPlays = 0;
                exhibit.TotalPicSlots = 0;
                exhibit.UsedPicSlots = 0;
                ExhibitsData[exhibitUid] = exhibit;
            }

            exhibit = ExhibitsData[exhibitUid];

            exhibit.NumberOfPlaysPerLevel = Util.GET<Dictionary<string, int>>(exhibit.NumberOfPlaysPerLevel);
            exhibit.MaxTourOnLevel = Util.GET<Dictionary<string, int>>(exhibit.MaxTourOnLevel);
            exhibit.GiftShopItems = Util.GET<List<string>>(exhibit.GiftShopItems);
            exhibit.Artifacts = Util.GET<List<string>>(exhibit.Artifacts);
        }
        return exhibit;
    }

    /// <summary>
    /// False both when the island has no entry and when its status is anything other than
    /// UNLOCKED_FACTS.
    /// </summary>
    public bool IsIslandUnlocked(string islandUid)
    {
        PBIsland island;
        if (museumDO.Islands.TryGetValue(islandUid, out island))
        {
            return island.Status == (int)IslandStatus.UNLOCKED_FACTS;
        }
        return false;;
    }

    #region Gifts
        public void AddGift(PBGift gift)
        {
            museumDO.Gifts.Add(gift);
        }

        /// <summary>
        /// Linear scan in list order returning the first gift whose Uid equals id, or null.
        /// </summary>
        public PBGift GetGiftById(string id)
        {
            foreach (PBGift gift in museumDO.Gifts)
            {
                if (gift.Uid.Equals(id)) return gift;
            }
            return null;
        }
    
        /// <summary>
        /// Returns the earliest gift of the given type, Regular by default, whose state is
        /// NotClaimed; the gift is not removed or changed, so repeated calls yield the same gift
        /// until its State is updated elsewhere.
        /// </summary>
        public PBGift GetNextNotClaimedGift(GiftTypes type = GiftTypes.Regular)
        {
            foreach (PBGift gift in museumDO.Gifts)
            {
                if (gift.Type == (int)type && gift.State == (int)GiftStates.NotClaimed)
                {
                    return gift;
                }
            }
            return null;
        }
    #endregion

    public Dictionary<string, PBCollection> Collections
    {
        get { return museumDO.Collections; }
    }

    public int NumberOfPicturesOfAnimal(string animalUid)
    {
        int numOfPhotos = 0;
        // On a miss TryGetValue sets the out value to 0, so unknown animals report 0 without a
        // further branch.
        if (museumDO.NumPicturesPerAnimal.TryGetValue(animalUid, out numOfPhotos))
        {
        }
        return numOfPhotos;
    }

    /// <summary>
    /// The first picture of an animal seeds 0 and increments to 1, which also makes the animal
    /// count toward TotalAnimalsUnlocked.
    /// </summary>
    public void IncreasePicturesOfAnimal(string animalUid)
    {
        if (!museumDO.NumPicturesPerAnimal.ContainsKey(animalUid))
        {
            museumDO.NumPicturesPerAnimal[animalUid] = 0;
        }
        museumDO.NumPicturesPerAnimal[animalUid]++;
    }

    public IList<int> TourShuffleBag {
            get { return museumDO.TourShuffleBag; }
            set { museumDO.TourShuffleBag = value; }
    }

    public Dictionary<string, PBLevelShuffleBag> LevelTourShuffleBag {
            get { return museumDO.LevelTourShuffleBag; }
            set { museumDO.LevelTourShuffleBag = value; }
    }

    public void UnlockAllAnimals()
    {
        // Writes exactly 1 for every animal uid in AnimalConfig, replacing existing counts: an
        // animal with 5 pictures reads 1 afterwards.
        IDictionary map = ConfigProvider.GetConfig().Get<AnimalConfig>();
        foreach(string uid in map.Keys)
        {
            museumDO.NumPicturesPerAnimal[uid] = 1;
        }
    }

    /// <summary>
    /// An animal counts once it has any entry in NumPicturesPerAnimal, whatever its picture count.
    /// </summary>
    public int TotalAnimalsUnlocked { get { return museumDO.NumPicturesPerAnimal.Count; } }

    public bool IsReplayKitAvailable()
    {
        return false;
    }

    /// <summary>
    /// Raises the per-exhibit count, seeded at 0 on the first open, and the overall count together;
    /// opening two exhibits' albums once each stores 1 for each exhibit and raises the overall
    /// count by 2.
    /// </summary>
    public void IncNumTimesAlbumIsOpen(string exhibitUid)
    {
        if (!museumDO.Stats.NumberOfTimesAlbumWasOpenedByLevel.ContainsKey(exhibitUid))
        {
            museumDO.Stats.NumberOfTimesAlbumWasOpenedByLevel[exhibitUid] = 0;
        }
        museumDO.Stats.NumberOfTimesAlbumWasOpenedByLevel[exhibitUid]++;
        museumDO.Stats.NumberOfTimesAlbumWasOpened++;
    }
    /// <summary>
    /// Returns 0 for an exhibit whose album was never opened.
    /// </summary>
    public int GetTimesAlbumWasOpened(string exhibitUid)
    {
        int times = 0;
        if (museumDO.Stats.NumberOfTimesAlbumWasOpenedByLevel.ContainsKey(exhibitUid))
        {
            times = museumDO.Stats.NumberOfTimesAlbumWasOpenedByLevel[exhibitUid];
        }
        return times;
    }

    /// <summary>
    /// TryGetValue leaves the default false for a level with no entry.
    /// </summary>
    public bool IsMiniLevelUnlocked(string levelUid)
    {
        bool unlocked = false;
        museumDO.MiniLevelsUnlocked.TryGetValue(levelUid, out unlocked);
        return unlocked;
    }
}
