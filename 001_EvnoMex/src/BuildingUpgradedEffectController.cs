/*
 * Plays the building-upgraded effect. Spawn places a world particle prefab at the position and
 * destroys it after 15 seconds; the useStrongVersion flag picks the prefab. It then reuses or
 * loads one controller, which adds an animated fx child under fxContainer. That controller
 * destroys itself once fxContainer is empty, and OnDestroy clears the static instance so the next
 * Spawn loads a fresh one.
 */
using UnityEngine;

public class BuildingUpgradedEffectController : MonoBehaviour
{
    private static BuildingUpgradedEffectController instance;

    [SerializeField]
    private GameObject fxPrefab;
    [SerializeField]
    private Transform fxContainer;
    [SerializeField]
    private float fxDistance = 30;

    public static void Spawn(bool useStrongVersion, Vector3 position)
    {
        var topPart = useStrongVersion ? "BuildingUpgradedWorldEffect_Exhibit_P" : "BuildingUpgradedWorldEffect_Common_P";
        var sparticle = GameObject.Instantiate(Resources.Load<GameObject>(topPart)) as GameObject;
        sparticle.transform.position = position;
        Destroy(sparticle, 15);

        if (null == instance)
        {
            instance = (GameObject.Instantiate(Resources.Load<GameObject>("BuildingUpgradedEffect_P")) as GameObject).GetComponent<BuildingUpgradedEffectController>();
        }
        instance.StartEffect(useStrongVersion);
    }

    private void StartEffect(bool useStrongVersion)
    {
        var fxGo = GameObject.Instantiate(fxPrefab) as GameObject;
        fxGo.transform.SetParent(fxContainer, false);
        var fx = fxGo.GetComponentInChildren<BuildingUpgradedEffectSubController>();
        fx.Init(useStrongVersion);
    }

    private void Awake()
    {
        instance = this;
        // Places the container fxDistance units along local z, 30 by default.
        fxContainer.localPosition = new Vector3(0, 0, fxDistance);
    }

    private void OnDestroy()
    {
        if (this == instance)
            instance = null;
    }

    private void Update()
    {
        if (fxContainer.childCount <= 0)
        {
            Destroy(gameObject);
        }
    }
}
