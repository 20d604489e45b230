/*
 * Uses the same activate/deactivate edge detection as AnimationProxy, but fires the Animator's
 * "Active" or "Deactive" trigger instead of toggling the GameObject. The Animator is fetched once
 * in Awake and must be on the same object.
 */
using UnityEngine;

public class AnimatorStateSwitcher : MonoBehaviour
{
	public bool activate;
	public bool deactivate;
	private bool previousActive;
	private Animator animator;
	
	void Awake()
	{
		previousActive = gameObject.activeSelf;
		animator = gameObject.GetComponent<Animator>();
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

			animator.SetTrigger("Active");
        }
        else if (previousActive != !deactivate && deactivate)
        {
			animator.SetTrigger("Deactive");
			activate = previousActive = false;
        }
	}
}
