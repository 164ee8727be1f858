// Stand-in for System.Json (the Xamarin/Mono JSON library, not served): JsonValue.Parse builds the same
// tree (JsonObject, JsonArray, JsonPrimitive, JSON null as a null value), parsed by System.Text.Json,
// with System.Json's conversions: a primitive converts with Convert.ToXxx (so the string "12" is the
// int 12), (string) of a non-string primitive throws InvalidCastException, a missing key throws
// KeyNotFoundException.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace System.Json
{
    /// <summary>
    /// Rebuilds JSON text as a tree by walking System.Text.Json's elements. Whole numbers that fit
    /// a long are stored as long and other numbers as double, and each cast hands the stored value
    /// to Convert.
    /// </summary>
    public abstract class JsonValue
    {
        public static JsonValue Parse(string jsonString)
        {
            using var doc = JsonDocument.Parse(jsonString);
            return From(doc.RootElement);
        }

        static JsonValue From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var o = new JsonObject();
                    foreach (var p in e.EnumerateObject()) o.Add(p.Name, From(p.Value));
                    return o;
                case JsonValueKind.Array: return new JsonArray(e.EnumerateArray().Select(From));
                case JsonValueKind.String: return new JsonPrimitive(e.GetString());
                case JsonValueKind.True: return new JsonPrimitive(true);
                case JsonValueKind.False: return new JsonPrimitive(false);
                case JsonValueKind.Number: return new JsonPrimitive(e.TryGetInt64(out var l) ? l : e.GetDouble());
                default: return null;
            }
        }

        public virtual int Count => throw new InvalidOperationException();
        public virtual JsonValue this[int index] => throw new InvalidOperationException();
        public virtual JsonValue this[string key] => throw new InvalidOperationException();

        static object Value(JsonValue value) => value == null
            ? throw new ArgumentNullException(nameof(value))
            : ((JsonPrimitive)value).Value;

        public static explicit operator string(JsonValue value) => value == null ? null : (string)((JsonPrimitive)value).Value;
        public static explicit operator bool(JsonValue value) => Convert.ToBoolean(Value(value), NumberFormatInfo.InvariantInfo);
        public static explicit operator short(JsonValue value) => Convert.ToInt16(Value(value), NumberFormatInfo.InvariantInfo);
        public static explicit operator int(JsonValue value) => Convert.ToInt32(Value(value), NumberFormatInfo.InvariantInfo);
        public static explicit operator long(JsonValue value) => Convert.ToInt64(Value(value), NumberFormatInfo.InvariantInfo);
    }

    public class JsonPrimitive : JsonValue
    {
        internal object Value { get; }

        internal JsonPrimitive(object value) { Value = value; }
    }

    public class JsonObject : JsonValue
    {
        readonly Dictionary<string, JsonValue> map = new Dictionary<string, JsonValue>();

        public override int Count => map.Count;
        public override JsonValue this[string key] => map[key];
        public void Add(string key, JsonValue value) => map.Add(key, value);
    }

    public class JsonArray : JsonValue
    {
        readonly List<JsonValue> list;

        public JsonArray(IEnumerable<JsonValue> items) { list = new List<JsonValue>(items); }

        public override int Count => list.Count;
        public override JsonValue this[int index] => list[index];
    }
}
