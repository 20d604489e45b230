/*
 * Keeps a lab-complete tooltip facing the camera and removes it once its lab is gone or no longer
 * reports finished work. OpenCameraModal needs SetDialogModalManager and SetLabState to have been
 * called first.
 */
using UnityEngine;

public class LabWorkCompleteTooltip : MonoBehaviour
{
    private Lab lab;
    private IDialogModalManager dialogModalManager;

    public void SetLabState(LabState labState) {

        lab = labState.Lab;
    }
	
    public void SetDialogModalManager(IDialogModalManager manager) {

        this.dialogModalManager = manager;
    }


    void Update() {

        if (lab == null || !lab.IsLabWorkComplete()) {
            Destroy(gameObject);
            return;
        }
    }

    void LateUpdate() {
        
        if (Camera.main != null) {
            transform.rotation = Quaternion.LookRotation(Camera.main.transform.forward);
        }
    }
    
    public void OpenCameraModal() {
        dialogModalManager.ShowLabMenu(lab, null);
    }
    
}
