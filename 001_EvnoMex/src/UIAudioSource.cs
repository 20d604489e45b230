/*
 * Plays a UI sound at the world origin with the set volume, preferring the named clip over the
 * assigned one. A name that is not found in Resources is passed to the audio manager to load, and
 * its callback then plays the clip.
 */
using UnityEngine;

public class UIAudioSource : MonoBehaviour {

	public AudioClip audioClip;
	public string audioName;

	[Range (0.0f, 1.0f)]
	public float volume = 1;

	public void Play() {
		if (audioClip != null || !string.IsNullOrEmpty(audioName)) {
			if (!string.IsNullOrEmpty(audioName)) {
				Play(audioName);
			} else {
				Play(audioClip);
			}
		}
	}

	public void Play(string name) {
		AudioClip audioClip = Resources.Load<AudioClip> (name);
		if (audioClip == null) {
			AudioManager audioManager = Singleton<GeneralManager>.Instance.AudioManager;
			audioManager.LoadAudioClip (name, new AudioManager.Callback(Play));
		} else {
			Play (audioClip);
		}
	}

	private void Play(AudioClip clip) {
		AudioSource.PlayClipAtPoint(clip, new Vector3(0, 0, 0), volume);
	}

}
