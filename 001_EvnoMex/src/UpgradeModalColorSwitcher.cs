/*
 * Switches the colour of a Text and/or Image on the same object between a passed colour, an
 * optional fixed custom colour, and the colours they had originally.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeModalColorSwitcher : MonoBehaviour
{
    public bool useCustomColor = false;

    public Color32 customColor = new Color32( 175, 165, 123, 255);

    Color32 originalTextColor;
    Color32 originalImageColor;
    Text text;
    Image image;
    bool initialized = false;

    /// <summary>
    /// This runs once, on the first SetColor or SetOriginalColor call, so the colours captured are
    /// those present before this component first changes them.
    /// </summary>
    void Init() {
        // Sets the original colors
        if (initialized) {
            return;
        }
        text = GetComponent<Text>();
        if (text != null) {
            originalTextColor = text.color;
        }
        image = GetComponent<Image>();
        if (image != null) {
            originalImageColor = image.color;
        }
        initialized = true;
    }

    public void SetOriginalColor() {
        Init();
        if (text != null) {
            text.color = originalTextColor;
        }
        if (image != null) {
            image.color = originalImageColor;
        }
    }
    
    public void SetColor(Color32 color) {
        Init();
        // When useCustomColor is set, it overrides whatever colour the caller passes.
        if (useCustomColor) {
            color = customColor;
        }
        if (text != null) {
            text.color = (Color)color;
        }
        if (image != null) {
            image.color = (Color)color;
        }
    }
    
}
