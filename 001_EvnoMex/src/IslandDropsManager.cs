/*
 * Keeps track of the collectible drops on one island. On Init it rebuilds the saved drops whose
 * island id matches this one, and later it spawns new drops at preset child locations or on
 * visiting NPCs, saving each one through the shared WorldDropsManager. A per-type count, checked
 * against the island's limits and its unlock state, gates every spawn request. Each WorldDrop
 * calls back into RemoveDrop when it is collected or invalidated, which unsaves it, lowers the
 * count and destroys it. Init must run before any spawn call, because the limits, the ray mask and
 * the museum are set there.
 */
using System.Collections.Generic;
using PBGame;
using UnityEngine;
using VectorExtensions;

public class IslandDropsManager : MonoBehaviour
{
	public string islandUid;
	public NPCDirector npcDirector;
	public Transform offlineLocations;
	public Transform giftLocations;

	private WorldDropsManager worldDropsManager;
	private PBWorldDrops dropDOs;
	private WorldDropsManager.DropTypeLimits dropTypeLimits;

	/// <summary>
	/// Live drops per type on this island; a missing key counts as zero.
	/// </summary>
	private Dictionary<WorldDrop.DropType, int> typeCount = new Dictionary<WorldDrop.DropType, int>();
	private List<WorldDrop> drops = new List<WorldDrop>();
	private int touchMask;
	
	private IMuseum museum;

	private static Vector3 ValidateSpawnRayDirection = new Vector3(-1, -1, 1).normalized;

	public void Init(WorldDropsManager worldDropsManager, IMuseum museum)
	{
		this.worldDropsManager = worldDropsManager;
		this.dropDOs = worldDropsManager.dropDOs;
		this.museum = museum;

		LoadDrops();
		dropTypeLimits = Singleton<GeneralManager>.Instance.BuildingManager.GetDropTypeLimitsForIsland(islandUid);
		// Terrain and camera-constraint colliders are masked out, so the validity ray only reports
		// other colliders.
		touchMask = ~LayerMask.GetMask("CameraConstraints", "Terrain");
		// Subscribed here and released in OnDestroy, so a destroyed manager stops receiving the
		// event.
		NotificationCenter.OnAcceptAllGifts += OnAcceptAllGifts;
	}

	void OnDestroy()
	{
		NotificationCenter.OnAcceptAllGifts -= OnAcceptAllGifts;
	}

	public bool SpawnOfflineDrop(WorldDrop.DropType type, Dictionary<string, string> data = null)
	{
		if (!CanSpawnDrop(type))
		{
			return false;
		}

		SpawnNewDrop(GetOfflineDropLocation(type), type, data);

		return true;
	}

	Vector3 GetOfflineDropLocation(WorldDrop.DropType type)
	{
		var locations = offlineLocations;
		if (type == WorldDrop.DropType.SocialGift)
		{
			locations = giftLocations;
		}

		int length = locations.childCount;
		// Starts at a random child and walks forward with wraparound, so each child is tried once;
		// with 4 children starting at 2, it tests 2, 3, 0, 1. If none passes, the last tested
		// position is returned anyway, and with no children the result is the zero vector.
		int index = Random.Range(0, length);
		Vector3 position = new Vector3();
		for (int i = 0; i < length; i++)
		{
			position = locations.GetChild(index).position;
			if (ValidateSpawnPosition(position))
			{
				break;
			}

			index++;
			if (index >= length)
			{
				index = 0;
			}
		}

		return position;
	}

	private void LoadDrops()
	{
		foreach (var dropDO in dropDOs.Drops)
		{
			if (dropDO.IslandUId == islandUid)
			{
				Vector3 position = dropDO.Position.ToVector3();
				WorldDrop.DropType dropType = (WorldDrop.DropType)dropDO.Type;
				SpawnDropBox(dropDO, position, dropType);
			}
		}
	}

	public void SpawnNewDrop(Vector3 position, WorldDrop.DropType dropType, Dictionary<string, string> data = null)
	{
		// Both spawning and removal update the last drop time for the type.
		worldDropsManager.SetLastDropTime(dropType);
		
		PBWorldDrop dropDO = new PBWorldDrop();
		dropDO.Position = position.ToList();
		dropDO.Type = (int)dropType;
		dropDO.IslandUId = islandUid;
		dropDO.Data = data;
		worldDropsManager.SaveDrop(dropDO);

		SpawnDropBox(dropDO, position, dropType);
	}

	private void SpawnDropBox(PBWorldDrop dropDO, Vector3 position, WorldDrop.DropType dropType)
	{
		WorldDrop worldDrop = WorldDrop.Create(this, dropDO, position, dropType);
		AddDrop(worldDrop);
	}

	void AddDrop(WorldDrop drop)
	{
		drops.Add(drop);
		ModifyDropTypeCount(drop.dropType, 1);
	}

	public void RemoveDrop(WorldDrop drop)
	{
		worldDropsManager.SetLastDropTime(drop.dropType);
		worldDropsManager.RemoveDrop(drop.dropDO);
		drops.Remove(drop);
		ModifyDropTypeCount(drop.dropType, -1);
		Destroy(drop.gameObject);
	}

	void ModifyDropTypeCount(WorldDrop.DropType dropType, int change)
	{
		typeCount[dropType] = GetDropTypeCount(dropType) + change;
	}

	int GetDropTypeCount(WorldDrop.DropType dropType)
	{
		typeCount.TryGetValue(dropType, out int count);
		return count;
	}

	public bool ValidateSpawnPosition(Vector3 position, Collider validCollider = null)
	{
		var rayOrigin = position;
		// The ray starts 100 units back along the fixed diagonal, about 57.7 units above the
		// point, and only its first hit counts. The position fails only when that collider isn't
		// validCollider and the hit lies above the point's height.
		rayOrigin -= ValidateSpawnRayDirection * 100;

		RaycastHit hitInfo;
		bool isValid = true;
		if (Physics.Raycast(rayOrigin, ValidateSpawnRayDirection, out hitInfo, float.PositiveInfinity, touchMask) &&
			hitInfo.collider != validCollider)
		{
			// Hit something else
			if (hitInfo.point.y > position.y)
			{
				// It's invalid if we hit something above the point
				// (Prevents objects spawning inside mountains)
				isValid = false;
			}
		}

		return isValid;
	}

	public bool SpawnOnVisitor(WorldDrop.DropType type)
	{
		if (!CanSpawnDrop(type))
		{
			return false;
		}

		// Up to five random visitors are tried, and a null visitor or an invalid position uses up
		// one attempt.
		for (int i = 0; i < 5; i++)
		{
			var visitor = npcDirector.GetRandomVisitor();
			if (visitor != null)
			{
				Vector3 position = visitor.transform.position;
				if (ValidateSpawnPosition(position))
				{
					SpawnNewDrop(position, type);
					return true;
				}
			}
		}

		return false;
	}

	public bool CanSpawnDrop(WorldDrop.DropType type)
	{
		// With a limit of 3 and three live drops of that type, spawning is refused until one is
		// removed.
		return museum.IsIslandUnlocked(islandUid) && GetDropTypeCount(type) < dropTypeLimits.GetLimit(type);
	}

	public void OnAcceptAllGifts()
	{
		// Walks backwards because RemoveDrop takes entries out of drops during the loop.
		for (int i = drops.Count - 1; i >= 0; i--)
		{
			var drop = drops[i];
			if (drop.dropType == WorldDrop.DropType.SocialGift)
			{
				Destroy(drop.gameObject);
				RemoveDrop(drop);
			}
		}
	}
}
