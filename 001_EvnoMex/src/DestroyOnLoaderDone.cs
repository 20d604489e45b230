/*
 * Hides its GameObject when NotificationCenter reports that a loader is active, and destroys it
 * when loading is done; it unsubscribes on destroy.
 */
using UnityEngine;

public class DestroyOnLoaderDone: MonoBehaviour
{
    private void Awake()
    {
	    NotificationCenter.OnLoaderActive += OnLoaderActive;
        NotificationCenter.OnLoaderDone += OnLoaderDone;
    }

    private void OnDestroy()
    {
        NotificationCenter.OnLoaderActive -= OnLoaderActive;
        NotificationCenter.OnLoaderDone -= OnLoaderDone;
    }

    private void OnLoaderActive()
    {
	    gameObject.SetActive(false);
    }
    
    private void OnLoaderDone()
    {
        Destroy(gameObject);
    }
}
