// Stand-in for BrewedInk.Utils: the namespace SpriteGroup.cs imports; the project uses none of its members.
namespace BrewedInk.Utils
{
    static class Namespace { }
}
