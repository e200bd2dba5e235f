// Stand-in for Game.Security: the namespace SpriteGroup.cs imports; the project uses none of its members.
namespace Game.Security
{
    static class Namespace { }
}
