/*
 * Keeps localized text as a static key-to-string table filled from a properties-style text asset,
 * and reads it back by language prefix and numeric id. Load must run before GetText finds
 * anything, and the table is never cleared, so later loads only add keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

#region WordConfig

public class WordConfig
{
    public static LanguageType LType = LanguageType.ZH_CN;
    public static string PlatformType = "QK";
    private static Dictionary<string, string> smList = new Dictionary<string, string>();

    public static void Load(TextAsset properties)
    {
        string data = properties.text;
        string[] dataArr = data.Split('\n');
        int pos = -1;
        string key = string.Empty;
        string value = string.Empty;
        foreach (string line in dataArr)
        {
            // Only lines whose first characters are // are skipped; a // later in a line stays
            // part of its value.
            if (line.IndexOf("//") == 0)
                continue;
            // Splits at the first '=', so a value may itself contain '='; lines without one are
            // ignored.
            pos = line.IndexOf('=');
            if (pos != -1)
            {
                key = line.Substring(0, pos);
                value = line.Substring(pos + 1);
                // The first definition of a key wins; a repeat only logs an error.
                if (smList.ContainsKey(key))
                {
                    Debug.LogError("WordConfig Has Same Key ----------->" + key);
                }
                else
                {
                    value = value.Replace("\\n", "\n");
                    smList.Add(key, value);
                }
            }
        }

        //初始化界面文字语言
        if (smList.ContainsKey("LanguageType"))
        {
            LType = (LanguageType)Enum.Parse(typeof(LanguageType), smList["LanguageType"]);
        }

        //初始化图片资源后缀类型
        if (smList.ContainsKey("PlatformType"))
        {
            PlatformType = smList["PlatformType"];
        }
    }

    public static string GetText(int id, params object[] args)
    {
        // Keys carry the language name, e.g. LType ZH_CN and id 5 look up ZH_CN_5; a missing key
        // returns a message instead of throwing.
        string _key = LType.ToString() + "_" + id;
        if (!smList.ContainsKey(_key))
            return "Can't Found [" + _key + "] in WordConfig";
        return string.Format(smList[_key], args);
    }

    public static void SetWordInfo(int id, string info)
    {
        string _key = LType.ToString() + "_" + id;
        if (!smList.ContainsKey(_key))
            smList.Add(_key, info);
        else
            smList[_key] = info;
    }
}
#endregion
