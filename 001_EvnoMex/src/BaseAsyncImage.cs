/*
 * Base for UI images loaded asynchronously through the RemoteAssetLoader on the GeneralManager
 * object. Each Load cancels any pending request, may switch to an HD name, starts a
 * highest-priority request and shows a loading prefab. OnImageLoaded enables the graphic, drops
 * the request and spinner, then runs the stored callback. Subclasses supply the graphic in
 * SubInit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MinoVo;

/// <summary>
/// A utility class to load an online image and display it.
/// It will display a loading activity until the image is loaded.
/// </summary>
public abstract class BaseAsyncImage<T> : MonoBehaviour where T : UnityEngine.Object
{
	public GameObject loadingActivityPrefab;
	public bool HD;

	protected Graphic graphic;
	
	private RemoteAssetLoader ral;
	private RemoteAssetLoader.IRequest<T> imageRequest;
	private GameObject loadingActivity;
	/// <summary>
	/// Guards Init so SubInit runs once, even when Load or Clear is called before Awake.
	/// </summary>
	private bool init;
	private Action onImageLoadedCallback;
	
	protected abstract void SubInit();

	private void Awake()
	{
		Init();
	}
	
	protected void Init()
	{
		if (!init)
		{
			init = true;
	
			SubInit();
			graphic.enabled = false;
		}
	}

	protected virtual void OnDestroy()
	{
		StopRequest();
		ral = null;
		loadingActivityPrefab = null;
	}

	public void LocalizedLoad(string name)
	{
		string nameLocalized = name;
		
		ILocalizationManager localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;

		if (localizationManager != null)
		{
			string path = localizationManager.GetLocalizedFilename(nameLocalized);
			if (!String.IsNullOrEmpty(path) )
			{
				nameLocalized = path;
			}
		}

		Load(nameLocalized);
	}
	
	public virtual void Load(string name, bool forceHD = false, Action callback = null)
	{
		Init();
		StopRequest();
		
		onImageLoadedCallback = callback;
		
		string nameHD = name;
		// The HD name is used only when the device supports HD; otherwise the plain name loads
		// even with forceHD.
		if (HD || forceHD)
		{
			if (Util.SupportsHD())
			{
				nameHD = Util.HDImageName(name, false);
			}
		}
		var ral = GetRal();

		// Stored so that StopRequest can cancel it on the next Load, Clear or destroy.
		imageRequest = ral.LoadImageAsync<T>(nameHD, OnImageLoaded, AssetDownloadManager.Priority.HIGHEST);
		ShowLoadingActivity();
	}
	
	public virtual void Clear()
	{
		Init();
		StopRequest();
		graphic.enabled = false;
	}
	
	protected RemoteAssetLoader GetRal()
	{
		if (ral == null)
		{
			ral = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
		}
		return ral;
	}

	protected void StopRequest()
	{
		if (imageRequest != null)
		{
			imageRequest.Cancel();
			imageRequest = null;
		}
		HideLoadingActivity();
	}

	protected virtual void OnImageLoaded(UnityEngine.Object sprite)
	{
		graphic.enabled = true;
		// Also removes the loading activity; the callback then runs with the graphic already
		// visible.
		StopRequest();
		
		if (onImageLoadedCallback != null)
		{
			onImageLoadedCallback();
		}
	}

	protected void ShowLoadingActivity()
	{
		// Only one spinner exists at a time, and nothing is shown without a prefab.
		if (loadingActivity != null)
		{
			return;
		}
		
		if (loadingActivityPrefab != null)
		{
			loadingActivity = Instantiate(loadingActivityPrefab) as GameObject;
			loadingActivity.transform.SetParent(transform, false);
		}
	}
	
	protected void HideLoadingActivity()
	{
		if (loadingActivity != null)
		{
			Destroy(loadingActivity);
			loadingActivity = null;
		}
	}
}
