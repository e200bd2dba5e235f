// Stand-in for AdvancedInspector, an editor extension imported by Draggable and EventoTrigger whose attributes the
// project's own global ones answer; its base attribute, so that the namespace exists.
using System;

namespace AdvancedInspector
{
    public class InspectorAttribute : Attribute { }
}
