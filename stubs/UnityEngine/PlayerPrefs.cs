// Stand-in for the Unity engine (the host program): PlayerPrefs, kept in a file so that a saved game
// survives a restart of the program.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string file;
        static bool dirty;

        /// <summary>The file the keys are kept in; setting it reads what it holds.</summary>
        public static string FilePath
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                // Keys are kept one per line in a tab-separated UTF-8 file under
                // persistentDataPath. Unity on Windows keeps them in the registry instead.
                if (file == null) file = Path.Combine(Application.persistentDataPath, "game.prefs");
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                    {
                        string[] p = line.Split(new[] { '\t' }, 3);
                        if (p.Length < 3) continue;
                        string v = p[2].Replace("\\n", "\n").Replace("\\\\", "\\");
                        if (p[1] == "i") values[p[0]] = int.Parse(v, CultureInfo.InvariantCulture);
                        else if (p[1] == "f") values[p[0]] = float.Parse(v, CultureInfo.InvariantCulture);
                        else values[p[0]] = v;
                    }
                return values;
            }
        }

        static void Set(string key, object v) { Values[key] = v; dirty = true; }

        public static void SetInt(string key, int v) { Set(key, v); }
        public static void SetFloat(string key, float v) { Set(key, v); }
        public static void SetString(string key, string v) { Set(key, v); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) dirty = true; }
        public static void DeleteAll() { Values.Clear(); dirty = true; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int d) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : d; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float d) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : d; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string d) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : d; }

        public static void Save() { dirty = true; Flush(); }

        internal static void Flush()
        {
            if (!dirty || values == null) return;
            dirty = false;
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : kv.Value.ToString();
                sb.Append(kv.Key).Append('\t').Append(type).Append('\t').Append(v.Replace("\\", "\\\\").Replace("\n", "\\n")).Append('\n');
            }
            File.WriteAllText(file, sb.ToString(), Encoding.UTF8);
        }
    }
}
