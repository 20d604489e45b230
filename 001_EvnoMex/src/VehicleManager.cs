/*
 * Records which vehicles a player owns and reads prices and upgrade times from a config dictionary
 * keyed by Uid; each getter reads only the first array element.
 */
using System.Collections;
using System.Collections.Generic;
using PBGame;

public class VehicleManager : IVehicleManager
{
	private const string ENGINE = "engine";
   
    private IPlayer   player;
    private IDictionary config;

    public VehicleManager(IPlayer player, IDictionary config)
    {
        this.player = player;
        this.config = config;
    }

    public void AddVehicle(string Uid)
    {
        PBVehicle vehicle = new PBVehicle ();
        // A new vehicle starts at engine level 0, and its Uid becomes its key in the player's
        // vehicle map.
        vehicle.Engine = 0;
        player.Vehicles.Add(Uid, vehicle);
    }

    public bool IsVehicleAvailable(string Uid)
    {
        IDictionary<string, PBVehicle> vehicles = player.Vehicles;
        return vehicles.ContainsKey(Uid);
    }
    
    public long GetVehiclePrice(string Uid)
	{
        // The config entry for this Uid is cast to VehicleConfig before its first price is read.
        PBConfig.VehicleConfig q = (PBConfig.VehicleConfig)config[Uid];
        return q.Prices[0];
	}
    
    public float GetVehicleUpgradeTime(string Uid)
	{
        PBConfig.VehicleConfig q = (PBConfig.VehicleConfig)config[Uid];
        return q.UpgradeTimes[0];
	}
    
    public int GetVehicleFastFinishPrice(string Uid)
	{
        PBConfig.VehicleConfig q = (PBConfig.VehicleConfig)config[Uid];
        return q.InstantFinishPrices[0];
	}
}
