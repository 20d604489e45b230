/*
 * Defines two Chinese script choices and a serializable pairing of a system language with a font.
 */
using System;
using UnityEngine;

public enum LocalizationLang
{
    ChineseTraditional,
    ChineseSimplified
}

[Serializable]
public struct LocalizedFont{
    public SystemLanguage language;
    public Font font;
}
