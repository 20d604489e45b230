using UnityEngine;
using UnityEngine.UI;
using PBConfig;

public class LocalizedImage : Image
{
    /**
     * A substring of @filename with the following way:
     * 
     * If @filename = "atlas/green.png" then @localizedImage should be set to "green.png". 
     * If @filename = "green.png" then @localizedImage should be set to "green.png".
     * If @filename = "atlas/essaie.tga" then @localizedImage should be set to "essaie.tga".
     * 
     * @localizedImage can not be an empty string or null
     */
    public string localizedImage = string.Empty;



    /**
     * Initialize the link between the element on the scene and the language chooser
     */
    protected override void OnEnable()
    {
        // The sprite is looked up again every time the object is enabled.
        base.OnEnable();
        this.LoadLocalizedImage();
    }

    /**
     * Set the sprite of the Image component.  Get the localized filename by inquiring the LocalizationManager with "localizedImage".
     */
    protected void LoadLocalizedImage()
    {
        // Only an empty name skips loading and keeps the sprite set in the scene.
        if (!string.Equals(string.Empty, this.localizedImage))
        {
            // With no localization manager yet, the current sprite stays.
            ILocalizationManager localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;

            if (localizationManager != null)
            {
                string __filename = localizationManager.GetLocalizedFilename(this.localizedImage);

                if (__filename == null)
                {
                    Debug.LogError(string.Format("LocalizedImage ({0}) Missing localizedImage ({1}) for localization", base.gameObject.name, this.localizedImage));
                }
                else
                {
                    // Resources.Load takes a path without an extension, so "green_fr.png" becomes
                    // "green_fr". A missing resource keeps the previous sprite.
                    Sprite result = Resources.Load<Sprite>(System.IO.Path.ChangeExtension(__filename, null));

                    if (result != null)
                    {
                        this.sprite = result;
                    }
                }
                
            }
            
        }
    }

    /**
     * After setting the localizedImage field we can directly updatethe link between localization manager and the localized 
     * assst component by calling this method.
     */
    public void SetLocalizedImage(string localizedImage)
    {
        // The sprite loads immediately, even while the component is disabled.
        this.localizedImage = localizedImage;
        this.LoadLocalizedImage();
    }
}
