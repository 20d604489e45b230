/*
 * Plays the Animator's "show" trigger on press, but only while the text is hidden in the
 * hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelHudBallLockedInfoController : MonoBehaviour {
	public Text text;

	public void OnPressed()	{
		if (text.gameObject.activeInHierarchy == false) {
			Animator animator = GetComponent<Animator>();
			if (animator != null) {
				animator.SetTrigger("show");
			}
		}
	}
}
