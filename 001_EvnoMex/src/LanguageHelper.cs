/*
 * Turns Unity's reported system language into an upper-case language code. The Ex method sends
 * non-Chinese languages through the plain mapping and falls back to "EN" when that yields an empty
 * string. It splits Chinese into "ZHS" or "ZHT", asking PlatformUtil which script to use when the
 * system reports only generic Chinese.
 */
using UnityEngine;

public class LanguageHelper
{
    public LanguageHelper()
    {
    }

    public static string GetISOCodeFromSystemLanguageEx()
    {
        // Default kept for unmapped languages: Dutch maps to an empty string, so the result stays
        // "EN".
        string isoCode = "EN";
        SystemLanguage lang = Application.systemLanguage;

        if (lang != SystemLanguage.Chinese && lang != SystemLanguage.ChineseSimplified && lang != SystemLanguage.ChineseTraditional)
        {
            string newIsoCode = GetISOCodeFromSystemLanguage();
            if (!string.IsNullOrEmpty(newIsoCode))
            {
                isoCode = newIsoCode;
            }
        }
        else if (lang == SystemLanguage.ChineseSimplified || (lang == SystemLanguage.Chinese && PlatformUtil.GetChineseLocalizationLang() == LocalizationLang.ChineseSimplified))
        {
            // Reached for ChineseSimplified, or for generic Chinese when PlatformUtil reports
            // simplified.
            isoCode = "ZHS";
        }
        else
        {
            // Covers ChineseTraditional, and generic Chinese whenever PlatformUtil reports
            // anything but simplified.
            isoCode = "ZHT";
        }

        return isoCode;
    }

    public static string GetISOCodeFromSystemLanguage()
    {
        // Reads Application.systemLanguage afresh on every call rather than caching it.
        return LanguageHelper.GetISOCodeFromSystemLanguage(Application.systemLanguage);
    }

    /// <summary>
    /// Returns an empty string for any language not listed, never null. Chinese, also simplified or
    /// traditional, maps to the generic "ZH" here.
    /// </summary>
    public static string GetISOCodeFromSystemLanguage(SystemLanguage lang)
    {
        string isoCode = string.Empty;
        switch (lang)
        {
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                isoCode = "ZH";
                break;
            case SystemLanguage.English:
                isoCode = "EN";
                break;
            case SystemLanguage.French:
                isoCode = "FR";
                break;
            case SystemLanguage.German:
                isoCode = "DE";
                break;
            case SystemLanguage.Italian:
                isoCode = "IT";
                break;
            case SystemLanguage.Japanese:
                isoCode = "JA";
                break;
            case SystemLanguage.Korean:
                isoCode = "KO";
                break;
            case SystemLanguage.Portuguese:
                isoCode = "PT";
                break;
            case SystemLanguage.Russian:
                isoCode = "RU";
                break;
            case SystemLanguage.Spanish:
                isoCode = "ES";
                break;
        }

        return isoCode;
    }
}
