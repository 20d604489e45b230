/*
 * Spawns, at the origin, the prefab named in a UI Text and replaces any previous one. Load
 * destroys the last instance and asks the RemoteAssetLoader on the GeneralManager singleton for
 * the asset; SetPrefab instantiates the asset when the callback fires.
 */
using UnityEngine;
using UnityEngine.UI;


public class PrefabLoader: MonoBehaviour 
{
	public Text prefabName;
	GameObject current;

	// Use this for initialization
	void Start ()
	{
		// Clears Unity's cached asset bundles once, at start.
		Caching.CleanCache();

	}
	void Update(){

	}

	public void Load(){
		if(current!=null){
			Destroy(current);
		}
		RemoteAssetLoader remoteAssetLoader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
		remoteAssetLoader.LoadAssetAsync<UnityEngine.Object>(prefabName.text, SetPrefab, AssetDownloadManager.Priority.NORMAL, null);

	}
	private void SetPrefab(UnityEngine.Object prefab) 
	{
		// An asset that is not a GameObject becomes null here, so it is only logged.
		prefab = prefab as GameObject;
		if (prefab != null) 
		{
			current =  Instantiate(prefab,Vector3.zero,Quaternion.identity) as GameObject;
		}
		else
		{
			Debug.Log("Prefab is null");
		}
	}
}
