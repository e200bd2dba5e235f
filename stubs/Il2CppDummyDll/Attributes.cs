// Stand-in for Il2CppDummyDll: the markers a dump tool left on recovered members (token, address, field offset, attribute).
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All)]
    public class TokenAttribute : Attribute
    {
        public string Token;
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public class AddressAttribute : Attribute
    {
        public string RVA, Offset, VA, Slot;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class FieldOffsetAttribute : Attribute
    {
        public string Offset;
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class AttributeAttribute : Attribute
    {
        public string Name, RVA, Offset;
    }
}
