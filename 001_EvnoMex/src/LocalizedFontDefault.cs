/*
 * Per-language font list that LocalizedText loads from Resources as fallback defaults.
 */
using UnityEngine;
using PBConfig;

public class LocalizedFontDefault : MonoBehaviour {
    public LocalizedFont[] localizedFont;

    public LocalizedFontDefault() {
        
    }
}
