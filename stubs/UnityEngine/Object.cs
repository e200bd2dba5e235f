// Stand-in for UnityEngine.Object: the base of every engine object, its lifetime and the copies that Instantiate makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        /// <summary>
        /// Identifiers here count up from 1, while Unity gives objects created at runtime negative
        /// instance IDs, so code that relies on the sign of an ID behaves differently under this
        /// stub.
        /// </summary>
        internal int id = ++nextId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        public int GetInstanceID() => id;

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;

        public override int GetHashCode() => id;

        public static implicit operator bool(Object exists) => !(exists is null) && !exists.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj) => Engine.Destroy(obj, 0);

        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>(false).FirstOrDefault();

        public static T FindObjectOfType<T>(bool includeInactive) where T : Object => FindObjectsOfType<T>(includeInactive).FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in Engine.gameObjects.ToArray())
            {
                if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) continue;
                if (go is T g) found.Add(g);
                foreach (Component c in go.components)
                    if (c is T t && !c.destroyed) found.Add(t);
            }
            foreach (ScriptableObject so in Engine.scriptableObjects)
                if (so is T t && !so.destroyed) found.Add(t);
            return found.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null, false);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);

        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
        {
            return Copy(original, (clone, source) =>
            {
                if (parent == null || instantiateInWorldSpace)
                {
                    clone.localPosition = source.position;
                    clone.localRotation = source.rotation;
                }
                if (parent != null) clone.SetParent(parent, instantiateInWorldSpace);
            });
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Instantiate(original, position, rotation, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return Copy(original, (clone, source) =>
            {
                if (parent != null) clone.SetParent(parent, false);
                clone.position = position;
                clone.rotation = rotation;
            });
        }

        /// <summary>Copies an object: a GameObject with its components and children, a component with its whole GameObject,
        /// or a ScriptableObject; references into the copied hierarchy are pointed at the copies.</summary>
        static T Copy<T>(T original, Action<Transform, Transform> place) where T : Object
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject so)
            {
                // The ScriptableObject copy is a plain MemberwiseClone. Its lists and arrays
                // therefore stay shared with the original. Unity's Instantiate gives the copy its
                // own serialized lists and arrays.
                var copy = (ScriptableObject)so.MemberwiseClone();
                copy.id = ++nextId;
                copy.name = so.name + "(Clone)";
                Engine.scriptableObjects.Add(copy);
                return (T)(Object)copy;
            }
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(source, map);
            root.name = source.name + "(Clone)";
            foreach (Object clone in map.Values) RemapFields(clone, map);
            place(root.transform, source.transform);
            Engine.gameObjects.AddRange(map.Values.OfType<GameObject>());
            foreach (MonoBehaviour behaviour in map.Values.OfType<MonoBehaviour>()) Engine.Added(behaviour);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = (GameObject)source.MemberwiseClone();
            go.id = ++nextId;
            go.components = new List<Component>();
            go.dontDestroyOnLoad = false;
            map[source] = go;
            foreach (Component c in source.components)
            {
                if (c.destroyed) continue;
                // MemberwiseClone carries over every field, serialized or not. Unity's Instantiate
                // copies only serialized fields and leaves the others at the values the type's own
                // initializers give them.
                var copy = (Component)c.MemberwiseClone();
                CopyHeldValues(copy, 0);
                copy.id = ++nextId;
                copy.go = go;
                if (copy is MonoBehaviour mb) mb.ResetLifecycle();
                if (copy is Transform t) { t.parentTransform = null; t.children = new List<Transform>(); go.transform = t; }
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentTransform = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }

        /// <summary>A copy holds its own lists, arrays, events and serializable class values, in every field (the engine's
        /// copy does so for the fields it serializes), rather than sharing them with the original; engine objects stay
        /// references.</summary>
        static void CopyHeldValues(object obj, int depth)
        {
            if (depth > 8) return;
            foreach (FieldInfo field in HeldFields(obj.GetType()))
            {
                object value = field.GetValue(obj), copied = CopyHeld(value, depth);
                if (!ReferenceEquals(value, copied)) field.SetValue(obj, copied);
            }
        }

        static readonly Dictionary<Type, FieldInfo[]> heldFields = new Dictionary<Type, FieldInfo[]>();

        /// <summary>The fields that may hold a list, an array or a class value: not structs, not engine objects.</summary>
        static FieldInfo[] HeldFields(Type type)
        {
            if (heldFields.TryGetValue(type, out FieldInfo[] found)) return found;
            var fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.FieldType.IsValueType && !typeof(Object).IsAssignableFrom(f.FieldType) && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                                && f.FieldType != typeof(string) && f.Name != "children"));
            return heldFields[type] = fields.ToArray();
        }

        static object CopyHeld(object value, int depth)
        {
            switch (value)
            {
                case null: case Object _: case string _: case Delegate _: return value;
                case Array array:
                    var copiedArray = (Array)array.Clone();
                    for (int i = 0; i < copiedArray.Length && array.Rank == 1; i++) copiedArray.SetValue(CopyHeld(array.GetValue(i), depth + 1), i);
                    return copiedArray;
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var copiedList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object e in list) copiedList.Add(CopyHeld(e, depth + 1));
                    return copiedList;
            }
            if (!value.GetType().IsDefined(typeof(SerializableAttribute), true) || value.GetType().Namespace?.StartsWith("System") == true) return value;
            object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
            CopyHeldValues(copy, depth + 1);
            return copy;
        }

        static void RemapFields(Object clone, Dictionary<Object, Object> map)
        {
            for (Type type = clone.GetType(); type != null && type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.Name == "go" || field.Name == "parentTransform" || field.Name == "children" || field.FieldType.IsValueType) continue;
                    object value = field.GetValue(clone);
                    if (value is Object o && map.TryGetValue(o, out Object copy)) field.SetValue(clone, copy);
                    else if (value is Object[] array && array.Any(e => e is not null && map.ContainsKey(e)))
                    {
                        var copied = (Object[])array.Clone();
                        for (int i = 0; i < copied.Length; i++)
                            if (copied[i] is not null && map.TryGetValue(copied[i], out Object c)) copied[i] = c;
                        field.SetValue(clone, copied);
                    }
                    else if (value is IList list && !(value is Array) && value.GetType().IsGenericType
                             && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
                    {
                        var copied = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object e in list) copied.Add(e is Object eo && map.TryGetValue(eo, out Object c) ? c : e);
                        field.SetValue(clone, copied);
                    }
                }
            }
        }
    }
}
