/*
 * Base for world-map tutorial steps, with helpers that run on the Tutorial's coroutine host to
 * focus the camera, wait for taps on chosen buildings and gate input. WorldContext gathers the
 * scene's managers and a set of Dino island building states by id. Tap gating combines the
 * TouchScript object with the WorldmapControls tap interceptor: the lambdas installed here return
 * true only for the target building, while DisableTouches installs one that rejects every tap.
 * UnblockUserInput clears the interceptor to null and turns touch back on.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TutorialWorld
{
    /// <summary>
    /// Built with FindObjectOfType and GameObject.Find, so it must be created while the world map
    /// scene is loaded; the constructor dereferences dialogModalManager right away.
    /// </summary>
    public class WorldContext
    {
        public DialogModalManager dialogModalManager;
        public ContextMenuManager contextMenuManager;
        public WorldmapControls worldmapControls;
        public GameObject touchscript;
        public MuseumHUD museumHud;
        public CollectionController album;
        public CameraUpgradeController cameraUpgradeMenu;

        public IBuildingState wildsExhibitState;
        public IBuildingState wildsBridge;
        public IBuildingState wildsTicketBooth;
        public IBuildingState wildsDock;
        public IBuildingState mainLab;

        public WorldContext()
        {
            dialogModalManager = GameObject.FindObjectOfType<DialogModalManager>();
            contextMenuManager = GameObject.FindObjectOfType<ContextMenuManager>();
            worldmapControls = GameObject.FindObjectOfType<WorldmapControls>();
            museumHud = dialogModalManager.GetWorldHUDController();
            album = dialogModalManager.GetCollectionController();
            cameraUpgradeMenu = dialogModalManager.GetCameraUpgradeController();
            // The leading slash matches only a root-level object named TouchScript.
            touchscript = GameObject.Find("/TouchScript");

            IBuildingManager bm = GeneralManager.Instance.BuildingManager;
            wildsExhibitState = bm.GetBuildingState("DinoExhibit");
            wildsTicketBooth = bm.GetBuildingState("Dino_Booth_Ticket_2");
            wildsBridge = bm.GetBuildingState("Dino_Bridge_2");
            wildsDock = bm.GetBuildingState("Dino_Parking_Boat_2");
            mainLab = bm.GetBuildingState("Lab");
        }
    }

    protected Tutorial tut;

    protected TutorialWorld(Tutorial tutorial)
    {
        tut = tutorial;
    }

    protected Coroutine StartCoroutine(IEnumerator routine)
    {
        return tut.StartCoroutine(routine);
    }

    protected Coroutine CameraFocusBuilding(IBuildingState buildingState)
    {
        return CameraFocusPosition(buildingState.GetContextMenuPosition());
    }

    protected Coroutine CameraFocusPosition(Vector3 position)
    {
        return StartCoroutine(CameraFocusPositionCoroutine(position));
    }

    /// <summary>
    /// The focus callback sets cameraDone, and the coroutine polls it each frame, so it finishes
    /// only once that callback has run.
    /// </summary>
    private IEnumerator CameraFocusPositionCoroutine(Vector3 position)
    {
        bool cameraDone = false;
        NotificationCenter.TriggerOnCameraFocus(position, () => cameraDone = true, 35f);

        while (!cameraDone)
        {
            yield return null;
        }
    }

    protected Coroutine CameraMoveTo(WorldContext ctx, Vector3 position)
    {
        return StartCoroutine(CameraMoveToCoroutine(ctx, position));
    }

    /// <summary>
    /// Same polling pattern as the focus helper, waiting for MoveTo's callback after a 1-second
    /// move.
    /// </summary>
    private IEnumerator CameraMoveToCoroutine(WorldContext ctx, Vector3 position)
    {
        bool stop = false;
        ctx.worldmapControls.MoveTo(position, 1f, callback: () => stop = true);

        while (!stop)
        {
            yield return null;
        }
    }

    protected YieldInstruction WaitForTapOnBuilding(WorldContext ctx, IBuildingState building)
    {
        return StartCoroutine(WaitForTapOnBuildingCoroutine(ctx, building));
    }

    /// <summary>
    /// Shows a hand at the building's tutorial position and lets through only world taps whose
    /// object has this building as its parent BuildingState; every other tap returns false.
    /// </summary>
    private IEnumerator WaitForTapOnBuildingCoroutine(WorldContext ctx, IBuildingState building)
    {
        // Create the hand prefab to point at the button
        GameObject handTooltip = UnityEngine.Object.Instantiate(tut.handTooltipPrefab) as GameObject;
        handTooltip.transform.position = building.GetTutorialHandPosition();

        ctx.touchscript.SetActive(true);
        bool tapped = false;
        ctx.worldmapControls.SetWorldTapInterceptor(obj =>
        {
            bool success = obj.GetComponentInParent<BuildingState>() == building;
            if (success)
            {
                tapped = true;
            }
            return success;
        });

        Button button = null;

        //Only try to attach a button press if the tooltip is in complete mode after 
        //the building was tapped
        UnityEngine.Events.UnityAction clickCallback = () => tapped = true;
        // If the building's tooltip is already in Complete mode, pressing its button also counts
        // as the tap.
        if (building.HasTooltip() && building.CurrenTooltipType == TooltipType.Complete) {
            var tooltipInstance = building.GetCurrentTooltip ();
            button = tooltipInstance.GetComponentInChildren<Button> ();
            if (button != null) {
                button.onClick.AddListener (clickCallback);
            }
        }
        // Also ends if a building under construction finishes without a tap; a finished one waits
        // for its tap.
        bool finished = building.IsFinished();
        while (!tapped && (finished || !building.IsFinished()))
        {
            yield return null;
        }
        // Cleanup after either exit: reject all world taps, remove the button listener, turn touch
        // off and remove the hand.
        ctx.worldmapControls.SetWorldTapInterceptor(_ => false);
        if (button != null) {
            button.onClick.RemoveListener (clickCallback);
        }
            ctx.touchscript.SetActive(false);
        UnityEngine.Object.Destroy(handTooltip);
    }

    protected void AddShimmerToContextButton(GameObject button)
    {
        GameObject go = UnityEngine.Object.Instantiate(tut.contextShimmerPrefab) as GameObject;
        go.transform.SetParent(button.transform, false);
    }

    /// <summary>
    /// After the tap and with waitForCompletion, only this building stays tappable until it reports
    /// finished, then all touches are off; either way a 2-second pause follows.
    /// </summary>
    protected IEnumerator BuildBuildingCoroutine(WorldContext ctx, IBuildingState building, bool waitForCompletion = true)
    {
        yield return WaitForTapOnBuilding(ctx, building);

        if (waitForCompletion)
        {
            AllowTouchOnBuilding(ctx, building);
            while (!building.IsFinished())
            {
                yield return null;
            }

            DisableTouches(ctx);
        }

        yield return new WaitForSeconds(2);
    }

    protected void AllowTouchOnBuilding(WorldContext ctx, IBuildingState building)
    {
        ctx.touchscript.SetActive(true);
        ctx.worldmapControls.SetWorldTapInterceptor(obj =>
        {
            return obj.GetComponentInParent<BuildingState>() == building;
        });
    }

    protected void DisableTouches(WorldContext ctx)
    {
        ctx.worldmapControls.SetWorldTapInterceptor(_ => false);
        ctx.touchscript.SetActive(false);
    }

    protected void BlockUserInput(WorldContext ctx)
    {
        // Puts the HUD in tutorial mode and rejects all world taps; UnblockUserInput undoes both.
        ctx.museumHud.SetTutorialMode(true);
        DisableTouches(ctx);
    }

    protected void UnblockUserInput(WorldContext ctx)
    {
        ctx.museumHud.SetTutorialMode(false);
        ctx.worldmapControls.SetWorldTapInterceptor(null);
        ctx.touchscript.SetActive(true);
    }
}
