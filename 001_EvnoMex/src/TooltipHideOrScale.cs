/*
 * In each LateUpdate, shows target only while the WorldmapControls camera is in its Normal state
 * and reports this position as displayable. A visible tooltip is turned to the main camera's
 * rotation and, if allowed, enlarged with island zoom. SetWorldmapControls must have been called
 * before the first LateUpdate that finds a main camera.
 */
using UnityEngine;

public class TooltipHideOrScale : MonoBehaviour {

	public GameObject target;
	public float adjustThreshold = 0.29f;
	public float maxTooltipIncrease = 2.0f;
    public bool allowScaleAdjustment = true;
	
	private WorldmapControls cameraControllerComponent;
	
	void Awake()
	{
		
	}
	
	public void SetWorldmapControls(WorldmapControls cameraController)
	{
		cameraControllerComponent = cameraController;
	}
	
	void LateUpdate()
	{
		var cam = Camera.main;
		if (cam != null)
		{
			WorldCameraState state = cameraControllerComponent.getCameraState();
			bool isVisible = state == WorldCameraState.Normal && cameraControllerComponent.ShouldDisplayTooltip(transform.position);
			
			target.SetActive(isVisible);
			
			if (isVisible)
			{
				transform.rotation = cam.transform.rotation;
                
                if (allowScaleAdjustment)
                {
                    float percent = cameraControllerComponent.GetZoomIslandPercentage();
                    if (percent >= adjustThreshold)
                    {
                        // With threshold 0.29 and max 2, a zoom of 0.79 gives scale 1.5; Lerp
                        // clamps its factor to 1, so the scale never exceeds maxTooltipIncrease,
                        // and z stays 1.
                        float newScale = Mathf.Lerp(1.0f, maxTooltipIncrease, percent - adjustThreshold);
                        transform.localScale = new Vector3(newScale, newScale, 1);
                    }
                    else
                    {
                        transform.localScale = new Vector3(1, 1, 1);
                    }
                }
			}
		}
	}
}
