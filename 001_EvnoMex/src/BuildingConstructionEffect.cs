/*
 * Shows and hides one construction effect under anchor. Show creates it and deactivates
 * hideObject, and Hide destroys it and reactivates hideObject, so the two calls swap one for the
 * other.
 */
using UnityEngine;

public class BuildingConstructionEffect : MonoBehaviour
{
    public Transform anchor;
    public float dustParticleScale = 1f;
    public ConstructionEffectController.ScaffoldingType scaffoldingType = ConstructionEffectController.ScaffoldingType.Building;
    public GameObject dustParticleSource;
    public GameObject hideObject;

    /// <summary>
    /// Null while nothing is showing, so repeated Show or Hide calls do nothing.
    /// </summary>
    private ConstructionEffectController effectInstance;

    private void Awake()
    {
    }

    public void Show()
    {
        if (null == effectInstance)
        {
            effectInstance = ConstructionEffectController.Create(anchor, dustParticleSource, dustParticleScale, scaffoldingType);
            if (null != hideObject) hideObject.SetActive(false);
        }
    }

    public void Hide()
    {
        if (null != effectInstance)
        {
            UnityEngine.Object.Destroy(effectInstance.gameObject);
            effectInstance = null;
            if (null != hideObject) hideObject.SetActive(true);
        }
    }
}
