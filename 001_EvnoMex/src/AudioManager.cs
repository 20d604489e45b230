/*
 * Loads every AudioClip from one downloaded asset bundle into a name-keyed cache and serves clips
 * from it. Init clears the state, asks the loader for the bundle's name and version, and queues
 * the download with BundleDownloadedComplete as its callback. LoadAudioClip answers only once that
 * callback has stored the bundle.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager {

  public delegate void Callback(AudioClip audioClip);
  private const string BUNDLE_NAME = "AudioBundle";

  private AssetBundle soundBundle;
  private Dictionary<string, AudioClip> audioClipCache;

  public AudioManager () {}

  public void Init( RemoteAssetLoader ral ) {
    soundBundle = null;
    audioClipCache = new Dictionary<string, AudioClip>();

    BundleIndex.BundleIndexConfig audioBundleConfig = ral.GetBundlenameForAsset(BUNDLE_NAME);
    string audioBundleName = BUNDLE_NAME + ".unity3d";
    int audioBundleVersion = 1;
    // With no config entry, the fallback is "AudioBundle.unity3d" at version 1.
    if (audioBundleConfig != null) {
        audioBundleName = audioBundleConfig.bundlename;
        audioBundleVersion = audioBundleConfig.version;
    }

    ral.AddBundleToQueue(audioBundleName,
                         audioBundleVersion,
                         BundleDownloadedComplete,
                         AssetDownloadManager.Priority.NORMAL,
                         null);
  }

  public void LoadAudioClip(string name, Callback callback) {
    // Until the bundle arrives, or for an unknown name, the callback is never invoked, not even
    // with null.
    if (soundBundle != null) {
      AudioClip audioClip = null;
      audioClipCache.TryGetValue(name, out audioClip);
      if (audioClip != null) {
        callback(audioClip);
      }
    }
  }

  public void BundleDownloadedComplete ( string bundlename,
                                         int version, 
                                         AssetBundle bundle ) 
  {
     if (bundle != null) 
     {
      Object[] assets = bundle.LoadAll( typeof(Object) );
      foreach ( Object asset in assets ) 
      {
        AudioClip clip = asset as AudioClip;
        if (clip != null) 
        {
          // A later clip with the same name overwrites the earlier one.
          audioClipCache[clip.name] = clip;
        }
      }
      // Assigned only after caching, so a non-null bundle means the cache is filled. A null bundle
      // leaves the manager without clips.
      soundBundle = bundle;
     }
  }
}
