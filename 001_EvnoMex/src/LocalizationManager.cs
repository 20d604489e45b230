/*
 * Holds the text table for the device language and serves text lookups and language-tagged
 * filenames. SetConfig must run before getLocalizedText. It loads the table named "TextConfig"
 * plus the ISO code, and falls back to an empty dictionary when that entry is missing.
 */
using System.Collections.Generic;

using UnityEngine;
using PBConfig;

public class LocalizationManager : IConfigRequired, ILocalizationManager
{
    private Dictionary<string, TextConfig> textConfig;

    private SystemLanguage currentLanguage = SystemLanguage.Unknown;

    public static string GetSystemLanguageTextConfigName()
    {
        return "TextConfig" + LanguageHelper.GetISOCodeFromSystemLanguageEx();
    }

    public void SetConfig(IConfig config)
    {
        this.currentLanguage = Application.systemLanguage;
        // The as-cast yields null if the entry is absent or of another type.
        this.textConfig = config.Get(GetSystemLanguageTextConfigName()) as Dictionary<string, PBConfig.TextConfig>;

        if (this.textConfig == null)
        {
            this.textConfig = new Dictionary<string, TextConfig>();
        }
    }

    public string getLocalizedText(string textId)
    {
        // Defaults to the id, so a missing entry shows the raw key instead of null.
        string localizedText = textId;

        // The null check comes first because ContainsKey throws on a null key.
        if (string.IsNullOrEmpty(textId) || !this.textConfig.ContainsKey(textId))
        {
            Debug.LogError("LocalizationManager: TextId \"" + textId + "\" not found. Configuration missing.");
        }
        else
        {
            localizedText = this.textConfig[textId].Text;
        }

        return localizedText;
    }

    public SystemLanguage getCurrentLanguage()
    {
        return this.currentLanguage;
    }

    /// <summary>
    /// Changes only the reported language; the loaded text table is not reloaded.
    /// </summary>
    public void setCurrentLanguage(SystemLanguage langId)
    {
        this.currentLanguage = langId;
    }

    public string GetLocalizedFilename(string filename)
    {
        return LocalizationManager.LocalizedFilename(filename);
    }

    public static string LocalizedFilename(string filename)
    {
        SystemLanguage deviceLanguage = Application.systemLanguage;

        if (deviceLanguage == SystemLanguage.Unknown)
        {
            return filename;
        }

        string langName = LanguageHelper.GetISOCodeFromSystemLanguage(deviceLanguage);

        if (string.IsNullOrEmpty(langName))
        {
            return filename;
        }

        // GetFileNameWithoutExtension drops directories. If the code is "fr", "atlas/green.png"
        // becomes "green_fr.png".
        string nameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(filename);
        string ext = System.IO.Path.GetExtension(filename);

        if (!string.IsNullOrEmpty(ext))
        {
            return string.Format("{0}_{1}{2}", nameWithoutExtension, langName, ext);
        }
        else
        {
            // With no extension, "readme" becomes "readme_fr".
            return string.Format("{0}_{1}", nameWithoutExtension, langName);
        }
    }
}
