/*
 * Converts terminal device info to and from a JSON map whose keys are numeric strings. ToString
 * and ToJsonMap write the same seven fields under the same keys, so Parse can read either output
 * back. Because an instance ToString takes precedence over an extension method, this ToString runs
 * only when called explicitly as TerminalInfoExtends.ToString(info).
 */
using QKSDKUtils;

// 终端基本信息
public static class TerminalInfoExtends
{
    public static string ToString(this QKSDKUtils.TerminalInfo self)
    {
        QK_JsonValue_Map map = new QK_JsonValue_Map();
        // These keys must match those read in Parse; changing one side alone loses that field on
        // the round trip.
        map.addStrValue("2", self.DeviceModel);
        map.addStrValue("3", self.DeviceName);
        map.addStrValue("4", self.DeviceType);
        map.addStrValue("5", self.OSMemorySize);
        map.addStrValue("6", self.OSName);
        map.addStrValue("7", self.DeviceUniqueId);
        map.addStrValue("14", self.GraphicsMemorySize);

        return map.ToString();
    }

    public static QK_JsonValue_Map ToJsonMap(this QKSDKUtils.TerminalInfo self)
    {
        QK_JsonValue_Map map = new QK_JsonValue_Map();
        map.addStrValue("2", self.DeviceModel);
        map.addStrValue("3", self.DeviceName);
        map.addStrValue("4", self.DeviceType);
        map.addStrValue("5", self.OSMemorySize);
        map.addStrValue("6", self.OSName);
        map.addStrValue("7", self.DeviceUniqueId);
        map.addStrValue("14", self.GraphicsMemorySize);

        return map;
    }

    /// <summary>
    /// The self argument is ignored, and a new object is always returned. If the string fails to
    /// parse, its fields are left at their defaults.
    /// </summary>
    public static QKSDKUtils.TerminalInfo Parse(this QKSDKUtils.TerminalInfo self, string str)
    {
        QKSDKUtils.TerminalInfo terminalInfo = new QKSDKUtils.TerminalInfo();

        QK_JsonValue_Map map = new QK_JsonValue_Map();
        if (map.Parse(str))
        {
            terminalInfo.DeviceModel = map.StrValue("2");
            terminalInfo.DeviceName = map.StrValue("3");
            terminalInfo.DeviceType = map.StrValue("4");
            terminalInfo.OSMemorySize = map.StrValue("5");
            terminalInfo.OSName = map.StrValue("6");
            terminalInfo.DeviceUniqueId = map.StrValue("7");
            terminalInfo.GraphicsMemorySize = map.StrValue("14");
        }

        return terminalInfo;
    }
}
