/*
 * Plain data types that carry advertising-ID details: which device identifier kind applies, plus
 * tag, source and channel strings.
 */
namespace QKSDKUtils
{
    public enum AdIdType
    {

        None,
        IDFA,        //ios
        IMEI,        //Android
    }



    public class AdInfo
    {
        /// <summary>
        /// Starts as None until a platform identifier kind is assigned.
        /// </summary>
        public AdIdType IdType = AdIdType.None;
        public string AdTag = string.Empty;
        public string SpreedForm = string.Empty;
        public string ChannelName = string.Empty;
    }


}
