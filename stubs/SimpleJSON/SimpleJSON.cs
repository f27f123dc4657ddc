// Stand-in for the SimpleJSON library: a small JSON tree read with System.Text.Json.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            return JSONNode.Parse(text);
        }
    }

    public class JSONNode
    {
        private enum Kind { Null, String, Number, Bool, Object, Array }

        private readonly Kind kind;
        private readonly string text = string.Empty;
        private readonly List<string> keys;
        private readonly List<JSONNode> items;

        private JSONNode(Kind kind, string text)
        {
            this.kind = kind;
            this.text = text ?? string.Empty;
            if (kind == Kind.Object || kind == Kind.Array)
            {
                items = new List<JSONNode>();
            }
            if (kind == Kind.Object)
            {
                keys = new List<string>();
            }
        }

        public static JSONNode Obj()
        {
            return new JSONNode(Kind.Object, null);
        }

        public static JSONNode Array()
        {
            return new JSONNode(Kind.Array, null);
        }

        public static JSONNode Parse(string text)
        {
            if (text == null)
            {
                return new JSONNode(Kind.Null, null);
            }
            JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
            try
            {
                using (JsonDocument document = JsonDocument.Parse(text, options))
                {
                    return FromElement(document.RootElement);
                }
            }
            catch (JsonException)
            {
                return new JSONNode(Kind.Null, null);
            }
        }

        private static JSONNode FromElement(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    JSONNode obj = Obj();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        obj.AddKeyValuePair(property.Name, FromElement(property.Value));
                    }
                    return obj;
                case JsonValueKind.Array:
                    JSONNode array = Array();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        array.Add(FromElement(item));
                    }
                    return array;
                case JsonValueKind.String:
                    return new JSONNode(Kind.String, element.GetString());
                case JsonValueKind.Number:
                    return new JSONNode(Kind.Number, element.GetRawText());
                case JsonValueKind.True:
                    return new JSONNode(Kind.Bool, "true");
                case JsonValueKind.False:
                    return new JSONNode(Kind.Bool, "false");
                default:
                    return new JSONNode(Kind.Null, null);
            }
        }

        public JSONNode this[string key]
        {
            get
            {
                int index = keys == null ? -1 : keys.IndexOf(key);
                return index < 0 ? new JSONNode(Kind.Null, null) : items[index];
            }
        }

        public bool IsNull
        {
            get { return kind == Kind.Null; }
        }

        public string Value
        {
            get { return text; }
        }

        public int AsInt
        {
            get
            {
                double number;
                return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? (int)number : 0;
            }
        }

        public float AsFloat
        {
            get
            {
                float number;
                return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : 0f;
            }
        }

        public bool AsBool
        {
            get
            {
                bool flag;
                // Text that is neither true/false nor a nonzero number reads false here;
                // SimpleJSON reads any non-empty value as true.
                return bool.TryParse(text, out flag) ? flag : AsFloat != 0f;
            }
        }

        public bool HasKey(string key)
        {
            return keys != null && keys.Contains(key);
        }

        public IEnumerable<JSONNode> Children
        {
            get { return Childs; }
        }

        public List<JSONNode> Childs
        {
            get { return items ?? new List<JSONNode>(); }
        }

        public void Add(JSONNode node)
        {
            AddKeyValuePair(string.Empty, node);
        }

        public void AddKeyValuePair(string key, JSONNode value)
        {
            if (items == null)
            {
                return;
            }
            if (keys != null)
            {
                // Duplicate keys are both kept and the indexer finds the first; SimpleJSON keeps
                // one value per key, the last.
                keys.Add(key);
            }
            items.Add(value ?? new JSONNode(Kind.Null, null));
        }

        public static implicit operator string(JSONNode node)
        {
            return node == null ? null : node.Value;
        }

        public static implicit operator JSONNode(string value)
        {
            return new JSONNode(value == null ? Kind.Null : Kind.String, value);
        }

        public static implicit operator JSONNode(int value)
        {
            return new JSONNode(Kind.Number, value.ToString(CultureInfo.InvariantCulture));
        }

        public override string ToString()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                JsonWriterOptions options = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, options))
                {
                    Write(writer);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private void Write(Utf8JsonWriter writer)
        {
            switch (kind)
            {
                case Kind.String:
                    writer.WriteStringValue(text);
                    break;
                case Kind.Number:
                    writer.WriteRawValue(text);
                    break;
                case Kind.Bool:
                    writer.WriteBooleanValue(text == "true");
                    break;
                case Kind.Object:
                    writer.WriteStartObject();
                    for (int i = 0; i < items.Count; i++)
                    {
                        writer.WritePropertyName(keys[i]);
                        items[i].Write(writer);
                    }
                    writer.WriteEndObject();
                    break;
                case Kind.Array:
                    writer.WriteStartArray();
                    foreach (JSONNode item in items)
                    {
                        item.Write(writer);
                    }
                    writer.WriteEndArray();
                    break;
                default:
                    writer.WriteNullValue();
                    break;
            }
        }
    }
}
