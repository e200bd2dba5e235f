// Stand-in for Optimized ScrollView Adapter (Com.ForbiddenByte.OSA.Core), imported by OpzioniManager: its adapter base.
namespace Com.ForbiddenByte.OSA.Core
{
    public abstract class OSA : UnityEngine.MonoBehaviour { }
}
