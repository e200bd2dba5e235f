// Stand-in for SKUnityToolkit's serializable dictionary of strings: key/value pairs that JsonUtility can write.
using System;
using System.Linq;

namespace SKUnityToolkit.SerializableDictionary
{
    /// <summary>
    /// String pairs kept in an array; Find gives the first entry with that key, else null.
    /// </summary>
    [Serializable]
    public class DataByString
    {
        [Serializable]
        public class KeyValueByString
        {
            public string key;
            public string value;

            public KeyValueByString() { }

            public KeyValueByString(string key, string value) { this.key = key; this.value = value; }

            public int ValueAsInt() => int.Parse(value);
        }

        public KeyValueByString[] entries = new KeyValueByString[0];

        public static DataByString Make(KeyValueByString[] entries) => new DataByString { entries = entries };

        public KeyValueByString Find(string key) => entries.FirstOrDefault(e => e.key == key);
    }
}
