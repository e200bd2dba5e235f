// Stand-in for PrimeTween's Tween: the handle of a tween, a struct whose default value stands for no tween; the project only keeps it in fields.
namespace PrimeTween
{
    public struct Tween { }
}
