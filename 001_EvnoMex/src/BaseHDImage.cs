/*
 * Base for components that fill a UI graphic with an image loaded asynchronously from the
 * "HDImages" bundle. The first instance to wake looks up that bundle's file name and version, and
 * stores them in static fields shared by all instances of the same T. Init then runs the
 * subclass's SubInit once, which sets graphic and imageName, and starts the load. OnImageLoaded
 * and OnDestroy cancel any pending request.
 */
using UnityEngine;

public abstract class BaseHDImage<T> : MonoBehaviour where T : Object {

	private const string BUNDLE_NAME = "HDImages";
	protected UnityEngine.UI.Graphic graphic;
	protected string imageName;
	private RemoteAssetLoader ral;
	private RemoteAssetLoader.IRequest<T> imageRequest;
	private bool init;
	static string imagesBundleFilename;
	static int imagesBundleVersion;
	static bool bundleInit = false;

	void Awake() {
		if (!bundleInit) {
			GetBundleConfig ();
		}
		Init();
	}

	void GetBundleConfig() {

		RemoteAssetLoader ral = GetRal ();
		BundleIndex.BundleIndexConfig bundleIndexConfig = ral.GetBundlenameForAsset (BUNDLE_NAME);

		string bundleFilename = BUNDLE_NAME + ".unity3d";
		int bundleVersion = 0;

		// With no index entry the statics stay unset, and LoadHDImage falls back to a fixed bundle
		// path with version 0.
		if (bundleIndexConfig != null) {
			bundleFilename = bundleIndexConfig.bundlename;
			bundleVersion = bundleIndexConfig.version;
			imagesBundleFilename = bundleFilename;
			imagesBundleVersion = bundleVersion;
		}

		bundleInit = true;
	}

	protected void Init() {
		// init is set before SubInit and LoadHDImage run because LoadHDImage calls Init itself.
		// Setting it later would recurse.
		if (!init) {

			init = true;

			SubInit();
			LoadHDImage();
		}
	}

	protected virtual void OnDestroy() {
		StopRequest();
		ral = null;
	}

	protected virtual void LoadHDImage() {

		Init();
		// Any earlier request is cancelled before a new one starts, so only one request is tracked
		// at a time.
		StopRequest();

		string loadImageName = imageName;
		if (MinoVo.Util.SupportsHD()) {
			loadImageName = MinoVo.Util.HDImageName(imageName, true);
		}

		RemoteAssetLoader ral = GetRal();
		ral.AddBundleIndex (loadImageName, imagesBundleFilename ?? "HDImages/HDImages_i.unity3d", imagesBundleVersion);
		imageRequest = ral.LoadImageAsync<T>(loadImageName, OnImageLoaded, AssetDownloadManager.Priority.HIGHEST, null);
	}

	protected virtual void Clear() {
		Init();
		StopRequest ();
		graphic.enabled = false;
	}

	protected RemoteAssetLoader GetRal() {
		if (ral == null) {
			ral = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
		}
		return ral;
	}

	protected void StopRequest() {
		if (imageRequest != null) {
			imageRequest.Cancel();
			imageRequest = null;
		}
	}

	protected virtual void OnImageLoaded(Object sprite) {
		StopRequest ();
	}

	protected abstract void SubInit();
}
