/*
 * World-space tooltip for a barren island, built by Create, which loads the prefab and calls Init.
 * Each frame it faces the camera, advances the island and, on a status change, switches between
 * the progress group, the expandable main tooltip and a ready ribbon. Touch opens the unbarren
 * modal or, when the island is ready, focuses the camera and unlocks it. OnInstantFinishClick pays
 * premium currency to finish unlocking.
 */
using MWCommon.Map.WorldMap;
using UnityEngine;

public class BarrenIslandTooltip : MonoBehaviour {
	// Readu ribbon and anchor (won't be show unlocking)
	public Transform readyAnchor;
	public BarrenIslandProgressTooltip progressGroup;
	public GameObject readyRibbonPrefab;
	public bool showInTutorial;

	// Auxiliar fields
	private Canvas canvas;
	private Island island;
	
	private GameObject readyRibbonObject;
	/// <summary>
	/// Status last applied to the children, compared each frame so visibility is rewritten only on
	/// a change.
	/// </summary>
	private IslandStatus displayedStatus;
	private GameObject expandTooltip;
	
	public static BarrenIslandTooltip Create(Island island)
	{
		var prefab = Resources.Load<GameObject>("BarrenIslandTooltip");
		var go = Instantiate(prefab) as GameObject;
		var tooltip = go.GetComponent<BarrenIslandTooltip>();
		tooltip.Init(island);
			
		return tooltip;
	}
	
	public void Init(Island island)
	{
		var expandablePrefab = Resources.Load<GameObject>("BarrenTooltip_Main");
		
		if (expandablePrefab != null)
		{
			expandTooltip = Instantiate(expandablePrefab) as GameObject;
			expandTooltip.transform.SetParent(transform, false);
		}
		
		this.island = island;
		progressGroup.Init(island);
	}
	
	void Awake()
	{
		canvas = GetComponent<Canvas>();
	}

	private bool ShouldShow()
	{
		return WorldTooltipsHideLogic.shouldShow && (!Tutorial.IsRunning() || showInTutorial);
	}

	void Update()
	{
		// update canvas rotation
		canvas.enabled = ShouldShow();
		if (Camera.main != null)
		{
			transform.rotation = Quaternion.LookRotation(Camera.main.transform.forward);
		}

		// The island's own Update runs before its status is read, so the comparison below uses
		// this frame's status.
		island.Update();
		var status = island.GetStatus();
		// update if status changed
		if (status != displayedStatus)
		{
			// update progress tooltip visibility
			progressGroup.gameObject.SetActive(status == IslandStatus.UNLOCKING);
			expandTooltip.SetActive(status != IslandStatus.UNLOCKING);
			
			// The ribbon is created once; the null check stops repeated status changes from
			// stacking ribbons, and the main tooltip stays hidden while the ribbon shows.
			if (status == IslandStatus.UNLOCK_READY && readyRibbonObject == null)
			{
				readyRibbonObject = Instantiate(readyRibbonPrefab) as GameObject;
				readyRibbonObject.transform.SetParent(readyAnchor, false);
				expandTooltip.SetActive(false);
			}
			
			displayedStatus = status;
		}
	}
	
	public void Touch()
	{
		if (!ShouldShow())
		{
			return;
		}

		var modalManager = DialogModalManager.instance;
		var status = island.GetStatus();
		switch (status)
		{
		case IslandStatus.BARREN:
			modalManager.ShowUnBarrenModal(island);
			break;
		case IslandStatus.UNLOCK_READY:
			// Unlocking waits until the camera has focused on the tooltip, then plays the ribbon
			// tap.
			NotificationCenter.TriggerOnCameraFocus(transform.position, () => {
				island.Unlock();
				
				TriggerReadyRibbonTap();
			}, 40f);
			break;
		}
	}

	public void OnInstantFinishClick()
	{
		var ifPrice = island.GetInstantFinishPrice();
		// Spend is attempted only after confirmation, or at once when the price is zero; a failed
		// spend opens the premium purchase modal instead.
		PremiumConfirmationController.ConfirmCallback onConfirmed = () => {
			var playerManager = Singleton<GeneralManager>.Instance.PlayerManager;
			if (playerManager.Spend("premium", ifPrice))
			{
				island.FinishUnlocking();
			}
			else
			{
				DialogModalManager.instance.ShowPremiumIAPModal("InstantFinish");
			}
		};

		if (ifPrice > 0)
		{
			DialogModalManager.instance.ShowPremiumConfirmation(ifPrice, onConfirmed);
		}
		else
		{
			onConfirmed();
		}
	}
	
	private void TriggerReadyRibbonTap()
	{
		if (readyRibbonObject == null)
		{
			return;
		}
		
		var animators = readyRibbonObject.GetComponentsInChildren<Animator>();
		foreach (var animator in animators)
		{
			animator.SetTrigger("tap");
		}
		// The ribbon is detached from the anchor and destroyed after 3 s so its tap animation can
		// play; clearing the field lets a later ready status create a new ribbon.
		readyRibbonObject.transform.parent = null;
		Destroy(readyRibbonObject, 3f);
		readyRibbonObject = null;
	}
}
