/*
 * Drives a badge animator: enabling it fires the slot or sell trigger, with the slot trigger
 * winning if both flags are set.
 */
using UnityEngine;

public class QuestionBadgeReveal : MonoBehaviour {

	public bool SlotShot = false;
	public bool SellShot = false;
	public bool ShowShotType = false;

	private Animator animator;

	private void Awake() {
		animator = GetComponent<Animator> ();
	}

	private void OnEnable() {
		if (SlotShot) {
			animator.SetTrigger ("SlotShot");
		} else if (SellShot) {
			animator.SetTrigger ("SellShot");
		}
	}

	private void Update() {
		if (ShowShotType) {
			animator.SetTrigger ("ShowShotType");
			// Clearing the flag makes each raise of ShowShotType fire the trigger only once.
			ShowShotType = false;
		}
	}
}
