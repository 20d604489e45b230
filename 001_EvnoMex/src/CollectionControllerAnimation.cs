/*
 * Registers this GameObject through WorldCameraDisableOnFullscreen.SetFullscreenMenu.
 */
using UnityEngine;

public class CollectionControllerAnimation : MonoBehaviour {
  public void OnScreenFullyBlocked() {
    WorldCameraDisableOnFullscreen.SetFullscreenMenu(this.gameObject);
  }
}
