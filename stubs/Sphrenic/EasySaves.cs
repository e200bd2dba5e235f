// Stand-in for Sphrenic's EasySaves: objects saved under a key in PlayerPrefs, as JSON that keeps each value's type.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using UnityEngine;

namespace Sphrenic.GameServicesUmbrella.EasySavesTMPRO
{
    /// <summary>Values by key; a value comes back with the type it was added with.</summary>
    public class SaveArray
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void Add(string key, object value) => values[key] = value;
        public bool HasKey(string key) => values.ContainsKey(key);
        public object Get(string key) => values[key];
    }

    public static class PlayerPrefsES
    {
        const string Prefix = "ES_";

        public static bool HasKey(string key) => PlayerPrefs.HasKey(Prefix + key);

        public static void SetObject(string key, SaveArray value)
        {
            var entries = new List<string[]>();
            foreach (var pair in value.values)
                entries.Add(new[] { pair.Key, pair.Value.GetType().FullName, Convert.ToString(pair.Value, CultureInfo.InvariantCulture) });
            PlayerPrefs.SetString(Prefix + key, JsonSerializer.Serialize(entries));
        }

        public static object GetObject(string key, object defaultValue)
        {
            if (!HasKey(key)) return defaultValue;
            var saved = new SaveArray();
            foreach (string[] entry in JsonSerializer.Deserialize<List<string[]>>(PlayerPrefs.GetString(Prefix + key)))
                saved.Add(entry[0], Convert.ChangeType(entry[2], Type.GetType(entry[1]), CultureInfo.InvariantCulture));
            return saved;
        }
    }
}
