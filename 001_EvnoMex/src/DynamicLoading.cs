/*
 * Shows a loading-screen image whose file name is kept in the game settings. Start loads that file
 * into the RawImage when a name is set. DownloadLoadingScreen fetches the same file into the
 * cache, and when the download yields no path it clears the setting, so later loads skip the
 * image.
 */
using UnityEngine;
using UnityEngine.UI;

public class DynamicLoading : MonoBehaviour
{
	public RawImage dynamicImage;

	void Start()
	{
		var fileName = GetImageName();
		if(!string.IsNullOrEmpty(fileName))
		{
			var texture = MinoVo.Util.LoadImage(fileName, true, false);
			if(texture != null)
			{
				this.dynamicImage.texture = texture;
			}
		}
	}

	public static void DownloadLoadingScreen(RemoteAssetLoader ral)
	{
		var gameSettings = GeneralManager.Instance.GameSettings;
		var fileName = GetImageName();
		if(!string.IsNullOrEmpty(fileName))
		{
			ral.LoadFileAsync(fileName, delegate(string filename, string path)
			{
				if(path == null)
				{
					gameSettings.general.loadingScreen.Value = string.Empty;
				}
			}, RemoteAssetLoader.SaveMode.CACHE, AssetDownloadManager.Priority.NORMAL);
		}
	}

	private static string GetImageName()
	{
		var gameSettings = GeneralManager.Instance.GameSettings;
		return gameSettings.general.loadingScreen.Value;
	}
}
