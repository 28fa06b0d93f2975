/*
 * Writes a value tree as JSON text. Encode recurses through it with one shared StringBuilder, and
 * EncodeString writes every string, key and fallback. The order of the type checks matters: a
 * string is also IEnumerable, and so is a dictionary. Both are therefore tested before the general
 * array case.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

/// <summary>
/// JSON text of plain values: dictionaries (a Hashtable of the SDK's fields) become objects,
/// arrays and lists become arrays, strings are quoted and escaped, numbers and booleans are
/// written as they are, null as null; anything else as the string of its ToString().
/// </summary>
public static class JsonParser
{
    public static string jsonEncode(object value)
    {
        StringBuilder sb = new StringBuilder();
        Encode(value, sb);
        return sb.ToString();
    }

    private static void Encode(object value, StringBuilder sb)
    {
        if (value == null)
        {
            sb.Append("null");
        }
        else if (value is string || value is char || value is Enum)
        {
            // An enum writes its ToString text, usually the member name, as a JSON string rather
            // than as its number.
            EncodeString(value.ToString(), sb);
        }
        else if (value is bool)
        {
            sb.Append((bool)value ? "true" : "false");
        }
        else if (value is IDictionary)
        {
            sb.Append('{');
            bool first = true;
            foreach (DictionaryEntry entry in (IDictionary)value)
            {
                if (!first) sb.Append(',');
                first = false;
                // Each key goes through ToString, so a numeric key 5 becomes "5". Two keys with
                // the same text both appear.
                EncodeString(entry.Key.ToString(), sb);
                sb.Append(':');
                Encode(entry.Value, sb);
            }
            sb.Append('}');
        }
        else if (value is IEnumerable)
        {
            sb.Append('[');
            bool first = true;
            foreach (object item in (IEnumerable)value)
            {
                if (!first) sb.Append(',');
                first = false;
                Encode(item, sb);
            }
            sb.Append(']');
        }
        else if (value is float || value is double)
        {
            double d = Convert.ToDouble(value);
            // NaN and the infinities have no JSON form and write null. "R" round-trips the value,
            // so 0.1f writes 0.1 with a dot under any culture.
            sb.Append(double.IsNaN(d) || double.IsInfinity(d) ? "null" : ((IFormattable)value).ToString("R", CultureInfo.InvariantCulture));
        }
        else if (value is sbyte || value is byte || value is short || value is ushort || value is int
            || value is uint || value is long || value is ulong || value is decimal)
        {
            // The invariant culture gives a plain minus sign and no group separators, so -1234
            // writes -1234.
            sb.Append(((IFormattable)value).ToString(null, CultureInfo.InvariantCulture));
        }
        else
        {
            // Any other type is quoted as its ToString text.
            EncodeString(value.ToString(), sb);
        }
    }

    private static void EncodeString(string s, StringBuilder sb)
    {
        sb.Append('"');
        foreach (char c in s)
        {
            switch (c)
            {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                case '\b': sb.Append("\\b"); break;
                case '\f': sb.Append("\\f"); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                default:
                    if (c < ' ')
                        sb.Append("\\u").Append(((int)c).ToString("x4"));
                    else
                        sb.Append(c);
                    break;
            }
        }
        sb.Append('"');
    }
}
