// Stand-in for Unity's PlayerPrefs. Values live in memory; the host may name a plain-text file,
// one "key=value" a line, that is read when named and written again on each Set.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private static string _file;

        /// <summary>The host's setting: keeps the values in this file from now on, starting from
        /// what it already holds.</summary>
        public static void UseFile(string path)
        {
            _file = path;
            _values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int at = line.IndexOf('=');
                if (at > 0) _values[line.Substring(0, at).Trim()] = line.Substring(at + 1).Trim();
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Get(key, out string text) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            float value;
            return Get(key, out string text) && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, out string text) ? text : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static void SetString(string key, string value) { Set(key, value); }

        private static bool Get(string key, out string text)
        {
            return _values.TryGetValue(key, out text);
        }

        private static void Set(string key, string value)
        {
            _values[key] = value;
            if (_file == null) return;
            var lines = new List<string>();
            foreach (var pair in _values) lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(_file, lines);
        }
    }
}
