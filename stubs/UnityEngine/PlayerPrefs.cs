// Stand-in for Unity's PlayerPrefs: ints and strings by key, kept in memory and, where the host
// names a file, written to it on every change so a later start sees them.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>Reads the saved values from path, or starts empty in memory when path is null.</summary>
        public static void Open(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t', 3);
                values[parts[0]] = parts[1] == "i" ? int.Parse(parts[2]) : parts[2];
            }
        }

        public static IReadOnlyDictionary<string, object> All => values;

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string s ? s : "";
        }

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void SetInt(string key, int value) => Set(key, value);

        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteKey(string key)
        {
            values.Remove(key);
            Save();
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            Save();
        }

        static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, values.Select(v => v.Key + "\t" + (v.Value is int ? "i" : "s") + "\t" + v.Value));
        }
    }
}
