/*
 * Loads one encounter prefab asynchronously through RemoteAssetLoader, reports progress and the
 * result tagged with an integer id, then destroys its own GameObject. LoadScenario starts both the
 * load and a 30-second timeout coroutine. Whichever of PrefabCallback or the timeout finishes
 * first delivers the result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RalraNia;

public class EncounterLazyLoading : MonoBehaviour
{
    public delegate void EncounterLoaded(int id, Object asset);

    public delegate void EncounterProgress(int id, float progress);

    private bool destroyed;
    private string prefabName;
    private LevelLoaderConfig levelLoaderConfig;
    private int id;

    public event EncounterLoaded OnEncounterLoaded;
    public event EncounterProgress OnEncounterProgress;

    public void LoadScenario(RemoteAssetLoader ral, string prefab, LevelLoaderConfig levelLoaderConfig, int id)
    {
        destroyed = false;
        prefabName = prefab;
        this.levelLoaderConfig = levelLoaderConfig;
        this.id = id;

        CodeProfiler.Begin("Encounter:" + prefabName + "_" + GetInstanceID());

        // The failure callback ignores its arguments and calls PrefabCallback with null, so a
        // failed load follows the same path as a success and delivers a null asset.
        ral.LoadAssetAsync<Object>(prefab, PrefabCallback,
            (fn, cb, pr) => { PrefabCallback(null); }, AssetDownloadManager.Priority.HIGHEST,
            (float progress) =>
            {
                if (OnEncounterProgress != null)
                {
                    OnEncounterProgress(id, progress);
                }
            });

        StartCoroutine(TimeOutLoadEncounter());
    }

    private void PrefabCallback(Object asset)
    {
        CodeProfiler.End("Encounter:" + prefabName + "_" + GetInstanceID());
        if (asset == null)
        {
            Debug.LogError("Failed to load encounter: " + prefabName);
        }

        if (OnEncounterLoaded != null)
        {
            OnEncounterLoaded(id, asset);
            // Clearing the subscribers after the call means the timeout or a late callback finds
            // no listener and does not report a second time.
            OnEncounterLoaded = null;
        }

        // destroyed stops the success path and the timeout path from both calling Destroy.
        if (!destroyed)
        {
            Destroy(gameObject);
            destroyed = true;
        }
    }

    IEnumerator TimeOutLoadEncounter()
    {
        // After 30 seconds, reports a null asset only if no result has been delivered yet.
        yield return new WaitForSeconds(30);
        CodeProfiler.End("Encounter:" + prefabName + "_" + GetInstanceID());
        if (OnEncounterLoaded != null)
        {
            OnEncounterLoaded(id, null);
            OnEncounterLoaded = null;
            Debug.LogError("Timeout " + gameObject.name);
        }

        if (!destroyed)
        {
            Destroy(gameObject);
            destroyed = true;
        }
    }
}
