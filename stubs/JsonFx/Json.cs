// Stand-in for JsonFx (Pathfinding.Serialization.JsonFx) JsonWriter / JsonReader, handing on to
// System.Text.Json: writes public fields and properties, reads public properties and fields,
// the public static settable properties of the root type included.
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Pathfinding.Serialization.JsonFx
{
    static class JsonFxOptions
    {
        internal static readonly JsonSerializerOptions Value = new JsonSerializerOptions
        {
            IncludeFields = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };
    }

    public static class JsonWriter
    {
        public static string Serialize(object value)
        {
            if (value == null) return "null";
            return JsonSerializer.Serialize(value, value.GetType(), JsonFxOptions.Value);
        }
    }

    public static class JsonReader
    {
        public static T Deserialize<T>(string value)
        {
            T result = JsonSerializer.Deserialize<T>(value, JsonFxOptions.Value);
            // System.Text.Json leaves static members alone; fill the root type's static ones here.
            using (JsonDocument doc = JsonDocument.Parse(value))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) return result;
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                {
                    PropertyInfo prop = typeof(T).GetProperty(p.Name, BindingFlags.Public | BindingFlags.Static);
                    if (prop != null && prop.CanWrite)
                        prop.SetValue(null, p.Value.Deserialize(prop.PropertyType, JsonFxOptions.Value));
                }
            }
            return result;
        }
    }
}
