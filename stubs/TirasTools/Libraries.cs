// Stand-in for TirasTools.Libraries: the namespace Beyblade.cs imports; the project uses none of its members.
namespace TirasTools.Libraries
{
    static class Namespace { }
}
