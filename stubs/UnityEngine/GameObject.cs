// Stand-in for UnityEngine.GameObject: an object in the scene with its components, its active state and its tag.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool dontDestroyOnLoad;

        public Transform transform { get; internal set; }
        /// <summary>
        /// This stub accepts any string as a tag, where Unity throws when an object is given a tag
        /// that is not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.go = this;
            components.Add(transform);
            Engine.gameObjects.Add(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type type in components) AddComponent(type);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType)) return transform.GetType() == componentType ? transform : ReplaceTransform(componentType);
            foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type type in new[] { required.m_Type0, required.m_Type1 })
                    if (type != null && GetComponent(type) == null) AddComponent(type);
            var component = (Component)Activator.CreateInstance(componentType, true);
            if (component is MonoBehaviour) JsonUtility.FillDefaults(component);
            component.go = this;
            components.Add(component);
            Engine.Added(component);
            return component;
        }

        /// <summary>A RectTransform takes the place of the object's Transform, as in Unity.</summary>
        Transform ReplaceTransform(Type transformType)
        {
            Transform old = transform, replacement = (Transform)Activator.CreateInstance(transformType, true);
            replacement.go = this;
            replacement.localPosition = old.localPosition;
            replacement.localRotation = old.localRotation;
            replacement.localScale = old.localScale;
            replacement.parentTransform = old.parentTransform;
            replacement.children = old.children;
            foreach (Transform child in replacement.children) child.parentTransform = replacement;
            if (old.parentTransform != null) old.parentTransform.children[old.parentTransform.children.IndexOf(old)] = replacement;
            components[components.IndexOf(old)] = replacement;
            transform = replacement;
            return replacement;
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

        public bool TryGetComponent<T>(out T component) => (component = GetComponent<T>()) != null;

        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, includeInactive, found);
        }

        public T GetComponentInParent<T>(bool includeInactive = false) => GetComponentsInParent<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            for (Transform t = transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) found.AddRange(t.gameObject.GetComponents<T>());
            return found.ToArray();
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
                received |= Engine.Call(behaviour, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string[] path = name.TrimStart('/').Split('/', 2);
                GameObject root = Engine.gameObjects.FirstOrDefault(g => g.activeInHierarchy && g.transform.parent == null && g.name == path[0]);
                Transform found = root == null ? null : root.transform.Find(path[1]);
                return found != null && found.gameObject.activeInHierarchy ? found.gameObject : null;
            }
            return Engine.gameObjects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        /// <summary>
        /// This stub returns an empty array for a tag that is not defined, where Unity's
        /// FindGameObjectsWithTag throws a UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.gameObjects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
