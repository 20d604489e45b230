/*
 * Tracks placed buildings by uid: how many copies are owned, the highest upgrade level seen, a
 * count per type, and an optional state object per uid. Static data comes from a fixed list of
 * config dictionaries searched in order. AddBuilding and UpdateBuildingLevel feed the counts and
 * levels that HasBuilding, GetBuildingLevel and the type queries read back. Reset empties every
 * map so buildings can be added again from scratch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PBConfig;
using UnityEngine;

public class BuildingManager : IBuildingManager, IBuildingManagerPredicates
{
    /// <summary>
    /// Keyed by uid; holds the first Building added under that uid, its owned count and its highest
    /// level.
    /// </summary>
    private Dictionary<string, BuildingInfo> itemsById;
    /// <summary>
    /// Buildings per integer BuildingType, raised once per AddBuilding call, repeated uids
    /// included.
    /// </summary>
    private Dictionary<int, int> itemsByType;
    /// <summary>
    /// Searched front to back, so when a uid appears in several configs the earliest one in this
    /// list answers.
    /// </summary>
    private List<IDictionary> buildingsConfig;
    private Dictionary<string, IBuildingState> buildingsByState;

    #region Public fields

    public Building BuildingWithWorkers { get; set; }

    #endregion

    public BuildingManager(IConfig config)
    {
        itemsById = new Dictionary<string, BuildingInfo>();
        itemsByType = new Dictionary<int, int>();
        buildingsByState = new Dictionary<string, IBuildingState>();

        buildingsConfig = new List<IDictionary>
        {
            config.Get<DecorationConfig>(),
            config.Get<ShopConfig>(),
            config.Get<ExhibitConfig>(),
            config.Get<LabConfig>(),
            config.Get<BankConfig>(),
            config.Get<LobbyConfig>(),
            config.Get<ExplorerBuildingConfig>(),
            config.Get<ParkingLotConfig>(),
            config.Get<LevelConfig>(),
            config.Get<CameraConfig>()
        };
    }

    #region IBuildingLevelManager

    /// <summary>
    /// Adding the same uid twice keeps the first Building object but counts both: owned becomes 2,
    /// the type count rises by 2, and maxLevel is the larger of the two upgrade levels.
    /// </summary>
    public void AddBuilding(String Uid, Building building)
    {
        // InitBuilding must run first, because IncrementBuildings skips uids not yet in itemsById
        // and adds to a type entry it expects to exist.
        InitBuilding(Uid, building);
        IncrementBuildings(Uid, building.BuildingType);

        itemsById[Uid].maxLevel = Mathf.Max(itemsById[Uid].maxLevel, building.UpgradeLevel);
    }

    public void AddBuildingState(IBuildingState state, String Uid)
    {
        buildingsByState[Uid] = state;
    }

    public bool HasBuilding(string Uid)
    {
        // A building added at UpgradeLevel 0 reads as absent, since its maxLevel stays 0.
        return GetBuildingLevel(Uid) > 0;
    }

    public int GetBuildingLevel(String Uid)
    {
        if (String.IsNullOrEmpty(Uid) || !itemsById.ContainsKey(Uid))
        {
            return 0;
        }
        return itemsById[Uid].maxLevel;
    }

    public int GetTotalOfBuildings()
    {
        // Counts distinct uids, not owned copies.
        return itemsById.Count;
    }

    public int GetAmountBuildingsByType(int type)
    {
        if (!itemsByType.ContainsKey(type))
        {
            return 0;
        }
        return itemsByType[type];
    }

    public IBuildingState GetBuildingState(String Uid)
    {
        IBuildingState state = null;
        if (buildingsByState.ContainsKey(Uid))
        {
            state = buildingsByState[Uid];
        }
        return state;
    }

    public IBuildingPredicates GetBuilding(String Uid)
    {
        if (!String.IsNullOrEmpty(Uid) && itemsById.ContainsKey(Uid))
        {
            return itemsById[Uid].building;
        }
        return null;
    }

    private void InitBuilding(String Uid, Building building)
    {
        if (!itemsById.ContainsKey(Uid))
        {
            itemsById[Uid] = new BuildingInfo
            {
                building = building
            };
        }

        var type = (int)building.BuildingType;
        if (!itemsByType.ContainsKey(type))
        {
            itemsByType[type] = 0;
        }
    }

    private void IncrementBuildings(String Uid, BuildingType type)
    {
        if (!String.IsNullOrEmpty(Uid) && itemsById.ContainsKey(Uid))
        {
            var typeAsInt = (int)type;
            itemsById[Uid].owned += 1;
            itemsByType[typeAsInt] += 1;
        }
    }

    #endregion

    /// <summary>
    /// Levels only rise: a lower level leaves maxLevel unchanged, and unknown uids are ignored
    /// rather than added.
    /// </summary>
    public void UpdateBuildingLevel(string Uid, int level)
    {
        if (!String.IsNullOrEmpty(Uid) && itemsById.ContainsKey(Uid))
        {
            itemsById[Uid].maxLevel = Mathf.Max(itemsById[Uid].maxLevel, level);
        }
    }

    #region IBuildingManagerPredicates

    public IBuildingConfig GetBuildingConfig(string Uid)
    {
        IBuildingConfig config = null;
        foreach (IDictionary item in buildingsConfig)
        {
            if (item.Contains(Uid))
            {
                // Direct cast, so a matching entry that is not an IBuildingConfig throws
                // InvalidCastException, whereas GetItem uses as and gets null.
                config = (IBuildingConfig)item[Uid];
                break;
            }
        }
        return config;
    }

    public string GetBuildingTypeName(int type)
    {
        // For type 3 the key is BUILDINGTYPE_3.
        string name = "BUILDINGTYPE_" + type;
        return Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText(name);
    }

    public string GetBuildingThumbnail(string Uid)
    {
        string url = null;

        IItem item = GetItem(Uid);
        if (item != null)
        {
            url = item.Thumbnail;
        }

        return url;
    }

    #endregion

    private IItem GetItem(string uid)
    {
        IItem item = null;
        
        using (IEnumerator<IDictionary> it = buildingsConfig.GetEnumerator())
        {
            // If the first matching entry is not an IItem, item stays null and the search goes on
            // to later configs.
            while (item == null && it.MoveNext())
            {
                IDictionary config = it.Current;
                
                if (config.Contains(uid))
                {
                    item = config[uid] as IItem;
                }
            }
        }
        
        return item;
    }

    /// <summary>
    /// The config list and BuildingWithWorkers are left as they are.
    /// </summary>
    public void Reset()
    {
        buildingsByState.Clear();
        itemsByType.Clear();
        itemsById.Clear();
    }

    public WorldDropsManager.DropTypeLimits GetDropTypeLimitsForIsland(string islandUid)
    {
        var limits = new WorldDropsManager.DropTypeLimits();
        // Each uid contributes once through its stored Building, however many copies are owned.
        foreach (var buildingInfo in itemsById.Values)
        {
            var building = buildingInfo.building;
            if (building.GetIslandUid() == islandUid)
            {
                building.IncrementDropLimits(limits);
            }
        }

        return limits;
    }
}
