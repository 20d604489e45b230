/*
 * Gives the lobby building its in-world behavior: it creates the Lobby model, caches its config
 * after base initialization, shows no context menu, and takes its NPC id from the lobby config.
 */
using PBConfig;
using PBGame;
using UnityEngine;

public class LobbyState : BuildingState
{
    private const string CONTEXT_MENU_PREFAB = "Upgrade_Collect_Context_P";
    public ILobbyConfig lobbyConfig;

    public override void Init()
    {
        base.Init();
        // The config is cast after base.Init and kept as an ILobbyConfig.
        lobbyConfig = (LobbyConfig)BuildingConfig;
    }

    protected override Building CreateBuilding()
    {
        return new Lobby(config, museum, player, gameObject.name, uniqueId, this, playerManager, Singleton<GeneralManager>.Instance.LockManager,
            buildingManager, GeneralManager.Instance.LocalNotificationManager, localizationManager);
    }

    protected override string GetContextMenuPrefab()
    {
        return CONTEXT_MENU_PREFAB;
    }

    protected override void ShowContextMenu()
    {
        // Returns at once, so tapping the lobby opens no context menu even though a prefab name is
        // defined.
        return;
    }

    public override string GetNPCId()
    {
        return ((LobbyConfig)BuildingConfig).NPCId;
    }
}
