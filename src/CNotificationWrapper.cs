using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Native wrapper over the notification service. It holds no state: TestMetrologyConnection asks
/// the service directly.
/// </summary>
[NativeCppClass]
internal struct CNotificationWrapper
{
}
