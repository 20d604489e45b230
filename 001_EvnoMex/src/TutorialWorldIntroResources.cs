using UnityEngine;

// A MonoBehaviour script for an object that automatically loads the shared resources
// for the tutorial world. Use TutorialWorldIntroResources.Load().
public class TutorialWorldIntroResources : MonoBehaviour {
	
	public GameObject introPrefab;
	public GameObject introBalloonPrefab;
	
	// Loads the TutorialWorldIntroResources singleton and returns it.
	public static TutorialWorldIntroResources Load() {
		// Needs a prefab named exactly this under a Resources folder with this component on it;
		// otherwise the call throws rather than returning null.
		return (Resources.Load("TutorialWorldIntroResources_P") as GameObject).
			GetComponent<TutorialWorldIntroResources>();
	}
}
