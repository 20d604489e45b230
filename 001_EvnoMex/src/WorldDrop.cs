/*
 * A collectible object placed in the world. Create picks the component class by drop type, and
 * Init parents it under the island manager, spawns a prefab visual and adds a tap collider.
 * Touching grants the type's reward, plays feedback, removes the drop through the manager and
 * records objective progress. A coroutine removes drops whose position stops being valid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldDrop : MonoBehaviour
{
	protected IslandDropsManager islandDropsManager;
	protected GameObject imageGO;

	public PBGame.PBWorldDrop dropDO;

	public DropType dropType;

	public new BoxCollider collider;

	public enum DropType
	{
		Gift,
		Trash,
		SocialGift
	}

    private UIAudioSource _uiAudioSource;

	private struct DropReward
	{
		public string type;
		public int amount;
	}

	public static WorldDrop Create(IslandDropsManager islandDropsManager, PBGame.PBWorldDrop dropDO,
		Vector3 position, DropType dropType)
	{
		GameObject obj = new GameObject("WorldDrop");
		WorldDrop drop;
		// SocialGift gets the subclass and every other type uses the base component. Unity runs
		// Awake inside AddComponent, before Init.
		switch (dropType)
		{
			case DropType.SocialGift:
				drop = obj.AddComponent<SocialWorldDrop>();
				break;
			default:
				drop = obj.AddComponent<WorldDrop>();
				break;
		}

		drop.Init(islandDropsManager, dropDO, position, dropType);

		return drop;
	}

	public virtual void Init(IslandDropsManager worldDropsManager, PBGame.PBWorldDrop dropDO, Vector3 position, DropType dropType)
	{
		islandDropsManager = worldDropsManager;
		this.dropDO = dropDO;
		this.dropType = dropType;
		
		// Parent
		transform.SetParent(worldDropsManager.transform, false);

		// Position
		transform.position = position;

		// Image
		InitImage();

		// Collider
		InitCollider();

        _uiAudioSource = gameObject.AddComponent<UIAudioSource>();

        StartCoroutine(ValidatePositionRoutine());
	}

	void InitImage()
	{
		// Spawn prefab
		var prefab = GetDropTypePrefab(dropType);
		imageGO = Instantiate(prefab) as GameObject;

		// Parent and rotate
		var imageTransform = imageGO.transform;
		imageTransform.SetParent(transform, false);
		// Random yaw of 0 to 360 degrees. If the prefab has children, one of them chosen at random
		// is activated.
		imageTransform.Rotate(0, UnityEngine.Random.Range(0f, 360f), 0);

		// Choose random visual if there's multiple
		if (imageTransform.childCount > 0)
		{
			int index = UnityEngine.Random.Range(0, imageTransform.childCount);
			imageTransform.GetChild(index).gameObject.SetActive(true);
		}
	}

	void InitCollider()
	{
		collider = gameObject.AddComponent<BoxCollider>();
		collider.size = new Vector3(3, 3, 3);
	}

	public virtual void Touch()
	{
		// Tell the player about the collection
		var dropsManager = Singleton<GeneralManager>.Instance;
		var dropReward = dropsManager.WorldDropRewardManager.GetDropReward(dropType);
		HUDCollectEffectManager.CreateWorldPos(transform.position + Vector3.up, dropReward.type, dropReward.amount);
		MuseumHUDTickersController.DelayTicker(dropReward.type, dropReward.amount, 1.5f);

		dropsManager.PlayerManager.Collect(dropReward.type, dropReward.amount);
		
		// Play a nice feedback effect if possible
		var animator = imageGO.GetComponentInChildren<Animator>();
		if (animator != null)
		{
			animator.SetTrigger(Animator.StringToHash("Tap"));
            
			// Destroy later so animation can play out
			imageGO.transform.parent = null;

			// Gifts have to wait longer to dissappear, so the account text has a chance to disappear
			var timeToWait = 7;

			Destroy(imageGO, timeToWait);

		}
        _uiAudioSource.Play("WorldDrop_SFX");
		// Delete self
		this.islandDropsManager.RemoveDrop(this);

		// Tutorials
		switch (dropType)
		{
			case DropType.Trash:
				dropsManager.PlayerObjectivesManager.TrackProgress(ObjectiveMessages.COLLECT_TRASH, 1f, null);
				break;
			case DropType.Gift:
				dropsManager.PlayerObjectivesManager.TrackProgress(ObjectiveMessages.COLLECT_GIFT, 1f, null);
				break;
		}
	}

	public static GameObject GetDropTypePrefab(DropType dropType)
	{
		string dropPrefabName;
		switch (dropType)
		{
			case DropType.Trash:
				dropPrefabName = "WorldDrop_Trash_P";
				break;
			case DropType.SocialGift:
				dropPrefabName = "WorldDrop_SocialGift_P";
				break;
			case DropType.Gift:
			default:
				dropPrefabName = "WorldDrop_Gift_P";
                break;
		}

		// Unknown types fall back to the gift prefab name.
		return Resources.Load<GameObject>(dropPrefabName);
	}

	public static DropType GetRandomDropType()
	{
		// Integer Range excludes its upper bound, so this yields Gift or Trash and never
		// SocialGift.
		return (DropType)UnityEngine.Random.Range(0, 2);
	}

	IEnumerator ValidatePositionRoutine()
	{
		// Waits a random 1 to 5 seconds, then rechecks every 10 seconds. Passing its own collider
		// stops the drop from failing on itself, and the loop ends once the drop is removed.
		yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 5f));
		while (true)
		{
			var pos = islandDropsManager.ValidateSpawnPosition(transform.position, collider);
			if (!pos)
			{
				islandDropsManager.RemoveDrop(this);
				yield break;
			}

			yield return new WaitForSeconds(10);
		}
	}
}
