// Stand-in for UnityEngine.JsonUtility: JSON of an object's serialized fields (public ones and [SerializeField] ones), as Unity writes it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            using var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint }))
                WriteObject(writer, obj);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json)
        {
            Type type = typeof(T);
            if (string.IsNullOrEmpty(json)) return default;
            using JsonDocument document = JsonDocument.Parse(json);
            // This stub gives null for a type derived from Object, as Read does for those, where
            // Unity's FromJson throws an ArgumentException for a MonoBehaviour or ScriptableObject
            // type.
            return (T)Read(document.RootElement, type);
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            var chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType) chain.Insert(0, t);
            return chain.SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType));
        }

        static bool Serializable(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)) return true;
            if (type.IsArray) return type.GetArrayRank() == 1 && Serializable(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(type.GetGenericArguments()[0]);
            return !type.IsAbstract && !type.IsInterface && !typeof(Delegate).IsAssignableFrom(type)
                   && type.IsDefined(typeof(SerializableAttribute), false) && !(type.Namespace ?? "").StartsWith("System");
        }

        /// <summary>
        /// Gives the serialized fields that are null the values Unity's serializer gives them: an empty string,
        /// an empty array or list, a new instance of a serializable class (and so on inside it).
        /// </summary>
        internal static void FillDefaults(object obj, int depth = 0)
        {
            if (depth > 7) return;
            foreach (FieldInfo field in Fields(obj.GetType()))
            {
                Type type = field.FieldType;
                if (field.GetValue(obj) != null || typeof(Object).IsAssignableFrom(type)) continue;
                if (type == typeof(string)) field.SetValue(obj, "");
                else if (type.IsArray) field.SetValue(obj, Array.CreateInstance(type.GetElementType(), 0));
                else if (type.IsClass && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                {
                    object value = Activator.CreateInstance(type, true);
                    field.SetValue(obj, value);
                    if (!(value is IList)) FillDefaults(value, depth + 1);
                }
            }
        }

        static void WriteObject(Utf8JsonWriter writer, object obj)
        {
            writer.WriteStartObject();
            foreach (FieldInfo field in Fields(obj.GetType()))
            {
                writer.WritePropertyName(field.Name);
                WriteValue(writer, field.GetValue(obj), field.FieldType);
            }
            writer.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter writer, object value, Type type)
        {
            switch (value)
            {
                case string s: writer.WriteStringValue(s); return;
                case bool b: writer.WriteBooleanValue(b); return;
                case float f: writer.WriteNumberValue(f); return;
                case double d: writer.WriteNumberValue(d); return;
                case Enum e: writer.WriteNumberValue(Convert.ToInt64(e)); return;
                case Object o: writer.WriteStartObject(); writer.WriteNumber("instanceID", o ? o.GetInstanceID() : 0); writer.WriteEndObject(); return;
            }
            if (value == null)
            {
                if (type == typeof(string)) writer.WriteStringValue("");
                else if (type.IsArray || typeof(IList).IsAssignableFrom(type)) { writer.WriteStartArray(); writer.WriteEndArray(); }
                else if (typeof(Object).IsAssignableFrom(type)) { writer.WriteStartObject(); writer.WriteNumber("instanceID", 0); writer.WriteEndObject(); }
                else WriteObject(writer, Activator.CreateInstance(type, true));
                return;
            }
            if (type.IsPrimitive) { writer.WriteNumberValue(Convert.ToDecimal(value)); return; }
            if (value is IList list)
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                writer.WriteStartArray();
                foreach (object item in list) WriteValue(writer, item, element);
                writer.WriteEndArray();
                return;
            }
            WriteObject(writer, value);
        }

        static object Read(JsonElement element, Type type)
        {
            if (type == typeof(string)) return element.ValueKind == JsonValueKind.String ? element.GetString() : null;
            if (type == typeof(bool)) return element.ValueKind == JsonValueKind.True;
            if (type.IsEnum) return Enum.ToObject(type, element.GetInt64());
            if (type.IsPrimitive) return Convert.ChangeType(element.GetDouble(), type);
            if (typeof(Object).IsAssignableFrom(type)) return null;
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type itemType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = element.ValueKind == JsonValueKind.Array ? element.EnumerateArray().Select(e => Read(e, itemType)).ToList() : new List<object>();
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(itemType, items.Count);
                    for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                    return array;
                }
                var result = (IList)Activator.CreateInstance(type);
                foreach (object item in items) result.Add(item);
                return result;
            }
            object obj = Activator.CreateInstance(type, true);
            Overwrite(element, obj);
            return obj;
        }

        static void Overwrite(JsonElement element, object obj)
        {
            if (element.ValueKind != JsonValueKind.Object) return;
            foreach (FieldInfo field in Fields(obj.GetType()))
                if (element.TryGetProperty(field.Name, out JsonElement value) && !typeof(Object).IsAssignableFrom(field.FieldType))
                    field.SetValue(obj, Read(value, field.FieldType));
        }
    }
}
