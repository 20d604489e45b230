using PBConfig;
using PBGame;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A decoration building with a single prefab from its config and no per-tick behaviour.
/// </summary>
public class DecoBuilding : Building
{
    private DecorationConfig decorationConfig;

    public DecoBuilding(IConfig config, IMuseum museum, IPlayer player, string uid, string uniqueId, IBuildingState buildingState, IPlayerManager playerManager, ILockManager lockManager, IBuildingManager buildingManager, ILocalNotificationManager localNotificationManager, ILocalizationManager localizationManager, BuildingType buildingType = BuildingType.DECORATION)
        : base(config, museum, player, uid, uniqueId, buildingState, playerManager, lockManager, buildingManager, localNotificationManager, localizationManager, buildingType)
    {
    }

    public override bool LoadBuildingConfig()
    {
        IDictionary configDict = this.GetConfig();
        // An uid with no entry leaves decorationConfig null, and false is returned.
        if (configDict.Contains(this.uid))
        {
            this.decorationConfig = (DecorationConfig)configDict[this.uid];
            // The base class reads an IBuildingConfig, which a decoration's config is not (the
            // market tells the two apart by it): one holding the decoration's own fields.
            this.buildingConfig = new ShopConfig { Uid = this.decorationConfig.Uid, Name = this.decorationConfig.Name, Type = this.decorationConfig.Type, Prefab = this.decorationConfig.Prefab };
        }

        return this.decorationConfig != null;
    }

    protected override IDictionary GetConfig()
    {
        return this.config.Get<DecorationConfig>();
    }

    public override void Update(PassTime passTime)
    {
        //Do nothing decorations dont need to update, they dont do anything
    }

    public override void UpdatePrefab()
    {
        // Needs a successful LoadBuildingConfig first; with a null config this dereference throws.
        this.buildingState.UpdatePrefab(this.decorationConfig.Prefab);
    }
}
