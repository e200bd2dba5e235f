// Stand-in for UnityEngine.WWWForm: the fields of a form to post.
namespace UnityEngine
{
    public class WWWForm { }
}
