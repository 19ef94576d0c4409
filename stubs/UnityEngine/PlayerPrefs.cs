// Stand-in for the game engine: saved integers, kept in a text file at Engine.prefsPath and read
// back on the next run. Save writes the file.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(Engine.prefsPath))
                    {
                        foreach (string line in File.ReadAllLines(Engine.prefsPath))
                        {
                            int split = line.LastIndexOf('=');
                            values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                        }
                    }
                }
                return values;
            }
        }

        internal static void Forget()
        {
            values = null;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(Engine.prefsPath));
            Directory.CreateDirectory(folder);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(Engine.prefsPath, lines);
        }
    }
}
