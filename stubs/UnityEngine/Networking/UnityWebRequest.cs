// Stand-in for UnityEngine.Networking: web requests.
namespace UnityEngine.Networking
{
    public class UnityWebRequest { }
}
