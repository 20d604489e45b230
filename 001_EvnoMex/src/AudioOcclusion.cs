/*
 * Fades an AudioSource's volume and low-pass cutoff between their starting values and damped
 * values, depending on whether a physics linecast from the source to the scene's AudioListener
 * hits OcclusionLayer. Update picks the target while the listener is within the source's max
 * distance. A single AudioLerp coroutine moves toward that target, reading the shared
 * toVolume/toCutoffFreq fields each frame, so a target changed mid-fade is followed.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(AudioLowPassFilter))]
public class AudioOcclusion : MonoBehaviour
{
	public bool DrawDebugLine;

	private Transform audioListener;

	private AudioSource audioSource;

	private AudioLowPassFilter lowPassFilter;

	public LayerMask OcclusionLayer = 1;

	[Header("Occlusion Control")]
	public float FadeDuration = 0.1f;

	[Range(0f, 1f)]
	public float DampVolume = 0.1f;

	[Range(0f, 5000f)]
	public float lpfCutoff = 500f;

	private float startVolume;

	private float startCutoffFreq;

	private float toVolume;

	private float toCutoffFreq;

	/// <summary>
	/// Squared max distance, compared against sqrMagnitude so no square root is needed; a
	/// maxDistance of 20 gives 400.
	/// </summary>
	private float distanceThreshold;

	private bool isLerping;

	private void Awake()
	{
		audioListener = Object.FindObjectOfType<AudioListener>().transform;
		audioSource = GetComponent<AudioSource>();
		lowPassFilter = GetComponent<AudioLowPassFilter>();
		startVolume = audioSource.volume;
		startCutoffFreq = lowPassFilter.cutoffFrequency;
		distanceThreshold = audioSource.maxDistance * audioSource.maxDistance;
	}

	private void Update()
	{
		if ((audioListener.position - base.transform.position).sqrMagnitude < distanceThreshold)
		{
			RaycastHit hitInfo;
			if (Physics.Linecast(base.transform.position, audioListener.position, out hitInfo, OcclusionLayer))
			{
				if (DrawDebugLine)
				{
					Debug.DrawLine(base.transform.position, hitInfo.point, Color.red);
				}
				toVolume = DampVolume;
				toCutoffFreq = lpfCutoff;
			}
			else
			{
				if (DrawDebugLine)
				{
					Debug.DrawLine(base.transform.position, audioListener.position, Color.red);
				}
				toVolume = startVolume;
				toCutoffFreq = startCutoffFreq;
			}
			// The flag keeps only one fade running at a time; outside the range nothing is
			// retargeted or faded.
			if (!isLerping)
			{
				StartCoroutine(AudioLerp());
			}
		}
	}

	private IEnumerator AudioLerp()
	{
		isLerping = true;
		float fromVolume = audioSource.volume;
		float fromCutoffFreq = lowPassFilter.cutoffFrequency;
		float t = 0f;
		while (t < 1f)
		{
			audioSource.volume = Mathf.Lerp(fromVolume, toVolume, t);
			lowPassFilter.cutoffFrequency = Mathf.Lerp(fromCutoffFreq, toCutoffFreq, t);
			// With FadeDuration 0.1 at about 60 fps, t grows by about 0.17 per frame, so a fade
			// takes roughly six frames.
			t += Time.deltaTime / FadeDuration;
			yield return new WaitForEndOfFrame();
		}
		isLerping = false;
	}
}
