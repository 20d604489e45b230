/*
 * Turns the activate and deactivate flags into SetActive calls on this GameObject each time Tick
 * runs; previousActive holds the last applied state, so each request fires only once.
 */
using UnityEngine;

public class AnimationProxy : MonoBehaviour
{
	public bool activate;
	public bool deactivate;
	private bool previousActive;
	
	void Awake()
	{
		previousActive = gameObject.activeSelf;
	}
	
	void Start()
	{
	}
	
	public void Tick()
	{
        if (previousActive != activate && activate)
        {
			previousActive = activate;
			deactivate = false;

			gameObject.SetActive(activate);
        }
        else if (previousActive != !deactivate && deactivate)
        {
			gameObject.SetActive(false);
			activate = previousActive = false;
        }
	}
}
