using UnityEngine;

/// <summary>
/// This class is designed to override some of the behavior of the LevelSession
/// class so that it makes it easier to set up levels for testing purposes
/// </summary>
public class FakeLevelSession : LevelSession {
    public FakeLevelSession () {
    }
    
    /// <summary>
    /// These empty message methods are what Unity calls on this type, so no session setup runs from
    /// them.
    /// </summary>
    void Awake() {
        
    }
    
	void Start () {
    }
    
    void OnEnable () {
    }
}
