// Stand-in for UnityEngine.Resources: the assets shipped with the player. There is no art here: an asset asked for
// by name is what the host registered at that path (Register), else a blank placeholder of that name (an audio clip
// of one second).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> shipped = new Dictionary<string, Object>();

        /// <summary>The host's part: the asset the player's Resources folder holds at that path.</summary>
        public static void Register(string path, Object asset) => shipped[path] = asset;

        public static T Load<T>(string path) where T : Object
            => shipped.TryGetValue(path, out Object asset) && asset is T found && found ? found : (T)Placeholder(typeof(T), path);

        /// <summary>An asset of unknown type: here, a blank prefab of that name.</summary>
        public static Object Load(string path) => Load<GameObject>(path);

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            var request = new ResourceRequest { asset = Placeholder(typeof(T), path) };
            request.Finish();
            return request;
        }

        static Object Placeholder(System.Type type, string path)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(AudioClip)) return AudioClip.Create(name, 44100, 1, 44100, false);
            if (type == typeof(GameObject))
            {
                var prefab = new GameObject(name);
                prefab.SetActive(false);
                return prefab;
            }
            var asset = (Object)System.Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        public static void UnloadAsset(Object assetToUnload) { }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var done = new AsyncOperation();
            done.Finish();
            return done;
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}
