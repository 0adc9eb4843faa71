// Replacement for SimpleJSON: JSON.Parse into a tree of JSONClass / JSONArray / JSONData nodes,
// read with indexers and As* conversions; parsing is handed on to System.Text.Json. A missing key
// gives a node that compares equal to null and reads as null, 0 or false.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            using (var doc = JsonDocument.Parse(aJSON))
                return JSONNode.From(doc.RootElement);
        }
    }

    public class JSONNode : IEnumerable
    {
        internal static JSONNode From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var c = new JSONClass();
                    foreach (var p in e.EnumerateObject()) c[p.Name] = From(p.Value);
                    return c;
                case JsonValueKind.Array:
                    var a = new JSONArray();
                    foreach (var item in e.EnumerateArray()) a.Add(From(item));
                    return a;
                case JsonValueKind.String: return new JSONData(e.GetString());
                case JsonValueKind.Null: return new JSONData(null);
                default: return new JSONData(e.GetRawText());
            }
        }

        public virtual JSONNode this[string aKey] { get { return new JSONMissing(); } set { } }
        public virtual JSONNode this[int aIndex] { get { return new JSONMissing(); } set { } }
        public virtual string Value { get { return ""; } set { } }
        public virtual int Count { get { return 0; } }
        public virtual IEnumerator GetEnumerator() { yield break; }

        public int AsInt { get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : (int)AsFloat; } }
        public float AsFloat { get { float v; return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f; } }
        public bool AsBool { get { bool v; return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value) && Value != "0"; } }
        public JSONArray AsArray { get { return this as JSONArray; } }

        public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }

        public static bool operator ==(JSONNode a, object b)
        {
            bool aNull = ReferenceEquals(a, null) || a is JSONMissing;
            bool bNull = b == null || b is JSONMissing;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(JSONNode a, object b) { return !(a == b); }
        public override bool Equals(object obj) { return this == obj; }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class JSONClass : JSONNode
    {
        readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

        public override JSONNode this[string aKey]
        {
            get
            {
                var i = items.FindIndex(p => p.Key == aKey);
                return i < 0 ? new JSONMissing() : items[i].Value;
            }
            set
            {
                var i = items.FindIndex(p => p.Key == aKey);
                if (i < 0) items.Add(new KeyValuePair<string, JSONNode>(aKey, value));
                else items[i] = new KeyValuePair<string, JSONNode>(aKey, value);
            }
        }
        /// <summary>
        /// Only the getter is overridden, so setting by index falls to the base setter and is
        /// dropped; SimpleJSON replaces the value at that position.
        /// </summary>
        public override JSONNode this[int aIndex] { get { return aIndex < 0 || aIndex >= items.Count ? new JSONMissing() : items[aIndex].Value; } }
        public override int Count { get { return items.Count; } }
        public List<string> keys { get { return items.Select(p => p.Key).ToList(); } }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override string ToString() { return "{" + string.Join(",", items.Select(p => "\"" + p.Key + "\":" + p.Value)) + "}"; }
    }

    public class JSONArray : JSONNode
    {
        readonly List<JSONNode> list = new List<JSONNode>();
        public void Add(JSONNode item) { list.Add(item); }
        public override JSONNode this[int aIndex]
        {
            get { return aIndex < 0 || aIndex >= list.Count ? new JSONMissing() : list[aIndex]; }
            // An index outside the list throws ArgumentOutOfRangeException here, whereas
            // SimpleJSON appends the value instead.
            set { list[aIndex] = value; }
        }
        public override int Count { get { return list.Count; } }
        public override IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        public override string ToString() { return "[" + string.Join(",", list) + "]"; }
    }

    public class JSONData : JSONNode
    {
        string data;
        public JSONData(string aData) { data = aData; }
        public override string Value { get { return data; } set { data = value; } }
        /// <summary>
        /// The data is quoted without escaping, unlike SimpleJSON, which escapes quotes and
        /// backslashes.
        /// </summary>
        public override string ToString() { return data == null ? "null" : "\"" + data + "\""; }
    }

    // What an indexer gives for a key or index that is not there.
    public class JSONMissing : JSONNode
    {
        /// <summary>
        /// Assigning into a missing node, by key or by value, is dropped here; SimpleJSON's lazy
        /// node instead adds itself to its parent.
        /// </summary>
        public override string Value { get { return null; } }
        public override string ToString() { return "null"; }
    }
}
