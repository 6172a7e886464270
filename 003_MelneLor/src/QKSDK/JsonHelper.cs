/*
 * Wraps SmallJson's JSerializer so callers serialize and parse JSON in one place.
 */
using SmallJson;

namespace QKSDK
{
    static class JsonHelper
    {
        public static string ToJson(object obj)
        {
            return JSerializer.SerializeToString(obj);
        }

        public static T FromJson<T>(string json)
        {
            return JSerializer.Deserialize<T>(json);
        }
    }
}
