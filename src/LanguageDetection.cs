/*
 * Maps Application.systemLanguage onto SuportedLanguages, with one case for each supported
 * language.
 */
using UnityEngine;

public class LanguageDetection
{
    /// <summary>
    /// The device language; a language the game does not support gives English.
    /// </summary>
    public static SuportedLanguages GetDeviceLanguage()
    {
        // Only these nine system languages are matched; any other value, including Unknown, falls
        // to the default and gives EN.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.French: return SuportedLanguages.FR;
            case SystemLanguage.Spanish: return SuportedLanguages.ES;
            case SystemLanguage.German: return SuportedLanguages.DE;
            case SystemLanguage.Italian: return SuportedLanguages.IT;
            case SystemLanguage.Russian: return SuportedLanguages.RU;
            case SystemLanguage.Japanese: return SuportedLanguages.JP;
            case SystemLanguage.Korean: return SuportedLanguages.KR;
            case SystemLanguage.Chinese: return SuportedLanguages.CN;
            case SystemLanguage.Portuguese: return SuportedLanguages.PT;
            default: return SuportedLanguages.EN;
        }
    }
}
