// Stand-in for UnityEngine.Rendering.SortingGroup: the drawing order of a group of renderers; kept, nothing is drawn.
namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour
    {
        public int sortingOrder { get; set; }
    }
}
