// Stand-in for MiniJSON, imported by Controller: its JSON reader and writer.
namespace MiniJSON
{
    public static class Json { }
}
