/*
 * On Start, switches the scene's WorldmapControls to island view at the anchor object's position;
 * IslandUid and tooltipAnchor are not read here.
 */
using UnityEngine;

public class IslandViewTrigger : MonoBehaviour
{
	public string IslandUid;
	public GameObject anchor;
	public GameObject tooltipAnchor;
	
	private WorldmapControls cameraControls;
	
	void Awake()
	{
        cameraControls = (WorldmapControls) FindObjectOfType(typeof(WorldmapControls));
    }

    void Start()
    {
        Touch();   
    }
	
	private void Touch()
	{
		cameraControls.ChangeToIslandView(anchor.transform.position);
	}
}
