/*
 * Handles decoration buildings, which skip construction. The data object is forced to BUILT before
 * the shared setup, and the Building is a DecoBuilding of type DECORATION. Both StartConstruction
 * and ShowContextMenu do nothing, so no construction start event is raised and a tap that reaches
 * the context menu shows nothing.
 */
using PBConfig;
using PBGame;

/*
 * Use DecorationState class to handle normal Decoration state;
 */
public class DecorationState : BuildingState {

    private const string CONTEXT_MENU_PREFAB = "Bank_Context_P";

    #region Constructors
    public DecorationState() : base() {
    }
    #endregion

    protected override string GetContextMenuPrefab() {
        return CONTEXT_MENU_PREFAB;
    }

    #region BuildingState specifics

    #region Public Methods

    public override void SetBuildingDO(PBBuilding buildingDO) {
        buildingDO.State = PBBuilding.States.BUILT;
        base.SetBuildingDO(buildingDO);
    }

    #endregion
    #region Protected Methods

    protected override void ShowContextMenu () {
        
    }

    protected override Building CreateBuilding () {
        return new DecoBuilding (config, museum, player, gameObject.name, uniqueId, this, playerManager, Singleton<GeneralManager>.Instance.LockManager, buildingManager, Singleton<GeneralManager>.Instance.LocalNotificationManager, localizationManager, BuildingType.DECORATION);
    }

    public override void StartConstruction() {
        // This is it, we do nothing here.
    }

    #endregion

    #endregion
}
