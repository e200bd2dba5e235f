// Stand-in for UnityEngine.SceneManagement: keeps the active scene. Engine scenes are not
// written, so loading one creates no objects: as in Unity, a single load destroys at the end of the frame the objects
// not kept with DontDestroyOnLoad, then the loaded scene becomes the active one.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
        public bool isLoaded { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active = new Scene { buildIndex = 0, name = "Boot", isLoaded = true };
        static Scene? pending;

        static SceneManager() => Engine.Resetting += () => { active = new Scene { buildIndex = 0, name = "Boot", isLoaded = true }; pending = null; };

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex) => pending = new Scene { buildIndex = sceneBuildIndex, name = "Scene" + sceneBuildIndex };

        /// <summary>Loads the pending scene; Engine.Step calls it at the end of the frame.</summary>
        internal static void LoadPending()
        {
            if (pending == null) return;
            Scene scene = pending.Value;
            pending = null;
            foreach (GameObject root in Engine.gameObjects.Where(g => g.transform.parent == null && !g.dontDestroyOnLoad).ToList())
                Engine.DestroyNow(root);
            scene.isLoaded = true;
            active = scene;
        }
    }
}
