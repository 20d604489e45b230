/*
 * Explorer context menu: each button closes the menu, and visit and favorites then open a modal
 * for the explorer. SetBuildingState casts to ExplorerState, so a state of another type throws
 * InvalidCastException.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExplorerContextMenu : ContextMenuController
{
    public Button giftsButton;
    public Button visitButton;
    public Button favoritesButton;

    private ExplorerState explorer;

    public ExplorerContextMenu ()
    {
    }

    void Awake ()
    {

    }

    public override void SetBuildingState (BuildingState buildingState)
    {
        base.SetBuildingState (buildingState);

        explorer = (ExplorerState)buildingState;
    }

    public void OnGiftsButton ()
    {
        // Gifts only closes the menu.
        OnCloseButton ();
    }

    public void OnVisitButton ()
    {
        OnCloseButton ();
        dialogModalManager.ShowExplorerVisitModal (explorer);
    }

    public void OnFavoritesButton ()
    {
        OnCloseButton ();
        dialogModalManager.ShowExplorerFavoritesModal (explorer);
    }
}
