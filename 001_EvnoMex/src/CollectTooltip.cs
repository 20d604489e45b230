/*
 * Collect tooltip bound to a building through SetBuildingState, which subscribes Collect to the
 * building's touch event; the subscription is removed on destroy. LateUpdate shows the tooltip
 * only when tooltips are allowed and the world map accepts this position, turns it to face the
 * camera and enlarges it with island zoom. Collecting plays a tap effect, hides the tooltip and
 * delays the coin ticker until the world-space collect effect appears.
 */
using MinoVo;
using LoadableMapTypes = MWCommon.Map.WorldMap.LoadableMapTypes;
using UnityEngine;
using System.Collections;

public class CollectTooltip : MonoBehaviour
{
	public delegate void CollectDelegate();
	
	public GameObject tapEffectPrefab;
	public Transform tapEffectAnchor;

	public GameObject tooltipImage;

	private BuildingState buildingState;
	private BuildingCollect buildingCollect;
	
	public float adjustThreshold = 0.29f;
	public float maxTooltipIncrease = 2.0f;
	
	void Awake()
	{
		tooltipImage = transform.FindChild("CoinCollect_Image").gameObject;
	}
	
	public void SetBuildingState(BuildingState buildingState)
	{
		this.buildingState = buildingState;
		buildingCollect = buildingState.GetComponent<BuildingCollect>();
		
		buildingState.OnTouch += Collect;
	}
	
	void OnDestroy()
	{
		if (buildingState != null)
		{
			buildingState.OnTouch -= Collect;
		}
	}
	
	void LateUpdate()
	{
		Camera camera = Camera.main;
		
		if (camera != null)
		{
			bool shouldShow = WorldTooltipsHideLogic.shouldShow && WorldmapControls.instance.ShouldDisplayTooltip(transform.position);
			
			tooltipImage.SetActive(shouldShow);
			
			if (shouldShow)
			{
				transform.rotation = camera.transform.rotation;
				
				var zoomPercentage = WorldmapControls.instance.GetZoomIslandPercentage();
				if (zoomPercentage >= adjustThreshold)
				{
					// Scale grows with zoom beyond the threshold, e.g. zoom 0.79 with threshold
					// 0.29 gives Lerp(1, 2, 0.5) = 1.5; Lerp clamps at the maximum.
					var scale = Mathf.Lerp(1, maxTooltipIncrease, zoomPercentage - adjustThreshold);
					
					transform.localScale = new Vector3(scale, scale, 1);
				}
				else
				{
					// Set default size
					transform.localScale = new Vector3(1, 1, 1);
				}
			}
		}
	}
	
	public void Collect()
	{
		if (buildingCollect != null)
		{
			var val = buildingCollect.CollectNow();
			if (val > 0)
			{
				ExecuteCoinsEffect(val);
			}
		}
	}
	
	public void ExecuteCoinsEffect(long amount)
	{
		var worldPosition = tapEffectAnchor.position;
		
		var effectComponent = CoinTapEffectController.Create(tapEffectPrefab, worldPosition, transform.localScale.x);
		effectComponent.StartCoroutine(CoinsEffectRoutine(amount, worldPosition));

		// Hiding this object stops its LateUpdate. The coroutine runs on the effect component, so
		// it keeps going after the tooltip is hidden.
		gameObject.SetActive(false);
	}
	
	private IEnumerator CoinsEffectRoutine(long amount, Vector3 effectPosition)
	{
		// The ticker delay is longer than the 1.4 s wait before the effect spawns.
		MuseumHUDTickersController.DelayTicker("regular", amount, 2.90f);
		yield return new WaitForSeconds(1.4f);
		HUDCollectEffectManager.CreateWorldPos(effectPosition, "regular", amount);
	}
}
