// Stand-in for the SimpleJSON library: the parts that src/ does not hold (the node classes'
// bodies, text output and the parser behind JSON.Parse), written from the project's callers
// alone. The nested enumerators of JSONNode are the project's own (src/JSONNode.*.cs);
// GetEnumerator, Children, Keys, Values and Linq run through them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    public enum JSONTextMode
    {
        Compact,
        Indent
    }

    public abstract partial class JSONNode
    {
        public virtual JSONNode this[string key] => new JSONNull();
        public virtual JSONNode this[int index] => new JSONNull();
        public virtual string Value => string.Empty;
        public virtual int Count => 0;
        public virtual bool IsArray => false;
        public virtual bool IsString => false;
        public virtual bool HasKey(string key) => false;
        public virtual void Add(string key, JSONNode item) { }
        public virtual void Add(JSONNode item) => Add(null, item);
        public virtual Enumerator GetEnumerator() => default(Enumerator);
        public virtual JSONArray AsArray => this as JSONArray;
        /// <summary>
        /// A non-empty value that is not "true" or "false" gives false in this stub, unlike
        /// SimpleJSON, which returns true for any non-empty string that bool.TryParse rejects.
        /// </summary>
        public virtual bool AsBool => bool.TryParse(Value, out bool b) && b;
        public virtual long AsLong => long.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l) ? l
            : double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? (long)d : 0;
        public int AsInt => (int)AsLong;

        public ValueEnumerator Values => new ValueEnumerator(GetEnumerator());
        public KeyEnumerator Keys => new KeyEnumerator(GetEnumerator());
        public IEnumerable<KeyValuePair<string, JSONNode>> Linq => new LinqEnumerator(this);

        public IEnumerable<JSONNode> Children
        {
            get
            {
                foreach (JSONNode node in Values)
                {
                    yield return node;
                }
            }
        }

        internal abstract void WriteToStringBuilder(StringBuilder sb, int indent, int indentStep, JSONTextMode mode);

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            WriteToStringBuilder(sb, 0, 0, JSONTextMode.Compact);
            return sb.ToString();
        }

        public static bool operator ==(JSONNode a, object b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            bool aNull = a is null || a is JSONNull;
            bool bNull = b is null || b is JSONNull;
            return aNull && bNull;
        }

        public static bool operator !=(JSONNode a, object b) => !(a == b);
        public override bool Equals(object obj) => this == obj;
        public override int GetHashCode() => base.GetHashCode();

        internal static void WriteQuoted(StringBuilder sb, string text)
        {
            sb.Append('"');
            foreach (char c in text)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }

        internal static void NewLine(StringBuilder sb, int indent, JSONTextMode mode)
        {
            if (mode == JSONTextMode.Indent)
            {
                sb.Append('\n').Append(' ', indent);
            }
        }
    }

    public class JSONObject : JSONNode
    {
        private readonly Dictionary<string, JSONNode> items = new Dictionary<string, JSONNode>();

        public override JSONNode this[string key] => key != null && items.TryGetValue(key, out JSONNode node) ? node : new JSONNull();
        public override int Count => items.Count;
        public override bool HasKey(string key) => key != null && items.ContainsKey(key);
        public override void Add(string key, JSONNode item) => items[key ?? Guid.NewGuid().ToString()] = item ?? new JSONNull();
        public override Enumerator GetEnumerator() => new Enumerator(items.GetEnumerator());

        internal override void WriteToStringBuilder(StringBuilder sb, int indent, int indentStep, JSONTextMode mode)
        {
            sb.Append('{');
            bool first = true;
            foreach (KeyValuePair<string, JSONNode> pair in items)
            {
                if (!first) sb.Append(',');
                first = false;
                NewLine(sb, indent + indentStep, mode);
                WriteQuoted(sb, pair.Key);
                sb.Append(mode == JSONTextMode.Indent ? ": " : ":");
                pair.Value.WriteToStringBuilder(sb, indent + indentStep, indentStep, mode);
            }
            if (!first) NewLine(sb, indent, mode);
            sb.Append('}');
        }
    }

    public class JSONArray : JSONNode
    {
        private readonly List<JSONNode> items = new List<JSONNode>();

        public override JSONNode this[int index] => index >= 0 && index < items.Count ? items[index] : new JSONNull();
        public override int Count => items.Count;
        public override bool IsArray => true;
        public override void Add(string key, JSONNode item) => items.Add(item ?? new JSONNull());
        public override Enumerator GetEnumerator() => new Enumerator(items.GetEnumerator());

        internal override void WriteToStringBuilder(StringBuilder sb, int indent, int indentStep, JSONTextMode mode)
        {
            sb.Append('[');
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0) sb.Append(',');
                NewLine(sb, indent + indentStep, mode);
                items[i].WriteToStringBuilder(sb, indent + indentStep, indentStep, mode);
            }
            if (items.Count > 0) NewLine(sb, indent, mode);
            sb.Append(']');
        }
    }

    public class JSONString : JSONNode
    {
        private readonly string value;

        public JSONString(string value) { this.value = value ?? string.Empty; }
        public override string Value => value;
        public override bool IsString => true;
        internal override void WriteToStringBuilder(StringBuilder sb, int indent, int indentStep, JSONTextMode mode) => WriteQuoted(sb, value);
    }

    public class JSONNumber : JSONNode
    {
        private readonly double value;

        public JSONNumber(double value) { this.value = value; }
        public override string Value => value.ToString("R", CultureInfo.InvariantCulture);
        public override long AsLong => (long)value;
        internal override void WriteToStringBuilder(StringBuilder sb, int indent, int indentStep, JSONTextMode mode) => sb.Append(Value);
    }

    public class JSONBool : JSONNode
    {
        private readonly bool value;

        public JSONBool(bool value) { this.value = value; }
        public override string Value => value ? "true" : "false";
        public override bool AsBool => value;
        internal override void WriteToStringBuilder(StringBuilder sb, int indent, int indentStep, JSONTextMode mode) => sb.Append(Value);
    }

    /// <summary>The null literal, and what a missing key or index reads as: equal to null, an empty array.</summary>
    public class JSONNull : JSONNode
    {
        /// <summary>
        /// In this stub a null node's AsArray gives a new empty array, so callers can loop over a
        /// missing array; in SimpleJSON, JSONNull keeps the base cast, which gives null.
        /// </summary>
        public override JSONArray AsArray => new JSONArray();
        internal override void WriteToStringBuilder(StringBuilder sb, int indent, int indentStep, JSONTextMode mode) => sb.Append("null");
    }

    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            int pos = 0;
            JSONNode node = ReadValue(text, ref pos);
            SkipSpace(text, ref pos);
            if (pos < text.Length)
            {
                throw new Exception(text[pos] == ']' || text[pos] == '}' ? "JSON Parse: Too many closing brackets" : "JSON Parse: Unexpected text at " + pos);
            }
            return node;
        }

        private static void SkipSpace(string text, ref int pos)
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++;
        }

        private static JSONNode ReadValue(string text, ref int pos)
        {
            SkipSpace(text, ref pos);
            if (pos >= text.Length)
            {
                throw new Exception("JSON Parse: Unexpected end of text");
            }
            char c = text[pos];
            if (c == '{' || c == '[')
            {
                bool isObject = c == '{';
                JSONNode container = isObject ? new JSONObject() : (JSONNode)new JSONArray();
                char close = isObject ? '}' : ']';
                pos++;
                SkipSpace(text, ref pos);
                if (pos < text.Length && text[pos] == close)
                {
                    pos++;
                    return container;
                }
                while (true)
                {
                    string key = null;
                    if (isObject)
                    {
                        SkipSpace(text, ref pos);
                        key = ReadString(text, ref pos);
                        SkipSpace(text, ref pos);
                        Expect(text, ref pos, ':');
                    }
                    container.Add(key, ReadValue(text, ref pos));
                    SkipSpace(text, ref pos);
                    if (pos < text.Length && text[pos] == ',')
                    {
                        pos++;
                        continue;
                    }
                    Expect(text, ref pos, close);
                    return container;
                }
            }
            if (c == '"')
            {
                return new JSONString(ReadString(text, ref pos));
            }
            if (c == ']' || c == '}')
            {
                throw new Exception("JSON Parse: Too many closing brackets");
            }
            int start = pos;
            while (pos < text.Length && ",]} \t\r\n".IndexOf(text[pos]) < 0) pos++;
            string token = text.Substring(start, pos - start);
            // Here only lower-case true, false and null are literals; SimpleJSON lower-cases short
            // unquoted tokens first, so True or NULL also match there.
            if (token == "true" || token == "false") return new JSONBool(token == "true");
            if (token == "null") return new JSONNull();
            if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out double number)) return new JSONNumber(number);
            // In this stub, an unquoted token that is no literal and no number throws; SimpleJSON
            // keeps such a token as a JSONString instead.
            throw new Exception("JSON Parse: Unexpected token '" + token + "' at " + start);
        }

        private static void Expect(string text, ref int pos, char c)
        {
            if (pos >= text.Length || text[pos] != c)
            {
                throw new Exception("JSON Parse: Expected '" + c + "' at " + pos);
            }
            pos++;
        }

        private static string ReadString(string text, ref int pos)
        {
            if (pos >= text.Length || text[pos] != '"')
            {
                throw new Exception("JSON Parse: Quotation marks seems to be messed up.");
            }
            StringBuilder sb = new StringBuilder();
            for (pos++; pos < text.Length; pos++)
            {
                char c = text[pos];
                if (c == '"')
                {
                    pos++;
                    return sb.ToString();
                }
                if (c == '\\' && pos + 1 < text.Length)
                {
                    char e = text[++pos];
                    switch (e)
                    {
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        case 't': sb.Append('\t'); break;
                        case 'b': sb.Append('\b'); break;
                        case 'f': sb.Append('\f'); break;
                        case 'u':
                            sb.Append((char)int.Parse(text.Substring(pos + 1, 4), NumberStyles.HexNumber));
                            pos += 4;
                            break;
                        default: sb.Append(e); break;
                    }
                    continue;
                }
                sb.Append(c);
            }
            throw new Exception("JSON Parse: Quotation marks seems to be messed up.");
        }
    }
}
