// Replacement for SimpleJSON's parser and nodes, with only the members the game calls; the parsing
// itself is handed to System.Text.Json. JSONBinaryTag stays in the game's own sources.
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            using (JsonDocument doc = JsonDocument.Parse(text))
            {
                return JSONNode.From(doc.RootElement.Clone());
            }
        }
    }

    public class JSONNode
    {
        protected readonly JsonElement element;

        internal JSONNode(JsonElement element)
        {
            this.element = element;
        }

        internal static JSONNode From(JsonElement element)
        {
            if (element.ValueKind == JsonValueKind.Array) return new JSONArray(element);
            return new JSONNode(element);
        }

        // A missing key gives an empty node, whose values read as 0, null and "".
        public JSONNode this[string key]
        {
            get
            {
                JsonElement value;
                if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out value)) return From(value);
                // The empty node for a missing key does not compare equal to null, unlike
                // SimpleJSON's lazy-creator node, which does.
                return new JSONNode(default(JsonElement));
            }
        }

        public string Value
        {
            get
            {
                switch (element.ValueKind)
                {
                    case JsonValueKind.String: return element.GetString();
                    case JsonValueKind.Undefined:
                    case JsonValueKind.Null: return string.Empty;
                    default: return element.GetRawText();
                }
            }
        }

        public int AsInt
        {
            get
            {
                int i;
                if (element.ValueKind == JsonValueKind.Number && element.TryGetInt32(out i)) return i;
                return int.TryParse(Value, out i) ? i : 0;
            }
        }

        public JSONArray AsArray
        {
            get { return this as JSONArray; }
        }

        public static implicit operator string(JSONNode node)
        {
            return node == null ? null : node.Value;
        }
    }

    public class JSONArray : JSONNode
    {
        internal JSONArray(JsonElement element) : base(element)
        {
        }

        public int Count
        {
            get { return element.GetArrayLength(); }
        }

        public JSONNode this[int index]
        {
            // An index outside the array throws here, unlike SimpleJSON, which returns a
            // lazy-creator node for it.
            get { return From(element[index]); }
        }
    }
}
