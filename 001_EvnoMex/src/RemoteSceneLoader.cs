/*
 * Gets a level's scene ready and announces it: a scene Unity can already load is announced at
 * once, others are fetched at highest priority through the GeneralManager singleton's
 * RemoteAssetLoader. Progress and completion are relayed through the two events.
 */
using System;
using UnityEngine;
using PBConfig;

public class RemoteSceneLoader : MonoBehaviour
{
	public delegate void SceneDownloaded(string sceneName);
	public event SceneDownloaded OnSceneDownloaded;

	public delegate void DownloadProgress(float progress);
	public event DownloadProgress OnDownloadProgress;

	public bool done = false;

	LevelConfig level;
	public void LoadLevel (LevelConfig level)
	{
		// Stored so OnLevelLoaded can name the scene; a later LoadLevel overwrites it.
		this.level = level;
		if (Application.CanStreamedLevelBeLoaded(level.SceneName)) {
			if (OnSceneDownloaded != null) {
				OnSceneDownloaded(level.SceneName);
			}
		} else {
			RemoteAssetLoader loader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader> ();
			loader.LoadAssetAsync (level.SceneName, OnLevelLoaded, 
                AssetDownloadManager.Priority.HIGHEST,
                OnLevelProgress);
		}
	}
	/// <summary>
	/// The loaded object is ignored; only the stored level's scene name is reported.
	/// </summary>
	void OnLevelLoaded (UnityEngine.Object Object)
	{
		if (OnSceneDownloaded != null) {
			OnSceneDownloaded(level.SceneName);
		}
	}
	void OnLevelProgress (float progress)
	{
		if (OnDownloadProgress != null) {
			OnDownloadProgress(progress);
		}
	}
}
