// Stand-in for NaughtyAttributes, imported by some files whose attributes the project's own global ones answer; its ReadOnly marker.
using System;

namespace NaughtyAttributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class ReadOnlyAttribute : Attribute { }
}
