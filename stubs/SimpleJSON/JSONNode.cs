// Stand-in for the SimpleJSON library: JSONNode with the members the project's scripts call. The
// parsing is handed on to System.Text.Json. A missing key or index gives an empty node, whose
// string is null and whose numbers are 0.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
    /// <summary>
    /// Wraps a read-only System.Text.Json element and has no setters, unlike SimpleJSON's writable
    /// nodes. AsBool is true only for the exact text true, whereas SimpleJSON parses the value
    /// case-insensitively and counts any other non-empty value as true.
    /// </summary>
    public class JSONNode
    {
        readonly JsonElement element;
        readonly bool present;

        JSONNode(JsonElement element, bool present)
        {
            this.element = element;
            this.present = present;
        }

        public static JSONNode Parse(string text)
        {
            using (JsonDocument doc = JsonDocument.Parse(text))
                return new JSONNode(doc.RootElement.Clone(), true);
        }

        public int Count
        {
            get
            {
                if (!present) return 0;
                if (element.ValueKind == JsonValueKind.Array) return element.GetArrayLength();
                int n = 0;
                if (element.ValueKind == JsonValueKind.Object) foreach (JsonProperty p in element.EnumerateObject()) n++;
                return n;
            }
        }

        public JSONNode this[int index]
        {
            get
            {
                if (present && element.ValueKind == JsonValueKind.Array && index >= 0 && index < element.GetArrayLength())
                    return new JSONNode(element[index], true);
                return new JSONNode(default(JsonElement), false);
            }
        }

        public JSONNode this[string key]
        {
            get
            {
                JsonElement e;
                if (present && element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out e)) return new JSONNode(e, true);
                return new JSONNode(default(JsonElement), false);
            }
        }

        public string Value
        {
            get
            {
                if (!present || element.ValueKind == JsonValueKind.Null) return null;
                if (element.ValueKind == JsonValueKind.String) return element.GetString();
                return element.GetRawText();
            }
        }

        public int AsInt { get { int v; int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v); return v; } }
        public float AsFloat { get { float v; float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v); return v; } }
        public bool AsBool { get { return Value == "true"; } }

        public static implicit operator string(JSONNode n) { return n == null ? null : n.Value; }
        public override string ToString() { return Value; }
    }
}
