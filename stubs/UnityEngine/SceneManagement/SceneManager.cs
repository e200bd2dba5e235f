// Stand-in for UnityEngine.SceneManagement: keeps the active scene and the loaded ones. Engine scenes are not
// written, so the host registers, by name and build index, what creating a scene's objects takes (Register): as in
// Unity, a single load destroys at the end of the frame the objects not kept with DontDestroyOnLoad, creates the new
// scene's objects, then the loaded scene becomes the active one; a scene nobody registered is empty. An asynchronous
// load reaches 0.9 over three frames, then waits for allowSceneActivation and completes at the end of that frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
        public bool isLoaded { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene active = new Scene { buildIndex = 0, name = "Boot", isLoaded = true };
        static Scene? pending;
        static readonly List<Scene> additive = new List<Scene>();
        static readonly List<(string name, int buildIndex, System.Action create)> registered = new List<(string, int, System.Action)>();
        static readonly List<(AsyncOperation operation, Scene scene, LoadSceneMode mode)> loading = new List<(AsyncOperation, Scene, LoadSceneMode)>();

        static SceneManager() => Engine.Resetting += () =>
        {
            active = new Scene { buildIndex = 0, name = "Boot", isLoaded = true };
            pending = null;
            additive.Clear();
            loading.Clear();
        };

        /// <summary>The host's part: what loading the scene of that name, or of that build index (-1 for none), creates.</summary>
        public static void Register(string sceneName, int sceneBuildIndex, System.Action create) => registered.Add((sceneName, sceneBuildIndex, create));

        static Scene Named(string name)
        {
            var found = registered.FirstOrDefault(r => r.name == name);
            return new Scene { buildIndex = found.name == null ? -1 : found.buildIndex, name = name };
        }

        public static Scene GetActiveScene() => active;

        public static Scene GetSceneByName(string name) => active.name == name ? active : additive.FirstOrDefault(s => s.name == name);

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            if (active.name != scene.name) { additive.Remove(scene); additive.Add(active); }
            active = scene;
            return true;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var operation = new AsyncOperation();
            loading.Add((operation, Named(sceneName), mode));
            return operation;
        }

        public static void LoadScene(int sceneBuildIndex)
            => pending = new Scene { buildIndex = sceneBuildIndex, name = registered.FirstOrDefault(r => r.buildIndex == sceneBuildIndex).name ?? "Scene" + sceneBuildIndex };

        public static void LoadScene(string sceneName) => pending = Named(sceneName);

        /// <summary>Creates the scene's objects, as its scene file would hold them.</summary>
        static void Create(Scene scene) => registered.FirstOrDefault(r => r.name == scene.name).create?.Invoke();

        /// <summary>Loads the pending scene; Engine.Step calls it at the end of the frame.</summary>
        internal static void LoadPending()
        {
            foreach (var load in loading.ToList())
            {
                if (load.operation.progress < 0.9f) { load.operation.progress = System.Math.Min(0.9f, load.operation.progress + 0.3f); continue; }
                if (!load.operation.allowSceneActivation) continue;
                loading.Remove(load);
                Scene scene = load.scene;
                scene.isLoaded = true;
                if (load.mode == LoadSceneMode.Additive) { additive.Add(scene); Create(scene); }
                else Load(scene);
                load.operation.Finish();
            }
            if (pending == null) return;
            Scene next = pending.Value;
            pending = null;
            next.isLoaded = true;
            Load(next);
        }

        /// <summary>A single load: what is not kept goes, the other scenes close, the scene becomes the active one.</summary>
        static void Load(Scene scene)
        {
            foreach (GameObject root in Engine.gameObjects.Where(g => g.transform.parent == null && !g.dontDestroyOnLoad).ToList())
                Engine.DestroyNow(root);
            additive.Clear();
            active = scene;
            Create(scene);
        }
    }
}
