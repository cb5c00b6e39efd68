// Stand-in for the game engine's saved preferences: a plain replacement, not the engine itself. The
// values are kept in one plain file (JSON) that the host names with Load, as a device keeps them
// between starts; with no file named they last as long as the process.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        // The host names the file at start; what it holds is read at once, a missing file holds nothing.
        public static void Load(string path)
        {
            file = path;
            values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            return values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values));
        }
    }
}
