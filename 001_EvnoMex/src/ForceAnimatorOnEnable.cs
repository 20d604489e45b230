/*
 * On enable, steps any attached Animator by zero time, applying its current state.
 */
using UnityEngine;

public class ForceAnimatorOnEnable : MonoBehaviour {
	void Start () {
	}

	void OnEnable() {
		Animator anim = gameObject.GetComponent<Animator>();
		if(anim != null) {
			anim.Update(0);
		}
	}
}
