/*
 * Building for a bridge, driven by shop config. After each prefab update, it switches the bridge's
 * navmesh obstacle on or off to match the building's status.
 */
using PBConfig;
using PBGame;
using System.Collections;
using System.Collections.Generic;

public class Bridge : Building
{
    private BridgeState bridgeState;

    public Bridge(IConfig config, IMuseum museum, IPlayer player, string uid, string uniqueId, IBuildingState buildingState, IPlayerManager playerManager, ILockManager lockManager, IBuildingManager buildingManager, ILocalNotificationManager localNotificationManager, ILocalizationManager localizationManager, BuildingType buildingType = BuildingType.SHOP)
        : base(config, museum, player, uid, uniqueId, buildingState, playerManager, lockManager, buildingManager, localNotificationManager, localizationManager, buildingType)
    {
        // The constructor casts the state at once, so passing any state that is not a BridgeState
        // throws here.
        this.bridgeState = (BridgeState)buildingState;
    }

    protected override IDictionary GetConfig()
    {
        return this.config.Get<ShopConfig>();
    }

    public override void UpdatePrefab()
    {
        base.UpdatePrefab();

        // Empty, construction, upgrade and both completion states all get the obstacle. Every
        // other status removes it, so anything not listed counts as passable.
        switch ((BuildingStatus)this.buildingDO.State)
        {
            case BuildingStatus.EMPTY:
            case BuildingStatus.UNDER_CONSTRUCTION:
            case BuildingStatus.UPGRADING:
            case BuildingStatus.COMPLETE_UPGRADE:
            case BuildingStatus.COMPLETE_CONSTRUCTION:
                this.bridgeState.SetupNavMeshObstacle();
                break;
            default:
                this.bridgeState.RemoveNavMeshObstable();
                break;
        }
    }
}
