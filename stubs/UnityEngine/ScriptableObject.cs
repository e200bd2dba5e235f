// Stand-in for UnityEngine.ScriptableObject: a data asset, created in code here; it gets Awake and OnEnable when created.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var asset = (ScriptableObject)Activator.CreateInstance(type, true);
            JsonUtility.FillDefaults(asset);
            Engine.scriptableObjects.Add(asset);
            Engine.Call(asset, "Awake", null);
            Engine.Call(asset, "OnEnable", null);
            return asset;
        }
    }
}
