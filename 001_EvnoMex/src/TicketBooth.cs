/*
 * Ticket booth building that sets its type to TICKETBOOTH and otherwise relies on Building;
 * GetConfig hands the base class the ShopConfig collection as its settings source.
 */
using System.Collections.Generic;
using UnityEngine;
using MinoVo;
using PBGame;
using PBConfig;

public class TicketBooth : Building {
	/// <summary>
	/// Unlike Shop, the type is fixed here rather than passed in.
	/// </summary>
	public TicketBooth(IConfig config, IMuseum museum, IPlayer player, 
		string uid, string uniqueId, IBuildingState buildingState, IPlayerManager playerManager, ILockManager lockManager, IBuildingManager buildingManager, ILocalNotificationManager localNotificationManager, ILocalizationManager localizationManager) :
		
		base(config, museum, player, uid, uniqueId, buildingState, playerManager, lockManager, buildingManager, localNotificationManager, localizationManager, BuildingType.TICKETBOOTH) {		

	}	

	protected override System.Collections.IDictionary GetConfig(){
		return config.Get<ShopConfig>();
	}
}
