// Stand-in for Unity's PlayerPrefs: the host (Unity) does not run here. The values are kept in
// one file outside the checkout (the PLAYERPREFS_FILE variable, else the user's local application
// data), read at first use and written by Save.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints;
        static Dictionary<string, float> floats;

        static string File
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ??
                       Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game", "PlayerPrefs.txt");
            }
        }

        static void Load()
        {
            if (ints != null)
                return;
            ints = new Dictionary<string, int>();
            floats = new Dictionary<string, float>();
            if (!System.IO.File.Exists(File))
                return;
            foreach (var line in System.IO.File.ReadAllLines(File))
            {
                var part = line.Split('\t');
                if (part[0] == "int")
                    ints[part[1]] = int.Parse(part[2], CultureInfo.InvariantCulture);
                else
                    floats[part[1]] = float.Parse(part[2], CultureInfo.InvariantCulture);
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            Load();
            int v;
            return ints.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Load();
            ints[key] = value;
            floats.Remove(key);
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            Load();
            float v;
            return floats.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Load();
            floats[key] = value;
            ints.Remove(key);
        }

        public static void DeleteAll()
        {
            Load();
            ints.Clear();
            floats.Clear();
        }

        /// <summary>
        /// Unlike Unity, which also writes on quit, nothing reaches the file until Save is called.
        /// </summary>
        public static void Save()
        {
            Load();
            var lines = new List<string>();
            foreach (var p in ints)
                lines.Add("int\t" + p.Key + "\t" + p.Value.ToString(CultureInfo.InvariantCulture));
            foreach (var p in floats)
                lines.Add("float\t" + p.Key + "\t" + p.Value.ToString("R", CultureInfo.InvariantCulture));
            Directory.CreateDirectory(Path.GetDirectoryName(File));
            System.IO.File.WriteAllLines(File, lines);
        }
    }
}
