/*
 * Lab context menu whose build button closes the menu and opens the lab menu; SetBuildingState's
 * cast throws for a non-LabState state.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabContextMenu : ContextMenuController
{
    public Button buildButton;

    private LabState labState;

    public LabContextMenu ()
    {
    }

    void Awake ()
    {

    }

    public override void SetBuildingState (BuildingState buildingState)
    {
        base.SetBuildingState (buildingState);

        labState = (LabState)buildingState;
    }

    public void OnBuildButton ()
    {
        OnCloseButton ();
        dialogModalManager.ShowLabMenu (labState.Lab, null);
    }
}
