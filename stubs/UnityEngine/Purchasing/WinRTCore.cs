// Stand-in for Unity IAP's Windows Store back end (UnityEngine.Purchasing.WinRTCore): its interface only.
namespace UnityEngine.Purchasing.WinRTCore
{
    public interface IWindowsIAP { }
}
