// Stand-in for SKAppRater: the store's rating prompt, which is not shown here.
namespace SKAppRater
{
    public class Rater : UnityEngine.Object
    {
        public void TryShow() { }
    }
}
