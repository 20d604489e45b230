/*
 * Loads a prefab through the RemoteAssetLoader on the GeneralManager singleton and instantiates it
 * as a child of this placeholder. It then moves the prefab's box collider onto the placeholder as
 * a trigger. The OnModelChanged event and the stored callback both receive the new instance.
 */
using UnityEngine;
using System;

public class Placeholder : MonoBehaviour {
	// delegates for this class
	public delegate void ResponseCallback(UnityEngine.Object asset);
	public delegate void ModelChanged(GameObject newModel);
	// events for this class
	public event ModelChanged OnModelChanged;
	
	// placeholder variables
	protected ResponseCallback callback;
	
	public void LoadPrefab(string prefabname, int prefabversion, ResponseCallback callback) {
		RemoteAssetLoader remoteAssetLoader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
		this.callback = callback;
		// The result comes back later in OnAssetLoaded, which is why the callback is kept in a
		// field.
		remoteAssetLoader.LoadAssetAsync(prefabname, OnAssetLoaded, AssetDownloadManager.Priority.NORMAL, null);
	}
	
	protected virtual void OnAssetLoaded(UnityEngine.Object prefab) {
		// need to instantiate the prop
		prefab = prefab as GameObject;
		var prop = Instantiate(prefab) as GameObject;
		
		// set prefab and placeholder to same position
		prop.transform.parent = this.transform;
		prop.transform.localPosition = Vector3.zero;
		BoxCollider prefabCollider = prop.GetComponentInChildren<BoxCollider>();
		// Only the size is copied, not the center, and the prop's own collider is destroyed
		// afterwards.
		BoxCollider boxCollider2 = this.gameObject.AddComponent<BoxCollider>();
		boxCollider2.size    = prefabCollider.size;
		boxCollider2.isTrigger = true;

		Destroy(prefabCollider);
		// Event listeners hear of the new model before the caller's callback runs.
		this.TriggerModelChanged(prop);

		this.callback(prop);	
	}

	protected virtual void TriggerModelChanged(GameObject newModel) 
	{
		if (OnModelChanged != null)
		{
			OnModelChanged(newModel);
		}	
	}
}
