// Stand-in for UnityEngine.Resources: the assets shipped with the player; there is no art here.
namespace UnityEngine
{
    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets()
        {
            var done = new AsyncOperation();
            done.Finish();
            return done;
        }
    }
}
