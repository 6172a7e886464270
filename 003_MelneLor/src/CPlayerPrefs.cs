using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Per-user settings in PlayerPrefs. UpdateAllUserDate picks the user whose values SetUserDate and
/// GetUserDate read and write (keys are stored as "user_key"). SetUserLoginList keeps the accounts
/// logged in on this device, the latest first, under "UserLoginList".
/// </summary>
public class CPlayerPrefs
{
    private static CPlayerPrefs mSingle = null;

    public static CPlayerPrefs Single
    {
        get
        {
            if (mSingle == null)
                mSingle = new CPlayerPrefs();
            return mSingle;
        }
    }

    public string nowUserN = string.Empty;
    public string nowPassW = string.Empty;

    private string mUserKey = string.Empty;

    public void UpdateAllUserDate(string key)
    {
        mUserKey = key;
    }

    public void SetUserDate(string key, string v)
    {
        PlayerPrefs.SetString(mUserKey + "_" + key, v);
        PlayerPrefs.Save();
    }

    public string GetUserDate(string key)
    {
        return PlayerPrefs.GetString(mUserKey + "_" + key);
    }

    /// <summary>
    /// Entries are "account,password" joined by ';'.
    /// </summary>
    public void SetUserLoginList()
    {
        List<string> list = new List<string>();
        list.Add(nowUserN + "," + nowPassW);
        foreach (string item in PlayerPrefs.GetString("UserLoginList").Split(';'))
        {
            if (item.Length > 0 && item.Split(',')[0] != nowUserN)
                list.Add(item);
        }
        PlayerPrefs.SetString("UserLoginList", string.Join(";", list.ToArray()));
        PlayerPrefs.Save();
    }
}
