// Stand-in for the Universal Render Pipeline (UnityEngine.Rendering.Universal): the pipeline asset's settings; nothing is drawn.
namespace UnityEngine.Rendering.Universal
{
    public enum MsaaQuality { Disabled = 1, _2x = 2, _4x = 4, _8x = 8 }

    public class UniversalRenderPipelineAsset : ScriptableObject
    {
        public float renderScale { get; set; } = 1;
    }
}
