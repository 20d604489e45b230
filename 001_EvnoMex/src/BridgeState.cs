/*
 * Building state for the bridge that creates the Bridge model and manages a carving
 * NavMeshObstacle on the bridge object. SetupNavMeshObstacle makes sure an obstacle exists, then
 * asynchronously loads the finished prefab for the current upgrade level. When loading completes,
 * it copies that prefab's obstacle height, radius and carving onto the bridge's obstacle.
 */
using UnityEngine;

public class BridgeState : BuildingState
{
	private const string CONTEXT_MENU_PREFAB = "Upgrade_Collect_Context_P";

	protected override Building CreateBuilding()
	{
		return new Bridge(config, museum, player, base.gameObject.name, uniqueId, this, playerManager, Singleton<GeneralManager>.Instance.LockManager, buildingManager, Singleton<GeneralManager>.Instance.LocalNotificationManager, localizationManager, global::BuildingType.BRIDGE);
	}

	protected override string GetContextMenuPrefab()
	{
		return "Upgrade_Collect_Context_P";
	}

	protected override void ShowContextMenu()
	{
	}

	public override string GetNPCId()
	{
		return NPCManager.ROSE_ID;
	}

	public void SetupNavMeshObstacle()
	{
		NavMeshObstacle navMeshObstacle = base.gameObject.GetComponent<NavMeshObstacle>();
		// Defaults of height 2, radius 7.5 and carving apply only to a newly added obstacle; an
		// existing one keeps its values until the prefab callback runs.
		if (navMeshObstacle == null)
		{
			navMeshObstacle = base.gameObject.AddComponent<NavMeshObstacle>();
			navMeshObstacle.height = 2f;
			navMeshObstacle.radius = 7.5f;
			navMeshObstacle.carving = true;
		}
		string prefab_name = BuildingConfig.FinishedPrefabs[BuildingDO.UpgradeLevel];
		RemoteAssetLoader assetLoader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
		assetLoader.LoadAssetOrAsyncDownload<Object>(prefab_name, SetupObstacleFromFootprint, AssetDownloadManager.Priority.NORMAL, null);
	}

	public void RemoveNavMeshObstable()
	{
		NavMeshObstacle obstacle = base.gameObject.GetComponent<NavMeshObstacle>();
		if (obstacle != null)
		{
			Object.Destroy(obstacle);
		}
	}

	private void SetupObstacleFromFootprint(Object prefab)
	{
		GameObject prefabObject = (GameObject)prefab;
		NavMeshObstacle prefabObstacle = prefabObject.GetComponent<NavMeshObstacle>();
		NavMeshObstacle obstacle = base.gameObject.GetComponent<NavMeshObstacle>();
		// If the prefab has no obstacle, or the obstacle was removed before loading finished,
		// nothing is copied.
		if (prefabObstacle != null && obstacle != null)
		{
			obstacle.height = prefabObstacle.height;
			obstacle.radius = prefabObstacle.radius;
			obstacle.carving = prefabObstacle.carving;
		}
	}
}
