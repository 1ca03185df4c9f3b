// Stand-in for SimpleJSON: parses with System.Text.Json; nodes are read by key, as text.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON) { return new JSONNode(JsonNode.Parse(aJSON)); }
    }

    public class JSONNode
    {
        readonly JsonNode node;
        internal JSONNode(JsonNode node) { this.node = node; }

        // A missing key gives an empty node (Value "").
        public JSONNode this[string aKey] { get { return new JSONNode((node as JsonObject)?[aKey]); } }

        // Strings as they are, numbers and booleans as their text, anything else "".
        public string Value
        {
            get
            {
                var v = node as JsonValue;
                if (v == null) return "";
                return v.GetValueKind() == JsonValueKind.String ? v.GetValue<string>() : v.ToJsonString();
            }
        }

        public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }
    }
}
