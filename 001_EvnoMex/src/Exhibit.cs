/*
 * Specializes Building for exhibits: its config comes from the ExhibitConfig table, and when
 * construction finishes it adds the cameras of levels tied to this exhibit and then resets the
 * ferris wheel play counts for the exhibit. When an upgrade finishes, only the reset runs.
 */
using System;
using System.Collections;
using PBConfig;
using PBGame;
using MinoVo;

public class Exhibit : Building {
	public static string EXHIBIT_ID = "DinoExhibit";

	public Exhibit(IConfig config, IMuseum museum, IPlayer player, string uid, string uniqueId, IBuildingState buildingState, IPlayerManager playerManager, ILockManager lockManager, IBuildingManager buildingManager, ILocalNotificationManager localNotificationManager, ILocalizationManager localizationManager, BuildingType buildingType=BuildingType.EXHIBIT) : base(config, museum, player, uid, uniqueId, buildingState, playerManager, lockManager, buildingManager, localNotificationManager, localizationManager, buildingType) {
	}
	
	protected override IDictionary GetConfig() {
		return config.Get<ExhibitConfig>();
	}
	
	private ExhibitConfig ExhibitConfig {
		get { return (ExhibitConfig)buildingConfig; }
	}
	
	protected override void OnContructionFinished () {
		var levelCollection = config.Get<LevelConfig>();
		var exhibitUid = ExhibitConfig.Uid;
		foreach (LevelConfig level in levelCollection.Values) {
			// A level's camera is added only when the level belongs to this exhibit and the lock
			// manager does not report its mini level as locked.
			if (level.ExhibitUid.Equals(exhibitUid)  && !GeneralManager.Instance.LockManager.IsMiniLevelLocked(level.Uid)) {
				playerManager.CameraManager.AddCamera(level.CameraUid);
			}
		}
		player.ResetFerrisWheelPlayTimesByMuseumLevel(exhibitUid);
	}
	
	protected override void OnUpgradeFinished () {
        string exhibitUid = ExhibitConfig.Uid;
		player.ResetFerrisWheelPlayTimesByMuseumLevel(exhibitUid);
	}
}
