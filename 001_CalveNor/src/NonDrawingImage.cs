/*
 * A UI Graphic that takes part in layout but draws nothing, since it never builds a mesh.
 */
using UnityEngine;
using UnityEngine.UI;

public class NonDrawingImage : Graphic
{
    public override void SetMaterialDirty() { return; }

    public override void SetVerticesDirty() { return; }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        return;
    }
}
