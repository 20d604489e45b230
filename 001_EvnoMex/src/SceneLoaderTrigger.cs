using UnityEngine;

public class SceneLoaderTrigger : MonoBehaviour {
    public string Level;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Replaces the current scene with the scene named by Level.
    /// </summary>
    public void Touch() {
        Application.LoadLevel(Level);
    }
}
