/*
 * Wraps each configured island in an Island object paired with the player's saved island record,
 * creating a locked record in the player's museum when none exists, and indexes the wrappers by
 * uid. Queries read either the configs (next locked island by Order, island owning an exhibit,
 * total count) or the wrappers (status, remaining unlock time). Each Island receives this manager,
 * and TriggerOnIslandUnlocked raises the static OnIslandUnlocked event shared by all instances.
 * Scheduling and cancelling notifications build the same per-island id, so a cancel targets what
 * was scheduled.
 */
using System.Collections.Generic;
using PBGame;
using System.Collections;
using PBConfig;
using UnityEngine;

public class IslandManager:IIslandManager
	{
		private IPlayer player;
		private IDictionary islandConfigs;
		private Dictionary<string, Island> islands = new Dictionary<string, Island> ();
		public delegate void IslandUnlocked(IslandConfig islandConfig);
		public static event IslandUnlocked OnIslandUnlocked;
		public IslandManager (IConfig config, IPlayer player, ITimeManager timeManager)
		{
			this.player = player;
			islandConfigs = config.Get<IslandConfig> ();
			foreach (IslandConfig islandConfig in islandConfigs.Values) {
				Dictionary<string, PBIsland> islandsDictionary = player.Museum.Islands;
				PBIsland islandDO;
				// A missing record is added to the player's own dictionary, so saved data gains an
				// entry for every configured island.
				if (!islandsDictionary.TryGetValue (islandConfig.Uid, out islandDO)) {
					islandDO = new PBIsland ();
					islandDO.Status = (int)IslandStatus.LOCKED;
					islandsDictionary.Add (islandConfig.Uid, islandDO);
				}
				Island island = new Island (islandConfig, islandDO, this, timeManager);
				islands.Add (islandConfig.Uid, island);
			}
		}
		
		public void DebugSkipTime(float seconds)
		{
			foreach(Island island in islands.Values)
			{
				island.DebugSkipTime(seconds);
			}
		}


		public Island GetIsland (string uid)
		{
			// The indexer throws KeyNotFoundException for an unknown uid rather than returning
			// null.
			return islands [uid];
		}

		public IslandConfig GetNextIsland ()
		{
			IslandConfig nextConfig = null;
			foreach (IslandConfig islandConfig in islandConfigs.Values) {
				if (!player.Museum.IsIslandUnlocked (islandConfig.Uid)) {
					// Keeps the locked island with the smallest Order; e.g. locked Orders 3 and 2
					// with Order 1 unlocked yields 2. Strict < keeps the first seen on ties, and
					// null means every island is unlocked.
					if (nextConfig == null || islandConfig.Order < nextConfig.Order) {
						nextConfig = islandConfig;
					}
				}
			}
			return nextConfig;
		}

		public Island GetUnlockingIsland ()
		{
			// Returns the first UNLOCKING island in dictionary enumeration order, or null.
			foreach (Island island in islands.Values) {
				if (island.GetStatus () == IslandStatus.UNLOCKING) {
					return island;
				}
			}
			return null;
		}
		
		public void TriggerOnIslandUnlocked(Island island)
		{
			if (OnIslandUnlocked != null) {
				OnIslandUnlocked(island.GetConfig());
			}
		}


		public IslandConfig getIslandWithThisExhibit(string exhibitId)
		{
			IslandConfig retVal = null;

			foreach (IslandConfig islandConfig in islandConfigs.Values) {
				if(islandConfig.ExhibitId == exhibitId) {
					retVal = islandConfig;
					break;
				}
			}

			if (retVal == null) {
				UnityEngine.Debug.LogError("IslandManager.getIslandWithThisExhibit, there is no island with exhibitId "+exhibitId);
			}

			return retVal;
		}

		public int getTotalNumberOfIslands()
		{
			return islandConfigs.Keys.Count;
		}

		// Notifications
		public void CancelNotifications(ILocalNotificationManager lnm) {
			
			foreach (Island island in islands.Values) {
				lnm.CancelNotification(GetIslandNotificationId(island), NotificationType.CONSTRUCTION);
			}
			
		}
		
		public void ScheduleNotifications(ILocalNotificationManager notificationsManager, ILocalizationManager localizationManager) {
			foreach (Island island in islands.Values) {
				
				if (island.GetStatus() == IslandStatus.UNLOCKING) {
					// The cast truncates, so 1.9 seconds becomes 1 and fails the > 1 test; only
					// two or more whole seconds get scheduled.
					int secondsTillNotification = (int)island.GetUnlockRemainingTime();
					if(secondsTillNotification >1)
					{
					string lkeyNotificationName = string.Format("ISLAND_{0}_NOTIFICATIONNAME", island.GetUid());
					string localizedNotificationName = localizationManager.getLocalizedText(lkeyNotificationName);
					Dictionary<string, object> dicParamsNotification = new Dictionary<string, object>() { {"BUILDING_NAME", localizedNotificationName} };
					notificationsManager.ScheduleNotification(GetIslandNotificationId(island),NotificationType.CONSTRUCTION,secondsTillNotification,dicParamsNotification);
					}
				}
			}
		}
		
		private string GetIslandNotificationId(Island island) {
			return island.GetUid() + NotificationType.CONSTRUCTION.ToString();
		}
}
