/*
 * Drives an island's barren or unlocked look on the world map. Start resolves the Island by
 * IslandUid, applies its saved state, and subscribes to the static OnIslandUnlocked event. While
 * locked, the island keeps its collider on, shows a barren tooltip and a ruin marker, and hides
 * its decorations. When its unlock event arrives, it animates the BarrenLook children, sinks the
 * ruin, and spawns a splash. The event is unsubscribed both on unlock and on destroy.
 */
using PBConfig;
using PBGame;
using UnityEngine;
using System.Collections;

public class IslandState : MonoBehaviour
{
    public string IslandUid;
    public GameObject hiddenDecos;
    public GameObject[] hiddenGameObjects;
    public Transform barrenTooltipAnchor ;

    private Island island;
    /// <summary>
    /// Non-null only while the island is barren and has an anchor; Touch and GetBarrenTooltip read
    /// it.
    /// </summary>
    private BarrenIslandTooltip barrenTooltip = null;
    /// <summary>
    /// Ruin marker spawned with the tooltip; it also decides whether the unlock animation uses an
    /// emerge height.
    /// </summary>
    private GameObject barrenRuin = null;

    private void Start() 
    {
        GeneralManager gm = Singleton<GeneralManager>.Instance;
        island = gm.IslandManager.GetIsland(IslandUid);
        LoadFromSavedGame();
        IslandManager.OnIslandUnlocked += OnIslandUnlocked;
    }

    /* Controls the look of the island based on the savedGame state */
    private void LoadFromSavedGame() 
    {
        //enable collider if the island is not unlocked yet.
        bool barren = !island.IsUnlocked();
        
        // The collider is on only while barren, so locked islands take touches and unlocked ones
        // let them pass to what is on top.
        Collider collider = GetComponent<Collider>();
        if (collider != null)
        {
            collider.enabled = barren;
        }

        // No animation on load; saved state is applied instantly.
        UpdateBarrenLook(barren, false);

        //Enable this island after loaded from the savedGame
        hiddenDecos.SetActive(!barren);

        //If it has hiddenGameObjects, need to loop through them and turn them off
        if (hiddenGameObjects != null) {
            foreach (GameObject hiddenObject in hiddenGameObjects) {
                // Extra objects follow the same rule as hiddenDecos: shown only once the island is
                // unlocked.
                hiddenObject.SetActive(!barren);
            }
        }
    }

    public void Touch()
    {
        if (barrenTooltip != null) 
        {
            barrenTooltip.Touch();
        }
    }

    //handler for OnIslandUnlocked event
    private void OnIslandUnlocked(IslandConfig islandConfig) 
    {
        //check if this islandState is updated
        if (IslandUid.Equals(islandConfig.Uid)) 
        {
            Collider collider = GetComponent<Collider>();
            if (collider != null)
            {
                collider.enabled = false;
            }
            // An island unlocks only once, so the handler is removed at once; otherwise the static
            // event would keep a reference to this object.
            IslandManager.OnIslandUnlocked -= OnIslandUnlocked; //Prevent memory leak
            UpdateBarrenLook(false, true);
        }
    }

    private void OnDestroy() 
    {
        // Also removed here for islands destroyed while still locked.
        IslandManager.OnIslandUnlocked -= OnIslandUnlocked; //Prevent memory leak
    }

    private void UpdateBarrenLook(bool barren, bool animate = false) 
    {
        float emergeHeight = 0.0f;

        if (barren) 
        {
            ShowBarrenTooltip();
        }
        else 
        {
            // The emerge height is read before HideBarrenTooltip, because the animated hide sets
            // barrenRuin to null.
            if (barrenRuin != null) 
            {
                emergeHeight = 0.5f;
            }

            HideBarrenTooltip(animate);
        }

        //query barren look components in this island and all child islands and update their look.
        BarrenLook[] all = GetComponentsInChildren<BarrenLook>();
        foreach (BarrenLook look in all) 
        {
            // Only an animated unlock uses the transition; every other case sets the barren state
            // directly.
            if (animate && !barren)
            {
                look.AnimateTransition(hiddenDecos, hiddenGameObjects, emergeHeight);
            }
            else 
            {
                look.SetBarren(barren);
            }
        }
    }

    private void ShowBarrenTooltip() 
    {
        // The tooltip and ruin are created once; later calls while barren do nothing, and nothing
        // is created without an anchor.
        if (barrenTooltipAnchor != null && barrenTooltip == null) 
        {
            barrenTooltip = BarrenIslandTooltip.Create(island);
            barrenTooltip.transform.SetParent(barrenTooltipAnchor, false);

            barrenRuin = Instantiate(Resources.Load<GameObject>("Generic_Ruin_Tooltip_P")) as GameObject;
            barrenRuin.transform.SetParent(barrenTooltipAnchor, false);

            //make sure the barrenRuin level is on-par with navmeshlayer.
            NavMeshHit hit;
            // Finds the nearest point on the Worldmap_Paths area within 1000 units; the shift
            // builds that area's bit mask. The ruin is then set half a unit below that height.
            if (NavMesh.SamplePosition(barrenRuin.transform.position, out hit, 1000f, 1 << NavMesh.GetNavMeshLayerFromName("Worldmap_Paths")))
            {
                barrenRuin.transform.position = new Vector3(barrenRuin.transform.position.x, 
                    hit.position.y - 0.5f, 
                    barrenRuin.transform.position.z);
            }
        }
    }

    private void HideBarrenTooltip(bool animate) 
    {
        if (barrenTooltip != null) 
        {
            Destroy(barrenTooltip.gameObject);
            barrenTooltip = null;
        }

        if (barrenRuin != null) 
        {
            if (!animate)
            {
                Destroy(barrenRuin);
                barrenRuin = null;
            }
            else 
            {
                StartCoroutine(AnimatedDestroyBarrenRuin());
            }
        }
    }

    private IEnumerator AnimatedDestroyBarrenRuin()
    {
        // The field is cleared at once so later hides do not try to destroy the same ruin again.
        GameObject ruins = barrenRuin;
        barrenRuin = null;
        Destroy(ruins, 2f);
        // Unity's overloaded equality makes the destroyed object compare as null, so the ruin
        // sinks 10 units per second for about 2 seconds, roughly 20 units.
        while (ruins != null) // time-based lerp in update before sliding into the island
        {
            ruins.transform.position -= new Vector3(0, 10f * Time.deltaTime, 0);
            yield return null;
        }

        // After the ruin is gone, a splash spawns half a unit above the island's emerge height and
        // is removed after the emerge time.
        float up = transform.position.y + IslandEmerge.RUIN_EMERGE_HEIGHT;
        Vector3 emergePos = new Vector3(transform.position.x, up + 0.5f, transform.position.z);
        GameObject splash = Instantiate(Resources.Load<GameObject>("Generic_EmergeSplash_P"), 
            emergePos, Quaternion.identity) as GameObject;
        Destroy(splash, IslandEmerge.EMERGE_TIME);
    }

    public BarrenIslandTooltip GetBarrenTooltip() 
    {
        return barrenTooltip;
    }
}
