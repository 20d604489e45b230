/*
 * Injects shared managers into the museum hierarchy on Awake and reports the world as loaded. Once
 * an async level load completes it destroys its GameObject, and teardown resets museum offline
 * time to zero.
 */
using UnityEngine;

public class MuseumInitializer : MuseumObjectInjector 
{
    private bool isStarting;

    protected override void Awake() 
    {
        base.Awake();
        isStarting = true;

        NotificationCenter.OnLoadLevelAsyncCompleted += OnLoadLevelAsyncCompleted;

        Singleton<GeneralManager>.Instance.WorldLoaded();
    }

    private void LateUpdate()
	{
        if (isStarting) {
		    isStarting = false;
        }
	}

    private void OnDestroy()
    {
        timeManager.SetMuseumOfflineTime(0.0f);
        NotificationCenter.OnLoadLevelAsyncCompleted -= OnLoadLevelAsyncCompleted;
    }

    public void OnLoadLevelAsyncCompleted()
    {
        Destroy(gameObject);
    }
}
