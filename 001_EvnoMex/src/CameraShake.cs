/*
 * Shakes the object vertically about its local position for a set time whenever the component is
 * enabled. Awake disables the component, so a shake starts only when code sets TimeToShake and
 * then enables it.
 */
using System.Collections;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public float TimeToShake
	{
		set
		{
			this._timeToShake = value;
		}
	}

	private void Awake()
	{
		this.originPosition = base.transform.localPosition;
		base.enabled = false;
	}

	private void OnEnable()
	{
		// With setIterations(-1) the shake repeats until Wait pauses it.
		GoTweenConfig goTweenConfig = new GoTweenConfig().shake(new Vector3(0f, this.intensity, 0f), GoShakeType.Position, 1, true).setIterations(-1);
		this.tween = Go.to(base.transform, this.duration, goTweenConfig);
		base.StartCoroutine(this.Wait(this._timeToShake));
	}

	private IEnumerator Wait(float time)
	{
		yield return new WaitForSeconds(time);
		if (this.tween != null)
		{
			// Pausing stops the repeating shake, and restoring the origin leaves no offset behind.
			this.tween.pause();
			base.transform.localPosition = this.originPosition;
		}
		yield break;
	}

	private float intensity = 0.1f;

	private float duration = 0.1f;

	private AbstractGoTween tween;

	private Vector3 originPosition;

	private float _timeToShake;
}
