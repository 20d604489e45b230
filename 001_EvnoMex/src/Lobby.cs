/// <summary>
/// Lobby building that adds nothing to the shared Building behavior beyond its type, passed to the
/// base constructor as LOBBY, and its settings source, the LobbyConfig collection returned by
/// GetConfig.
/// </summary>
public class Lobby: Building {
	
	public Lobby(IConfig config, IMuseum museum, IPlayer player, 
		string uid, string uniqueId, IBuildingState buildingState, IPlayerManager playerManager, ILockManager lockManager, IBuildingManager buildingManager, ILocalNotificationManager localNotificationManager, ILocalizationManager localizationManager) : 
	base(config, museum, player, uid, uniqueId, buildingState, playerManager, lockManager, buildingManager, localNotificationManager, localizationManager, BuildingType.LOBBY) {

	}

	protected override System.Collections.IDictionary GetConfig(){
		return config.Get<PBConfig.LobbyConfig>();
	}
}
