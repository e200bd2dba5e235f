/*
 * Static factory whose Create returns null regardless of the mocked flag.
 */
using UnityEngine.Purchasing.WinRTCore;

namespace UnityEngine.Purchasing.Default
{
    public class Factory
    {
        public static IWindowsIAP Create(bool mocked)
        {
            return null;
        }
    }
}
