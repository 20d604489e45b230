/*
 * Plays a named sound clip on this object's audio source. It first loads the clip from Resources.
 * If that load returns null, it asks the shared audio manager to load the clip and passes a method
 * that plays the result.
 */
using UnityEngine;

public class AnimEventPlaySound : MonoBehaviour {

	private AudioManager audioManager;

	void Start() {
		// PlaySound's fallback path needs this reference, so it only works after Start has run.
		audioManager = Singleton<GeneralManager>.Instance.AudioManager;
	}

	public void PlaySound(string soundClip) {
		AudioClip attachedAudioClip = Resources.Load<AudioClip>(soundClip);
		if(attachedAudioClip == null)
		{
			audioManager.LoadAudioClip(soundClip, PlaySoundAsset);
		}
		else
		{
			this.audio.PlayOneShot(attachedAudioClip);
		}
	}
	
	private void PlaySoundAsset(AudioClip soundClip) {
		this.audio.PlayOneShot(soundClip);
	}
	
	private void PlaySoundAssetGlobal(AudioClip soundClip) {
		AudioSource.PlayClipAtPoint(soundClip, transform.position);
	}

	/// <summary>
	/// Does the same two-step lookup, but plays the clip at this object's position instead of on
	/// the attached source.
	/// </summary>
	private void PlaySoundAssetGlobal(string soundClip) {
		AudioClip attachedAudioClip = Resources.Load<AudioClip>(soundClip);
		if(attachedAudioClip == null)
		{
			audioManager.LoadAudioClip(soundClip, PlaySoundAssetGlobal);
		}
		else
		{
			AudioSource.PlayClipAtPoint(attachedAudioClip, transform.position);
		}
	}
}
