// Stand-in for the engine (UnityEngine): PlayerPrefs, kept in a file in Application.persistentDataPath (the folder
// the environment variable GAME_SAVE_DIR names), written on every change so that progress survives a restart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return values;
                foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length != 3) continue;
                    string key = Unescape(parts[1]), text = Unescape(parts[2]);
                    if (parts[0] == "i") values[key] = int.Parse(text, CultureInfo.InvariantCulture);
                    else if (parts[0] == "f") values[key] = float.Parse(text, CultureInfo.InvariantCulture);
                    else values[key] = text;
                }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Unity keeps changes in memory and writes them on PlayerPrefs.Save or when the
        /// application quits; this stub writes the whole file on every set and on DeleteAll.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static bool HasKey(string key) { return key != null && Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void Save()
        {
            if (values == null) return;
            Directory.CreateDirectory(Application.persistentDataPath);
            var lines = values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
                (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Escape(p.Key) + "\t" +
                Escape(p.Value is float ? ((float)p.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
            string temp = FilePath + ".tmp";
            File.WriteAllLines(temp, lines, new UTF8Encoding(false));
            File.Move(temp, FilePath, true);
        }

        // The saved keys and values, for the host's `prefs` command.
        public static IEnumerable<KeyValuePair<string, object>> All() { return Values.OrderBy(p => p.Key, StringComparer.Ordinal).ToArray(); }
    }
}
