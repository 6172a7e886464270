/*
 * Turns the SDK's return, game-data and user records into QK_JsonValue_Map trees and JSON text,
 * and rebuilds them from text. For each type, ToString renders ToJsonMap, and Parse reads the same
 * keys back. Every field, numbers included, is stored as a string value, so Parse converts numeric
 * fields with int.Parse or long.Parse, which throw on text that is not a number. A user's GameData
 * list becomes a JSON array of game-data maps, and on parsing each element is turned back into
 * text and given to the game-data Parse.
 */
using System.Collections.Generic;

using QKSDKUtils;
using QKSDKExtend;

public static class QKSDKReturnExtends
{
    /// <summary>
    /// Every object already has an instance ToString(), and C# picks that over an extension method.
    /// So a plain x.ToString() does not reach this method; it runs only when called as
    /// QKSDKReturnExtends.ToString(x).
    /// </summary>
    public static string ToString(this QKSDKReturn self)
    {
        QK_JsonValue_Map jMap = self.ToJsonMap();

        return jMap.ToString();
    }

    public static QK_JsonValue_Map ToJsonMap(this QKSDKReturn self)
    {
        QK_JsonValue_Map jMap = new QK_JsonValue_Map();
        jMap.addStrValue("Code", self.ErrorCode.ToString());
        jMap.addStrValue("Msg", self.ErrorMsg);
        jMap.addStrValue("Content", self.Content);

        return jMap;
    }

    /// <summary>
    /// Unlike the other Parse methods, this one writes into the passed object and returns that same
    /// object. If the text fails to parse, only ErrorCode changes, to -1, and Content and ErrorMsg
    /// keep their old values.
    /// </summary>
    public static QKSDKReturn Parse(this QKSDKReturn self, string str)
    {
        QK_JsonValue_Map jMap = new QK_JsonValue_Map();
        bool isParseSuccess = jMap.Parse(str);
        if(isParseSuccess)
        {
            self.Content = jMap.StrValue("Content");
            self.ErrorMsg = jMap.StrValue("Msg");
            // Code was written with ErrorCode.ToString(), so 404, for example, round-trips as
            // "404". int.Parse throws if the stored text is not an integer.
            self.ErrorCode = int.Parse(jMap.StrValue("Code"));
            return self;
        }

        self.ErrorCode = -1;
        return self;
    }
}

public static class QKSDKGameDataExtends
{
    public static string ToString(this QKSDKGameData self)
    {
        QK_JsonValue_Map jMap = self.ToJsonMap();

        return jMap.ToString();
    }

    public static QK_JsonValue_Map ToJsonMap(this QKSDKGameData self)
    {
        QK_JsonValue_Map jMap = new QK_JsonValue_Map();
        jMap.addStrValue("ServerId", self.ServerId);
        jMap.addStrValue("ServerName", self.ServerName);
        jMap.addStrValue("RoleId", self.RoleId);
        jMap.addStrValue("RoleName", self.RoleName);
        jMap.addStrValue("RoleHead", self.RoleHead);
        jMap.addStrValue("RoleCreateTime", self.RoleCreateTime.ToString());
        jMap.addStrValue("Level", self.Level.ToString());
        jMap.addStrValue("VipLevel", self.VipLevel.ToString());
        return jMap;
    }

    /// <summary>
    /// self is neither read nor changed. A fresh object is returned, left at its defaults when the
    /// text does not parse.
    /// </summary>
    public static QKSDKGameData Parse(this QKSDKGameData self, string jsonStr)
    {
        QKSDKGameData returnSelf = new QKSDKGameData();

        QK_JsonValue_Map jMap = new QK_JsonValue_Map();
        bool isParseSuccess = jMap.Parse(jsonStr);
        if (isParseSuccess)
        {
            returnSelf.ServerId = jMap.StrValue("ServerId");
            returnSelf.ServerName = jMap.StrValue("ServerName");
            returnSelf.RoleId = jMap.StrValue("RoleId");
            returnSelf.RoleName = jMap.StrValue("RoleName");
            returnSelf.RoleHead = jMap.StrValue("RoleHead");
            // RoleCreateTime is a long and Level and VipLevel are ints. A non-numeric stored value
            // makes these Parse calls throw instead of falling back to a default.
            returnSelf.RoleCreateTime = long.Parse(jMap.StrValue("RoleCreateTime"));
            returnSelf.Level = int.Parse(jMap.StrValue("Level"));
            returnSelf.VipLevel = int.Parse(jMap.StrValue("VipLevel"));
        }

        return returnSelf;
    }
}

public static class QKSDKUserExtends
{
    public static string ToString(this QKSDKUser self)
    {
        QK_JsonValue_Map jMap = self.ToJsonMap();

        return jMap.ToString();
    }

    public static QK_JsonValue_Map ToJsonMap(this QKSDKUser self)
    {
        QK_JsonValue_Map jMap = new QK_JsonValue_Map();
        jMap.addStrValue("UserId", self.UserId);
        jMap.addStrValue("Account", self.Account);
        jMap.addStrValue("FromType", self.FromType);
        jMap.addStrValue("LastLoginTime", self.LastLoginTime.ToString());
        jMap.addStrValue("LastLoginIP", self.LastLoginIP);
        jMap.addStrValue("LastLoginZone", self.LastLoginZone);
        jMap.addStrValue("PhoneNum", self.PhoneNum);
        jMap.addStrValue("Birthday", self.Birthday.ToString());
        jMap.addStrValue("RegistTime", self.RegistTime.ToString());
        jMap.addStrValue("Token", self.Token);
        jMap.addStrValue("GuestMode", self.GuestMode.ToString());
        jMap.addStrValue("RealAuth", self.RealAuth.ToString());

        // Each game-data entry is added under an empty key, giving a JSON array of maps in list
        // order.
        QK_JsonValue_Array jArray = new QK_JsonValue_Array();
        for (int i = 0; i < self.GameData.Count; i++)
        {
            jArray.addValue(string.Empty, self.GameData[i].ToJsonMap());
        }
        jMap.addValue("GameData", jArray);

        return jMap;
    }

    public static QKSDKUser Parse(this QKSDKUser self, string jsonStr)
    {
        QKSDKUser returnSelf = new QKSDKUser();

        QK_JsonValue_Map jMap = new QK_JsonValue_Map();
        bool isParseSuccess = jMap.Parse(jsonStr);
        if(isParseSuccess)
        {
            returnSelf.UserId = jMap.StrValue("UserId");
            returnSelf.Account = jMap.StrValue("Account");
            returnSelf.FromType = jMap.StrValue("FromType");
            returnSelf.LastLoginTime = long.Parse(jMap.StrValue("LastLoginTime"));
            returnSelf.LastLoginIP = jMap.StrValue("LastLoginIP");
            returnSelf.LastLoginZone = jMap.StrValue("LastLoginZone");
            returnSelf.PhoneNum = jMap.StrValue("PhoneNum");
            returnSelf.Birthday = long.Parse(jMap.StrValue("Birthday"));
            returnSelf.RegistTime = long.Parse(jMap.StrValue("RegistTime"));
            returnSelf.Token = jMap.StrValue("Token");
            returnSelf.GuestMode = int.Parse(jMap.StrValue("GuestMode"));
            returnSelf.RealAuth = int.Parse(jMap.StrValue("RealAuth"));
            // The as-cast yields null when the GameData value is not an array, and the is-check
            // then skips the loop, leaving the new user's GameData list as constructed.
            QK_JsonValue_Array arrayA = jMap["GameData"] as QK_JsonValue_Array;
            if(arrayA is QK_JsonValue_Array)
            {
                foreach(KeyValuePair<string, QK_JsonValue> pair in (arrayA as QK_JsonValue_Array))
                {
                    QKSDKGameData indexData = new QKSDKGameData();
                    // Each element must be a map. It is rendered back to text so the game-data
                    // Parse can read it, and that Parse returns a new QKSDKGameData rather than
                    // filling indexData.
                    string str = (pair.Value as QK_JsonValue_Map).ToString();
                    returnSelf.GameData.Add(indexData.Parse(str));
                }
            }
        }

        return returnSelf;

    }

}
