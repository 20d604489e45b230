/*
 * Runs a timed iris wipe: Animate records the start size, end size and duration and draws the
 * first frame at once, then Update adds elapsed time each frame and feeds the interpolated size to
 * SetIrisSize. Once time passes the duration, the wipe stops, may deactivate this object and runs
 * its callback. Awake begins a five-second opening wipe straight away.
 */
using UnityEngine;
using System.Collections;

public class IrisWipeV2Controller : MonoBehaviour {

	public Material irisMaterial;
	public GameObject iris;
	public GameObject blackbg;

	private float animIrisStart;
	private float animIrisEnd;
	private float animDuration;
	private float animTime;
	private bool animDeactivateWhenFinished;
	private System.Action animCallback;

	public float defaultAnimDuration = 1;

	bool isAnimating = false;

	public void Animate(float irisStart, float irisEnd, float duration, bool deactivateWhenFinished = false, System.Action callback = null) {
		animIrisStart = irisStart;
		animIrisEnd = irisEnd;
		animDuration = duration;
		animTime = 0;
		animDeactivateWhenFinished = deactivateWhenFinished;
		animCallback = callback;

		isAnimating = true;
		gameObject.SetActive(true);

		// do first update in case of single-frame animations
		SetIrisSize(animIrisStart);
	}

	public void DoIntro(System.Action callback = null) {
		Animate(0, 1, defaultAnimDuration, true, callback);
	}

	public void DoIntroNextFrame(System.Action callback = null)
	{

		SetIrisSize(0);
		// Clearing the flag freezes any wipe in progress, so the fully closed state shows for one
		// frame before the coroutine restarts the intro.
		isAnimating = false;

		gameObject.SetActive(true);

		StartCoroutine(DoIntroNextFrameCoroutine(callback));
	}

	public IEnumerator DoIntroNextFrameCoroutine(System.Action callback = null)
	{

		yield return null;

		Animate(0, 1, defaultAnimDuration, true, callback);
	}


	public void DoOutro(System.Action callback = null) {
		Animate(1, 0, defaultAnimDuration, false, callback);
	}

	public void SetIrisSize(float irisSize) {

		if (irisSize >= 1) {
			// set to circle of equal to screen size, don't render blackbg
			blackbg.SetActive(false);
			iris.SetActive(false);
		} else if (irisSize <= 0) {
			// no iris, render blackbg only
			blackbg.SetActive(true);
			iris.SetActive(false);
		} else {
			// any interpolation in between? we need iris shader
			blackbg.SetActive(false);
			iris.SetActive(true);

			float borderSize = irisMaterial.GetFloat("_BorderSize");
			// Scales size by the border width plus the screen diagonal divided by its width; at
			// 1920x1080 that ratio is about 1.147, so with a border of 0.1 and size 0.5 the shader
			// gets about 0.62.
			float borderSizeAdjusted = irisSize * (borderSize + (new Vector2(Screen.width, Screen.height).magnitude / Screen.width));

			irisMaterial.SetFloat("_AspectRatio", (float)Screen.height/Screen.width);
			irisMaterial.SetFloat("_IrisSize", borderSizeAdjusted);
		}

	}

	void Awake () {
		isAnimating = false;
		SetIrisSize(1);
		Animate(0, 1, 5, true);
	}

	void Update () {

		if (isAnimating) {

			animTime += Time.deltaTime;
			// Lerp clamps the ratio to 0..1, so an overshooting last frame lands exactly on the
			// end size.
			SetIrisSize(Mathf.Lerp(animIrisStart, animIrisEnd, animTime/animDuration));

			if (animTime > animDuration) {
				isAnimating = false;

				if (animDeactivateWhenFinished)
					this.gameObject.SetActive(false);

				if (animCallback != null) {
					// Cleared before the call so it fires only once per Animate.
					System.Action callback = animCallback;
					animCallback = null;
					callback();
				}

			}
		}
	}

}
