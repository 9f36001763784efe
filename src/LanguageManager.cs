using UnityEngine;
using System.Collections;

/// <summary>
/// Looks a "LANG_..." key up in the table of the saved "GAME_LANGUAGE": "DE" reads stringTable_DE,
/// any other value stringTable_EN.
/// </summary>
public class LanguageManager : MonoBehaviour
{
    public static string Translate(string _phrase)
    {
        if (PlayerPrefs.GetString("GAME_LANGUAGE") == "DE")
        {
            return stringTable_DE.getTranslated(_phrase);
        }
        return stringTable_EN.getTranslated(_phrase);
    }
}
