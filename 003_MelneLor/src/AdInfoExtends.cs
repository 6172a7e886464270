/*
 * Converts an AdInfo to and from a small JSON map keyed "0" to "3": the id type as integer text,
 * then the tag, spread form and channel name. ToString and ToJsonMap build the same map, and Parse
 * fills the instance it is called on.
 */
using QKSDKUtils;

/// <summary>
/// <para>扩展 QkSDKUtils 下的一些类方法或数据,不需要Json序列化时 </para>
/// <para>需要Json序列化,扩展下面3个方法就行</para>
///     public static QK_JsonValue_Map ToJsonMap(this QKSDKUtils.AdInfo self);
///     public static QKSDKUtils.AdInfo Parse(this QKSDKUtils.AdInfo self, string str);
///     public static string ToString(this QKSDKUtils.AdInfo self);
/// </summary>
public static class AdInfoExtends
{
    /// <summary>
    /// Null strings are written as empty strings, so after a round trip through Parse, null fields
    /// come back as "".
    /// </summary>
    public static string ToString(this QKSDKUtils.AdInfo self)
    {
        var jsonInfo = new QK_JsonValue_Map();
        jsonInfo.addStrValue("0", ((int)self.IdType).ToString());
        jsonInfo.addStrValue("1", self.AdTag == null ? string.Empty : self.AdTag);
        jsonInfo.addStrValue("2", self.SpreedForm == null ? string.Empty : self.SpreedForm);
        jsonInfo.addStrValue("3", self.ChannelName == null ? string.Empty : self.ChannelName);
        return jsonInfo.ToString();
    }

    public static QK_JsonValue_Map ToJsonMap(this QKSDKUtils.AdInfo self)
    {
        var jsonInfo = new QK_JsonValue_Map();
        jsonInfo.addStrValue("0", ((int)self.IdType).ToString());
        jsonInfo.addStrValue("1", self.AdTag == null ? string.Empty : self.AdTag);
        jsonInfo.addStrValue("2", self.SpreedForm == null ? string.Empty : self.SpreedForm);
        jsonInfo.addStrValue("3", self.ChannelName == null ? string.Empty : self.ChannelName);
        return jsonInfo;
    }

    /// <summary>
    /// Parse changes and returns the same instance; it does not create a new one. Key "0" must hold
    /// integer text, such as "2", which is cast to AdIdType without a range check.
    /// </summary>
    public static QKSDKUtils.AdInfo Parse(this QKSDKUtils.AdInfo self, string str)
    {
        var qk = new QK_JsonValue_Map();
        if (qk.Parse(str))
        {
            var idType = int.Parse(qk.StrValue("0"));
            self.IdType = (QKSDKUtils.AdIdType)idType;
            self.AdTag = qk.StrValue("1");
            self.SpreedForm = qk.StrValue("2");
            self.ChannelName = qk.StrValue("3");
            return self;
        }
        else
        {
            // If the input cannot be parsed, every field is reset to the zero id type and empty
            // strings, so no earlier value survives.
            self.IdType = 0;
            self.AdTag = string.Empty;
            self.SpreedForm = string.Empty;
            self.ChannelName = string.Empty;
            return self;
        }

    }
}
