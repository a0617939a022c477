// Stand-in for the host's namespace Model: a using names it, nothing from it is used.
namespace Model
{
    internal static class NamespaceMarker
    {
    }
}
