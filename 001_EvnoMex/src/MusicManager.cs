/*
 * Plays scene music through two looping AudioSources and crossfades between them. SetConfig
 * supplies a table mapping names to a file and volume; TransitionTo loads that file
 * asynchronously, then TransitionToClip puts the clip on the current source and restarts the
 * blend. Update advances the blend each frame, raising the current source, lowering the previous
 * one and stopping it once the fade ends. Both sources mute with the game's music setting.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using PBConfig;

public class MusicManager : MonoBehaviour {
    private AudioSource music;
    private float musicVolume;
    private AudioSource prevMusic;
    private float prevMusicVolume;
    /// <summary>
    /// Both start at 1, so the blend ratio is 1 and no fade is in progress before the first
    /// transition.
    /// </summary>
    private float blendTime = 1;
    private float blendTotalTime = 1;

    private RemoteAssetLoader ral;
    private Dictionary<string, MusicConfig> config;

    private void Awake () {
        music = gameObject.AddComponent<AudioSource> ();
        prevMusic = gameObject.AddComponent<AudioSource> ();

        music.loop = prevMusic.loop = true;
        music.ignoreListenerVolume = prevMusic.ignoreListenerVolume = true; // We do our own volume computations.
        music.ignoreListenerPause = prevMusic.ignoreListenerPause = true; // We don't want music affected by the game's paused state.

        GameSettings settings = Singleton<GeneralManager>.Instance.GameSettings;
        settings.audio.music.ValueChanged += OnMusicSettingChanged;
        OnMusicSettingChanged(settings.audio.music.Value);

        ral = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader> ();
    } // Awake ()

    public void SetConfig (Dictionary<string, MusicConfig> config) {
        this.config = config;
        // Starts the current scene's track right away, since the config may arrive after the scene
        // has loaded.
        OnLevelWasLoaded(0);
    } // SetConfig ()

    public void OnMusicSettingChanged (bool enabled) {
        music.mute = prevMusic.mute = !enabled;
    } // OnMusicSettingChanged ()

    private void Update () {
        blendTime += Time.deltaTime;

        if (blendTime >= blendTotalTime) {
            blendTime = blendTotalTime;
            prevMusic.Stop ();
            prevMusic.clip = null;
        } // if

        // Linear crossfade: with time 2 and 0.5s elapsed, blend is 0.25, so the current source
        // plays at a quarter of its volume and the previous at three quarters.
        float blend = blendTime/blendTotalTime;
        music.volume = musicVolume * blend;
        prevMusic.volume = prevMusicVolume * (1-blend);
    } // Update ()

    public void LoadClipAndTransition (string filename, float time = 0, float volume = 1, bool looping = true) {
        ral.LoadAssetAsync<AudioClip>(filename, (UnityEngine.Object asset) => {
            AudioClip clip = asset as AudioClip;
            TransitionToClip(clip, time, volume, looping);
        }, AssetDownloadManager.Priority.NORMAL);
    } // LoadClipAndTransition ()

    public void TransitionToClip (AudioClip clip, float time = 0, float volume = 1, bool looping = true) {
        if (time <= 0) {
            blendTotalTime = 1;
            blendTime = 1;
        } else {
            float blend = blendTime/blendTotalTime;

            // Past the midpoint the current source is the louder one, so it becomes the previous
            // source and fades out, while the quieter source takes the new clip.
            if (blend > 0.5f) {
                AudioSource tsrc = prevMusic;
                prevMusic = music;
                music = tsrc;

                float tvol = prevMusicVolume;
                prevMusicVolume = musicVolume;
                musicVolume = tvol;
            } // if

            blendTime = 0;
            blendTotalTime = time;
        } // if

        musicVolume = volume;
        music.Stop();
        music.clip = clip;
        music.loop = looping;
        // Applies the blend before Play so a faded-in clip starts near silent; with time 0 the
        // blend is already complete, so this also stops the previous source.
        Update ();
        music.Play ();
    } // TransitionToClip ()

    public void TransitionTo (string name, float time = 0, bool looping = true) {
        // Names missing from the config, or any name before SetConfig, are ignored.
        if(config != null && config.ContainsKey(name)) {
            MusicConfig musicConfig = config [name];
            LoadClipAndTransition(musicConfig.Filename, time, musicConfig.Volume, looping);
        }
    } // TransitionTo (string, float)

    private void OnLevelWasLoaded(int level) {
        string name = Application.loadedLevelName;
        TransitionTo (name, 1f, true);
    } // OnLevelWasLoaded ()

    public void StopAllMusic() {
        music.Stop ();
    } // StopAllMusic ()
}
