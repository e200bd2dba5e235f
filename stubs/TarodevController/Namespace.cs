// Stand-in for TarodevController: the namespace PesceSottacqua.cs imports; the project uses none of its members.
namespace TarodevController
{
    static class Namespace { }
}
