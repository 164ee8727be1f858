// Stand-in for System.Json (the Xamarin/Mono JSON library, not served): JsonValue.Parse builds the same
// tree (JsonObject with its keys in ordinal order, JsonArray, JsonPrimitive, JSON null as a null value),
// parsed by System.Text.Json, with System.Json's conversions: a primitive converts with
// Convert.ToXxx (so the string "12" is the int 12), (string) of a non-string primitive throws
// InvalidCastException, a missing key throws KeyNotFoundException, ToString() gives the JSON text.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace System.Json
{
    public enum JsonType { String, Number, Object, Array, Boolean }

    public abstract class JsonValue : IEnumerable
    {
        public static JsonValue Parse(string jsonString)
        {
            if (jsonString == null) throw new ArgumentNullException(nameof(jsonString));
            try
            {
                using var doc = JsonDocument.Parse(jsonString);
                return From(doc.RootElement);
            }
            catch (JsonException e) { throw new ArgumentException("Invalid JSON: " + e.Message, e); }
        }

        public static JsonValue Load(TextReader textReader) => Parse(textReader.ReadToEnd());
        public static JsonValue Load(Stream stream) => Parse(new StreamReader(stream).ReadToEnd());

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
                case JsonValueKind.Number: return new JsonPrimitive(Number(e.GetRawText()));
                default: return null;
            }
        }

        // As System.Json's reader: an integer is an int, long or ulong when it fits, else a decimal or a double.
        static object Number(string text)
        {
            var inv = CultureInfo.InvariantCulture;
            if (text.IndexOfAny(new[] { '.', 'e', 'E' }) < 0)
            {
                if (int.TryParse(text, NumberStyles.Integer, inv, out var i)) return i;
                if (long.TryParse(text, NumberStyles.Integer, inv, out var l)) return l;
                if (ulong.TryParse(text, NumberStyles.Integer, inv, out var u)) return u;
            }
            if (decimal.TryParse(text, NumberStyles.Float, inv, out var m) && m != 0) return m;
            return double.Parse(text, NumberStyles.Float, inv);
        }

        public abstract JsonType JsonType { get; }
        public virtual int Count => throw new InvalidOperationException();
        public virtual JsonValue this[int index] { get => throw new InvalidOperationException(); set => throw new InvalidOperationException(); }
        public virtual JsonValue this[string key] { get => throw new InvalidOperationException(); set => throw new InvalidOperationException(); }
        public virtual bool ContainsKey(string key) => throw new InvalidOperationException();

        IEnumerator IEnumerable.GetEnumerator() => throw new InvalidOperationException();

        public override string ToString()
        {
            var sb = new StringBuilder();
            Save(sb);
            return sb.ToString();
        }

        internal abstract void Save(StringBuilder sb);

        internal static void Save(StringBuilder sb, JsonValue v)
        {
            if (v == null) sb.Append("null"); else v.Save(sb);
        }

        internal static void Quote(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }

        static object Value(JsonValue value) => value == null
            ? throw new ArgumentNullException(nameof(value))
            : ((JsonPrimitive)value).Value;

        public static explicit operator string(JsonValue value) => value == null ? null : (string)((JsonPrimitive)value).Value;
        public static explicit operator bool(JsonValue value) => Convert.ToBoolean(Value(value), NumberFormatInfo.InvariantInfo);
        public static explicit operator byte(JsonValue value) => Convert.ToByte(Value(value), NumberFormatInfo.InvariantInfo);
        public static explicit operator short(JsonValue value) => Convert.ToInt16(Value(value), NumberFormatInfo.InvariantInfo);
        public static explicit operator int(JsonValue value) => Convert.ToInt32(Value(value), NumberFormatInfo.InvariantInfo);
        public static explicit operator long(JsonValue value) => Convert.ToInt64(Value(value), NumberFormatInfo.InvariantInfo);
        public static explicit operator float(JsonValue value) => Convert.ToSingle(Value(value), NumberFormatInfo.InvariantInfo);
        public static explicit operator double(JsonValue value) => Convert.ToDouble(Value(value), NumberFormatInfo.InvariantInfo);
        public static explicit operator decimal(JsonValue value) => Convert.ToDecimal(Value(value), NumberFormatInfo.InvariantInfo);

        public static implicit operator JsonValue(string value) => new JsonPrimitive(value);
        public static implicit operator JsonValue(bool value) => new JsonPrimitive(value);
        public static implicit operator JsonValue(int value) => new JsonPrimitive(value);
        public static implicit operator JsonValue(long value) => new JsonPrimitive(value);
        public static implicit operator JsonValue(double value) => new JsonPrimitive(value);
    }

    public class JsonPrimitive : JsonValue
    {
        internal object Value { get; }

        public JsonPrimitive(string value) { Value = value; }
        public JsonPrimitive(bool value) { Value = value; }
        public JsonPrimitive(int value) { Value = value; }
        public JsonPrimitive(long value) { Value = value; }
        public JsonPrimitive(double value) { Value = value; }
        public JsonPrimitive(decimal value) { Value = value; }
        internal JsonPrimitive(object value) { Value = value; }

        public override JsonType JsonType => Value switch
        {
            string => JsonType.String,
            bool => JsonType.Boolean,
            _ => JsonType.Number,
        };

        internal override void Save(StringBuilder sb)
        {
            switch (Value)
            {
                case string s: Quote(sb, s); break;
                case bool b: sb.Append(b ? "true" : "false"); break;
                default: sb.Append(Convert.ToString(Value, NumberFormatInfo.InvariantInfo)); break;
            }
        }
    }

    public class JsonObject : JsonValue, IEnumerable<KeyValuePair<string, JsonValue>>
    {
        readonly SortedDictionary<string, JsonValue> map = new SortedDictionary<string, JsonValue>(StringComparer.Ordinal);

        public JsonObject(params KeyValuePair<string, JsonValue>[] items) { foreach (var kv in items) Add(kv.Key, kv.Value); }

        public override JsonType JsonType => JsonType.Object;
        public override int Count => map.Count;
        public override JsonValue this[string key] { get => map[key]; set => map[key] = value; }
        public override bool ContainsKey(string key) => map.ContainsKey(key);
        public ICollection<string> Keys => map.Keys;
        public ICollection<JsonValue> Values => map.Values;
        public void Add(string key, JsonValue value) => map.Add(key, value);
        public bool Remove(string key) => map.Remove(key);
        public bool TryGetValue(string key, out JsonValue value) => map.TryGetValue(key, out value);

        public IEnumerator<KeyValuePair<string, JsonValue>> GetEnumerator() => map.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal override void Save(StringBuilder sb)
        {
            sb.Append('{');
            bool first = true;
            foreach (var kv in map)
            {
                if (!first) sb.Append(", ");
                first = false;
                Quote(sb, kv.Key);
                sb.Append(": ");
                Save(sb, kv.Value);
            }
            sb.Append('}');
        }
    }

    public class JsonArray : JsonValue, IEnumerable<JsonValue>
    {
        readonly List<JsonValue> list;

        public JsonArray(params JsonValue[] items) { list = new List<JsonValue>(items ?? new JsonValue[0]); }
        public JsonArray(IEnumerable<JsonValue> items) { list = new List<JsonValue>(items); }

        public override JsonType JsonType => JsonType.Array;
        public override int Count => list.Count;
        public override JsonValue this[int index] { get => list[index]; set => list[index] = value; }
        public void Add(JsonValue item) => list.Add(item);

        public IEnumerator<JsonValue> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal override void Save(StringBuilder sb)
        {
            sb.Append('[');
            for (int i = 0; i < list.Count; i++)
            {
                if (i > 0) sb.Append(", ");
                Save(sb, list[i]);
            }
            sb.Append(']');
        }
    }
}
