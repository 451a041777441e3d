// Stand-in for MiniJSON: src files only import MiniJSON and use none of its members.
namespace MiniJSON
{
    // Placeholder so the namespace exists.
    internal static class MiniJSONPlaceholder
    {
    }
}
