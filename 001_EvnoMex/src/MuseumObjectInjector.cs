/*
 * Gathers shared services and hands them to every MonoBehaviour under this GameObject. The
 * services are the player, its museum, the config, and the time, context-menu, dialog, building,
 * achievement, objectives, social, notification and lock managers, mostly taken from the
 * GeneralManager singleton. A component receives a service only if it implements the matching
 * I...Required interface, and it gets it through that interface's setter. Components implementing
 * IDialogRequired are registered with this GameObject's DialogEngine instead. Injection runs in
 * Awake, so subclasses that call base.Awake first, as MuseumInitializer does, can use the
 * protected manager fields afterwards.
 */
using UnityEngine;

public class MuseumObjectInjector : MonoBehaviour 
{
    protected ITimeManager timeManager;
    protected IContextMenuManager contextManager;
    protected IDialogModalManager dialogManager;
    protected IBuildingManager buildingManager;
    protected AchievementManager achievementManager;
    protected PlayerObjectivesManager playerObjectivesManager;
    protected ISocialManager socialManager;
    protected ILockManager lockManager;

    protected virtual void Awake()
    {
        InjectObjects();
    }


    /// <summary>
    /// Every service is resolved before the loop, so each component sees the same instances
    /// whatever its position in the hierarchy.
    /// </summary>
    protected void InjectObjects() {
        var player = Singleton<GeneralManager>.Instance.Player;
        var config = ConfigProvider.GetConfig();
        var museum = player.Museum;
        var playerManager = Singleton<GeneralManager>.Instance.GetComponent<PlayerManager>();
        var dialogEngine = gameObject.GetComponent<DialogEngine>();
        var RPCService = Singleton<GeneralManager>.Instance.GetComponent<RPCService>();

        // Passing true includes components on inactive children, and the result also contains this
        // GameObject's own components.
        var children = gameObject.GetComponentsInChildren<MonoBehaviour>(true);
        timeManager = Singleton<GeneralManager>.Instance.GetComponent<TimeManager>();
        // The scene-wide search returns the first ContextMenuManager found. The cast below
        // requires it to implement IDialogModalManagerRequired.
        contextManager = FindObjectOfType<ContextMenuManager>();
        dialogManager = gameObject.GetComponentInChildren<DialogModalManager>();

        // The context menu manager may live outside this hierarchy, so the loop might never reach
        // it. It is given the dialog manager explicitly here.
        IDialogModalManagerRequired dialogModalManagerRequiredCM = (IDialogModalManagerRequired)contextManager;
        dialogModalManagerRequiredCM.SetDialogModalManager(dialogManager);


        // Precondition: this GameObject must carry a component implementing
        // IDialogModalManagerRequired, because the result is used without a null check.
        IDialogModalManagerRequired dialogModalManagerRequired = (IDialogModalManagerRequired)gameObject.GetComponent(typeof(IDialogModalManagerRequired));
        dialogModalManagerRequired.SetDialogModalManager(dialogManager);

        buildingManager = Singleton<GeneralManager>.Instance.BuildingManager;

        achievementManager = Singleton<GeneralManager>.Instance.AchievementManager;

        playerObjectivesManager = Singleton<GeneralManager>.Instance.PlayerObjectivesManager;

        socialManager = Singleton<GeneralManager>.Instance.SocialManager;

        var localNofiticationManager = Singleton<GeneralManager>.Instance.LocalNotificationManager;

        lockManager = Singleton<GeneralManager>.Instance.LockManager;

        // The checks are independent ifs, not else-ifs, so a component implementing several
        // interfaces receives every matching service.
        foreach (var r in children) 
        {
            if (r is ITimeManagerRequired)
            {
                ((ITimeManagerRequired)r).SetTimeManager(timeManager);
            }
            if (r is IConfigRequired)
            {
                ((IConfigRequired)r).SetConfig(config);
            }
            if (r is IMuseumRequired) {
                ((IMuseumRequired)r).SetMuseum(museum);
            }
            if (r is IPlayerRequired) {
                ((IPlayerRequired)r).SetPlayer(player);
            }
            if (r is IPlayerManagerRequired) {
                ((IPlayerManagerRequired)r).SetPlayerManager(playerManager);
            }
            // Unlike the other checks, this registers the component with the dialog engine rather
            // than pushing a value into it. The engine is taken from this GameObject and must
            // exist once any child implements IDialogRequired.
            if (r is IDialogRequired)
            {
                dialogEngine.AddBuilding((IDialogRequired)r);
            }

            if (r is IRPCServiceRequired)
            {
                ((IRPCServiceRequired)r).SetRPCService(RPCService);
            }

            if (r is IContextMenuManagerRequired)
            {
                ((IContextMenuManagerRequired)r).SetContextMenuManager(contextManager);
            }

            if (r is IDialogModalManagerRequired)
            {
                ((IDialogModalManagerRequired)r).SetDialogModalManager(dialogManager);
            }

            if (r is IBuildingManagerRequired)
            {
                ((IBuildingManagerRequired)r).SetBuildingManager(buildingManager);
            }

            if (r is IAchievementManagerRequired)
            {
                ((IAchievementManagerRequired)r).SetAchievementManager(achievementManager);
            }

            if (r is IPlayerObjectivesManagerRequired)
            {
                ((IPlayerObjectivesManagerRequired)r).SetPlayerObjectivesManager(playerObjectivesManager);
            }

            if (r is ISocialManagerRequired)
            {
                ((ISocialManagerRequired)r).SetSocialManager(socialManager);
            }

            if (r is ILocalNotificationManagerRequired)
            {
                ((ILocalNotificationManagerRequired)r).SetLocalNotificationManager(localNofiticationManager);
            }

            if (r is ILockManagerRequired)
            {
                ((ILockManagerRequired)r).SetLockManager(lockManager);
            }
        }
    }
}
