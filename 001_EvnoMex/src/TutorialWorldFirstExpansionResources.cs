using UnityEngine;

// A MonoBehaviour script for an object that automatically loads the shared resources
// for the tutorial world. Use TutorialWorldFirstExpansionResources.Load().
public class TutorialWorldFirstExpansionResources : MonoBehaviour {
	
	public GameObject boatPrefab;
	
	// Loads the TutorialWorldFirstExpansionResources singleton and returns it.
	public static TutorialWorldFirstExpansionResources Load() {
		// The prefab must sit under a Resources folder with this exact name and carry this
		// component, or the chained call throws instead of returning null.
		return (Resources.Load("TutorialWorldFirstExpansionResources_P") as GameObject).
			GetComponent<TutorialWorldFirstExpansionResources>();
	}
}
