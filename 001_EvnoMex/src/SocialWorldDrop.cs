/*
 * A world drop for a gift sent by another player. It stays hidden until the local social user is
 * available, then shows the sender's thumbnail from the drop data and opens the gift dialog when
 * tapped. When that gift is accepted, it removes itself through the island manager.
 */
using System.Collections;
using System.Collections.Generic;
using PBGame;
using TouchScript;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SocialWorldDrop : WorldDrop
{
	private AsyncImage thumbnail;

	private void Awake()
	{
		NotificationCenter.OnAcceptGift += OnAcceptGift;
	}

	private void Start()
	{
		gameObject.SetActive(false);
		// Waits for the user-loaded event, or shows at once if the user is already present.
		if (MinoVo.Social.localUser == null)
		{
			NotificationCenter.OnSocialUserLoaded += OnSocialUserLoaded;
		}
		else
		{
			OnSocialUserLoaded();
		}
	}

	public void OnSocialUserLoaded()
	{
		gameObject.SetActive(true);
		NotificationCenter.OnSocialUserLoaded -= OnSocialUserLoaded;
		LoadGiftInfo();
	}

	private void OnDestroy()
	{
		NotificationCenter.OnAcceptGift -= OnAcceptGift;
		NotificationCenter.OnSocialUserLoaded -= OnSocialUserLoaded;
	}

	public override void Touch()
	{
		if (gameObject.activeInHierarchy)
		{
			DialogModalManager.instance.ShowGiftModal(dropDO);
		}
	}

	IEnumerator ValidatePositionRoutine()
	{
		yield return null;
	}

	private void LoadGiftInfo()
	{
		GameObject profImage = gameObject.FindInChildren("Social_Avatar");

		thumbnail = profImage.GetComponentInChildren<AsyncImage>();

		// tooltip box
		profImage.transform.parent.gameObject.GetComponent<Button>().onClick.AddListener(() => Touch());
		// The drop data must hold a from_thumbnail entry.
		thumbnail.Load(dropDO.Data["from_thumbnail"], false, null);
	}

	private void OnAcceptGift(PBWorldDrop drop)
	{
		// Compared by reference, so only this drop's own saved record matches.
		if (drop == dropDO)
		{
			// allow the character's animation play before destroying
			Destroy(imageGO, 7f);

			this.islandDropsManager.RemoveDrop(this);
		}
	}
}
