// Stand-in for UnityEngine.PlayerPrefs (Unity 4 API): int/string values kept in memory and in prefs.json on disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class PlayerPrefs
    {
        private static Dictionary<string, object> values;
        private static string directory;

        // Stand-in host API: where prefs.json is kept; it is read again on the next use.
        public static void SetDirectory(string folder)
        {
            directory = folder;
            values = null;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            // Each SetInt, SetString and DeleteAll rewrites the whole file at once. Unity keeps
            // changes in memory until Save is called or the application quits.
            Values[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? "";
            Save();
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        // Writes prefs.json as { "key": { "int": 1 } | { "string": "s" }, ... }.
        public static void Save()
        {
            string folder = Folder;
            Directory.CreateDirectory(folder);
            using (var stream = new MemoryStream())
            {
                using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                {
                    writer.WriteStartObject();
                    foreach (var pair in Values)
                    {
                        writer.WriteStartObject(pair.Key);
                        if (pair.Value is int)
                        {
                            writer.WriteNumber("int", (int)pair.Value);
                        }
                        else
                        {
                            writer.WriteString("string", (string)pair.Value);
                        }
                        writer.WriteEndObject();
                    }
                    writer.WriteEndObject();
                }
                File.WriteAllBytes(Path.Combine(folder, "prefs.json"), stream.ToArray());
            }
        }

        // The folder the host set, else PlayerPrefs next to the program.
        private static string Folder
        {
            // Values live in a JSON file in this folder, not in the per-platform store that Unity
            // uses, such as the registry or a plist.
            get { return string.IsNullOrEmpty(directory) ? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs") : directory; }
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = Load();
                }
                return values;
            }
        }

        private static Dictionary<string, object> Load()
        {
            var result = new Dictionary<string, object>();
            string path = Path.Combine(Folder, "prefs.json");
            if (!File.Exists(path))
            {
                return result;
            }
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllBytes(path)))
            {
                foreach (JsonProperty entry in doc.RootElement.EnumerateObject())
                {
                    JsonElement v;
                    if (entry.Value.TryGetProperty("int", out v))
                    {
                        result[entry.Name] = v.GetInt32();
                    }
                    else if (entry.Value.TryGetProperty("string", out v))
                    {
                        result[entry.Name] = v.GetString();
                    }
                }
            }
            return result;
        }
    }
}
