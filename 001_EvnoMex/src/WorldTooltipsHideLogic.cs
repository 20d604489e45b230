/*
 * Sets the static shouldShow flag each frame to say whether world tooltips may show. The flag is
 * true only when both the context menu manager and the world map controls were found, no context
 * menu object is current, the camera is not moving and no window shown since Start is still
 * active.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldTooltipsHideLogic : MonoBehaviour {
    
    private ContextMenuManager contextManager;
    private WorldmapControls worldmapControls;
    private List<GameObject> openWindows = new List<GameObject>();
    public static bool shouldShow = true;

    void Awake() {
        // The static flag outlives this object, so each new instance resets it to true.
        shouldShow = true;
    }

    void Start() {
        contextManager = FindObjectOfType<ContextMenuManager>();
        worldmapControls = FindObjectOfType<WorldmapControls>();
        WindowController.OnWindowShow += OnWindowShow;
    }

    void OnDestroy() {
        WindowController.OnWindowShow -= OnWindowShow;
        openWindows.Clear();
    }

    void OnWindowShow(WindowController window) {
        openWindows.Add(window.gameObject);
    }

    void Update() {
        if(openWindows.Count > 0) {
            // Windows are added from their show event and dropped here once they are destroyed or
            // inactive.
            openWindows.RemoveAll(windowObj => windowObj == null || !windowObj.activeInHierarchy);
        }
        shouldShow = contextManager != null
            && contextManager.GetCurrentGameObject() == null
            && worldmapControls != null
            && worldmapControls.getCameraState() == WorldmapControls.CameraMovementState.NONE
            && !(openWindows.Count > 0);
    }
}
