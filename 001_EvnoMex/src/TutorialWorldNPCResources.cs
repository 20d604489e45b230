using UnityEngine;

// A MonoBehaviour script for an object that automatically loads the shared resources
// for the tutorial world. Use TutorialWorldNPCResources.Load().
public class TutorialWorldNPCResources : MonoBehaviour {
	
	public GameObject npcIrisPrefab;
	public GameObject npcLouPrefab;
	public GameObject npcRosePrefab;
	
	// Loads the TutorialWorldNPCResources singleton and returns it.
	public static TutorialWorldNPCResources Load() {
		// Needs a prefab with this exact name under a Resources folder, carrying this component,
		// or the call throws.
		return (Resources.Load("TutorialWorldNPCResources_P") as GameObject).
			GetComponent<TutorialWorldNPCResources>();
	}
}
