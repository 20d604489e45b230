/*
 * Shop building that only chooses its type and settings source; the rest of its behavior comes
 * from Building.
 */
using System.Collections.Generic;
using UnityEngine;
using MinoVo;
using PBGame;
using PBConfig;

public class Shop : Building {
	/// <summary>
	/// buildingType defaults to SHOP, so callers can also build this class under another building
	/// type.
	/// </summary>
	public Shop(IConfig config, IMuseum museum, IPlayer player,
		string uid, string uniqueId, IBuildingState buildingState, IPlayerManager playerManager, ILockManager lockManager, IBuildingManager buildingManager, ILocalNotificationManager localNotificationManager, ILocalizationManager localizationManager, BuildingType buildingType = BuildingType.SHOP) :
		
		base(config, museum, player, uid, uniqueId, buildingState, playerManager, lockManager, buildingManager, localNotificationManager, localizationManager, buildingType) {	

	}
		
	protected override System.Collections.IDictionary GetConfig(){
		return config.Get<ShopConfig>();
	}
}
