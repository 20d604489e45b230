/*
 * Resolves assets from Resources first, then from asset bundles listed in a bundle index, and
 * fetches plain files from streaming assets, persistent data, the temporary cache or a download.
 * Concurrent requests for one bundle, file or image share a single list in bundleCallbacks, so
 * only the first queues work with the AssetDownloadManager and the rest append; the completion
 * handler serves the whole list and removes the key. Loaded bundles stay in dictAssetBundleRefs
 * per name and version for later synchronous loads. Awake must run before any load,
 * SetAssetDownloadManager before any download, and LoadBundleIndex before any lookup by asset
 * name.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using BundleIndex;
using PBGame.Utilities;

public class RemoteAssetLoader : MonoBehaviour
{
	public delegate void ResponseCallback(Object asset);
	/// <summary>
	/// Called when an asset is neither in Resources nor in the bundle index; it gets the original
	/// filename, callback and priority so it can fetch the asset another way, as LoadImageFromFile
	/// does for images.
	/// </summary>
	public delegate void ErrorCallback<T>(string filename, ResponseCallback callback, AssetDownloadManager.Priority priority);
	public delegate void ProgressCallback(float progress);
	public delegate void LoadFileCallback(string filename, string path);

	private const string LOCAL_BUNDLE = "LocalBundle.unity3d";
	/// <summary>
	/// Prefix for GetFileUrl and PredownloadFileRoutine; it is a public static field, so changing
	/// it affects every later request.
	/// </summary>
	public static string BASE_URL = "http://assets.game.example/";
	/// <summary>
	/// Prefix both for bundle URLs and for the keys of dictAssetBundleRefs.
	/// </summary>
	public static string BUNDLE_URL = "http://bundles.game.example/";
	private const string PREFABS_FOLDER = "Prefabs/";
    private const string BUNDLE_FILE = "BundleIndex.bin";

	public static string BUNDLE_INDEX_CONFIG = "BundleIndex";
	public delegate void BundleIndexLoaded();

	/// <summary>
	/// Maps an asset name without extension to its BundleIndexConfig; it stays null until
	/// LoadBundleIndex runs, and GetBundlenameForAsset and AddBundleIndex need it set.
	/// </summary>
	private System.Collections.IDictionary bundleMap = null;
	private AssetDownloadManager adm = null;
	
	public enum SaveMode {PERSISTENT, CACHE};

	/// <summary>
	/// One loaded bundle; assetBundle is filled in by CacheBundle after construction, and Unload
	/// sets it to null.
	/// </summary>
	private class AssetBundleRef
	{
		public AssetBundle assetBundle;        
		public int version;
		public string url;

		public AssetBundleRef (string url, int version)
		{
			this.url = url;
			this.version = version;
		}
	}

	/// <summary>
	/// One waiting request; the constructor used decides which of callback, fileCallback or
	/// bundleCallback is set, and the completion handlers pick the delegate to call from that.
	/// </summary>
	private class CallbackData {
		public ResponseCallback callback;
		public ProgressCallback progressCallback;
		public AssetDownloadManager.BundleDownloadedComplete bundleCallback;
		public LoadFileCallback fileCallback;
		public string filename;
		public System.Type type;
		public bool isBundle;

		/// <summary>
		/// Request for an asset inside a bundle; a null filename makes ExecuteCallbacks pass the
		/// whole bundle instead of one loaded asset.
		/// </summary>
		public CallbackData(string filename, System.Type type, ResponseCallback callback, ProgressCallback progressCallback = null) {
			this.filename = filename;
			this.type = type;
			this.callback = callback;
			this.isBundle = true;
			bundleCallback = null;
			fileCallback = null;
			this.progressCallback = progressCallback;
		}

		/// <summary>
		/// Request for a plain file, answered by ExecuteFileCallbacks with the local path.
		/// </summary>
		public CallbackData(string filename, LoadFileCallback callback, ProgressCallback progressCallback = null) {
			this.filename = filename;
			this.fileCallback = callback;
			this.isBundle = false;
			this.callback = null;
			bundleCallback = null;
			this.progressCallback = progressCallback;
		}

		/// <summary>
		/// Request for a whole bundle; filename stays null, and ExecuteCallbacks calls
		/// bundleCallback only because callback is null.
		/// </summary>
		public CallbackData(AssetDownloadManager.BundleDownloadedComplete callback, ProgressCallback progressCallback = null) {
			this.isBundle = true;
			bundleCallback = callback;
			this.callback = null;
			fileCallback = null;
			this.progressCallback = progressCallback;
		}
	}

	/// <summary>
	/// Keyed by GetCacheKey, so two versions of one bundle are held separately.
	/// </summary>
	Dictionary<string, AssetBundleRef> dictAssetBundleRefs = null;
	/// <summary>
	/// Bundle requests are keyed by bundle name, file requests by filename and image requests by
	/// name without extension; all three share this one dictionary.
	/// </summary>
	Dictionary<string, List<CallbackData>> bundleCallbacks = null;

	/// <summary>
	/// Both dictionaries are created here, so no load may run before Awake.
	/// </summary>
	void Awake() {
		dictAssetBundleRefs = new Dictionary<string, AssetBundleRef>();
		bundleCallbacks = new Dictionary<string, List<CallbackData>>();
		
		AssetDownloadManager.OnDownloadProgress += OnDownloadProgress;
	}
    public void LoadBundleIndex(Config config) {
        bundleMap = config.Get<BundleIndex.BundleIndexConfig>();
    }
	/// <summary>
	/// Unloads every cached bundle along with objects loaded from it; pending lists are dropped
	/// too, so a bundle that arrives later finds no entry and ExecuteCallbacks unloads it.
	/// </summary>
	void OnDestroy() {
		foreach (KeyValuePair<string, AssetBundleRef> pair in dictAssetBundleRefs) {
			pair.Value.assetBundle.Unload(true);
		}
		dictAssetBundleRefs.Clear();
		bundleCallbacks.Clear();
		
		AssetDownloadManager.OnDownloadProgress -= OnDownloadProgress;
	}

	public void SetAssetDownloadManager(AssetDownloadManager adm) {
		this.adm = adm;
	}

	/// <summary>
	/// Replaces any existing entry for the name; only bundlename and version are set on the new
	/// entry.
	/// </summary>
	public void AddBundleIndex(string filename, string bundlename, int version) {
        bundleMap[filename] = new BundleIndexConfig {
			bundlename = bundlename,
			version = version,
		};
	}

	/// <summary>
	/// Returns null for names not in the index; every caller treats null as "not a bundled asset".
	/// </summary>
	public BundleIndex.BundleIndexConfig GetBundlenameForAsset(string filename) {
		if (bundleMap.Contains(filename)) {
			return (BundleIndex.BundleIndexConfig)bundleMap[filename];
		}
		return null;
	}

	/// <summary>
	/// The raw bundle name is used, not the platform name; for example "ui_i" at version 3 gives
	/// BUNDLE_URL followed by "ui_i-3".
	/// </summary>
	string GetCacheKey(string bundlename, int version) {
		return string.Format ("{0}{1}-{2}", BUNDLE_URL, bundlename, version.ToString());
	}

	/// <summary>
	/// Replaces every "_i" with "_A", wherever it appears; for example "hud_i" becomes "hud_A", and
	/// a name without "_i" is returned unchanged.
	/// </summary>
	public string GetBundleNameForPlatform(string bundlename) {
		string platform = "_A";
		return bundlename.Replace("_i", platform);
	}

	public string GetBundleUrl(string bundlename) {
		return string.Format ("{0}{1}", BUNDLE_URL, GetBundleNameForPlatform(bundlename));
	}

	public static string GetFileUrl(string filename) {
		return string.Format ("{0}{1}", BASE_URL, filename);
	}

	/// <summary>
	/// Returns null unless this exact name and version are cached; a cached copy of another version
	/// does not count.
	/// </summary>
	AssetBundle GetLoadedAssetBundle(string bundlename, int version) {
		string key = GetCacheKey(bundlename, version);
		AssetBundleRef abRef = null;
		AssetBundle ab = null;
		if (dictAssetBundleRefs.TryGetValue(key, out abRef)) {
			ab = abRef.assetBundle;
		}
		
		return ab;
	}
	
	/// <summary>
	/// Removes the whole waiting list for the asset's bundle, so every waiter on that bundle loses
	/// its callback, not only this caller; when the download later completes, ExecuteCallbacks
	/// finds no entry and unloads the bundle.
	/// </summary>
	public void CancelFileDownload(string filename) {
		string filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
		
		try {
			BundleIndexConfig bundle = GetBundlenameForAsset(filenameWithoutExtension);
			if (bundle != null) {
				bundleCallbacks.Remove(bundle.bundlename);
			}
		}
		catch (System.Exception e) {
			Debug.LogException(e);
		}
	}
	
	/// <summary>
	/// A cached bundle is handed to the callback synchronously; otherwise the first request queues
	/// the download and later ones only append, without changing its priority.
	/// </summary>
	public void AddBundleToQueue(string bundlename, int version, AssetDownloadManager.BundleDownloadedComplete callback, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null) {
		AssetBundle ab = GetLoadedAssetBundle(bundlename, version);
		if (ab == null) {
			CallbackData cd = new CallbackData(callback, progressCallback);
			if (!bundleCallbacks.ContainsKey(bundlename)) {
				bundleCallbacks[bundlename] = new List<CallbackData>{ cd };
				adm.AddBundleToQueue(bundlename, version, ExecuteCallbacks, priority);
			} else {
				bundleCallbacks[bundlename].Add(cd);
			}
		} else if (callback != null) {
			callback(bundlename, version, ab);
		}
	}
	
	/// <summary>
	/// The filename passed on is null, so the callback receives the bundle itself rather than an
	/// asset from it.
	/// </summary>
	public void LoadBundleAsync(string bundlename, int version, ResponseCallback callback, ProgressCallback progressCallback = null) {
		AssetBundle ab = GetLoadedAssetBundle(bundlename, version);
		if (ab == null) {
			StartAssetsDownload(bundlename, version, null, null, callback, AssetDownloadManager.Priority.NORMAL, progressCallback);
		} else if (callback != null) {
			callback(ab);
		}
	}

	public void LoadAssetAsync(string filename, ResponseCallback callback, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null) {
		LoadAssetAsync<Object>(filename, callback, priority, progressCallback);
	}

	/// <summary>
	/// Looks in streaming assets, then persistent data, then the temporary cache, and downloads
	/// only when all three miss; a found file answers the callback synchronously.
	/// </summary>
	public void LoadFileAsync(string filename, LoadFileCallback callback, SaveMode saveMode = SaveMode.CACHE, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL) {
		// AssetDownloadManager keeps a URL's download under the checksum of the URL.
		string cacheName = filename.StartsWith("http://") || filename.StartsWith("https://") ? Amazon.S3.Util.AmazonS3Util.GenerateChecksumForContent(filename, false) : filename;
		// FileExistsInBinary blocks until its request finishes.
		if (FileExistsInBinary(filename)) {
			callback(filename, GetBinaryPath(filename));
		} else if (FileExistsInPath(GetPersistentPath(filename))) {
			callback(filename, GetPersistentPath(filename));
		} else if (FileExistsInPath(GetCachePath(cacheName))) {
			callback(filename, GetCachePath(cacheName));
		} else {
			StartFileDownload(filename, callback, saveMode, priority);
		}
	}

	string GetBinaryPath(string filename) {
		return string.Format("{0}/{1}", Application.streamingAssetsPath, filename);
	}

	string GetPersistentPath(string filename) {
		return string.Format("{0}/{1}", Application.persistentDataPath, filename);
	}

	public static string GetCachePath(string filename) {
		return string.Format("{0}/{1}", Application.temporaryCachePath, filename);
	}

	/// <summary>
	/// Makes a WWW request for the streaming-assets path and spins until it is done; the file
	/// counts as present when the request ends without an error.
	/// </summary>
	bool FileExistsInBinary(string filename) {
		string path = GetBinaryPath(filename);
		bool exists = false;
		WWW www = new WWW(path);
		while (!www.isDone) {
		}
		if (string.IsNullOrEmpty (www.error)) {
			exists = true;
		}
		www.Dispose();
		return exists;
	}

	bool FileExistsInPath(string path) {
		return File.Exists(path);
	}

	/// <summary>
	/// Looks the asset up by name without extension; a cached bundle is read synchronously, a
	/// bundle with dependencies goes through BundleDependenciesDownloader, and any other bundle is
	/// downloaded directly.
	/// </summary>
	void LoadAssetNotInResources <T> (string filename, ResponseCallback callback, ErrorCallback<T> errorCallback = null, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null)  where T : Object {
		string filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
		
		try {
			BundleIndexConfig bundle = GetBundlenameForAsset(filenameWithoutExtension);
			
			if (bundle != null) {
				AssetBundle ab = GetLoadedAssetBundle(bundle.bundlename, bundle.version);
				
				if (ab != null) {
					// With a null callback, as from PreloadAsset, a bundle that is already cached
					// needs nothing more.
					if (callback != null) {
						Object asset = ab.Load(filenameWithoutExtension, typeof(T));
						callback(asset);
					}
				} else if (bundle.dependencies != null && bundle.dependencies.Count > 0) {
					new BundleDependenciesDownloader<T>(this, bundle, filenameWithoutExtension, callback, priority, progressCallback);
				} else {
					StartAssetsDownload(bundle.bundlename, bundle.version, filenameWithoutExtension, typeof(T), callback, priority, progressCallback);
				}
			} else if (errorCallback != null) {
				// Assets missing from the index reach only the error callback; without one, the
				// request ends silently.
				errorCallback(filename, callback, priority);
			}
		}
		catch (System.Exception e) {
			Debug.LogException(e);
		}
	}

	/// <summary>
	/// Resources are checked asynchronously first; only when they return no asset does the lookup
	/// fall back to bundles.
	/// </summary>
	IEnumerator LoadAssetCoroutine <T> (string filename, ResponseCallback callback, ErrorCallback<T> errorCallback = null, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null)  where T : Object {
		string filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
		
		ResourceRequest assetReq = Resources.LoadAsync<T>(filenameWithoutExtension);
		
		yield return assetReq;
		
		Object asset = assetReq.asset;
		if (asset == null) {
			LoadAssetNotInResources<T>(filename, callback, errorCallback, priority, progressCallback);
		} else {
			if (callback != null) {
				callback(asset);
			}
		}
	}

	/// <summary>
	/// With no callback, the bundle is still downloaded and cached by ExecuteCallbacks, so later
	/// loads of the asset are synchronous.
	/// </summary>
	public void PreloadAsset(string filename, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL) {
		LoadAssetNotInResources<Object>(filename, null, null, priority);
	}

	/// <summary>
	/// Handle returned to callers; Cancel stops delivery to the callback, and GetAsset returns null
	/// until a result arrives.
	/// </summary>
	public interface IRequest<T> {
		T GetAsset();
		void Cancel();
	}

	/// <summary>
	/// The callback is called at most once, since SetAsset clears it after the first call.
	/// </summary>
	private class Request<T> : IRequest<T> where T : Object {
		private T asset;
		private ResponseCallback callback;

		public Request(ResponseCallback callback) {
			this.callback = callback;
		}

		public void Cancel() {
			this.callback = null;
		}

		public T GetAsset() {
			return asset;
		}

		/// <summary>
		/// A result of the wrong type is stored as null by the "as" cast, yet the callback still
		/// receives the original object.
		/// </summary>
		public void SetAsset(Object asset) {
			this.asset = asset as T;
			if (callback != null) {
				callback(asset);
				callback = null;
			}
		}
	}

	/// <summary>
	/// An empty filename returns null and calls nothing; with a null callback the load still runs
	/// but never reaches the request, so GetAsset stays null.
	/// </summary>
	public IRequest<T> LoadAssetAsync<T>(string filename, ResponseCallback callback, ErrorCallback<T> errorCallback, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null)  where T : Object {	
		if (string.IsNullOrEmpty (filename)) {
			return null;
		}
		Request<T> request = new Request<T>(callback);
		ResponseCallback cbck = null;
		if (callback != null) {
			cbck = request.SetAsset;
		}
		StartCoroutine(LoadAssetCoroutine<T>(filename, cbck, errorCallback, priority, progressCallback));
		
		return request;
	}

	public IRequest<T> LoadAssetAsync <T> (string filename, ResponseCallback callback, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null)  where T : Object {
		return LoadAssetAsync<T>(filename, callback, null, priority, progressCallback);
	}

	/// <summary>
	/// Resources are loaded synchronously here, so the callback may run before this method returns.
	/// </summary>
	public IRequest<T> LoadAssetOrAsyncDownload <T> (string filename, ResponseCallback callback, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null)  where T : Object {
		if (string.IsNullOrEmpty (filename)) {
			return null;
		}
		Request<T> request = new Request<T>(callback);
		string filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
		T asset = Resources.Load<T>(filenameWithoutExtension);
		if (asset == null) {
			// Unlike LoadAssetAsync, SetAsset is always passed, so the request gets its asset even
			// without a callback.
			LoadAssetNotInResources<T>(filename, request.SetAsset, null, priority, progressCallback);
		} else {
			request.SetAsset(asset);
		}
		
		return request;
	}

	/// <summary>
	/// Same as LoadAssetAsync, except that an asset not in Resources or the index is fetched as an
	/// image file through LoadImageFromFile.
	/// </summary>
	public IRequest<T> LoadImageAsync <T> (string filename, ResponseCallback callback, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null)  where T : Object {
		if (string.IsNullOrEmpty (filename)) {
			return null;
		}
		Request<T> request = new Request<T>(callback);
		ResponseCallback cbck = null;
		if (callback != null) {
			cbck = request.SetAsset;
		}
		StartCoroutine(LoadAssetCoroutine<T>(filename, cbck, LoadImageFromFile<T>, priority, progressCallback));
		
		return request;
	}
	
	/// <summary>
	/// Requests are grouped by name without extension; the entry is added before LoadFileAsync
	/// because that call may answer synchronously when the file is already local.
	/// </summary>
	void LoadImageFromFile <T> (string filename, ResponseCallback callback, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL) {
		string filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
	
		CallbackData cd = new CallbackData(filename, typeof(T), callback);
		if (!bundleCallbacks.ContainsKey(filenameWithoutExtension)) {
			bundleCallbacks[filenameWithoutExtension] = new List<CallbackData>{ cd };
			LoadFileAsync(filename, new LoadFileCallback(ImageDownloaded), RemoteAssetLoader.SaveMode.CACHE, priority);
		} else {
			bundleCallbacks[filenameWithoutExtension].Add(cd);
		}
	}
	
	/// <summary>
	/// The image is decoded once and shared by every waiter; a missing file gives each waiter null.
	/// </summary>
	void ImageDownloaded (string filename, string path) {
		string filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
		
		if (bundleCallbacks.ContainsKey(filenameWithoutExtension)) {
			Texture2D texture = null;
			Sprite sprite = null;
			
			if (File.Exists(path)) {
				byte[] textureData = File.ReadAllBytes(path);
				// LoadImage resizes the 1x1 texture to the image's size; Apply(true, true) builds
				// mipmaps and makes the texture no longer readable from script.
				texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
				texture.LoadImage(textureData);
				texture.Apply(true, true);
			}
			
			foreach (var cbData in bundleCallbacks[filenameWithoutExtension]) {
				if (cbData.callback != null && cbData.filename != null) {
					if (cbData.type == typeof(Sprite)) {
						if (sprite == null && texture != null) {
							// One sprite, covering the whole texture with a centred pivot and 100
							// pixels per unit, is created on the first Sprite request and reused
							// for the rest.
							sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100f);
						}
						cbData.callback(sprite);
					} else {
						cbData.callback(texture);
					}
				}
			}	
			bundleCallbacks.Remove(filenameWithoutExtension);
		}
	}

	/// <summary>
	/// With allObjects true, objects already loaded from the bundle are destroyed as well.
	/// </summary>
	public void Unload (string bundlename, int version, bool allObjects) {
		string key = GetCacheKey(bundlename, version);
		AssetBundleRef abRef = null;
		if (dictAssetBundleRefs.TryGetValue(key, out abRef)) {
			abRef.assetBundle.Unload(allObjects);
			abRef.assetBundle = null;
			dictAssetBundleRefs.Remove(key);
		}
	}

	/// <summary>
	/// The first request queues the download; a later request for a bundle already in flight raises
	/// that download to HIGHEST priority.
	/// </summary>
	void StartAssetsDownload(string bundlename, int version, string filename, System.Type type, ResponseCallback callback, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null) {
		CallbackData cd = new CallbackData(filename, type, callback, progressCallback);
		if (!bundleCallbacks.ContainsKey(bundlename)) {
			bundleCallbacks[bundlename] = new List<CallbackData>{ cd };
			adm.AddBundleToQueue(bundlename, version, ExecuteCallbacks, priority);
		} else {
			bundleCallbacks[bundlename].Add(cd);
			adm.ChangeBundlePriority(bundlename, version, ExecuteCallbacks, AssetDownloadManager.Priority.HIGHEST);
		}
	}

	/// <summary>
	/// saveMode picks whether the download lands in the temporary cache or in persistent data.
	/// </summary>
	void StartFileDownload(string filename, LoadFileCallback callback, SaveMode saveMode, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL) {
		CallbackData cd = new CallbackData(filename, callback);
		if (!bundleCallbacks.ContainsKey(filename)) {
			bundleCallbacks[filename] = new List<CallbackData>{ cd };
			adm.AddFileToQueue(filename, saveMode == SaveMode.CACHE ? GetCachePath(filename) : GetPersistentPath(filename), ExecuteFileCallbacks, priority);
		} else {
			bundleCallbacks[filename].Add(cd);
		}
	}

	/// <summary>
	/// The bundle is cached and the entry removed before any callback runs, so a callback that asks
	/// for the same bundle again finds it cached instead of joining a finished list.
	/// </summary>
	void ExecuteCallbacks(string bundlename, int version, AssetBundle bundle) {
		if (bundleCallbacks.ContainsKey(bundlename)) {
			List<CallbackData> callbacks = bundleCallbacks[bundlename];
			CacheBundle(bundlename, version, bundle);
			bundleCallbacks.Remove(bundlename);
			foreach (var cbData in callbacks) {
				// Each callback runs in its own try block, so one failure does not stop the rest.
				try {
					if (cbData.callback != null) {
						Object asset = null;
						// A failed download passes a null bundle, and asset callbacks then receive
						// null.
						if (bundle != null) {
							asset = cbData.filename != null ? bundle.Load(cbData.filename, cbData.type) : bundle;
						}
						cbData.callback(asset);
					} else if (cbData.bundleCallback != null) {
						cbData.bundleCallback(bundlename, version, bundle);
					}
				}
				catch (System.Exception e) {
					Debug.LogException(e);
				}
			}
		} else if (bundle != null) {
			bundle.Unload(true);
		}
	}

	void ExecuteFileCallbacks(string filename, string path) {
		if (bundleCallbacks.ContainsKey(filename)) {
			foreach (var cbData in bundleCallbacks[filename]) {
				// Only entries from the file constructor have fileCallback set; they always carry
				// a filename, so each of them is answered with the saved path.
				if (cbData.fileCallback != null && cbData.filename != null) {
					cbData.fileCallback(filename, path);
				}
			}
			bundleCallbacks.Remove(filename);
		}
	}

	/// <summary>
	/// The first bundle stored under a key is kept; a later bundle for the same name and version is
	/// not stored.
	/// </summary>
	public void CacheBundle(string bundlename, int version, AssetBundle bundle) {
		if (bundle != null) {
			string key = GetCacheKey(bundlename, version);
			
			if (!dictAssetBundleRefs.ContainsKey(key)) {
				string bundleUrl = GetBundleUrl(bundlename);
				AssetBundleRef abRef = new AssetBundleRef(bundleUrl, version);
				abRef.assetBundle = bundle;
				dictAssetBundleRefs.Add(key, abRef);
			}
		}
	}

	/// <summary>
	/// The download manager reports progress by name; every waiter under that key that supplied a
	/// progress callback receives it.
	/// </summary>
	private void OnDownloadProgress (string filename, int version, float progress) {
		if (bundleCallbacks.ContainsKey(filename)) {
			foreach (var cbData in bundleCallbacks[filename]) {
				if (cbData.progressCallback != null) {
					cbData.progressCallback(progress);
				}
			}
		}
	}

	/// <summary>
	/// Static coroutine that uses no instance state; it saves under the plain filename in the
	/// temporary cache and skips the download when that file exists.
	/// </summary>
	public static IEnumerator PredownloadFileRoutine(string filename) {
		Debug.Log ("Predownloading "+filename);
		
		string cachePath = GetCachePath(filename);
		
		if (File.Exists(cachePath)) {
			Debug.Log ("File was already in cache: "+cachePath);
			yield break;
		}
		
		WWW www = new WWW (GetFileUrl (filename));
		while (!www.isDone) {
			yield return null;
		}		
		if (string.IsNullOrEmpty (www.error)) {
			Debug.Log ("Saving file to cache");
			File.WriteAllBytes (cachePath, www.bytes);
		} else {
			Debug.Log ("Error downloading file");
		}
		
		www.Dispose ();
	}


	
	/// <summary>
	/// Downloads each dependency of a bundle first and starts the bundle itself only after the last
	/// one is counted; the object stays alive through the delegates it hands to the loader.
	/// </summary>
	private class BundleDependenciesDownloader <T> : Object where T : Object {

		public BundleDependenciesDownloader(RemoteAssetLoader ral, BundleIndexConfig bundleInfo, string requiredFilename, ResponseCallback callback, AssetDownloadManager.Priority priority, ProgressCallback progressCallback = null) {
			this.callback = callback;
			this.progressCallback = progressCallback;
			this.bundleCallback = null;
			this.priority = priority;
			StartDownload(ral, bundleInfo, requiredFilename);
		}
		
		public BundleDependenciesDownloader(RemoteAssetLoader ral, BundleIndexConfig bundleInfo, string requiredFilename, AssetDownloadManager.BundleDownloadedComplete callback, AssetDownloadManager.Priority priority, ProgressCallback progressCallback = null) {
			this.bundleCallback = callback;
			this.progressCallback = progressCallback;
			this.callback = null;
			this.priority = priority;
			StartDownload(ral, bundleInfo, requiredFilename);
		}
		
		/// <summary>
		/// totalDependencies counts down to the main download; progress has one slot per dependency
		/// plus a last slot for the main bundle, so with two dependencies each slot is a third of
		/// the total.
		/// </summary>
		void StartDownload(RemoteAssetLoader ral, BundleIndexConfig bundleInfo, string requiredFilename) {
			this.ral = ral;
			bundleToDowload = bundleInfo;
			filenameToDownload = requiredFilename;
			totalDependencies = bundleInfo.dependencies.Count;
			
			filesToDownload = bundleInfo.dependencies.Count + 1;
			
			totalProgress = new List<float>(filesToDownload);
			for (int i = 0; i < filesToDownload; i++) {
				totalProgress.Add(0.0f);
			}
			
			// Without callbacks the main bundle is queued at once alongside its dependencies, and
			// BundleDownloaded later has nothing to start.
			if (callback == null && bundleCallback == null) { // No callbacks, just queue the bundle itself.
				ral.AddBundleToQueue(bundleToDowload.bundlename, bundleToDowload.version, null, priority, null);
			}
			
			int count = 0;
			foreach (string filename in bundleInfo.dependencies) {
				BundleIndexConfig depBundle = ral.GetBundlenameForAsset(filename);
				
				if (depBundle != null) {
					AssetBundle ab = ral.GetLoadedAssetBundle(depBundle.bundlename, depBundle.version);
					if (ab == null) {
						// The slot id is copied so each lambda keeps its own value; count advances
						// only for dependencies that are actually downloaded.
						int id = count;
						if (depBundle.dependencies != null && depBundle.dependencies.Count > 0) {
							// Recursive download dependencies dependencies
							new BundleDependenciesDownloader<T>(ral, depBundle, null, new AssetDownloadManager.BundleDownloadedComplete(BundleDownloaded), priority, 
							                                    (float progress) => {
								totalProgress[id] = progress;
								UpdateProgress();
							});
						} else { // Download the dependency
							ral.AddBundleToQueue(depBundle.bundlename, depBundle.version, new AssetDownloadManager.BundleDownloadedComplete(BundleDownloaded), priority,
							                     (float progress) => {
								totalProgress[id] = progress;
								UpdateProgress();
							});
						}
						count++; // Cache count, for the total of the progress callback
						
					} else {
						// An already loaded dependency counts as done at once; if every dependency
						// is loaded, the main download starts before the constructor returns.
						BundleDownloaded(depBundle.bundlename, depBundle.version, ab);
					}
				} else {
					// A dependency missing from the index is also counted as done, so it cannot
					// block the main bundle.
					BundleDownloaded(null, 0, null);
				}
			}
		}
		
		/// <summary>
		/// Called once per dependency; when the count reaches zero, the main bundle is requested
		/// with this object's OnDownloadProgress so its progress fills the last slot.
		/// </summary>
		void BundleDownloaded (string bundlename, int version, AssetBundle bundle) {
			if (bundlename != null) {
				ral.CacheBundle(bundlename, version, bundle);
			}
			totalDependencies--;
			if (totalDependencies == 0) {
				if (callback != null) {
					ral.StartAssetsDownload(bundleToDowload.bundlename, bundleToDowload.version, filenameToDownload, typeof(T), callback, priority, OnDownloadProgress);
				} else if (bundleCallback != null) {
					ral.AddBundleToQueue(bundleToDowload.bundlename, bundleToDowload.version, bundleCallback, priority, OnDownloadProgress);
				}
			}
		}
		
		/// <summary>
		/// Reports the mean of all slots; for example slots 1.0, 0.5 and 0.0 give 0.5.
		/// </summary>
		void UpdateProgress() {
			if (progressCallback != null) {
				float progress = 0.0f;
				foreach (float p in totalProgress) {
					progress += p;
				}
				progress = progress / (filesToDownload * 1.0f);
				progressCallback(progress);
			}
		}
		
		/// <summary>
		/// The last slot always belongs to the main bundle.
		/// </summary>
		void OnDownloadProgress (float progress) {
			totalProgress[totalProgress.Count - 1] = progress;
			UpdateProgress();
		}
		int totalDependencies;
		BundleIndexConfig bundleToDowload;
		string filenameToDownload = null;
		ResponseCallback callback;
		ProgressCallback progressCallback;
		RemoteAssetLoader ral;
		AssetDownloadManager.BundleDownloadedComplete bundleCallback = null;
		AssetDownloadManager.Priority priority;
		List<float> totalProgress = null;
		int filesToDownload = 0;
	}
}
