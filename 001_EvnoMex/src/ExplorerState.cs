/*
 * Gives the explorer building its in-world behavior: it creates the ExplorerBuilding model,
 * registers it with the Lua manager, and opens the visit-friends modal on a matching "take me
 * there" request. SetRPCService must be called before CreateBuilding, because the stored service
 * goes into the building's constructor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PBConfig;
using PBGame;

public class ExplorerState : BuildingState, IRPCServiceRequired
{
    private const string CONTEXT_MENU_PREFAB = "Explorer_Context_P";

    /// <summary>
    /// Set through IRPCServiceRequired; it stays null if SetRPCService is never called.
    /// </summary>
    private IRPCService rpcService;

    public void SetRPCService(IRPCService rpcServiceIn) {
        rpcService = rpcServiceIn;
    }

    protected override Building CreateBuilding() {
        ExplorerBuilding explorerBuilding = new ExplorerBuilding(config, museum, player, gameObject.name, uniqueId, this, playerManager,
            Singleton<GeneralManager>.Instance.LockManager, rpcService, timeManager, buildingManager, 
            GeneralManager.Instance.LocalNotificationManager, localizationManager);
        // The Lua side gets a reference to the same building instance that is returned.
        GeneralManager.Instance.LuaManager.SetExplorer(explorerBuilding);
        return explorerBuilding;
    }

    protected override string GetContextMenuPrefab() {
        return CONTEXT_MENU_PREFAB;
    }

    /// <summary>
    /// Left empty, so tapping the explorer opens no context menu.
    /// </summary>
    protected override void ShowContextMenu() {
    }

    public override string GetNPCId() {
        return NPCManager.HOBO_ID;
    }

    /* Convenience property to return the building as an ExplorerBuilding */
    public ExplorerBuilding ExplorerBuilding {
        get {
            // The cast assumes building was created by CreateBuilding above.
            return (ExplorerBuilding)building;
        }
    }

	public override Boolean OnTakeMeThere(IDictionary<String, System.Object> targetParams)
	{
        // Only requests for this building's Uid with the friends action are handled here; every
        // other request goes to the base class.
        if (BuildingConfig.Uid.Equals(targetParams[TakeMeThere.BUILDING_ID_KEY]))
        {
            if (targetParams.ContainsKey(TakeMeThere.ACTION_KEY))
            {
                String action = (String)targetParams[TakeMeThere.ACTION_KEY];
                if (TakeMeThere.FRIENDS_ACTION.Equals(action))
                { 
                    //Focus on the Explorer building then show visit friends modal
                    NotificationCenter.TriggerOnCameraFocus(transform.position, null, 40f);
                    dialogModalManager.ShowExplorerVisitModal(this);
                    return true;
                }
            }
        }

        return base.OnTakeMeThere(targetParams);
    }
    
    public override int GetPlayerXP(){
        ExplorerBuildingConfig explorerBuildingConfig = (ExplorerBuildingConfig)BuildingConfig;
        // Player XP is looked up by the current upgrade level, so the config table needs an entry
        // for each level the building can reach.
        return explorerBuildingConfig.PlayerXP[UpgradeLevel];
    }
}
