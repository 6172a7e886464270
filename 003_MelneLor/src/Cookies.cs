/*
 * A thin static layer over Unity's PlayerPrefs that forwards every key and value unchanged, so the
 * code that writes a key and the code that reads it must agree on its name and type.
 */
using UnityEngine;

/// <summary>
/// The game's settings store (sound and music, lesson progress), kept in PlayerPrefs.
/// </summary>
public class Cookies
{
    public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }

    public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }

    public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }

    public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }

    public static float GetFloat(string key) { return PlayerPrefs.GetFloat(key); }

    /// <summary>
    /// A missing key reads as 0 from GetInt and GetFloat, so call HasKey first wherever 0 is a real
    /// setting.
    /// </summary>
    public static int GetInt(string key) { return PlayerPrefs.GetInt(key); }

    public static string GetString(string key) { return PlayerPrefs.GetString(key); }

    public static void DeleteAllKey() { PlayerPrefs.DeleteAll(); }

    public static void Delete(string key) { PlayerPrefs.DeleteKey(key); }

    public static void Save() { PlayerPrefs.Save(); }
}
