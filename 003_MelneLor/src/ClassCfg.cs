/*
 * Static helpers shared by game code and Lua scripts: index constants, name tables that Lua fills
 * and C# looks up by numeric string, ground-plane vector math, camp lookup, a character-shift
 * string codec, and parsers for "[url=...]" markup at a given caret position. The assembly is
 * hashed by starting a packet load whose callback computes an uppercase MD5 and passes it to a
 * stored Lua function. The name tables and the Lua callback fields are static, so every caller
 * shares them.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 类配置
/// </summary>
public class ClassCfg {
    public static int MainCityIndex = 200;
    public static int JiangjuntIndex = 201;
    public static int EquipfbIndex = 202;
    public static int StablefbIndex = 203;
    public static int CopperfbIndex = 205;


    public static int SceneEndID = 50;
    public static int TG_StartID = 51;

    /// <summary>
    /// Returns Android unconditionally; nothing is detected at runtime.
    /// </summary>
    public static EPlatform Platform() {
        return EPlatform.Android;
    }


    /// <summary>
    /// 获取代码版本信息,用来检查代码,更新后的标志
    /// </summary>
    /// <returns></returns>
    public static string CodeVersion() {
        return "IEWLKJLSDijksdfI";
    }

    public static List<string> BuildNames = MemoryManage.Create(new List<string>());
    public static List<string> TuiguanNames = MemoryManage.Create(new List<string>());

    public static List<byte> SceneEnterID_S = MemoryManage.Create(new List<byte>());
    public static List<char> SceneEnterName_S = MemoryManage.Create(new List<char>());
    public static List<byte> SceneEnterID_X = MemoryManage.Create(new List<byte>());
    public static List<char> SceneEnterName_X = MemoryManage.Create(new List<char>());
    public static List<byte> SceneGameID_S = MemoryManage.Create(new List<byte>());
    public static List<char> SceneGameName_S = MemoryManage.Create(new List<char>());
    public static List<byte> SceneGameID_X = MemoryManage.Create(new List<byte>());
    public static List<char> SceneGameName_X = MemoryManage.Create(new List<char>());

    /// <summary>
    /// Drops the height (y) and keeps x and z as the 2D x and y, projecting onto the horizontal
    /// plane.
    /// </summary>
    public static Vector2 V3ToV2(Vector3 v) {
        return MemoryManage.Create(new Vector2(v.x, v.z));
    }

    /// <summary>
    /// Distance on the ground plane only, so (0,5,0) and (3,-2,4) are 5 apart, since height is
    /// ignored.
    /// </summary>
    public static float V3ToV2Dis(Vector3 v1, Vector3 v2) {
        Vector2 v2_1 = V3ToV2(v1);
        Vector2 v2_2 = V3ToV2(v2);
        return Vector2.Distance(v2_1, v2_2);
    }


    public static void ReleaseDepend(List<string> dependPackets) {

    }

    /// <summary>
    /// Slot 0 holds buiding and the entries of strs follow from slot 1, so GetBuildName("0")
    /// returns buiding; each call replaces the previous contents.
    /// </summary>
    public static void InitBuildName(string buiding, string[] strs) {
        BuildNames.Clear();
        BuildNames.Add(buiding);
        BuildNames.AddRange(strs);
    }

    public static string GetBuildName(string s_id) {
        // int.Parse throws FormatException on non-numeric input; only out-of-range numbers reach
        // the logged fallback text.
        int id = int.Parse(s_id);
        if (id >= 0 && id < BuildNames.Count) {
            return BuildNames[id];
        }
        CLog.LogError("buildName is error " + s_id);
        return "buildName is error";
    }

    /// <summary>
    /// Same layout as InitBuildName: buiding at index 0, strs from index 1.
    /// </summary>
    public static void InitTuiguanNames(string buiding, string[] strs) {
        TuiguanNames.Clear();
        TuiguanNames.Add(buiding);
        TuiguanNames.AddRange(strs);
    }

    public static string GetTuiguanNames(string s_id) {
        int id = int.Parse(s_id);
        if (id >= 0 && id < TuiguanNames.Count) {
            return TuiguanNames[id];
        }
        CLog.LogError("TuiguanNames is error " + s_id);
        return "TuiguanNames is error";
    }

    /// <summary>
    /// Lua tables are 1-based, hence the loop from 1 to Length; a null table just leaves the list
    /// empty.
    /// </summary>
    public static void InitCharS(List<char> list, LuaTable luaTable) {

        list.Clear();
        if (luaTable != null) {
            for (int i = 1; i <= luaTable.Length; ++i) {
                // char.Parse needs a string of exactly one character, so any longer or empty
                // element throws.
                list.Add(char.Parse(luaTable[i].ToString()));
            }
        }
    }


    public static void DelLocResource() {
        GameUpdate.DeleteLoacalResource();
    }


    /// <summary>
    /// Ids below 30 map to Blue and all others to Red, e.g. 29 is Blue and 30 is Red.
    /// </summary>
    public static EOccupyState GetCamp(int id) {
        if (id < 30) {
            return EOccupyState.Blue;
        }
        return EOccupyState.Red;
    }

    /// <summary>
    /// Only id 2 maps to Blue; every other value, including 0 and 1, maps to Red.
    /// </summary>
    public static EOccupyState GetOtherCamp(int id) {
        if (id == 2) {
            return EOccupyState.Blue;
        }
        return EOccupyState.Red;
    }


    /// <summary>
    /// 加载Dll
    /// </summary>
    public static void ClassAAABBBCCC(object luaObj, LuaFunction luaFun) {
        // The callback is stored before the load starts because OnDllLoadFinish reads these
        // fields; a second call before completion overwrites them.
        m_luaObj = luaObj;
        m_luaFun = luaFun;
        CLog.LogError("buildName is " + Application.dataPath);
        try {
            FileSystem.LoadPacket(PackType.DLL, "Assembly-CSharp.dll", OnDllLoadFinish, OnDllLoadProgress);
        }
        catch (Exception err) {
            throw new Exception("error:" + err.Message);
        }
    }

    private static void OnDllLoadProgress(float f) {

    }
    private static object m_luaObj = null;
    private static LuaFunction m_luaFun = null;


    /// <summary>
    /// Result stays empty when the request is null or reports an error, so the Lua function is
    /// still called and receives an empty string instead of a hash.
    /// </summary>
    private static void OnDllLoadFinish(WWW www) {
        string result = string.Empty;
        CLog.LogError("OnDllLoadFinish 1111111111111");
        if (www != null && string.IsNullOrEmpty(www.error)) {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(www.bytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++) {
                // Each of the 16 MD5 bytes becomes two hex digits, giving a 32-character string
                // that is then upper-cased.
                sb.Append(retVal[i].ToString("x2"));
            }
            result = sb.ToString().ToUpper();
        }
        if (m_luaFun != null) {
            // Lua call order is fixed: BeginPCall, push the stored object then the hash as the two
            // arguments, PCall, then EndPCall.
            m_luaFun.BeginPCall();
            m_luaFun.Push(m_luaObj);
            m_luaFun.Push(result);
            m_luaFun.PCall();
            m_luaFun.EndPCall();
        }
        else {
            CLog.LogError("OnDllLoadFinish 222222222222222");
        }
        CLog.LogError("OnDllLoadFinish 33333333333 ");
    }

    /// <summary>
    /// path is appended directly to Application.dataPath, so it must begin with a separator;
    /// returns the same 32-character uppercase MD5 form as the load callback.
    /// </summary>
    public static string ClassAAABBBCCC(string path) {
        try {
            String filePath = Application.dataPath + path;
            FileStream file = new FileStream(filePath, FileMode.Open);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(file);
            file.Close();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++) {
                sb.Append(retVal[i].ToString("x2"));
            }
            CLog.LogError("buildName is sssssssssssssssssss " + sb.ToString().ToUpper());
            return sb.ToString().ToUpper();
        } catch (Exception err) {
            // Any failure is rethrown as a new Exception whose message is prefixed with "error:".
            throw new Exception("error:" + err.Message);
        }
    }

    /// <summary>
    /// Adds 8 to every character code, so "ab" becomes "ij"; DeCoding subtracts 8 and reverses it.
    /// </summary>
    public static string EnCoding(string str) {
        string sCode = string.Empty;
        for (int i = 0; i < str.Length; i++) {
            sCode = sCode + (char)(str[i] + 10 - 2);
        }
        return sCode;
    }

    public static string DeCoding(string str) {
        string sCode = string.Empty;
        for (int i = 0; i < str.Length; i++) {
            sCode = sCode + (char)(str[i] - 10 + 2);
        } 
        return sCode;
    }

    public static string GetUrlInfo(string str, int characterIndex) {
        string text = str;
        // The length bound keeps characterIndex+4 inside the string for the direct "[url=" check
        // below.
        if (characterIndex != -1 && characterIndex < text.Length - 6) {
            int num4;
            if (((text[characterIndex] == '[') && (text[characterIndex + 1] == 'u')) && ((text[characterIndex + 2] == 'r') && (text[characterIndex + 3] == 'l')) && (text[characterIndex + 4] == '=')) {
                num4 = characterIndex;
            }
            else {
                // When the caret is not on the tag start, the nearest "[url=" at or before it is
                // used.
                num4 = text.LastIndexOf("[url=", characterIndex);
            }
            if (num4 == -1) {
                return null;
            }
            num4 += 5;
            int num2 = text.IndexOf("]", num4);
            if (num2 == -1) {
                return null;
            }
            int num3 = text.IndexOf("[/url]", num2);
            // For "[url=abc]Go[/url]" at index 0: the value starts at 5, "]" is at 8, so "abc" is
            // returned; a missing "[/url]" still returns the value.
            if ((num3 == -1) || (characterIndex <= num3)) {
                return text.Substring(num4, num2 - num4);
            }
        }
        return null;
    }


    public static  string GetUrlShowStringByUnline(string str, int characterIndex) {
        string text = str;
        if (characterIndex != -1 && characterIndex < text.Length - 6) {
            int num4;
            if (((text[characterIndex] == '[') && (text[characterIndex + 1] == 'u')) && ((text[characterIndex + 2] == 'r') && (text[characterIndex + 3] == 'l')) && (text[characterIndex + 4] == '=')) {
                num4 = characterIndex;
            }
            else {
                num4 = text.LastIndexOf("[url=", characterIndex);
            }
            if (num4 == -1) {
                return null;
            }
            num4 += 5;
            // Requires the exact "][u]" sequence after the value, i.e. an underlined label
            // directly following the tag.
            int num2 = text.IndexOf("][u]", num4);
            if (num2 == -1) {
                return null;
            }
            int num3 = text.IndexOf("[/u][/url]", num2);
            if ((num3 != -1) && (characterIndex <= num3)) {
                // For "[url=abc][u]Go[/u][/url]": "][u]" is at 8 and "[/u][/url]" at 14, so
                // Substring(12, 2) gives "Go".
                return text.Substring(num2 + 4, (num3 - (num2 + 4)));
            }
        }
        return null;
    }

    public static string GetUrlShowString(string str, int characterIndex) {
        string text = str;
        if (characterIndex != -1 && characterIndex < text.Length - 6) {
            int num4;
            if (((text[characterIndex] == '[') && (text[characterIndex + 1] == 'u')) && ((text[characterIndex + 2] == 'r') && (text[characterIndex + 3] == 'l')) && (text[characterIndex + 4] == '=')) {
                num4 = characterIndex;
            }
            else {
                num4 = text.LastIndexOf("[url=", characterIndex);
            }
            if (num4 == -1) {
                return null;
            }
            num4 += 5;
            int num2 = text.IndexOf("]", num4);
            if (num2 == -1) {
                return null;
            }
            int num3 = text.IndexOf("[/url]", num2);
            // Unlike GetUrlInfo, a missing "[/url]" yields null here.
            if ((num3 != -1) && (characterIndex <= num3)) {
                int startIndex = text.IndexOf("[u]", num2 + 1);
                if (startIndex == -1) {
                    // Without "[u]" the whole label between "]" and "[/url]" is returned, e.g.
                    // "Go" from "[url=abc]Go[/url]".
                    return text.Substring(num2 + 1, num3 - (num2 + 1));
                }
                int num6 = text.IndexOf("[/u]", startIndex + 3);
                if (num6 == -1) {
                    return text.Substring(num2 + 1, num3 - (num2 + 1));
                }
                // With "[u]...[/u]" present, only the text inside the underline tags is returned.
                return text.Substring(startIndex + 3, num6 - (startIndex + 3));
            }
        }
        return null;
    }
}
