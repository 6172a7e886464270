// Stands in for SmallJson's JSerializer (the JSON serializer the SDK code calls), handing on to System.Text.Json.
using System.Text.Json;

namespace SmallJson
{
    public static class JSerializer
    {
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        public static string SerializeToString(object obj)
        {
            return JsonSerializer.Serialize(obj, obj == null ? typeof(object) : obj.GetType(), Options);
        }

        public static T Deserialize<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, Options);
        }
    }
}
