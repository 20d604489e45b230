/*
 * A tooltip that turns each frame to face the same way as the main camera. When opened, it tells
 * the exhibit state to clear the gallery news tooltip and shows the album collection for the
 * building's Uid. Both setters must be called before OpenAlbumModal.
 */
using UnityEngine;

public class GalleryNewsTooltip : MonoBehaviour {
    private ExhibitState exhibitState;
    private IDialogModalManager dialogModalManager;

    public void SetExhibitState(ExhibitState exhibitState) {
        this.exhibitState = exhibitState;
    }

    public void SetDialogModalManager(IDialogModalManager manager) {
        this.dialogModalManager = manager;
    }

    void Update () {
	}

	void LateUpdate () {
        if(Camera.main != null) {
            transform.rotation = Quaternion.LookRotation(Camera.main.transform.forward);
        }
	}

    public void OpenAlbumModal() {
        exhibitState.ClearGalleryNewsTooltip();
        dialogModalManager.ShowAlbumCollection (exhibitState.BuildingConfig.Uid, null, 0);
    }
}
