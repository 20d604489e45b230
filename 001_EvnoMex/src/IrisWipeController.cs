/*
 * Starts a wipe by firing the "doPlay" trigger on the attached Animator, and passes an end
 * notification on to any OnIrisWipeEnd subscribers.
 */
using UnityEngine;

public class IrisWipeController : MonoBehaviour {

	public delegate void IrisWipeEnd();
	public event IrisWipeEnd OnIrisWipeEnd;

	private Animator irisWipeAnimator;

	void Awake () {
		irisWipeAnimator = GetComponent<Animator>();
	}

	void Start () {
	
	}
	
	public void StartAnimation() {
		irisWipeAnimator.SetTrigger("doPlay");
	}

	public void OnIrisWipeAnimationEnd() {
		if (OnIrisWipeEnd != null)
			OnIrisWipeEnd();
	}

}
