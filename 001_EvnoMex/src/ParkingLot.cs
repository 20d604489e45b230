/*
 * Parking lot building: GetConfig supplies the ParkingLotConfig collection, and Init casts the
 * base class's loaded buildingConfig to ParkingLotConfig and caches it. That cached config then
 * feeds the per-upgrade visitor cap and the world drop limit bonus. Init has to run before
 * MaxVisitors or IncrementDropLimitsEx are used, since both read the cached field.
 */
using System.Collections.Generic;
using System.Collections;
using PBGame;
using PBConfig;
using UnityEngine;
using MinoVo;
public class ParkingLot : Building {
	// Number of facebook friends to visit the museum
	private int numberOfFBVisits;

	// Number of favorites to visit the museum
	private int numberOfFavoriteVisits;

	private ParkingLotConfig parkingLotConfig;

	public ParkingLot(IConfig config, IMuseum museum, IPlayer player, 
		string uid, string uniqueId, IBuildingState buildingState, IPlayerManager playerManager, ILockManager lockManager, IBuildingManager buildingManager, ILocalNotificationManager localNotificationManager, ILocalizationManager localizationManager) :
		
		base(config, museum, player, uid, uniqueId, buildingState, playerManager, lockManager, buildingManager, localNotificationManager, localizationManager, BuildingType.PARKING){
	}
	public ParkingLotConfig ParkingLotConfig{
		get{return this.parkingLotConfig;}
	}

	public int MaxVisitors{
		get{
			// Indexed by upgrade level, so MaxVisitors needs one entry per level; at level 2 it
			// reads the third entry.
			return this.parkingLotConfig.MaxVisitors[this.UpgradeLevel];
		}
	}

	protected override IDictionary GetConfig(){
		return config.Get<ParkingLotConfig>();
	}

	public override void Init(){
		this.parkingLotConfig = (ParkingLotConfig) this.buildingConfig;
	}

	public override void IncrementDropLimitsEx(WorldDropsManager.DropTypeLimits dropTypeLimits){
		WorldDropLimitsConfig config = ParkingLotConfig.WorldDropLimits;
		if (config != null){
			dropTypeLimits.gift  += config.Gift;
			dropTypeLimits.trash += config.Trash;
		}
	}
}
