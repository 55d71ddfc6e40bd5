/*
 * Loads localized text from text assets and caches each parsed sheet under its full path. Get and
 * HasKey both go through GetSheet. GetSheet reads the current language from PlayerPrefs on every
 * call, so a language change loads the new language's sheets, and sheets already read stay cached.
 * A sheet that fails to load is cached as empty, so its warning is logged once and every later Get
 * falls back to the key.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Localized strings, read from Resources/Language/&lt;lang&gt;/&lt;sheet&gt;.txt, one "key=text" a line.
/// </summary>
public static class Language
{
    private static readonly Dictionary<string, Dictionary<string, string>> sheets = new Dictionary<string, Dictionary<string, string>>();

    /// <summary>
    /// The language saved under "Language", "en" by default.
    /// </summary>
    public static string CurrentLanguage()
    {
        return PlayerPrefs.GetString("Language", "en");
    }

    public static string Get(string key)
    {
        return Get(key, "Main");
    }

    /// <summary>
    /// A key that the sheet lacks gives the key back, with a warning.
    /// </summary>
    public static string Get(string key, string sheet)
    {
        string text;
        if (GetSheet(sheet).TryGetValue(key, out text)) {
            return text;
        }
        Debug.LogWarning("Language.Get: no \"" + key + "\" in " + CurrentLanguage() + "/" + sheet);
        return key;
    }

    public static bool HasKey(string key, string sheet)
    {
        return GetSheet(sheet).ContainsKey(key);
    }

    private static Dictionary<string, string> GetSheet(string sheet)
    {
        string path = "Language/" + CurrentLanguage() + "/" + sheet;
        Dictionary<string, string> strings;
        if (!sheets.TryGetValue(path, out strings)) {
            strings = new Dictionary<string, string>();
            TextAsset asset = Resources.Load(path) as TextAsset;
            if (asset) {
                foreach (string line in asset.text.Split('\n')) {
                    int eq = line.IndexOf('=');
                    // eq > 0 skips lines with no '=' and lines that start with one, so no key is
                    // empty. A key seen twice keeps its last text.
                    if (eq > 0) {
                        // Splitting on '\n' leaves the '\r' of CRLF files, trimmed here, and a
                        // written backslash-n becomes a real line break; "hi=a\nb\r" gives "a", a
                        // line break, then "b".
                        strings[line.Substring(0, eq)] = line.Substring(eq + 1).TrimEnd('\r').Replace("\\n", "\n");
                    }
                }
            } else {
                Debug.LogWarning("Language: no sheet " + path);
            }
            sheets[path] = strings;
        }
        return strings;
    }
}
