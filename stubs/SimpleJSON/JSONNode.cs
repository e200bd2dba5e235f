// Stand-in for SimpleJSON, imported by User.cs: its JSON node.
namespace SimpleJSON
{
    public class JSONNode { }
}
