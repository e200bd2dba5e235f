// Stand-in for UnityEngine.MissingComponentException: thrown where a component the code needs is absent.
using System;

namespace UnityEngine
{
    public class MissingComponentException : Exception
    {
        public MissingComponentException(string message) : base(message) { }
    }
}
