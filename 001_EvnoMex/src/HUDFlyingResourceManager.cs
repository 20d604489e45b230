/*
 * Keeps a static reference to the HUD's flying-resource host and starts a flying-resource effect
 * from an origin toward the HUD element for a currency type. Create does nothing while no instance
 * exists.
 */
using UnityEngine;

public class HUDFlyingResourceManager : MonoBehaviour
{
    public Transform coinsTarget;
    public Transform gemsTarget;
    public Transform rollsTarget;
	public Transform resourcesTarget;

    public static HUDFlyingResourceManager instance;
	
	void Awake() {
		instance = this;
	}

	void OnDestroy() {
		// Only clears the static reference when it still points at this object, so a newer
		// instance is not wiped.
		if (instance == this) {
			instance = null;
		}
	}
	
    public static void Create(Transform origin, string currencyType) {
        if (instance != null) {
			Transform target = instance.resourcesTarget;
			
			// Unlisted currency types keep resourcesTarget, and both ticket types fly to
			// rollsTarget.
			switch (currencyType) {
				case "regular":
					target = instance.coinsTarget;
					break;
				
				case "premium":
					target = instance.gemsTarget;
					break;
                
				case "tickets":
					target = instance.rollsTarget;
					break;
                
                case "tickets_gen":
                    target = instance.rollsTarget;
                    break;
				
                case "social_keys":
					target = instance.resourcesTarget;
					break;
			}
			
            HUDFlyingResource.Create(instance.transform, origin, target.position, currencyType);
        }
    }
    
    public static bool IsAnimating() {
        // Any child under the host counts as an animation still in progress.
        return instance != null && instance.transform.childCount > 0;
    }
}
