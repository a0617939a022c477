// Stand-in for the host's namespace Notification: a using names it, nothing from it is used.
namespace Notification
{
    internal static class NamespaceMarker
    {
    }
}
