// Stand-in for URP's UniversalAdditionalCameraData: the settings the pipeline keeps on a camera's object; nothing is drawn.
namespace UnityEngine.Rendering.Universal
{
    public class UniversalAdditionalCameraData : MonoBehaviour
    {
        public bool renderPostProcessing { get; set; }
    }
}
