/*
 * Builds a construction effect from the ConstructionEffect_P resource. Create instantiates it and
 * Init parents it, shows the scaffolding for the type, scales the particles and sets the object
 * they emit from. When no particle source is passed, the scaffolding's own source object is
 * detached to the scene root and used. Because the sources are detached, OnDestroy destroys both
 * scaffolding sources by hand.
 */
using ParticlePlayground;
using UnityEngine;

public class ConstructionEffectController : MonoBehaviour
{
    public enum ScaffoldingType
    {
        None,
        Building,
        Bridge
    }

    [SerializeField]
    private PlaygroundParticlesC particles;
    [SerializeField]
    private GameObject buildingScaffolding;
    [SerializeField]
    private GameObject bridgeScaffolding;
    [SerializeField]
    private GameObject buildingScaffoldingParticleSource;
    [SerializeField]
    private GameObject bridgeScaffoldingParticleSource;

    public static ConstructionEffectController Create(Transform parent, GameObject particleSource, float particleScale, ScaffoldingType scaffoldingType)
    {
        var instance = (GameObject.Instantiate(Resources.Load<GameObject>("ConstructionEffect_P")) as GameObject).GetComponent<ConstructionEffectController>();

        instance.Init(parent, particleSource, particleScale, scaffoldingType);

        return instance;
    }

    private void Init(Transform parent, GameObject particleSource, float particleScale, ScaffoldingType scaffoldingType)
    {
        // Passing false keeps the prefab's local position, rotation and scale relative to the new
        // parent.
        transform.SetParent(parent, false);

        buildingScaffolding.SetActive(scaffoldingType == ScaffoldingType.Building);
        bridgeScaffolding.SetActive(scaffoldingType == ScaffoldingType.Bridge);

        particles.scale = particleScale;
        // ScaffoldingType.None falls into the else branch here and uses the bridge source.
        if (null == particleSource)
        {
            if (ScaffoldingType.Building == scaffoldingType)
            {
                buildingScaffoldingParticleSource.transform.SetParent(null);
                particleSource = buildingScaffoldingParticleSource;
            }
            else
            {
                bridgeScaffoldingParticleSource.transform.SetParent(null);
                particleSource = bridgeScaffoldingParticleSource;
            }
        }
        particles.worldObject.gameObject = particleSource;
    }

    //scaffoldingParticleSource是用来发射颗粒的，必须独立出来
    private void OnDestroy()
    {
        if (null != buildingScaffoldingParticleSource)
        {
            GameObject.Destroy(buildingScaffoldingParticleSource);
        }
        if (null != bridgeScaffoldingParticleSource)
        {
            GameObject.Destroy(bridgeScaffoldingParticleSource);
        }
    }
}
