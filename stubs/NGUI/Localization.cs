// Stand-in for NGUI's Localization: the text table read from the "Localization" text asset (CSV: a header row
// "KEY,<language>,<language>..." then one row per key). Choosing a language keeps it in PlayerPrefs and sends
// OnLocalize to every object, so localized widgets refresh.
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
    static string[] mLanguages;
    static readonly Dictionary<string, string[]> mDictionary = new Dictionary<string, string[]>();
    static int mLanguageIndex = -1;
    static string mLanguage;

    public static string[] knownLanguages
    {
        get
        {
            if (mLanguages == null) Load();
            return mLanguages;
        }
    }

    public static string language
    {
        get
        {
            if (mLanguage == null)
            {
                string[] langs = knownLanguages;
                mLanguage = PlayerPrefs.GetString("Language", langs != null && langs.Length > 0 ? langs[0] : "English");
                mLanguageIndex = langs == null ? -1 : System.Array.IndexOf(langs, mLanguage);
            }
            return mLanguage;
        }
        set
        {
            if (mLanguage == value) return;
            string[] langs = knownLanguages;
            mLanguage = value;
            mLanguageIndex = langs == null ? -1 : System.Array.IndexOf(langs, value);
            PlayerPrefs.SetString("Language", value);
            HashSet<GameObject> objects = new HashSet<GameObject>();
            foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>()) objects.Add(mb.gameObject);
            foreach (GameObject go in objects) go.SendMessage("OnLocalize", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// The key's text in the current language; the key itself when the table has no text for it.
    public static string Get(string key)
    {
        if (string.IsNullOrEmpty(key)) return null;
        string lang = language;
        string[] vals;
        if (mLanguageIndex >= 0 && mDictionary.TryGetValue(key, out vals) && mLanguageIndex < vals.Length && !string.IsNullOrEmpty(vals[mLanguageIndex]))
            return vals[mLanguageIndex];
        return key;
    }

    static void Load()
    {
        TextAsset asset = Resources.Load("Localization") as TextAsset;
        mLanguages = new string[0];
        if (asset == null) return;
        string[] rows = asset.text.Replace("\r", "").Split('\n');
        if (rows.Length == 0) return;
        string[] header = rows[0].Split(',');
        mLanguages = new string[header.Length - 1];
        System.Array.Copy(header, 1, mLanguages, 0, mLanguages.Length);
        for (int i = 1; i < rows.Length; ++i)
        {
            if (rows[i].Length == 0) continue;
            string[] cells = rows[i].Split(',');
            string[] vals = new string[mLanguages.Length];
            System.Array.Copy(cells, 1, vals, 0, System.Math.Min(vals.Length, cells.Length - 1));
            mDictionary[cells[0]] = vals;
        }
    }
}
