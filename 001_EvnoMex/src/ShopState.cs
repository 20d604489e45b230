/// <summary>
/// Ties the Shop model to its scene object: CreateBuilding constructs it from inherited fields and
/// managers, and the overrides give its context-menu prefab name and NPC id.
/// </summary>
public class ShopState : BuildingState
{
	private const string CONTEXT_MENU_PREFAB = "Shop_Context_P";

	protected override Building CreateBuilding()
	{
		return new Shop(config, museum, player, base.gameObject.name, uniqueId, this, playerManager, Singleton<GeneralManager>.Instance.LockManager, buildingManager, Singleton<GeneralManager>.Instance.LocalNotificationManager, localizationManager);
	}

	protected override string GetContextMenuPrefab()
	{
		return CONTEXT_MENU_PREFAB;
	}

	protected override void ShowContextMenu()
	{
	}

	public override string GetNPCId()
	{
		return NPCManager.LOU_ID;
	}
}
