/*
 * Hides the world cameras while a registered fullscreen menu is active in the hierarchy, or
 * permanently once ForceStayDisabled is called. The cameras come back when the menu closes. The
 * static setters act on the latest instance and do nothing if none exists.
 */
using UnityEngine;

public class WorldCameraDisableOnFullscreen : MonoBehaviour
{
    private static WorldCameraDisableOnFullscreen instance;

    [SerializeField]
    private Camera camera1;
    [SerializeField]
    private Camera camera2;

    private GameObject fullscreenMenu;
    private int camera1CullingMask;

    private bool camerasEnabled;
    public bool forceDisabled = false;

    public static void SetFullscreenMenu(GameObject fullscreenMenu)
    {
        if (instance != null)
        {
            instance.fullscreenMenu = fullscreenMenu;
        }
    }

    public static void ForceStayDisabled()
    {
        if (instance != null)
        {
            instance.forceDisabled = true;
        }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // The culling mask is captured at Start, so it can be restored later, and the cameras are
        // assumed to be enabled initially.
        camera1CullingMask = camera1.cullingMask;
        camerasEnabled = true;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

	void LateUpdate ()
	{
        bool callbackWantsCamerasEnabled = false;
	    // A destroyed or inactive menu is cleared, so a menu shown again must be registered again.
	    if (fullscreenMenu == null || !fullscreenMenu.activeInHierarchy)
	    {
	        fullscreenMenu = null;
            callbackWantsCamerasEnabled = !forceDisabled;
	    }

        // Disable the cameras if they're currently enabled and something wants them disabled.
        // Enable the cameras if they're currently disabled and nothing wants them disabled.
        if (camerasEnabled != callbackWantsCamerasEnabled)
        {
            // camera1 stays enabled but renders nothing with a mask of 0, while camera2 is
            // switched off entirely.
            camera1.cullingMask = callbackWantsCamerasEnabled ? camera1CullingMask : 0;
            camera2.enabled = callbackWantsCamerasEnabled;
            camerasEnabled = callbackWantsCamerasEnabled;
        }
    }
}
