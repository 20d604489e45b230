/*
 * UI Text that fills itself from the localization manager by textId and switches its font to suit
 * the current language. The first instance to wake builds a static language-to-font map from the
 * default prefab in Resources, and every instance shares it. Each instance then picks its font: a
 * match in its own localizedFont array wins, otherwise the shared default for the language is
 * used. OnEnable and SetTextId reload the text.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : Text
{
    private const string DEFAULT_LANGUAGE_FONT_PREFAB = "LocalizedFontDefault_P";


    public LocalizedFont[] localizedFont;
    public string textId = string.Empty;
    public bool breakLines = true;

    /// <summary>
    /// Captured before any font swap, so AdjustPosition checks the font the text was designed with.
    /// </summary>
    string originalFontName;

    /// <summary>
    /// Static, so it is filled once and shared by all instances.
    /// </summary>
    private static Dictionary<SystemLanguage, Font> fontByLanguage = null;

    protected override void Awake()
	{
		base.Awake();

        this.InitializeFontByLanguage();
	}

    /**
     * Initialize the link between the element on the scene and the language chooser
     */
    protected override void OnEnable()
    {
        base.OnEnable();
        this.LoadLocalizedText();
    }

    /**
     * Set text to the TextGUI component.  Get the text by inquiring the LocalizationManager with "textId".
     */
    protected void LoadLocalizedText()
    {
        // An empty textId leaves the text as it was set.
        if (!string.Equals(string.Empty, this.textId))
        {
            ILocalizationManager localizationManager = Singleton<GeneralManager>.Instance.LocalizationManager;

            if (localizationManager != null)
            {
                string __rawtext = localizationManager.getLocalizedText(this.textId);

                if (__rawtext == null)
                {
                    Debug.LogError(string.Format("LocalizedText ({0}) Missing textId ({1}) for localization", base.gameObject.name, this.textId));
                }
                else
                {
					if(this.breakLines) {
	                   // Runs only when breakLines is true.
	                   __rawtext = MinoVo.Util.BreakLines(__rawtext);
					}
                    this.text = __rawtext;
                }
                
            }
            else {
                // With no localization manager, the raw textId is shown.
                this.text = this.textId;
            }
            
        }
    }

    /**
     * After setting the textId field we can directly updatethe link between localization manager and the localized 
     * text component by calling this method.
     */
    public void SetTextId(string textId)
    {
        this.textId = textId;
        this.LoadLocalizedText();
    }

    private void InitializeFontByLanguage()
    {
        // initialize the dic if needed
        if (fontByLanguage == null)
        {
            fontByLanguage = new Dictionary<SystemLanguage, Font>();

            GameObject defaultLanguageFont = Resources.Load(DEFAULT_LANGUAGE_FONT_PREFAB) as GameObject;

            LocalizedFontDefault defaultLocalizedFont = defaultLanguageFont.GetComponent<LocalizedFontDefault>();
            if (defaultLocalizedFont != null && defaultLocalizedFont.localizedFont.Length > 0)
            {
                foreach (LocalizedFont localizedFont in defaultLocalizedFont.localizedFont)
                {
                    // A later entry for the same language overwrites an earlier one.
                    fontByLanguage[localizedFont.language] = localizedFont.font;
                }
            }
        }

        // init the object
        GeneralManager generalManager = Singleton<GeneralManager>.Instance;

        // Read before the font may be replaced below.
        originalFontName = this.font.fontNames[0];
        if (generalManager != null)
        {
            ILocalizationManager localizationManager = generalManager.LocalizationManager;

            if (localizationManager != null)
            {
                SystemLanguage currentLanguage = localizationManager.getCurrentLanguage();

                bool foundCustomFont = false;

                if (localizedFont != null && localizedFont.Length > 0)
                {
                    foreach (LocalizedFont __localizedFont in localizedFont)
                    {
                        // The loop does not break, so the last matching entry decides the font.
                        if (__localizedFont.language == currentLanguage)
                        {
                            // AdjustPosition runs only on an actual change because it moves the
                            // transform on each call.
                            if (this.font != __localizedFont.font)
                            {
                                this.font = __localizedFont.font;
                                this.AdjustPosition();
                            }

                            foundCustomFont = true;
                        }
                    }
                }

                // The shared default applies only when the instance's own list had no match.
                if (!foundCustomFont && fontByLanguage.ContainsKey(currentLanguage))
                {
                    this.font = fontByLanguage[currentLanguage];
                    this.AdjustPosition();
                }
            }
        }
    }

    private void AdjustPosition()
    {
        if (originalFontName.Equals("Mouse Deco"))
        {
            // For example, fontSize 40 with max 32 gives 32 and a proportion of 1, so the shift is
            // (-6, 6) times the scale. Size 16 gives 0.5 and a shift of (-3, 3).
            int fontSize = Mathf.Min(this.fontSize, this.resizeTextMaxSize);
            float proportion = fontSize / 32f;


            Vector3 pos = this.transform.localPosition;

            // The offset is added to the current position, so each call moves the text further.
            this.transform.localPosition = pos + new Vector3(-6f * proportion * transform.localScale.x, 6f * proportion * transform.localScale.y, 0f);
        }
    }
}
