// Stand-in for the host's namespace View: a using names it, nothing from it is used.
namespace View
{
    internal static class NamespaceMarker
    {
    }
}
