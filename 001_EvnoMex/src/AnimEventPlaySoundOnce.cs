/*
 * Plays each clip at most once while the component is enabled. OnDisable clears the played list,
 * so clips can play again after it is re-enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimEventPlaySoundOnce : MonoBehaviour {

	List<AudioClip> playedSounds = new List<AudioClip>();

	void OnEnable() {}

	void OnDisable() {
		playedSounds.Clear();
	}

	private void PlaySoundAssetOnce(AudioClip soundClip) {
		if(!playedSounds.Contains(soundClip)) {
			this.audio.PlayOneShot(soundClip);
			playedSounds.Add(soundClip);
		}
	}
	
	private void PlaySoundAssetOnceGlobal(AudioClip soundClip) {
		if(!playedSounds.Contains(soundClip)) {
			AudioSource.PlayClipAtPoint(soundClip, transform.position);
			playedSounds.Add(soundClip);
		}
	}
}
