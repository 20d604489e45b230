/*
 * Floats a UI Text upward from its local origin, fades it out late in its run, then deactivates or
 * destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatingText2D : MonoBehaviour {
	public float speed = 100f;

	public float totalTime = 2f;
	[Range(0f,1f)] public float fadingStart = 0.7f;

	public Vector3 startPos;
	private Vector3 endPos;

	private float	timePassed;

	public bool destroyOnEnd = false;

	void OnEnable()
	{
		this.gameObject.transform.localPosition = new Vector3 (0, 0);
		Text t = this.GetComponent<Text> ();
		Color c = t.color;
		c.a = 1f;
		t.color = c;

		timePassed = 0f;
		startPos = this.gameObject.transform.localPosition;
		// With the defaults, the text rises 100 * 2 = 200 units.
		endPos = startPos + new Vector3 (0f, speed * totalTime);
	}

	void Update () {
		timePassed += Time.deltaTime;
		float posPercent = timePassed / totalTime;
		this.gameObject.transform.localPosition = Vector3.Lerp (startPos, endPos, posPercent);
		if (posPercent >= fadingStart) {
			Text t = this.GetComponent<Text> ();
			Color c = t.color;
			// Maps progress from fadingStart to 1 onto alpha 1 to 0; with fadingStart 0.7,
			// progress 0.85 gives alpha 0.5.
			c.a = Mathf.Lerp (1f, 0f, (posPercent - fadingStart) / (1f - fadingStart));
			t.color = c;
		}

		// Lerp clamps progress at 1, so the end position is reached once totalTime has elapsed.
		if (this.gameObject.transform.localPosition == endPos) {
			if (destroyOnEnd) {
				Destroy (this.gameObject);
			} else {
				this.gameObject.SetActive (false);
			}
		}

	}

}
