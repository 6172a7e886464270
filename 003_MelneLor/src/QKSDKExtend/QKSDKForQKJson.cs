/*
 * Builds JSON strings for SDK return codes, ad info, users and terminal info, each by filling a
 * QK_JsonValue_Map and rendering it with ToString. The user and game-data layouts use the same
 * named keys as the extension methods in QKSDKExtend.cs. Ad and terminal info are written under
 * numeric string keys, so whatever reads them must use the same numbers.
 */
using QKSDKUtils;

namespace QKSDKExtend
{
    static class QKSDKForQKJson
    {
        public static string ToQKJsonString(QKSDKReturn ret)
        {
            QK_JsonValue_Map jMap = new QK_JsonValue_Map();
            jMap.addStrValue("Code", ret.ErrorCode.ToString());
            jMap.addStrValue("Msg", ret.ErrorMsg);
            jMap.addStrValue("Content", ret.Content);

            return jMap.ToString();
        }

        /// <summary>
        /// IdType is written as its integer value, and null strings become empty strings, so all
        /// four keys are always present.
        /// </summary>
        public static string ToQKJsonString(AdInfo info)
        {
            QK_JsonValue_Map jMap = new QK_JsonValue_Map();
            jMap.addStrValue("0", ((int)info.IdType).ToString());
            jMap.addStrValue("1", info.AdTag == null ? string.Empty : info.AdTag);
            jMap.addStrValue("2", info.SpreedForm == null ? string.Empty : info.SpreedForm);
            jMap.addStrValue("3", info.ChannelName == null ? string.Empty : info.ChannelName);

            return jMap.ToString();
        }

        /// <summary>
        /// Because it is declared with this, it can also be called as user.ToQKJsonString().
        /// GameData is nested as an array of maps built by the private ToJsonMap below.
        /// </summary>
        public static string ToQKJsonString(this QKSDKUser user)
        {
            QK_JsonValue_Map jMap = new QK_JsonValue_Map();
            jMap.addStrValue("UserId", user.UserId);
            jMap.addStrValue("Account", user.Account);
            jMap.addStrValue("FromType", user.FromType);
            jMap.addStrValue("LastLoginTime", user.LastLoginTime.ToString());
            jMap.addStrValue("LastLoginIP", user.LastLoginIP);
            jMap.addStrValue("LastLoginZone", user.LastLoginZone);
            jMap.addStrValue("PhoneNum", user.PhoneNum);
            jMap.addStrValue("Birthday", user.Birthday.ToString());
            jMap.addStrValue("RegistTime", user.RegistTime.ToString());
            jMap.addStrValue("Token", user.Token);
            jMap.addStrValue("GuestMode", user.GuestMode.ToString());
            jMap.addStrValue("RealAuth", user.RealAuth.ToString());

            QK_JsonValue_Array jArray = new QK_JsonValue_Array();
            for (int i = 0; i < user.GameData.Count; i++)
            {
                jArray.addValue(string.Empty, ToJsonMap(user.GameData[i]));
            }
            jMap.addValue("GameData", jArray);

            return jMap.ToString();
        }

        /// <summary>
        /// Produces the same keys and string conversions as QKSDKGameDataExtends.ToJsonMap, so text
        /// from either can be read by QKSDKGameDataExtends.Parse.
        /// </summary>
        private static QK_JsonValue_Map ToJsonMap(QKSDKGameData data)
        {
            QK_JsonValue_Map jMap = new QK_JsonValue_Map();
            jMap.addStrValue("ServerId", data.ServerId);
            jMap.addStrValue("ServerName", data.ServerName);
            jMap.addStrValue("RoleId", data.RoleId);
            jMap.addStrValue("RoleName", data.RoleName);
            jMap.addStrValue("RoleHead", data.RoleHead);
            jMap.addStrValue("RoleCreateTime", data.RoleCreateTime.ToString());
            jMap.addStrValue("Level", data.Level.ToString());
            jMap.addStrValue("VipLevel", data.VipLevel.ToString());
            return jMap;
        }

        /// <summary>
        /// Fields are passed to addStrValue as they are, and keys 15 and 16 are always written as
        /// empty strings. Keys 0, 1 and 8 to 13 are not written.
        /// </summary>
        public static string ToQKJsonString(TerminalInfo info)
        {
            QK_JsonValue_Map jMap = new QK_JsonValue_Map();
            jMap.addStrValue("2", info.DeviceModel);
            jMap.addStrValue("3", info.DeviceName);
            jMap.addStrValue("4", info.DeviceType);
            jMap.addStrValue("5", info.OSMemorySize);
            jMap.addStrValue("6", info.OSName);
            jMap.addStrValue("7", info.DeviceUniqueId);
            jMap.addStrValue("14", info.GraphicsMemorySize);
            jMap.addStrValue("15", string.Empty);
            jMap.addStrValue("16", string.Empty);

            return jMap.ToString();
        }
    }
}
