using UnityEngine;

//This should like on a Animation Event and change states on the HUD objects via animation
public class SetActiveState : MonoBehaviour {
	public AnimationProxy target;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void TriggerActive()
	{
		// Meant to be called from an animation event so the animation switches the target on.
		target.activate = true;
	}
}
