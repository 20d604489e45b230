/*
 * Hands game services to every MonoBehaviour in a building's GameObject hierarchy, chosen by the
 * marker interfaces each component implements. On the first call, InjectDependencies reads the
 * long-lived services from the GeneralManager singleton into static fields, and every later call
 * reuses them. The NPC manager and the scene's dialog engine, context menu manager and dialog
 * modal manager are looked up again on every call. Reset clears the flag, so the next
 * InjectDependencies call fetches the cached services from GeneralManager again. The public
 * prefab-name strings are not read anywhere in this class.
 */
using System;
using UnityEngine;
using PBGame;

public static class BuildingsFactory
{
	/// <summary>
	/// Cached service references, filled only while init is false and shared by every later
	/// InjectDependencies call until Reset is called.
	/// </summary>
	private static IPlayer player;
	private static IConfig config;
	private static IMuseum museum;
	private static PlayerManager playerManager;
	private static IRPCService rpcService;
    private static ITimeManager timeManager;
    private static IBuildingManager buildingManager;
    private static AchievementManager achievementManager;
    private static PlayerObjectivesManager playerObjectivesManager;
    private static ILocalNotificationManager localNotificationManager;
    private static ILockManager lockManager;
    
    /// <summary>
    /// Guards the one-time fill of the static service fields; Reset sets it back to false.
    /// </summary>
    private static bool init = false;

	public static string HQ_PREFAB = "Building_Lobby_P";
	public static string LAB_PREFAB = "Building_Lab_P";
	public static string EXPLORER_PREFAB = "Building_Explorer_P";
    public static string BANK_PREFAB = "Building_Bank_P";
	public static string EXHIBIT_PREFAB = "Building_Exhibit_P";
    public static string BRIDGE_PREFAB = "Building_Bridge_P";
    public static string PARKING_PREFAB = "Building_Parking_P";
    public static string SHOP_PREFAB = "Building_Shop_P";
    public static string TICKETBOOTH_PREFAB = "Building_TicketBooth_P";
    public static string DECORATION_PREFAB = "Building_Decoration_P";

    public static void Reset()
    {
        init = false;
    }

    public static void InjectDependencies(GameObject gameObject)
    {
        // Passing true includes components on inactive children, so disabled parts of a building
        // are injected too; the root object's own components are in this array as well.
        var buildingComponents = gameObject.GetComponentsInChildren<MonoBehaviour>(true);

        // Runs only on the first call after startup or after Reset.
        if (!BuildingsFactory.init)
        {
            player = Singleton<GeneralManager>.Instance.Player;
            config = ConfigProvider.GetConfig();
            // The museum is read from the player, so player must be assigned on the line above
            // before this one runs.
            museum = player.Museum;
            playerManager = Singleton<GeneralManager>.Instance.GetComponent<PlayerManager>();
            rpcService = Singleton<GeneralManager>.Instance.GetComponent<RPCService>();
            timeManager = Singleton<GeneralManager>.Instance.GetComponent<TimeManager>();
            buildingManager = Singleton<GeneralManager>.Instance.BuildingManager;
            achievementManager = Singleton<GeneralManager>.Instance.AchievementManager;
            playerObjectivesManager = Singleton<GeneralManager>.Instance.PlayerObjectivesManager;
            localNotificationManager = Singleton<GeneralManager>.Instance.LocalNotificationManager;
            lockManager = Singleton<GeneralManager>.Instance.LockManager;
            BuildingsFactory.init = true;
        }
        // Unlike the cached services, this and the three FindObjectOfType lookups below happen on
        // every call, so they follow whatever objects are in the current scene.
        var npcManager = Singleton<GeneralManager>.Instance.NPCManager;

        var dialogEngine = UnityEngine.Object.FindObjectOfType<DialogEngine>();
        var modalManager = UnityEngine.Object.FindObjectOfType<ContextMenuManager>() as IContextMenuManager;
        var dialogModalManager = UnityEngine.Object.FindObjectOfType<DialogModalManager>() as IDialogModalManager;

        // Only the root object is checked here; the root's own components are also visited by the
        // loop below, so a root IDialogModalManagerRequired receives the same manager twice.
        var buildingDialogModalManagerRequired = gameObject.GetComponent(typeof(IDialogModalManagerRequired)) as IDialogModalManagerRequired;
        if (buildingDialogModalManagerRequired != null)
            buildingDialogModalManagerRequired.SetDialogModalManager(dialogModalManager);

        // Each interface is tested on its own, so a single component can receive several services
        // in one pass.
        foreach (var component in buildingComponents)
        {
            if (component is ITimeManagerRequired)
                (component as ITimeManagerRequired).SetTimeManager(timeManager);

            if (component is IConfigRequired)
                (component as IConfigRequired).SetConfig(BuildingsFactory.config);

            if (component is IMuseumRequired)
                (component as IMuseumRequired).SetMuseum(BuildingsFactory.museum);

            if (component is IPlayerRequired)
                (component as IPlayerRequired).SetPlayer(BuildingsFactory.player);

            if (component is IPlayerManagerRequired)
                (component as IPlayerManagerRequired).SetPlayerManager(BuildingsFactory.playerManager);

            // The same component is registered with the dialog engine and, cast to IBuildingState,
            // with the NPC manager; this needs a DialogEngine in the scene, since dialogEngine is
            // dereferenced directly.
            if (component is IDialogRequired)
            {
                dialogEngine.AddBuilding(component as IDialogRequired);
                npcManager.AddBuilding(component as IBuildingState);
            }


            if (component is IRPCServiceRequired)
                (component as IRPCServiceRequired).SetRPCService(BuildingsFactory.rpcService);

            // modalManager is the ContextMenuManager found on this call, not a cached one.
            if (component is IContextMenuManagerRequired)
                (component as IContextMenuManagerRequired).SetContextMenuManager(modalManager);

            if (component is IDialogModalManagerRequired)
                (component as IDialogModalManagerRequired).SetDialogModalManager(dialogModalManager);

            if (component is IBuildingManagerRequired)
                (component as IBuildingManagerRequired).SetBuildingManager(BuildingsFactory.buildingManager);

            if (component is IAchievementManagerRequired)
                (component as IAchievementManagerRequired).SetAchievementManager(BuildingsFactory.achievementManager);

            if (component is IPlayerObjectivesManagerRequired)
                (component as IPlayerObjectivesManagerRequired).SetPlayerObjectivesManager(BuildingsFactory.playerObjectivesManager);

            if (component is ILocalNotificationManagerRequired)
                (component as ILocalNotificationManagerRequired).SetLocalNotificationManager(BuildingsFactory.localNotificationManager);

            if (component is ILockManagerRequired) {
                (component as ILockManagerRequired).SetLockManager(BuildingsFactory.lockManager);
            }
        }
    }
}
