/*
 * Each time it is enabled, loads the localized variant of the configured texture from Resources,
 * falling back to the plain name, and applies it to every listed ribbon mesh.
 */
using System;
using UnityEngine;

public class BuildingReadyRibbon : MonoBehaviour
{
	public MeshRenderer[] ribbonMesh;
	public string localizedTexture;
	
	private void OnEnable()
	{
		string nameLocalized = localizedTexture;
		
		ILocalizationManager localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;
		
		if (localizationManager != null)
		{
			string path = localizationManager.GetLocalizedFilename(nameLocalized);
			if (!String.IsNullOrEmpty(path) )
			{
				nameLocalized = path;
			}
		}
		var texture = Resources.Load<Texture2D>(nameLocalized);

		// If the texture is missing, the materials keep their current texture.
		if (texture != null)
		{
			foreach (var m in ribbonMesh)
			{
				m.material.mainTexture = texture;			
			}
		}
	}
}
