// Stand-in for Unity's PlayerPrefs: int/float/string settings kept in a plain text file in
// Application.persistentDataPath, written on each change, so they survive a restart as on a phone.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly object gate = new object();
        static Dictionary<string, object> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null) Reload();
                return values;
            }
        }

        // One line per key: "<type> <escaped key>\t<escaped value>", type i, f or s.
        internal static void Reload()
        {
            lock (gate)
            {
                values = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return;
                foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                {
                    int tab = line.IndexOf('\t');
                    if (line.Length < 3 || tab < 0) continue;
                    string key = Unescape(line.Substring(2, tab - 2)), raw = Unescape(line.Substring(tab + 1));
                    switch (line[0])
                    {
                        case 'i': values[key] = int.Parse(raw, CultureInfo.InvariantCulture); break;
                        case 'f': values[key] = float.Parse(raw, CultureInfo.InvariantCulture); break;
                        default: values[key] = raw; break;
                    }
                }
            }
        }

        public static void Save()
        {
            lock (gate)
            {
                var sb = new StringBuilder();
                foreach (var kv in Values)
                {
                    char type = kv.Value is int ? 'i' : kv.Value is float ? 'f' : 's';
                    string raw = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                    sb.Append(type).Append(' ').Append(Escape(kv.Key)).Append('\t').Append(Escape(raw)).Append('\n');
                }
                File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 't' ? '\t' : c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each change writes the whole file at once, while Unity keeps changes in memory until
        /// Save is called or the application quits.
        /// </summary>
        static void Set(string key, object value) { lock (gate) Values[key] = value; Save(); }
        static T Get<T>(string key, T defaultValue)
        {
            lock (gate) { object v; return Values.TryGetValue(key, out v) && v is T t ? t : defaultValue; }
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        /// <summary>
        /// Clearing the keys also rewrites the file at once, not only at Save or quit as in Unity.
        /// </summary>
        public static void DeleteAll() { lock (gate) Values.Clear(); Save(); }
    }
}
