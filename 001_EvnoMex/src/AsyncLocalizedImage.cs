/*
 * Routes every image load through the localization manager, replacing the requested name with its
 * localized filename when one exists. The asset then loads through the normal async path.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class AsyncLocalizedImage : AsyncImage
{
	public override void Load (string name, bool forceHD = false, Action callback = null)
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
		
		base.Load(nameLocalized, forceHD, callback);
	}
}
